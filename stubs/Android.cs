/*
 * Stand-in for the engine's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy,
 * AndroidJavaRunnable) and for the device behind it: runOnUiThread runs the runnable at once, and
 * an AlertDialog built through the bridge and shown becomes the open dialog, printed with its
 * message and buttons, until the host answers it by a button's label.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		// The dialog on screen, if any.
		public static AndroidJavaObject dialog;
		string message;
		List<string> labels = new List<string>();
		List<AndroidJavaProxy> listeners = new List<AndroidJavaProxy>();

		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		public void Call(string methodName, params object[] args)
		{
			Call<AndroidJavaObject>(methodName, args);
		}

		// A dialog builder answers with itself, and so does the dialog it creates.
		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "runOnUiThread")
				((AndroidJavaRunnable)args[0])();
			else if (methodName == "setMessage")
				message = (string)args[0];
			else if (methodName == "setPositiveButton" || methodName == "setNegativeButton")
			{
				labels.Add((string)args[0]);
				listeners.Add((AndroidJavaProxy)args[1]);
			}
			else if (methodName == "show")
			{
				dialog = this;
				Debug.Log("[dialog] " + message + " [" + string.Join("] [", labels) + "]");
			}
			return (T)(object)this;
		}

		// Taps the button with this label: the dialog closes and its listener's onClick runs.
		public bool Press(string label)
		{
			int i = labels.IndexOf(label);
			if (i < 0)
				return false;
			dialog = null;
			listeners[i].Invoke("onClick", new object[] { this, -1 - i });
			return true;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface)
		{
		}

		public virtual object Invoke(string methodName, object[] args)
		{
			return GetType().GetMethod(methodName).Invoke(this, args);
		}
	}
}
