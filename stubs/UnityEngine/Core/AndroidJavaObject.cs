// Stand-in for Unity's AndroidJavaObject: no Java here; it holds the class name it was given.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default;
		}
	}
}
