/*
 * Offers five named periods as radio buttons, each a start and end that Utils computes from the
 * time the screen opens. On Continue it hands the checked period's bounds to App.SetPeriod, which
 * every later report call sends, and then closes. A period starts checked only when both of its
 * bounds equal App's exactly. For example, a day chosen yesterday as "Azi" matches no range today,
 * so nothing starts checked.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;

namespace DorviVex.Mobile
{
    /// <summary>
    /// Selects the report period from the ranges that Utils computes
    /// </summary>
    [Activity(Label = "Contoso - Forms MobileR")]
    public class SelectDateActivity : SessionActivity
    {
        /// <summary>
        /// Keyed by the texts the buttons show, so the checked text leads straight back to its two
        /// bounds.
        /// </summary>
        private Dictionary<string, DateTime[]> periods;
        private Dictionary<RadioButton, string> buttons;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentViewWithToolbar(Resource.Layout.activity_select_date);

            DateTime now = DateTime.Now;
            periods = new Dictionary<string, DateTime[]>
            {
                ["Azi"] = new[] { Utils.StartOfDay(now), Utils.EndOfDay(now) },
                ["Saptamana curenta"] = Utils.WeekRange(now),
                ["Saptamana trecuta"] = new[] { Utils.StartOfPrevWeek(now), Utils.EndOfPrevWeek(now) },
                ["Luna curenta"] = new[] { Utils.StartOfMonth(now.Year, now.Month), Utils.EndOfMonth(now.Year, now.Month) },
                ["Anul curent"] = new[] { Utils.StartOfYear(now.Year), Utils.EndOfYear(now.Year) },
            };
            // The current period is checked when it is one of the ranges.
            buttons = AddChoices(Resource.Id.periodsLayout, periods.Keys, p => p, p => periods[p][0] == App.StartDate && periods[p][1] == App.EndDate);

            FindViewById<Button>(Resource.Id.contnue).Click += SelectDateActivity_Click;
        }

        private void SelectDateActivity_Click(object sender, EventArgs e)
        {
            string period = CheckedValue(buttons);
            if (period == null)
            {
                ShowError("Selectati o perioada!");
                return;
            }

            App.SetPeriod(periods[period][0], periods[period][1]);
            Finish();
        }
    }
}
