/*
 * Displays a report whose definition comes from intent extras. It fetches a Table on a background
 * thread, then builds a DataGridView on the UI thread. In simple mode, set by a non-empty
 * FunctionNameSimple extra, the columns, headers, equal weights and formats are all derived from
 * the result itself. Otherwise, headers, weights and formats come from the extras, while alignment
 * is still inferred from each column's type. A row click either opens a second report in this same
 * activity, or opens ProductInfoActivity when the result has an IDProdus column.
 * StartGenericReportActivity writes the extras that OnCreate reads back for the second report.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using ForIT.Cloud.REST;
using System;
using System.Collections.Generic;
using System.Threading;

namespace DorviVex.Mobile
{
    [Activity(Label ="Contoso - Forms MobileR")]
    public class GenericReportActivity : AppCompatActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.SetContentView(Resource.Layout.generic_report);

            ProgressBar progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar1);

            AndroidX.AppCompat.Widget.Toolbar toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolBar);
            toolbar.SetContentInsetsAbsolute(0, 0);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetIcon(Resource.Drawable.firms_icon_256px);
            SupportActionBar.SetDisplayUseLogoEnabled(true);
            SupportActionBar.Title = "Contoso - Forms MobileR";
            SupportActionBar.Subtitle = "Copyright © 2018, Contoso Labs";

            string title = this.Intent.GetStringExtra("Title");            
            string functionName = this.Intent.GetStringExtra("FunctionName");
            string functionNameSimple= this.Intent.GetStringExtra("FunctionNameSimple");
            // In simple mode the simple function name replaces FunctionName, and the Columns,
            // Headers, Weights and Formats extras are ignored.
            bool simple = !string.IsNullOrEmpty(functionNameSimple);
            if (simple)
                functionName = functionNameSimple;

            // Outside simple mode, Headers, Weights and Formats are indexed in step with Columns,
            // so each must be at least as long as Columns.
            string[] headers = this.Intent.GetStringArrayExtra("Headers");
            string[] columns = this.Intent.GetStringArrayExtra("Columns");
            float[] weights = this.Intent.GetFloatArrayExtra("Weights");
            string[] formats = this.Intent.GetStringArrayExtra("Formats");
            string additionalParamName=this.Intent.GetStringExtra("AdditionalParamName");
            string additionalParamValue = this.Intent.GetStringExtra("AdditionalParamValue");

            // These extras define the drill-down report. Pk names the column of the clicked row
            // whose value is sent, and ParamName is the parameter name under which it is sent.
            string title2= this.Intent.GetStringExtra("Title2");
            string functionName2 = this.Intent.GetStringExtra("FunctionName2"); 
            string[] headers2 = this.Intent.GetStringArrayExtra("Headers2");
            string[] columns2 = this.Intent.GetStringArrayExtra("Columns2");
            float[] weights2 = this.Intent.GetFloatArrayExtra("Weights2");
            string[] formats2 = this.Intent.GetStringArrayExtra("Formats2");
            string pk = this.Intent.GetStringExtra("Pk");
            string paramName = this.Intent.GetStringExtra("ParamName");

            FindViewById<TextView>(Resource.Id.textView2).Text = title;

            TextView txtDetalii = FindViewById<TextView>(Resource.Id.textViewDetalii);
            // The details label is hidden when there is no drill-down report. It may be shown
            // again later if the result has an IDProdus column.
            if (string.IsNullOrEmpty(functionName2))
                txtDetalii.Visibility = Android.Views.ViewStates.Gone;

            // The function call runs off the UI thread, and every view change is posted back
            // through RunOnUiThread.
            Thread t = new Thread(new ThreadStart(() =>
            {
                Table tableResult = App.CallFunction(functionName, out _, additionalParamName, additionalParamValue);
                // On a null or invalid result, only the progress bar is hidden, and no grid is
                // built.
                if (tableResult == null || !tableResult.IsValid)
                {
                    RunOnUiThread(() =>
                    {
                        progressBar.Visibility = Android.Views.ViewStates.Gone;
                    });
                    return;
                }
                RunOnUiThread(() =>
                {
                    if (simple)
                    {
                        List<string> newColumns = new List<string>();
                        foreach (string c in tableResult.ColumnNames)
                        {
                            // This is a case-sensitive prefix test. For example, IDProdus is
                            // hidden while Name stays visible.
                            if (!c.StartsWith("ID"))
                                newColumns.Add(c);
                        }
                        columns = newColumns.ToArray();
                    }
                    // Matches the one increment per row made in DataGridView.Init, so the bar
                    // reaches its maximum when the grid is complete.
                    progressBar.Max = tableResult.Rows.Length;
                    DataGridViewColumn[] dataGridViewColumns = new DataGridViewColumn[columns.Length];
                    for (int i = 0; i < dataGridViewColumns.Length; i++)
                    {
                        DataGridViewColumn.ColumnAlign hAlign = DataGridViewColumn.ColumnAlign.Left;
                        string format = "";
                        // Types other than those listed keep Left alignment and an empty format.
                        switch (tableResult.GetColumnByName(columns[i]).Type.ToLower())
                        {
                            case "int":
                                hAlign = DataGridViewColumn.ColumnAlign.Right;
                                format = "N0";
                                break;
                            case "decimal":
                                hAlign = DataGridViewColumn.ColumnAlign.Right;
                                // A decimal column named cant, in any letter case, gets three
                                // decimals; every other decimal column gets two.
                                format = columns[i].ToLower() == "cant" ? "N3" : "N2";
                                break;
                            case "datetime":
                                hAlign = DataGridViewColumn.ColumnAlign.Center;
                                format = "dd.MM.yyyy HH:mm";
                                break;
                            case "bool":
                            case "boolean":
                                hAlign = DataGridViewColumn.ColumnAlign.Center;
                                break;
                        }
                        // In simple mode the weights are equal: with 4 columns, each gets 1f / 4 =
                        // 0.25. The column name doubles as the header, and the inferred format is
                        // used.
                        dataGridViewColumns[i] = new DataGridViewColumn()
                        {
                            ColumnName = columns[i],
                            Header = simple ? columns[i] : headers[i],
                            Weight = simple ? 1f / columns.Length : weights[i],
                            HAlign = hAlign,
                            Format = simple ? format : formats[i]                            
                        };
                    }
                    DataGridView dataGridView = new DataGridView();
                    LinearLayout parentLayout = FindViewById<LinearLayout>(Resource.Id.linearLayout1);
                    dataGridView.Init(parentLayout, tableResult, dataGridViewColumns,progressBar);
                    if(!string.IsNullOrEmpty(functionName2))
                        dataGridView.RowClick += (object sender, DataGridViewRowClickEventArgs e) =>
                        {
                            // Reads the clicked row's Pk column and converts it to text. This
                            // becomes the AdditionalParamValue of the new report.
                            string pkValue = e.Row[pk].GetValue().ToString();
                            StartGenericReportActivity(functionName2, title2, columns2, headers2, weights2, formats2,paramName, pkValue);
                        };
                    else
                    {
                        bool hasIdProdus = false;
                        foreach (string c in tableResult.ColumnNames)
                        {
                            // Both sides are lowercased, so this match ignores case.
                            if (c.ToLower() == "IDProdus".ToLower())
                            {
                                hasIdProdus = true;
                                break;
                            }
                        }
                        if(hasIdProdus)
                        {
                            txtDetalii.Visibility = Android.Views.ViewStates.Visible;
                            dataGridView.RowClick += (object sender, DataGridViewRowClickEventArgs e) =>
                            {
                                // The cast requires the stored value to be a boxed int.
                                int pkValue = (int)e.Row["IDProdus"].Value;
                                Android.Content.Intent intent = new Android.Content.Intent(this, typeof(ProductInfoActivity));
                                intent.PutExtra("ProductID", pkValue);
                                StartActivity(intent);
                            };
                        }
                    }

                    // Hidden only after the grid and its click handlers are in place.
                    progressBar.Visibility = Android.Views.ViewStates.Gone;
                });
            }));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// Starts another instance of this activity. No FunctionNameSimple or second-level extras
        /// are set, so that report runs outside simple mode and has no drill-down report of its
        /// own. Its only row-click action is the IDProdus path.
        /// </summary>
        public void StartGenericReportActivity(string functionName, string title, string[] columns,string[] headers,float[] weights,string[] formats,string additionalParamName,string additionalParamValue)
        {
            Android.Content.Intent intent = new Android.Content.Intent(this,typeof(GenericReportActivity));
            intent.PutExtra("FunctionName", functionName);
            intent.PutExtra("Columns", columns);
            intent.PutExtra("Headers", headers);
            intent.PutExtra("Weights", weights);
            intent.PutExtra("Title", title);
            intent.PutExtra("AdditionalParamName", additionalParamName);
            intent.PutExtra("AdditionalParamValue", additionalParamValue);
            // Pads missing or mismatched formats with empty strings. For example, 3 columns with
            // null formats become three empty strings. columns itself must not be null, because
            // its Length is read here.
            if (formats == null || formats.Length != columns.Length)
            {
                formats = new string[columns.Length];
                for (int i = 0; i < formats.Length; i++) formats[i] = "";
            }
            intent.PutExtra("Formats", formats);
            StartActivity(intent);
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.generic_report_activity_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            // The back action closes this activity; the item is still passed on to the base method
            // afterwards.
            if (item.ItemId == Resource.Id.action_back)
            {
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
