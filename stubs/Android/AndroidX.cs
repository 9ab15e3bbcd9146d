// Stand-in for Android (a host that can't be had here): the AndroidX activity, action bar, toolbar
// and drawer members that the app calls. Phone runs the activities' lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;

namespace AndroidX.AppCompat.App
	{
	public class ActionBar
		{
		public string Title { get; set; }
		public string Subtitle { get; set; }
		internal bool HomeAsUp;

		public void SetIcon (int resId)
			{
			}

		public void SetDisplayUseLogoEnabled (bool useLogo)
			{
			}

		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) => HomeAsUp = showHomeAsUp;

		public void SetHomeAsUpIndicator (int resId)
			{
			}
		}

	public class AppCompatActivity : Context
		{
		static readonly Application application = new Application ();
		internal View Content;
		internal readonly Menu Menu = new Menu ();

		public Intent Intent { get; internal set; }
		public Application Application => application;
		public MenuInflater MenuInflater { get; } = new MenuInflater ();
		public ActionBar SupportActionBar { get; private set; }

		protected virtual void OnCreate (Bundle savedInstanceState)
			{
			}

		protected virtual void OnResume ()
			{
			}

		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;

		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;

		internal void Create ()
			{
			OnCreate (null);
			OnCreateOptionsMenu (Menu);
			OnResume ();
			}

		internal void Resume () => OnResume ();

		public void SetContentView (int layoutResID) => Content = Phone.Inflate (layoutResID, this);

		public T FindViewById<T> (int id) where T : View => (T)Content?.Tree (false).FirstOrDefault (v => v.Id == id);

		/// <summary>
		/// The toolbar is ignored here and a new ActionBar that no view shows is made, whereas
		/// AppCompat makes the given toolbar the action bar, so titles appear on it.
		/// </summary>
		public void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar) => SupportActionBar = new ActionBar ();

		public void StartActivity (Type type) => StartActivity (new Intent (this, type));

		public void StartActivity (Intent intent) => Phone.StartActivity (intent);

		/// <summary>
		/// Removes the activity at once, while Android finishes it only after the current callback
		/// returns.
		/// </summary>
		public void Finish () => Phone.Finish (this);

		public void RunOnUiThread (Action action) => Phone.Post (action);
		}
	}

namespace AndroidX.AppCompat.Widget
	{
	public class Toolbar : ViewGroup
		{
		public Toolbar (Context context) : base (context)
			{
			}

		public void SetContentInsetsAbsolute (int contentInsetLeft, int contentInsetRight)
			{
			}

		public void SetContentInsetsRelative (int contentInsetStart, int contentInsetEnd)
			{
			}
		}
	}

namespace AndroidX.DrawerLayout.Widget
	{
	/// <summary>
	/// Its first child is the screen; the others form the drawer, seen only while it is open.
	/// </summary>
	public class DrawerLayout : ViewGroup
		{
		bool open;

		public DrawerLayout (Context context) : base (context)
			{
			}

		public bool IsDrawerOpen (int gravity) => open;

		public void OpenDrawer (int gravity) => open = true;

		public void CloseDrawer (int gravity) => open = false;

		public void CloseDrawers () => open = false;

		internal override IEnumerable<View> Below (bool shownOnly) => shownOnly && !open ? Views.Take (1) : Views;
		}
	}
