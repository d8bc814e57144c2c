using System;

// dotnet run --project host -- [BUILD_INDEX] [SEED], then one command a line on standard input.
public static class Program
{
    public static void Main(string[] args)
    {
        int buildIndex = args.Length > 0 ? int.Parse(args[0]) : 0;
        int seed = args.Length > 1 ? int.Parse(args[1]) : 1;
        Shell.Start(buildIndex, seed);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Shell.Do(line);
        }
    }
}
