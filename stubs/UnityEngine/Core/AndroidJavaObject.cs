// Stand-in for Unity's AndroidJavaObject: no Java here; it holds the class name and arguments it was given.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;
		public readonly object[] args;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default;
		}
	}
}
