// Stand-in for Unity's bridge to Java: a Java class name is the C# class of that full name in stubs/,
// reached by reflection, and objects going in and out are wrapped as AndroidJavaObject. A name that no
// class has throws, as Unity does; JAVA_CLASS_MISSING names a class to leave off, as in a build
// without that plugin.
using System;
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        private readonly Type type;
        private readonly object target;

        internal AndroidJavaObject(Type type, object target)
        {
            this.type = type;
            this.target = target;
        }

        public void Call(string methodName, params object[] args) => Invoke(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, args));
        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, args));
        public T GetStatic<T>(string fieldName) => Wrap<T>(type.GetField(fieldName).GetValue(null));

        private object Invoke(string methodName, object[] args) =>
            type.GetMethod(methodName).Invoke(target, args.Select(a => a is AndroidJavaObject o ? o.target : a).ToArray());

        private static T Wrap<T>(object value) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value.GetType(), value) : (T)value;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Load(className), null)
        {
        }

        private static Type Load(string className) =>
            (className == Environment.GetEnvironmentVariable("JAVA_CLASS_MISSING") ? null : typeof(AndroidJavaClass).Assembly.GetType(className))
            ?? throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
    }
}
