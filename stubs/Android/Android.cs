// Stand-in for Android (a host that can't be had here): the Android.App, Android.OS, Android.Runtime,
// Android.Net, Android.Content, Android.Graphics and Java.Lang members that the app calls.
using System;
using System.Collections.Generic;

namespace Android
	{
	public static class Resource
		{
		public static class Id
			{
			public const int Home = 16908332;
			}
		}
	}

namespace Java.Lang
	{
	public class Object : IDisposable
		{
		public void Dispose ()
			{
			}
		}
	}

namespace Android.App
	{
	[AttributeUsage (AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
		{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		}

	public class Application : Android.Content.Context
		{
		}
	}

namespace Android.OS
	{
	public class Bundle
		{
		}
	}

namespace Android.Runtime
	{
	public static class ResourceIdManager
		{
		public static void UpdateIdValues ()
			{
			}
		}
	}

namespace Android.Net
	{
	public class Uri
		{
		string address;

		public static Uri Parse (string address) => new Uri { address = address };

		public override string ToString () => address;
		}
	}

namespace Android.Graphics
	{
	public struct Color
		{
		/// <summary>
		/// Both are default(Color) here and so equal; in Xamarin.Android, Silver and Black are
		/// distinct opaque colors.
		/// </summary>
		public static readonly Color Silver = new Color (), Black = new Color ();
		}
	}

namespace Android.Content
	{
	public class Context : Java.Lang.Object
		{
		}

	/// <summary>
	/// Names the activity to start (or, for ActionView, the address to open) and carries the extras.
	/// </summary>
	public class Intent : Java.Lang.Object
		{
		public const string ActionView = "android.intent.action.VIEW";
		public Type Component { get; }
		public string Action { get; }
		public Android.Net.Uri Data { get; }
		readonly Dictionary<string, object> extras = new Dictionary<string, object> ();

		/// <summary>
		/// The context is ignored here, so null is accepted; Android takes the package name from it
		/// to build the component.
		/// </summary>
		public Intent (Context context, Type type)
			{
			Component = type;
			}

		public Intent (string action, Android.Net.Uri uri)
			{
			Action = action;
			Data = uri;
			}

		Intent Put (string name, object value)
			{
			extras[name] = value;
			return this;
			}

		public Intent PutExtra (string name, string value) => Put (name, value);
		public Intent PutExtra (string name, string[] value) => Put (name, value);
		public Intent PutExtra (string name, float[] value) => Put (name, value);
		public Intent PutExtra (string name, int value) => Put (name, value);

		T Get<T> (string name, T defaultValue) => extras.TryGetValue (name, out object v) && v is T t ? t : defaultValue;

		public string GetStringExtra (string name) => Get<string> (name, null);
		public string[] GetStringArrayExtra (string name) => Get<string[]> (name, null);
		public float[] GetFloatArrayExtra (string name) => Get<float[]> (name, null);
		public int GetIntExtra (string name, int defaultValue) => Get (name, defaultValue);
		}
	}
