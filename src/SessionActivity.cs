using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace DorviVex.Mobile
{
    /// <summary>
    /// What the screens that set up the session (sign-in, database, period) share: the toolbar,
    /// the menu_no_authent menu whose nav_cancel closes the screen, the choices as radio buttons
    /// and the message in err_message.
    /// </summary>
    public abstract class SessionActivity : AppCompatActivity
    {
        protected void SetContentViewWithToolbar(int layoutResID)
        {
            SetContentView(layoutResID);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.SetContentInsetsAbsolute(0, 0);

            SetSupportActionBar(toolbar);
            SupportActionBar.SetIcon(Resource.Mipmap.mh);
            SupportActionBar.SetDisplayUseLogoEnabled(true);
            SupportActionBar.Title = "Contoso - Forms MobileR";
            SupportActionBar.Subtitle = "Copyright © 2018, Contoso Ltd";
        }

        /// <summary>
        /// Lists the values as radio buttons in the layout with the given id, each checked when
        /// isChecked says so; the returned map gives each button's value.
        /// </summary>
        protected Dictionary<RadioButton, T> AddChoices<T>(int layoutId, IEnumerable<T> values, Func<T, string> text, Func<T, bool> isChecked)
        {
            var layout = FindViewById<LinearLayout>(layoutId);
            var rg = new RadioGroup(layout.Context);
            layout.AddView(rg);

            var buttons = new Dictionary<RadioButton, T>();
            var id = 1;
            foreach (var value in values)
            {
                var rb = new RadioButton(rg.Context) { Text = text(value), Id = id++, Checked = isChecked(value) };
                rg.AddView(rb);
                buttons[rb] = value;
            }
            return buttons;
        }

        protected static T CheckedValue<T>(Dictionary<RadioButton, T> buttons) =>
            buttons.Where(b => b.Key.Checked).Select(b => b.Value).FirstOrDefault();

        protected void ShowError(string message)
        {
            FindViewById<TextView>(Resource.Id.err_message).Text = message;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_no_authent, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.nav_cancel)
            {
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
