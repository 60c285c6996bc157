// Stand-in for Unity's Android Java bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable).
// There is no Java here: every call is recorded in AndroidJavaObject.calls as "class.method(args)" and
// nothing is shown; a static field read gives an object of that name, and "runOnUiThread" runs its
// runnable at once on a thread of its own, as the Java UI thread would (where Unity objects can't be
// reached), and waits for it; an exception there is logged. Dispose releases nothing (no Java references).
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : System.IDisposable
    {
        public static List<string> calls = new List<string>();
        protected string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable)
            {
                System.Threading.Thread uiThread = new System.Threading.Thread(delegate ()
                {
                    Object.offMainThread = true;
                    try { ((AndroidJavaRunnable)args[0])(); }
                    catch (System.Exception e) { Debug.LogException(e); }
                });
                uiThread.Start();
                uiThread.Join();
            }
        }

        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }

        public void Dispose() { }

        public T GetStatic<T>(string fieldName)
        {
            calls.Add(className + "." + fieldName);
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        void Record(string methodName, object[] args)
        {
            string[] texts = new string[args.Length];
            for (int i = 0; i < args.Length; i++) texts[i] = args[i] is AndroidJavaRunnable ? "runnable" : args[i] is AndroidJavaObject ? ((AndroidJavaObject)args[i]).className : "" + args[i];
            calls.Add(className + "." + methodName + "(" + string.Join(", ", texts) + ")");
            Debug.Log("Java stand-in: " + calls[calls.Count - 1]);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
