using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the start does: a fresh player, the start's own scene builders, and the
// start's commands; what the commands print is handed back.
static class Play
{
    // A new process of the start: the scripts' static fields as on a first load.
    public static void Start(int buildIndex, int seed = 1, Action savedGame = null)
    {
        foreach (Type type in typeof(MainStop).Assembly.GetTypes())
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Engine.Reset(seed);
        if (savedGame != null) savedGame();
        Scenes.Register();
        Engine.LoadScene(buildIndex);
    }

    public static string Do(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines) Shell.Do(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    // Runs frame by frame until the condition holds, for at most maxSeconds.
    public static bool Until(Func<bool> condition, float maxSeconds = 120)
    {
        for (int frame = 0; frame < maxSeconds * 30; frame++)
        {
            if (condition()) return true;
            Do("run 0.034");
        }
        return condition();
    }

    public static bool SoldierAtThePin()
    {
        return Look.Count("Soldier(Clone)") > 0 && Look.Vec("Enemy_City.transform.position").z < 25;
    }

    public static string Get(string path) { return Do("get " + path).Trim(); }

    public static float Number(string path) { return float.Parse(Get(path), System.Globalization.CultureInfo.InvariantCulture); }

    // A level started with a saved game at that level and the AK owned, past its briefing.
    public static void Level(int buildIndex, int level, int seed = 1, Action savedGame = null)
    {
        Start(buildIndex, seed, () =>
        {
            PlayerPrefs.SetInt("YouLevelNow", level);
            PlayerPrefs.SetInt("ThisAllBuy1", 1);
            if (savedGame != null) savedGame();
        });
        Do("run 2", "click MainStop.HideMassageTarget");
    }
}

static class Look
{
    public static Vector3 Vec(string path)
    {
        string[] p = Play.Get(path).Trim('(', ')').Split(',');
        return new Vector3(float.Parse(p[0], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture));
    }

    public static int Count(string name)
    {
        int n = 0;
        foreach (GameObject g in Engine.SceneObjects)
            if (g.name == name && g.activeInHierarchy) n++;
        return n;
    }

    // The player's thumb on Mouse X until the rig whose yaw is at yawPath faces the target from
    // the point at fromPath.
    public static void Turn(string yawPath, string fromPath, float degreesPerSecond, Func<Vector3> target, float seconds)
    {
        for (float t = 0; t < seconds; t += 0.2f)
        {
            Vector3 to = target() - Vec(fromPath);
            float want = Mathf.Rad2Deg * (float)Math.Atan2(to.x, to.z);
            float error = (want - Vec(yawPath).y + 540) % 360 - 180;
            Play.Do("axis Mouse X " + Mathf.Clamp(error / (degreesPerSecond * 0.2f), -3, 3).ToString(System.Globalization.CultureInfo.InvariantCulture), "run 0.2");
        }
        Play.Do("axis Mouse X 0");
    }
}
