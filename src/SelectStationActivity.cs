/*
 * Shows the stations as one radio button each, with offline ones disabled, and checks the
 * previously chosen station if it is still online, otherwise the first online station. The
 * Continue button looks up the checked button in a dictionary filled during OnCreate. It saves
 * that station's code and description into App. It then either opens database selection or keeps
 * the stored database after revalidating it against the new station.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;

namespace DorviVex.Mobile
{
    /// <summary>
    /// Step 2: Select the station
    /// </summary>
    [Activity(Label = "Contoso - Forms MobileR")]
    public class SelectStationActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Read before the list is rebuilt so the earlier choice can be re-checked if its
            // station is still online.
            String oldStation = App.CurrentStation;

            SetContentView(Resource.Layout.activity_select_station);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.SetContentInsetsAbsolute(0, 0);

            SetSupportActionBar(toolbar);
            SupportActionBar.SetIcon(Resource.Mipmap.mh);
            SupportActionBar.SetDisplayUseLogoEnabled(true);
            SupportActionBar.Title = "Contoso - Forms MobileR";
            SupportActionBar.Subtitle = "Copyright © 2018, Contoso Ltd";


            var stationsLayout = FindViewById<LinearLayout>(Resource.Id.stationsLayout);

            //radiobuttons cu statii
            stationsLayout.RemoveAllViews();
            var rg = new RadioGroup(stationsLayout.Context);
            stationsLayout.AddView(rg);

            // Ids start at 1 and grow by one per button, so each radio button in the group has its
            // own positive id.
            var id = 1;
            bool found = false;
            foreach (var station in App.Client.GetStations())
            {
                var rb = new RadioButton(rg.Context);
                var isOnLine = App.Client.IsStationOnline(station.Station);
                rb.Text = station.Description + (isOnLine ? "" : "(offline)");
                if (oldStation == station.Station && isOnLine)
                {
                    found = true;
                    rb.Checked = true;
                }
                rb.Id = id++;
                rb.Enabled = isOnLine; //daca e offline nu poate fi selectata
                // When found is still false, the first online station is checked, e.g. stations A
                // (offline), B, C (online) with no earlier choice: B is checked.
                if (isOnLine && !found)
                {
                    rb.Checked = true; //preselectam prima statie online
                    found = true;
                }

                rg.AddView(rb);

                // Keeps the station object behind each button so the click handler can recover it
                // without parsing the label.
                buttons[rb] = station;
            }

            //butonul de inregistrare
            Button register = FindViewById<Button>(Resource.Id.contnue);
            register.Click += SelectStationActivity_Click;
        }

        private Dictionary<RadioButton, ForIT.Cloud.REST.CloudStation> buttons = new Dictionary<RadioButton, ForIT.Cloud.REST.CloudStation>();

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_no_authent, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.nav_cancel)
            {
                // Closes the screen without changing App.CurrentStation.
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }

        private void SelectStationActivity_Click(object sender, EventArgs e)
        {
            // Stays null when no button is checked, for example when every station is offline and
            // all buttons are disabled.
            ForIT.Cloud.REST.CloudStation selectedStation = null;

            foreach (var item in buttons)
            {
                if (item.Key.Checked)
                {
                    selectedStation = item.Value;
                    break;
                }
            }

            if (selectedStation == null)
            {
                FindViewById<TextView>(Resource.Id.err_message).Text = "Selectati o statie!";
                return;
            }

            // Stored in App before navigating, so the next screen and ValidateDatabase see the new
            // station.
            App.CurrentStation = selectedStation.Station;
            App.CurrentStationDescr = selectedStation.Description;

            //daca nu exista nicio baza de date selectata, va trimitem la selectia bazei de date
            if (string.IsNullOrEmpty(App.CurrentDatabase))
            {
                // Finish removes this screen, so Back from database selection does not return
                // here.
                StartActivity(typeof(SelectDatabaseActivity));
                Finish();
                return;
            }

            //s-ar putea ca baza de date anterioara sa nu mai existe, caz in care selectam automat prima
            if (!App.ValidateDatabase(App.CurrentStation, App.CurrentDatabase))
                App.CurrentDatabase = App.SelectFirstDatabase(selectedStation.Station);

            // Reached when the stored database was invalid and SelectFirstDatabase found none; the
            // user must pick one, and this screen still finishes below.
            if (string.IsNullOrEmpty(App.CurrentDatabase)) //nu mai exista nicio baza, dar nu am reusit sa le identificam pana acum
            {
                StartActivity(typeof(SelectDatabaseActivity));
            }

            this.Finish();
        }
    }
}
