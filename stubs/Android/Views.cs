// Stand-in for Android (a host that can't be had here): the Android.Views and Android.Widget
// members that the app calls. Views keep their state; Phone draws and taps them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.Views
	{
	public enum ViewStates
		{
		Visible = 0, Invisible = 4, Gone = 8
		}

	[Flags]
	public enum GravityFlags
		{
		Left = 3, Right = 5, CenterVertical = 16, Center = 17, Start = 8388611
		}

	public class View : Java.Lang.Object
		{
		public View (Context context)
			{
			Context = context;
			}

		public Context Context { get; }
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Clickable { get; set; }
		public bool Enabled { get; set; } = true;
		public ViewGroup Parent { get; internal set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public event EventHandler Click;

		public void SetPadding (int left, int top, int right, int bottom)
			{
			}

		public void SetBackgroundColor (Color color)
			{
			}

		public void Invalidate ()
			{
			}

		/// <summary>
		/// A touch: it reaches the nearest view up the tree that takes clicks, as a touch on a
		/// grid cell reaches its row. False when nothing takes it or the view is disabled.
		/// </summary>
		internal virtual bool Tap ()
			{
			if (!Enabled)
				return false;
			if (Click == null && !Clickable)
				return Parent != null && Parent.Tap ();
			Click?.Invoke (this, EventArgs.Empty);
			return true;
			}

		/// <summary>
		/// This view and those below it; with shownOnly, only what a person sees now.
		/// </summary>
		internal IEnumerable<View> Tree (bool shownOnly) =>
			shownOnly && Visibility != ViewStates.Visible ? Enumerable.Empty<View> ()
				: new[] { this }.Concat (Below (shownOnly).SelectMany (v => v.Tree (shownOnly)));

		internal virtual IEnumerable<View> Below (bool shownOnly) => Enumerable.Empty<View> ();
		}

	public class ViewGroup : View
		{
		internal readonly List<View> Views = new List<View> ();

		public ViewGroup (Context context) : base (context)
			{
			}

		/// <summary>
		/// No check for an existing parent here, while Android throws IllegalStateException when
		/// the child already has one.
		/// </summary>
		public virtual void AddView (View child)
			{
			child.Parent = this;
			Views.Add (child);
			}

		/// <summary>
		/// The removed children keep their Parent here, while Android sets it to null.
		/// </summary>
		public void RemoveAllViews () => Views.Clear ();

		internal override IEnumerable<View> Below (bool shownOnly) => Views;

		public class LayoutParams : Java.Lang.Object
			{
			public const int MatchParent = -1, WrapContent = -2;

			public LayoutParams (int width, int height)
				{
				}
			}
		}

	public interface IMenuItemOnMenuItemClickListener
		{
		bool OnMenuItemClick (IMenuItem item);
		}

	public interface IMenuItem
		{
		int ItemId { get; }
		IMenuItem SetOnMenuItemClickListener (IMenuItemOnMenuItemClickListener listener);
		}

	public interface IMenu
		{
		ISubMenu AddSubMenu (string title);
		}

	public interface ISubMenu : IMenu
		{
		IMenuItem Add (string title);
		}

	public class MenuItem : IMenuItem
		{
		public string Title { get; internal set; }
		public int ItemId { get; internal set; }
		internal Menu SubMenu;
		internal IMenuItemOnMenuItemClickListener Listener;

		public IMenuItem SetOnMenuItemClickListener (IMenuItemOnMenuItemClickListener listener)
			{
			Listener = listener;
			return this;
			}
		}

	public class Menu : ISubMenu
		{
		readonly List<MenuItem> items = new List<MenuItem> ();

		internal MenuItem Add (string title, int id)
			{
			var item = new MenuItem { Title = title, ItemId = id };
			items.Add (item);
			return item;
			}

		public IMenuItem Add (string title) => Add (title, 0);

		public ISubMenu AddSubMenu (string title)
			{
			var subMenu = new Menu ();
			Add (title, 0).SubMenu = subMenu;
			return subMenu;
			}

		/// <summary>
		/// The items, each followed by those of its submenu.
		/// </summary>
		internal IEnumerable<MenuItem> All => items.SelectMany (i => new[] { i }.Concat (i.SubMenu?.All ?? Enumerable.Empty<MenuItem> ()));
		}

	public class MenuInflater
		{
		/// <summary>
		/// Only this stub's Menu is accepted, and Phone reads just each top-level item's title and
		/// id from the XML, with no submenus.
		/// </summary>
		public void Inflate (int menuRes, IMenu menu) => Android.Host.Phone.InflateMenu (menuRes, (Menu)menu);
		}
	}

namespace Android.Widget
	{
	using Android.Views;

	public class TextView : View
		{
		public TextView (Context context) : base (context)
			{
			}

		public string Text { get; set; } = "";
		public GravityFlags Gravity { get; set; }

		public void SetTextColor (Color color)
			{
			}
		}

	public class Button : TextView
		{
		public Button (Context context) : base (context)
			{
			}
		}

	public class EditText : TextView
		{
		public EditText (Context context) : base (context)
			{
			}
		}

	public class RadioButton : Button
		{
		bool isChecked;

		public RadioButton (Context context) : base (context)
			{
			}

		public bool Checked
			{
			get => isChecked;
			set
				{
				isChecked = value;
				if (value)
					(Parent as RadioGroup)?.CheckOnly (this);
				}
			}

		/// <summary>
		/// A tap checks the button without raising Click, while Android's performClick also calls
		/// the click listener.
		/// </summary>
		internal override bool Tap ()
			{
			if (Enabled)
				Checked = true;
			return Enabled;
			}
		}

	public class ProgressBar : View
		{
		public ProgressBar (Context context) : base (context)
			{
			}

		public int Max { get; set; }
		public int Progress { get; set; }
		}

	public class LinearLayout : ViewGroup
		{
		public LinearLayout (Context context) : base (context)
			{
			}
		}

	public class ScrollView : ViewGroup
		{
		public ScrollView (Context context) : base (context)
			{
			}
		}

	public class TableLayout : LinearLayout
		{
		public TableLayout (Context context) : base (context)
			{
			}

		public bool StretchAllColumns { get; set; }
		}

	public class TableRow : LinearLayout
		{
		public TableRow (Context context) : base (context)
			{
			}

		public new class LayoutParams : ViewGroup.LayoutParams
			{
			public LayoutParams (int width, int height, float initWeight) : base (width, height)
				{
				}
			}
		}

	/// <summary>
	/// Keeps one button checked: checking one, or adding a checked one, unchecks the others.
	/// </summary>
	public class RadioGroup : LinearLayout
		{
		public RadioGroup (Context context) : base (context)
			{
			}

		public override void AddView (View child)
			{
			base.AddView (child);
			if (child is RadioButton button && button.Checked)
				CheckOnly (button);
			}

		internal void CheckOnly (RadioButton button)
			{
			foreach (RadioButton other in Views.OfType<RadioButton> ().Where (b => b != button))
				other.Checked = false;
			}
		}
	}
