// Stand-in for the engine's Android bridge (AndroidJavaClass/AndroidJavaObject): no Java runs; objects answer
// stand-in objects and values their default, so isGooglePlayServicesAvailable answers 0 (SUCCESS).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>();
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>();
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>();
        }

        static T Answer<T>()
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
