// Stand-in for the Unity engine: the Java bridge of a device this machine lacks. Each call prints
// the class, the method and the arguments.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Debug.Log("[Java] " + className + "." + methodName + "(" + string.Join(", ", System.Array.ConvertAll(args, a => a is string s && s.Length > 40 ? s.Substring(0, 40) + "... (" + s.Length + " chars)" : a)) + ")");
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + methodName) : default(T);
		}

		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
