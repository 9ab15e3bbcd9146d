/*
 * Shows the table returned by the "StocMinim" function as a grid whose rows open product details.
 * OnCreate sets up the toolbar and looks up the grid container, progress bar and title. A one-shot
 * timer then calls ProcessStocMinim on the UI thread, which fetches the table through
 * App.CallFunction and hands it to DataGridView. The close menu item finishes the activity.
 */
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
	public class StocMinimActivity : AppCompatActivity
		{
		LinearLayout parentGrid;
		ProgressBar progressBar;
		TextView txtTitle;

		protected override void OnCreate (Bundle savedInstanceState)
			{
			base.OnCreate (savedInstanceState);

			SetContentView (Resource.Layout.StocMinim);

			var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar> (Resource.Id.maintoolbar);
			toolbar.SetContentInsetsAbsolute (0, 0);
			SetSupportActionBar (toolbar);
			SupportActionBar.SetIcon (Resource.Drawable.logo_small);
			SupportActionBar.SetDisplayUseLogoEnabled (true);
			SupportActionBar.Title = "Northwind - Forms MobileR";
			SupportActionBar.Subtitle = "Copyright © 2018, Northwind Apps";

			parentGrid = FindViewById<LinearLayout> (Resource.Id.parentGrid);
			progressBar = FindViewById<ProgressBar> (Resource.Id.progressBar1);
			txtTitle = FindViewById<TextView> (Resource.Id.txtTitle);
			txtTitle.Text = "Stoc Minim";

			// One-shot timer: fires once after 1000 ms (no period), so the first load runs after
			// the layout is shown rather than inside OnCreate.
			new Timer (
				data =>{
					// The timer fires on a thread-pool thread, so the view work is posted back to
					// the UI thread here.
					RunOnUiThread(() => {
						ProcessStocMinim ();
						});
					},
				null, 1000, Timeout.Infinite);
			}

		private void ProcessStocMinim()
			{
			progressBar.Visibility = ViewStates.Visible;
			try {
				// Clearing first means a repeated call replaces the grid rather than adding a
				// second one.
				parentGrid.RemoveAllViews ();

				Table table = App.CallFunction ("StocMinim", out _);
				// An invalid or empty result leaves the container empty; the finally block still
				// hides the bar.
				if (table == null || !table.IsValid || table.Columns.Length == 0)
					return;
				
				var dg = new DataGridView ();

				// Denumire gets weight 1 and each stock column 0.5; both stock columns use the
				// format N3.
				dg.Init (parentGrid, table, new DataGridViewColumn[]{
					new DataGridViewColumn(){ ColumnName = "Denumire", Weight = 1f, Header = "Produs" },
					new DataGridViewColumn(){ ColumnName = "StocMin", Weight = 0.5f, Header = "Stoc Min.", Format = "N3", HAlign = DataGridViewColumn.ColumnAlign.Right  },
					new DataGridViewColumn(){ ColumnName = "StocCurent", Weight = 0.5f, Header = "Stoc Curent", Format = "N3", HAlign = DataGridViewColumn.ColumnAlign.Right  }
					}, progressBar);
				dg.RowClick += (sender, e) => 
					{
					// The cast requires IDProdus to hold a boxed int; any other type throws inside
					// the handler.
					int productID = (int)e.Row["IDProdus"].Value;
					Intent i = new Intent (this, typeof(ProductInfoActivity));
					i.PutExtra ("ProductID", productID);
					StartActivity (i);
					};
				}
			finally
				{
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

			// Close still reaches the base handler after Finish.
			return base.OnOptionsItemSelected (item);
			}
		}
	}
