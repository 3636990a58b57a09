// Stand-in for the Android device behind Unity's Java bridge (AndroidJNI, AndroidJavaObject,
// AndroidJavaClass). The app's Java classes are the device's side: every call is recorded in
// AndroidDevice.Calls, and a call returns what the host set with AndroidDevice.Answer for that class
// and method, else the type's default.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class JavaCall
	{
		public string Class;
		public string Method;
		public object[] Args;
	}

	public static class AndroidDevice
	{
		public static readonly List<JavaCall> Calls = new List<JavaCall>();
		static readonly Dictionary<string, object> s_Answers = new Dictionary<string, object>();

		public static void Answer(string className, string method, object value)
		{
			s_Answers[className + "#" + method] = value;
		}

		/// <summary>The last call of that method, or null.</summary>
		public static JavaCall Last(string method)
		{
			return Calls.LastOrDefault(c => c.Method == method);
		}

		internal static T Call<T>(string className, string method, object[] args)
		{
			Calls.Add(new JavaCall { Class = className, Method = method, Args = args ?? new object[0] });
			object answer;
			return s_Answers.TryGetValue(className + "#" + method, out answer) ? (T)answer : default(T);
		}
	}

	public struct jvalue
	{
		public bool z;
		public int i;
		public IntPtr l;
	}

	public static class AndroidJNI
	{
		sealed class MethodRef { public string Class, Name, Signature; }

		// Handles are positions in this table, plus one; classes are held as their names.
		static readonly List<object> s_Refs = new List<object>();

		static IntPtr NewRef(object target)
		{
			s_Refs.Add(target);
			return new IntPtr(s_Refs.Count);
		}

		static object Resolve(IntPtr handle)
		{
			int index = handle.ToInt32() - 1;
			return index >= 0 && index < s_Refs.Count ? s_Refs[index] : null;
		}

		public static IntPtr FindClass(string name) { return NewRef(name); }
		public static IntPtr NewGlobalRef(IntPtr obj) { return obj == IntPtr.Zero ? IntPtr.Zero : NewRef(Resolve(obj)); }
		public static void DeleteLocalRef(IntPtr obj) { }
		public static IntPtr NewStringUTF(string bytes) { return NewRef(new[] { bytes }); }

		public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig)
		{
			return NewRef(new MethodRef { Class = (string)Resolve(clazz), Name = name, Signature = sig });
		}

		/// <summary>Reads each argument from the jvalue field that the method's signature names.</summary>
		public static void CallStaticVoidMethod(IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			var method = (MethodRef)Resolve(methodID);
			var values = new List<object>();
			string sig = method.Signature;
			for (int pos = 1, n = 0; sig[pos] != ')'; pos++, n++)
			{
				char kind = sig[pos];
				if (kind == 'L') pos = sig.IndexOf(';', pos);
				if (kind == 'Z') values.Add(args[n].z);
				else if (kind == 'I') values.Add(args[n].i);
				else
				{
					var text = Resolve(args[n].l) as string[];
					values.Add(text != null ? text[0] : null);
				}
			}
			AndroidDevice.Call<object>(method.Class, method.Name, values.ToArray());
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string m_ClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
			AndroidDevice.Call<object>(className, "<init>", args);
		}

		protected AndroidJavaObject(string className)
		{
			m_ClassName = className;
		}

		public void Call(string methodName, params object[] args) { AndroidDevice.Call<object>(m_ClassName, methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return AndroidDevice.Call<T>(m_ClassName, methodName, args); }
		public void Dispose() { }

		internal static AndroidJavaObject Field(string name) { return new AndroidJavaObject(name); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }

		/// <summary>An object field stands for a Java object named "class.field" unless the host set one.</summary>
		public T GetStatic<T>(string fieldName)
		{
			T value = AndroidDevice.Call<T>(m_ClassName, fieldName, null);
			if (value == null && typeof(T) == typeof(AndroidJavaObject))
			{
				value = (T)(object)Field(m_ClassName + "." + fieldName);
			}
			return value;
		}
	}
}
