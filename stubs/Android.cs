// Stand-in for Unity's Android bridge and the device behind it: an android.content.Intent
// keeps what it is given, Intent.createChooser wraps it with a title, and the current
// activity's startActivity writes the intent it was handed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly List<string> extras = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>
        /// Only an activity's startActivity does anything here, and every other void call is
        /// ignored, whereas Unity's AndroidJavaObject passes each call on to the Java object.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            if (className == "android.app.Activity" && methodName == "startActivity")
            {
                AndroidJavaObject chooser = (AndroidJavaObject)args[0];
                AndroidJavaObject intent = (AndroidJavaObject)chooser.values["intent"];
                Console.WriteLine("startActivity: chooser \"" + chooser.values["title"] + "\" action="
                    + intent.Value("action") + " type=" + intent.Value("type"));
                foreach (string extra in intent.extras) Console.WriteLine("  " + extra + " = " + intent.values[extra]);
            }
        }

        /// <summary>
        /// Only setAction, setType and putExtra are recorded, and any method name returns this same
        /// object, where Unity returns whatever the Java method returns.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "setAction": values["action"] = args[0]; break;
                case "setType": values["type"] = args[0]; break;
                case "putExtra":
                    string key = (string)args[0];
                    if (!extras.Contains(key)) extras.Add(key);
                    values[key] = args[1];
                    break;
            }
            return (T)(object)this;
        }

        object Value(string key)
        {
            object v;
            return values.TryGetValue(key, out v) ? v : null;
        }

        public T GetStatic<T>(string fieldName)
        {
            switch (className + "." + fieldName)
            {
                case "android.content.Intent.ACTION_SEND": return (T)(object)"android.intent.action.SEND";
                case "android.content.Intent.EXTRA_SUBJECT": return (T)(object)"android.intent.extra.SUBJECT";
                case "android.content.Intent.EXTRA_TEXT": return (T)(object)"android.intent.extra.TEXT";
                case "com.unity3d.player.UnityPlayer.currentActivity": return (T)(object)new AndroidJavaObject("android.app.Activity");
            }
            throw new Exception("No field " + fieldName + " in class " + className);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className == "android.content.Intent" && methodName == "createChooser")
            {
                AndroidJavaObject chooser = new AndroidJavaObject("android.content.Intent");
                chooser.values["intent"] = args[0];
                chooser.values["title"] = args[1];
                return (T)(object)chooser;
            }
            throw new Exception("No static method " + methodName + " in class " + className);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
