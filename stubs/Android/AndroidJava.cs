// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass): logs each call, answers defaults.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string name;

		internal AndroidJavaObject(string name)
		{
			this.name = name;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Log("Call", methodName, args);
			return Default<T>(name + "." + methodName + "()");
		}

		public T Get<T>(string fieldName)
		{
			Log("Get", fieldName, new object[0]);
			return Default<T>(name + "." + fieldName);
		}

		/// <summary>
		/// Empty here; Unity's Dispose releases the Java reference.
		/// </summary>
		public void Dispose()
		{
		}

		public override string ToString()
		{
			return name;
		}

		internal void Log(string kind, string member, object[] args)
		{
			Debug.Log(GetType().Name + " " + name + "." + kind + "(" + member + string.Concat(args.Select(a => ", " + a)) + ")");
		}

		// Object results are further stand-in objects named after the call, so chained calls go on.
		internal static T Default<T>(string resultName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(resultName) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Log("CallStatic", methodName, args);
		}

		public T GetStatic<T>(string fieldName)
		{
			Log("GetStatic", fieldName, new object[0]);
			return Default<T>(name + "." + fieldName);
		}
	}
}
