/*
 * Lists the databases that the client gives for the current station as radio buttons, with the
 * current database checked. On Continue it stores the checked one through App.CurrentDatabase,
 * which also saves it in Settings, and then closes; with nothing checked it only shows a message.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;

namespace DorviVex.Mobile
{
    /// <summary>
    /// Step 3: Select the database of the current station
    /// </summary>
    [Activity(Label = "Contoso - Forms MobileR")]
    public class SelectDatabaseActivity : SessionActivity
    {
        private Dictionary<RadioButton, string> buttons;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentViewWithToolbar(Resource.Layout.activity_select_database);

            // With an empty list, or with a current database that is not in it, no button starts
            // checked, and Continue asks for a choice.
            buttons = AddChoices(Resource.Id.databasesLayout, App.Client.GetDatabases(App.CurrentStation), db => db, db => db == App.CurrentDatabase);

            FindViewById<Button>(Resource.Id.contnue).Click += SelectDatabaseActivity_Click;
        }

        private void SelectDatabaseActivity_Click(object sender, EventArgs e)
        {
            string database = CheckedValue(buttons);
            if (database == null)
            {
                ShowError("Selectati o baza de date!");
                return;
            }

            App.CurrentDatabase = database;
            Finish();
        }
    }
}
