// Stand-in for Unity's Android bridge (a device stand-in): no Java runs here. Each Call,
// CallStatic and GetStatic is printed with its arguments; an object result is answered with a new
// bridge object so that a chain of calls runs to its end, any other result with its default.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string name;

        public AndroidJavaObject(string className, params object[] args)
        {
            name = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Answer<object>("Call", methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>("Call", methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>("CallStatic", methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>("GetStatic", fieldName, null);
        }

        private T Answer<T>(string kind, string member, object[] args)
        {
            string list = args == null ? string.Empty : "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")";
            Console.WriteLine("[Android] " + kind + " " + name + "." + member + list);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name + "." + member) : default(T);
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
