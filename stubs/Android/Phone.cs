// Stand-in for Android (a host that can't be had here): the phone itself. It keeps the activity
// stack, runs one UI thread, builds views and menu items from the XML in src/Resources, and
// plays the person at the screen through console commands; the tests drive it the same way.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace Android.Host
	{
	public static class Phone
		{
		public const string Help = "commands: show | tap ID-or-TEXT | type ID TEXT | menu TITLE-or-home | scan CODE | back | quit";
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		static readonly BlockingCollection<Action> posted = new BlockingCollection<Action> ();
		static readonly List<AppCompatActivity> stack = new List<AppCompatActivity> ();
		static readonly StringBuilder output = new StringBuilder ();
		static Thread uiThread;
		static Type resource;

		static AppCompatActivity Top => stack.LastOrDefault ();

		public static void Main ()
			{
			Console.WriteLine (Help);
			Console.Write (Start ());
			string line;
			while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
				Console.Write (Do (line));
			}

		/// <summary>
		/// Starts the activity marked MainLauncher; the calling thread becomes the UI thread.
		/// Returns what the screen shows once the posted work is done.
		/// </summary>
		public static string Start ()
			{
			uiThread = Thread.CurrentThread;
			stack.Clear ();
			while (posted.TryTake (out _))
				{
				}
			Type launcher = typeof (Phone).Assembly.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			resource = launcher.Assembly.GetType (launcher.Namespace + ".Resource");
			Run (() => StartActivity (new Intent (null, launcher)));
			return Settle ();
			}

		/// <summary>
		/// Carries out one command, runs the posted work until none comes for a moment, and
		/// returns what it said followed by the screen.
		/// </summary>
		public static string Do (string command)
			{
			string[] words = command.Trim ().Split (new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1].Trim () : "";
			AppCompatActivity top = Top;
			if (top != null)
				Run (() => {
					switch (words[0])
						{
						case "show":
							break;
						case "tap":
							View view = Find (top, arg);
							if (view != null && !view.Tap ())
								Say ($"{arg} takes no tap");
							break;
						case "type":
							string[] field = arg.Split (new[] { ' ' }, 2);
							View target = Find (top, field[0]);
							if (target is EditText edit)
								edit.Text = field.Length > 1 ? field[1] : "";
							else if (target != null)
								Say ($"{field[0]} is no text field");
							break;
						case "menu":
							Pick (top, arg);
							break;
						case "scan":
							if (!ZXing.Mobile.MobileBarcodeScanner.Give (arg))
								Say ("no scanner is open");
							break;
						case "back":
							top.Finish ();
							break;
						default:
							Say (Help);
							break;
						}
					});
			return Settle ();
			}

		static View Find (AppCompatActivity activity, string idOrText)
			{
			View view = activity.Content?.Tree (true).FirstOrDefault (v => IdName (v.Id) == idOrText)
				?? activity.Content?.Tree (true).FirstOrDefault (v => (v as TextView)?.Text == idOrText);
			if (view == null)
				Say ($"nothing on the screen is {idOrText}");
			return view;
			}

		static void Pick (AppCompatActivity activity, string title)
			{
			if (title == "home" && activity.SupportActionBar?.HomeAsUp == true)
				{
				activity.OnOptionsItemSelected (new MenuItem { ItemId = Android.Resource.Id.Home });
				return;
				}
			MenuItem item = activity.Menu.All.FirstOrDefault (i => i.Title == title);
			if (item == null)
				Say ($"the menu has no {title}");
			else if (item.Listener != null)
				item.Listener.OnMenuItemClick (item);
			else if (item.SubMenu == null)
				activity.OnOptionsItemSelected (item);
			}

		internal static void Post (Action action)
			{
			if (Thread.CurrentThread == uiThread)
				action ();
			else
				posted.Add (action);
			}

		internal static void StartActivity (Intent intent)
			{
			if (intent.Action == Intent.ActionView)
				{
				Say ($"the browser opens {intent.Data}");
				return;
				}
			var activity = (AppCompatActivity)Activator.CreateInstance (intent.Component);
			activity.Intent = intent;
			stack.Add (activity);
			// The activity is created and resumed at once, inside the caller's own callback, while
			// Android starts it only after that callback returns; OnStart, OnPause and OnDestroy
			// never run here.
			activity.Create ();
			}

		internal static void Finish (AppCompatActivity activity)
			{
			bool wasTop = activity == Top;
			stack.Remove (activity);
			if (wasTop)
				Top?.Resume ();
			}

		static void Run (Action action)
			{
			try
				{
				action ();
				}
			catch (Exception e)
				{
				Say ($"error: {e.Message}");
				}
			}

		static void Say (string line) => output.AppendLine (line);

		static string Settle ()
			{
			while (posted.TryTake (out Action action, 1500))
				Run (action);
			AppCompatActivity top = Top;
			if (top == null)
				Say ("(the app is closed)");
			else
				{
				Say ($"== {top.GetType ().Name}: {top.SupportActionBar?.Title}");
				foreach (View view in top.Content?.Tree (true) ?? Enumerable.Empty<View> ())
					{
					string line = Describe (view);
					if (line != null)
						Say (line);
					}
				var items = top.Menu.All.Select (i => i.SubMenu == null ? i.Title : i.Title + ":");
				Say ("menu: " + string.Join (", ", (top.SupportActionBar?.HomeAsUp == true ? new[] { "home" } : new string[0]).Concat (items)));
				}
			string screen = output.ToString ();
			output.Clear ();
			return screen;
			}

		/// <summary>
		/// One line for a view that shows something: its id name, text and state, or a grid row's cells.
		/// </summary>
		static string Describe (View view)
			{
			if (view is TableRow row)
				return "| " + string.Join (" | ", row.Views.OfType<TextView> ().Select (t => t.Text));
			if (view is ViewGroup || view.Parent is TableRow)
				return null;
			string name = IdName (view.Id), text = (view as TextView)?.Text ?? "";
			if (name == null && text == "")
				return null;
			return (name == null ? text : text == "" ? name : $"{name}: {text}")
				+ ((view as RadioButton)?.Checked == true ? " (checked)" : "")
				+ (view.Enabled ? "" : " (disabled)");
			}

		static FieldInfo[] Fields (string kind) => resource.GetNestedType (kind).GetFields ();

		static string IdName (int id) => id == 0 ? null : Fields ("Id").FirstOrDefault (f => (int)f.GetValue (null) == id)?.Name;

		static int IdOf (XElement element) => (int)resource.GetNestedType ("Id").GetField (((string)element.Attribute (android + "id")).Split ('/').Last ()).GetValue (null);

		static XElement Load (string folder, string kind, int value) => XElement.Load (Path.Combine (AppDomain.CurrentDomain.BaseDirectory,
			"Resources", folder, Fields (kind).First (f => (int)f.GetValue (null) == value).Name + ".xml"));

		internal static View Inflate (int layoutResID, Context context) => Build (Load ("layout", "Layout", layoutResID), context);

		static View Build (XElement element, Context context)
			{
			string tag = element.Name.LocalName.Split ('.').Last ();
			Type type = typeof (View).Assembly.GetTypes ().First (t => t.Name == tag && typeof (View).IsAssignableFrom (t));
			var view = (View)Activator.CreateInstance (type, context);
			if (element.Attribute (android + "id") != null)
				view.Id = IdOf (element);
			if (view is TextView text)
				text.Text = (string)element.Attribute (android + "text") ?? "";
			if ((string)element.Attribute (android + "visibility") == "gone")
				view.Visibility = ViewStates.Gone;
			foreach (XElement child in element.Elements ())
				((ViewGroup)view).AddView (Build (child, context));
			return view;
			}

		internal static void InflateMenu (int menuRes, Menu menu)
			{
			foreach (XElement item in Load ("menu", "Menu", menuRes).Elements ())
				menu.Add ((string)item.Attribute (android + "title"), IdOf (item));
			}
		}
	}
