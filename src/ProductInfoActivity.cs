/*
 * Shows every column of one product's row as a line of text under the title. OnCreate chooses how
 * the product is named. A nonzero ProductID extra is sent to the InfoProdus function as idprodus.
 * Otherwise a barcode scan starts, and its text is sent to InfoProdusCodBare as codbare. Both
 * paths go through ProcessProduct, which calls App.CallFunction, so the report period's start and
 * end travel with the key; the title carries any error or an unknown-product message.
 */
using System.Linq;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using ForIT.Cloud.REST;
using ZXing.Mobile;

namespace DorviVex.Mobile
	{
	/// <summary>
	/// One product's information, for the ProductID extra that report rows pass; opened without
	/// one, it reads the product's barcode with the scanner that MainActivity initialized.
	/// </summary>
	[Activity (Label = "Northwind - Forms MobileR")]
	public class ProductInfoActivity : AppCompatActivity
		{
		LinearLayout parentGrid;
		ProgressBar progressBar;
		TextView txtTitle;

		protected override void OnCreate (Bundle savedInstanceState)
			{
			base.OnCreate (savedInstanceState);

			SetContentView (Resource.Layout.ProductInfo);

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

			// A missing extra reads as 0, which this check treats as no product, so a passed ID of
			// 0 also opens the scanner.
			int productID = Intent.GetIntExtra ("ProductID", 0);
			if (productID != 0)
				{
				ProcessProduct ("InfoProdus", "idprodus", productID.ToString ());
				return;
				}
			txtTitle.Text = "Scanati codul de bare al produsului";
			// ContinueWith runs the continuation on a pool thread, so the views are only touched
			// inside RunOnUiThread.
			new MobileBarcodeScanner ().Scan ().ContinueWith (scan => {
				RunOnUiThread (() => {
					ProcessProduct ("InfoProdusCodBare", "codbare", scan.Result.Text);
					});
				});
			}

		/// <summary>
		/// Shows each column of the product's row as "name: value"; no row means an unknown product.
		/// </summary>
		private void ProcessProduct (string functionName, string paramName, string paramValue)
			{
			// The finally below hides the bar again on every way out, including both early
			// returns.
			progressBar.Visibility = ViewStates.Visible;
			try {
				// Cleared before the call, so the grid ends up holding only what this call
				// produces, even on an error or an unknown product.
				parentGrid.RemoveAllViews ();

				string error;
				Table table = App.CallFunction (functionName, out error, paramName, paramValue);
				if (table == null || !table.IsValid)
					{
					txtTitle.Text = error;
					return;
					}
				// Only the first row is shown; any further rows are ignored.
				Row row = table.Rows.FirstOrDefault ();
				if (row == null)
					{
					txtTitle.Text = "Produs necunoscut: " + paramValue;
					return;
					}

				txtTitle.Text = "Informatii Produs";
				foreach (Column column in table.Columns)
					{
					var text = new TextView (parentGrid.Context);
					text.Text = column.Name + ": " + row[column.Name].FormatValue (column.Type == "decimal" ? "N2" : "");
					parentGrid.AddView (text);
					}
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
			// This item finishes only this activity; the base call still runs, as it does for
			// every other item.
			if (item.ItemId == Resource.Id.action_close) {
				Finish ();
				}

			return base.OnOptionsItemSelected (item);
			}
		}
	}
