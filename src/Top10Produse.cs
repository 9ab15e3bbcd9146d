/*
 * Shows the table from one of two functions as a grid whose rows open product details. OnCreate
 * wires two buttons to ProcessTop10, each with its own function name, and a one-shot timer loads
 * the "Valoric" one first on the UI thread. ProcessTop10 sets the title from the name's ending,
 * fetches the table through App.CallFunction and hands it to DataGridView, replacing any earlier
 * grid. The close menu item finishes the activity.
 */
using System;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using AndroidX.AppCompat.Widget;
using Android.Graphics;
using ForIT.Cloud.REST;

namespace DorviVex.Mobile
	{
	[Activity (Label = "Northwind - Forms MobileR")]
	public class Top10Produse : AppCompatActivity
		{
		LinearLayout parentGrid;
		ProgressBar progressBar;
		TextView txtTitle;

		protected override void OnCreate (Bundle savedInstanceState)
			{
			base.OnCreate (savedInstanceState);

			SetContentView (Resource.Layout.Top10Produse);

			var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar> (Resource.Id.maintoolbar);
			toolbar.SetContentInsetsAbsolute (0, 0);
			SetSupportActionBar (toolbar);
			SupportActionBar.SetIcon (Resource.Drawable.logo_small);
			SupportActionBar.SetDisplayUseLogoEnabled (true);
			SupportActionBar.Title = "Northwind - Forms MobileR";
			SupportActionBar.Subtitle = "Copyright © 2018, Northwind Apps";

			Button btnValoric = FindViewById<Button> (Resource.Id.btnValoric);
			Button btnCantitativ = FindViewById<Button> (Resource.Id.btnCantitativ);
			parentGrid = FindViewById<LinearLayout> (Resource.Id.parentGrid);
			progressBar = FindViewById<ProgressBar> (Resource.Id.progressBar1);
			txtTitle = FindViewById<TextView> (Resource.Id.txtTitle);

			// Click handlers already run on the UI thread, so they call ProcessTop10 directly,
			// unlike the timer callback below.
			btnValoric.Click += (object sender, EventArgs e) => 
				{
				ProcessTop10 ("VBF_Top_10_Valoric");
				};
			btnCantitativ.Click += (object sender, EventArgs e) => 
				{
				ProcessTop10 ("VBF_Top_10_Cantitativ");
				};

			// One-shot timer: after 1000 ms it loads the by-value list once (no period), moved to
			// the UI thread.
			new Timer (
				data =>{
					RunOnUiThread(() => {
						ProcessTop10 ("VBF_Top_10_Valoric");
						});
					},
				null, 1000, Timeout.Infinite);
			}

		private void ProcessTop10(string functionName)
			{
			progressBar.Visibility = ViewStates.Visible;

			// Any name not ending in "Valoric" gets the "Cantitativ" title.
			if (functionName.EndsWith ("Valoric"))
				txtTitle.Text = "Top 10 Produse - Valoric";
			else
				txtTitle.Text = "Top 10 Produse - Cantitativ";
			
			try {
				parentGrid.RemoveAllViews ();

				Table table = App.CallFunction (functionName, out _);
				// An invalid or empty result returns early with an empty container, but the
				// finally block still runs.
				if (table == null || !table.IsValid || table.Columns.Length == 0)
					return;
				
				var dg = new DataGridView ();

				// Cant is formatted with N3 and Total with N2; IDProdus, read on tap, is not among
				// the shown columns.
				dg.Init (parentGrid, table, new DataGridViewColumn[]{
					new DataGridViewColumn(){ ColumnName = "Denumire", Weight = 1f, Header = "Produs" },
					new DataGridViewColumn(){ ColumnName = "Cant", Weight = 0.5f, Header = "Cant", Format = "N3", HAlign = DataGridViewColumn.ColumnAlign.Right  },
					new DataGridViewColumn(){ ColumnName = "Total", Weight = 0.5f, Header = "Total", Format = "N2", HAlign = DataGridViewColumn.ColumnAlign.Right  }
					}, progressBar);
				dg.RowClick += (sender, e) => 
					{
					// The cast requires IDProdus to hold a boxed int; any other type throws inside
					// the click handler.
					int productID = (int)e.Row["IDProdus"].Value;
					Intent i = new Intent (this, typeof(ProductInfoActivity));
					i.PutExtra ("ProductID", productID);
					StartActivity (i);
					};
				}
			finally
				{
				// Runs on every exit, including the early return, so the bar is hidden after each
				// load.
				progressBar.Visibility = ViewStates.Gone;
				}
			}

		public override bool OnCreateOptionsMenu (IMenu menu)
			{
			MenuInflater.Inflate (Resource.Menu.MainMenu, menu);

			return base.OnCreateOptionsMenu (menu);
			}

		public override bool OnOptionsItemSelected (IMenuItem item)
			{
			if (item.ItemId == Resource.Id.action_close) {
				Finish ();
				}

			return base.OnOptionsItemSelected (item);
			}
		}
	}
