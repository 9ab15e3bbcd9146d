/*
 * Main screen of the app. OnCreate sets up a toolbar and a side drawer, wires each dashboard and
 * drawer TextView to a launcher method, runs App.Auth and starts a repeating timer. UpdateInfo
 * refreshes the summary figures. OnResume calls it directly, and the timer calls it through
 * UpdateInfoCallback; it fetches every total from App on a worker thread and writes the results
 * back on the UI thread. Most reports open through StartGenericReportActivity, which packs a
 * function name and parallel column arrays into extras for GenericReportActivity, plus an optional
 * second set for a detail report. Extra reports from App.GetVisibleFunctions appear in an options
 * submenu and open through StartSimpleReportActivity.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.DrawerLayout.Widget;
using ForIT.Cloud.REST;
using System;
using Android.Views;
using System.Threading;
using ZXing.Mobile;

namespace DorviVex.Mobile
{
    [Activity(Label = "SyvaBex - Forms MobileR", MainLauncher = true, Icon = "@drawable/icon")]
    public class MainActivity : AppCompatActivity
    {
        public SyvaBexCloudClient client = new SyvaBexCloudClient();

        /// <summary>
        /// Created in OnCreate with a zero due time and a 30000 ms period, so the first refresh
        /// fires at once and then every 30 seconds; its callback runs on a pool thread, not the UI
        /// thread.
        /// </summary>
        System.Threading.Timer updateInfoTimer;

        /// <summary>
        /// Drawer entry that shows the current user name; UpdateInfo writes it only if OnCreate
        /// found the view.
        /// </summary>
        Android.Widget.TextView authMenu;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The ZXing scanner is initialised with the Application before any screen can open it.
            MobileBarcodeScanner.Initialize(Application);

            SetContentView(Resource.Layout.activity_main);
            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // Zeroing both absolute and relative insets lets the toolbar content start at the edge
            // instead of the default indent.
            toolbar.SetContentInsetsAbsolute(0, 0);
            toolbar.SetContentInsetsRelative(0, 0);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = "SyvaBex - Forms MobileR";
            SupportActionBar.Subtitle = "Copyright © 2022, SyvaBex Solutions";
            // The home button shows the menu icon, and OnOptionsItemSelected turns its press into
            // a drawer toggle rather than an up navigation.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_menu);

            FindViewById<Android.Widget.TextView>(Resource.Id.btnReportBonuriFiscale).Click += delegate {
                StartBonuriFiscaleActivity(false);
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnReportBonuriAsteptare).Click += delegate {
                StartBonuriFiscaleActivity(true);
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnReportMeseDeschise).Click += delegate {
                StartMeseDeschiseActivity();
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnFacturi).Click += delegate {
                StartFacturiActivity();
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnIncasari).Click += delegate
            {
                StartIncasariActivity();
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnPlati).Click += delegate
            {
                StartPlatiActivity();
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnCategories).Click += delegate
            {
                StartCategoriesActivity();
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnOperators).Click += delegate
            {
                StartOperatorsActivity();
            };

            FindViewById<Android.Widget.TextView>(Resource.Id.btnMenuAccount).Click += delegate
            {
                // Each drawer handler closes the drawer before starting the next activity, so the
                // drawer is shut when the user comes back.
                CloseMainMenu();
                StartActivity(typeof(LoginActivity));
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnMenuDB).Click += delegate
            {
                CloseMainMenu();
                StartActivity(typeof(SelectDatabaseActivity));
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnMenuStation).Click += delegate
            {
                CloseMainMenu();
                StartActivity(typeof(SelectStationActivity));
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnMenuWebPage).Click += delegate
            {
                CloseMainMenu();
                NavigateToHome();
            };
            FindViewById<Android.Widget.TextView>(Resource.Id.btnMenuDate).Click += delegate
            {
                CloseMainMenu();
                StartActivity(typeof(SelectDateActivity));
            };

            authMenu = FindViewById<Android.Widget.TextView>(Resource.Id.btnMenuCurrentUser);

            // Auth runs synchronously before the timer is created, so even the immediate first
            // timer refresh starts after App.Auth has returned.
            Auth();

            // Arguments are callback, state (unused), due time 0 ms and period 30000 ms.
            updateInfoTimer = new System.Threading.Timer(UpdateInfoCallback, null, 0, 30000);
        }

        public void NavigateToHome()
        {
            // ActionView with a web URI hands the page to whichever app on the device handles it,
            // usually a browser.
            var uri = Android.Net.Uri.Parse("https://www.vendor.example/mobiler");
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
            this.StartActivity(intent);
        }

        public void UpdateInfoCallback(object data)
        {
            // UpdateInfo touches views, so the timer's pool-thread callback has to marshal it onto
            // the UI thread.
            RunOnUiThread(() =>
            {
                UpdateInfo();
            });
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.actionmenu, menu);

            // A submenu is added after the inflated action menu, and it is rebuilt from
            // App.GetVisibleFunctions each time the options menu is created.
            var item = menu.AddSubMenu("Alte Rapoarte");

            AddFunctions(item);

            return base.OnCreateOptionsMenu(menu);
        }

        private void AddFunctions(ISubMenu menu)
        {
            // If GetVisibleFunctions or an Add call throws, the items already added stay, the rest
            // are skipped, and the menu is still shown.
            try
            {
                foreach (var item in App.GetVisibleFunctions())
                {
                    var subItem = menu.Add(item.DisplayName);
                    // Each item gets its own listener holding this activity and its function, so a
                    // click knows which report to open without looking it up again.
                    subItem.SetOnMenuItemClickListener(new MyClickListener
                    {
                        MainActivity = this,
                        Function = item
                    });
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so the instance can be handed to the Java menu API as an
        /// IMenuItemOnMenuItemClickListener.
        /// </summary>
        public class MyClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
        {
            public CloudFunction Function { get; set; }
            public MainActivity MainActivity { get; set; }

            public bool OnMenuItemClick(IMenuItem item)
            {
                MainActivity.StartSimpleReportActivity(Function.Name, Function.DisplayName);
                // Returning true marks the click as handled.
                return true;
            }
        }

        private void CloseMainMenu()
        {
            DrawerLayout drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawerLayout);
            drawerLayout.CloseDrawers();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    DrawerLayout drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawerLayout);
                    // Toggles the drawer on the left edge: opens it when closed and closes it when
                    // open.
                    if (!drawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                        drawerLayout.OpenDrawer((int)GravityFlags.Left);
                    else
                        drawerLayout.CloseDrawer((int)GravityFlags.Left);
                    break;
                case Resource.Id.mnuReportProduct:
                    StartActivity(typeof(ProductInfoActivity));
                    break;
                case Resource.Id.mnuReportTop:
                    StartActivity(typeof(Top10Produse));
                    break;
                case Resource.Id.mnuReportByDate:
                    StartActivity(typeof(StocMinimActivity));
                    break;
                case Resource.Id.btnMenuCanceledProducts:
                    StartProduseAnulateActivity();
                    break;


                case Resource.Id.mnuReportCanceledProductsByDate:
                    StartProduseAnulatePeDataActivity();
                    break;
                case Resource.Id.btnMenuDB:
                    break;
                case Resource.Id.btnMenuStation:
                    break;
            }

            // Every case breaks out to here, so the base handler is also called for handled items.
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Refreshes the figures whenever the screen returns, for example after the date,
            // station or database screens, without waiting for the next timer tick.
            UpdateInfo();
        }

        void Auth()
        {
            App.Auth();
        }

        public void StartProduseAnulatePeDataActivity()
        {
            // Single-level report: only the first column set is given, so the detail parameters
            // keep their defaults and Formats2 is sent as an empty array.
            StartGenericReportActivity("ProduseAnulate_Perioada", "Produse Anulate", new string[] { "DenumireProdus", "Cant", "Total", "NumeOperator", "DataAnularii" }, new string[] { "Produs", "Cant", "Total", "Operator", "Data/ora" }, new float[] { 2, 1, 1, 2, 2 }, new string[] { "", "N3", "N2", "", "dd.MM.yyyy HH:mm" });
        }

        public void StartProduseAnulateActivity()
        {
            // Two-level report: the first set lists totals per operator, and the second set, with
            // its key and parameter name, describes a detail report for one operator.
            StartGenericReportActivity("ProduseAnulate_Perioada_Operatori", "Produse Anulate", new string[] { "NumeOperator", "Total" },
                new string[] { "Operator", "Total" }, new float[] { 0.7f, 0.3f }, new string[] { "", "N2" },
                "ProduseAnulate_Perioada_Operator", "Produse Anulate Operator", new string[] { "DenumireProdus", "Cant", "Total", "DataAnularii" },
                new string[] { "Produs", "Cant", "Total", "Data/ora" }, new float[] { 2, 1, 1, 2 },
                new string[] { "", "N3", "N2", "dd.MM.yyyy HH:mm" }, "IDOperator", "idoperator");
        }

        public void StartCategoriesActivity()
        {
            StartGenericReportActivity("VBF_Categorii_Perioada", "Categorii de Produse", new string[] { "Categorie", "Total" },
                new string[] { "Categorie", "Total" }, new float[] { 0.7f, 0.3f }, new string[] { "", "N2" },
                "VBF_Categorie_Perioada", "Detalii", new string[] { "DenumireProdus", "Cant", "PretAmanuntRedus", "Total" },
                new string[] { "Produs", "Cant", "Pret", "Total" }, new float[] { 1.5f, 1f, 1f, 1f },
                new string[] { "", "N3", "N2", "N2" }, "Categorie", "categorie");
        }

        public void StartOperatorsActivity()
        {
            // Passes empty names and nulls for the second level, which leaves Formats2 as an empty
            // array.
            StartGenericReportActivity("VBF_Operatori_Perioada", "Operatori", new string[] { "NumeOperator", "Total" }, new string[] { "Nume Operator", "Total" },
                new float[] { 0.7f, 0.3f }, new string[] { "", "N2" }, "", "", null, null, null, null);
        }

        public void StartPlatiActivity()
        {
            StartGenericReportActivity("Plati_Perioada_Sumar", "Plati", new string[] { "NrDoc", "DataDoc", "TotalDocument", "NumeClientPersoana", "TipPlata" },
                new string[] { "Nr.doc.", "Data doc.", "Total", "Client/persoana", "Tip" }, new float[] { 1f, 1f, 1f, 1f, 1f }, new string[] { "", "dd.MM.yyyy HH:mm", "N2", "", "" });
        }
        
        public void StartIncasariActivity()
        {
            StartGenericReportActivity("Incasari_Perioada_Sumar", "Incasari", new string[] { "NrDoc", "DataDoc", "TotalDocument", "NumeClientPersoana", "TipIncasare" },
                new string[] { "Nr.doc.", "Data doc.", "Total", "Client/persoana", "Tip" }, new float[] { 1f, 1f, 1f, 1f, 1f }, new string[] { "", "dd.MM.yyyy HH:mm", "N2", "", "" });
        }

        public void StartMeseDeschiseActivity()
        {
            StartGenericReportActivity("MeseDeschise", "Mese Deschise",
                columns: new string[] { "MasaNr", "NumeUtilizator", "TotalDocument" }, headers: new string[] { "Masa", "Ospatar", "Total" }, weights: new float[] { 1f, 1f, 1f },
                formats: new string[] { "", "", "N2" },
                functionName2: "DetaliiDocument", title2: "Detalii",
                columns2: new string[] { "DenumireProdus", "Cant", "PretAmanuntRedus", "TotalAmanuntRedus" },
                headers2: new string[] { "Produs", "Cant.", "Pret", "Total" }, weights2: new float[] { 2f, 0.5f, 0.5f, 1f },
                formats2: new string[] { "", "N3", "N2", "N2" },
                pk: "IDNotaComandaPlata", paramName: "IDDocument");
        }

        /// <summary>
        /// Columns, headers, weights and formats are parallel arrays with one entry per column in
        /// the same order; the numbered second set has the same shape for the optional detail
        /// report, and pk and paramName are passed through unchanged. Columns must not be null,
        /// because its Length is read below. All extras are written even when the second level is
        /// unused.
        /// </summary>
        public void StartGenericReportActivity(string functionName, string title,
            string[] columns, string[] headers, float[] weights, string[] formats,
            string functionName2 = "", string title2 = "",
            string[] columns2 = null, string[] headers2 = null, float[] weights2 = null, string[] formats2 = null,
            string pk = "", string paramName = "")
        {
            Android.Content.Intent intent = new Android.Content.Intent(this, typeof(GenericReportActivity));
            intent.PutExtra("FunctionName", functionName);

            intent.PutExtra("Columns", columns);
            intent.PutExtra("Headers", headers);
            intent.PutExtra("Weights", weights);

            intent.PutExtra("Title", title);

            intent.PutExtra("FunctionName2", functionName2);
            intent.PutExtra("Columns2", columns2);
            intent.PutExtra("Headers2", headers2);
            intent.PutExtra("Weights2", weights2);
            intent.PutExtra("Title2", title2);
            intent.PutExtra("Pk", pk);
            intent.PutExtra("ParamName", paramName);

            // A formats array that is missing or of the wrong length is replaced entirely, not
            // padded: with 4 columns and 3 formats, all 4 entries become "" and the 3 given
            // formats are dropped.
            if (formats == null || formats.Length != columns.Length)
            {
                formats = new string[columns.Length];
                for (int i = 0; i < formats.Length; i++)
                {
                    formats[i] = "";
                }
            }
            intent.PutExtra("Formats", formats);

            // The second formats array is normalised only when both it and columns2 are given; if
            // either is null, Formats2 becomes an empty array, even when columns2 is set. With
            // columns2 of length 4 and formats2 of length 4, the array is passed as is.
            if (formats2 != null && columns2 != null)
            {
                // Inside this branch formats2 is already non-null, so only a length mismatch leads
                // to replacement here.
                if (formats2 == null || formats2.Length != columns2.Length)
                {
                    formats2 = new string[columns2.Length];
                    for (int i = 0; i < formats2.Length; i++)
                    {
                        formats2[i] = "";
                    }
                }
            }
            else
            {
                formats2 = new string[0];
            }
            // Formats and Formats2 are written after normalisation, so the receiver always gets
            // non-null arrays.
            intent.PutExtra("Formats2", formats2);

            StartActivity(intent);
        }

        /// <summary>
        /// Uses the FunctionNameSimple key instead of FunctionName and sends no column extras, only
        /// the title.
        /// </summary>
        public void StartSimpleReportActivity(string functionName, string reportTitle)
        {
            Android.Content.Intent intent = new Android.Content.Intent(this, typeof(GenericReportActivity));
            intent.PutExtra("FunctionNameSimple", functionName);
            intent.PutExtra("Title", reportTitle);

            StartActivity(intent);
        }

        void StartFacturiActivity()
        {
            StartGenericReportActivity("Facturi", "Vanzari Facturi",
                columns: new string[] { "NumeClient", "NrDoc", "DataDoc", "TotalDocument" },
                headers: new string[] { "Client", "Nr.doc.", "Data doc", "Total" },
                weights: new float[] { 1f, 1f, 1.5f, 1f },
                formats: new string[] { "", "", "dd.MM.yyyy", "N2" });
        }

        /// <summary>
        /// One method covers two reports; the flag picks both the function name and the title,
        /// while the columns and the detail definition stay the same.
        /// </summary>
        void StartBonuriFiscaleActivity(bool inAsteptare)
        {
            StartGenericReportActivity(inAsteptare ? "BonuriAsteptare" : "BonuriFiscale", inAsteptare ? "Bonuri in Asteptare" : "Bonuri Fiscale",
                columns: new string[] { "NrDoc", "DataDoc", "CasaDeMarcat", "TotalDocument" }, headers: new string[] { "Nr.doc.", "Data doc.", "POS", "Total" },
                weights: new float[] { 1f, 1.5f, 1f, 1f },
                formats: new string[] { "", "", "", "N2" },
                functionName2: "DetaliiDocument", title2: "Detalii",
                columns2: new string[] { "DenumireProdus", "Cant", "PretAmanuntRedus", "TotalAmanuntRedus" },
                headers2: new string[] { "Produs", "Cant.", "Pret", "Total" }, weights2: new float[] { 2f, 0.5f, 0.5f, 1f },
                formats2: new string[] { "", "N3", "N2", "N2" },
                pk: "ID", paramName: "IDDocument");
        }

        /// <summary>
        /// Must run on the UI thread: it reads and writes views directly before handing the
        /// network-bound work to a worker thread.
        /// </summary>
        void UpdateInfo()
        {
            if (authMenu != null)
            {
                // The check ignores case, so a user name starting with mobiler in any casing gets
                // a DEMO prefix, for example MobileR1 shows as DEMO: MobileR1.
                if (App.UserName.ToLower().StartsWith("mobiler"))
                {
                    authMenu.Text = "DEMO: " + App.UserName;
                }
                else
                {
                    authMenu.Text = $"{App.UserName}";
                }
            }

            FindViewById<Android.Widget.TextView>(Resource.Id.lblDateInfo).Text = App.CurrentDatePeriodStr;

            // These locals are captured by the worker thread, which fills them before the
            // UI-thread closure reads them; each starts as an empty string.
            string vanzariBonuriFiscale = "";
            string vanzariFacturi = "";
            string numerar = "";
            string card = "";
            string tichete = "";
            string totalIncasari = "";
            string incasariNumerar = "";
            string incasariAlta = "";
            string totalPlati = "";
            string platiNumerar = "";
            string platiAlta = "";
            string meseDeschiseSum = "";
            string vanzariAsteptare = "";

            Android.Widget.ProgressBar progressBar = FindViewById<Android.Widget.ProgressBar>(Resource.Id.progressBar);
            // Shown here and hidden in either branch of the worker, on success after the labels
            // are written or on failure.
            progressBar.Visibility = ViewStates.Visible;
            System.Threading.Thread t = new System.Threading.Thread(delegate ()
            {
                // If any call throws, the exception is swallowed and none of the labels are
                // changed: the previous figures stay on screen and only the progress bar is hidden.
                try
                {
                    vanzariBonuriFiscale = App.VanzariBonuriFiscale();
                    vanzariFacturi = App.VanzariFacturi();
                    // The three out values arrive in the order cash, vouchers, card, and are
                    // written to the matching labels below.
                    App.VanzariModPlata(out numerar, out tichete, out card);
                    App.Incasari(out totalIncasari, out incasariNumerar, out incasariAlta);
                    App.Plati(out totalPlati, out platiNumerar, out platiAlta);
                    meseDeschiseSum = App.MeseDeschiseSum();
                    vanzariAsteptare = App.VanzariAsteptare();

                    // All figures are fetched first and then written in a single UI-thread pass,
                    // so the labels change together rather than one by one.
                    RunOnUiThread(() =>
                    {
                        // Footer reads station, station description and database from App at the
                        // moment of writing, in the form station(description)/database.
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblFooter).Text = $"{App.Client.CurrentStation}({App.CurrentStationDescr})/{App.Client.CurrentDatabase}";


                        FindViewById<Android.Widget.TextView>(Resource.Id.lblVanzariBonuri).Text = vanzariBonuriFiscale;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblVanzariFacturi).Text = vanzariFacturi;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblNumerar).Text = numerar;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblTichete).Text = tichete;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblCard).Text = card;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblValoareIncasari).Text = totalIncasari;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblIncasariNumerar).Text = incasariNumerar;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblIncasariAlta).Text = incasariAlta;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblValoarePlati).Text = totalPlati;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblPlatiNumerar).Text = platiNumerar;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblPlatiAlta).Text = platiAlta;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblMeseDeschiseValoare).Text = meseDeschiseSum;
                        FindViewById<Android.Widget.TextView>(Resource.Id.lblVanzariAsteptare).Text = vanzariAsteptare;

                        progressBar.Visibility = ViewStates.Gone;
                    });
                }
                catch
                {
                    RunOnUiThread(() => progressBar.Visibility = ViewStates.Gone);
                }

            });

            // The apartment state is set before Start, because it cannot be changed once the
            // thread is running.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();


        }
    }
}
