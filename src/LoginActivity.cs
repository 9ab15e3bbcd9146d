/*
 * Signs in with the typed user name and password through App.Login, which on success also saves
 * the pair for later automatic sign-ins. It then opens SelectStationActivity and finishes itself,
 * so Back from the next screen does not lead here again. An empty field or a refused pair only
 * puts a message in err_message and leaves the screen as it is.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;

namespace DorviVex.Mobile
{
    /// <summary>
    /// Step 1: Sign in, then select the station
    /// </summary>
    [Activity(Label = "Contoso - Forms MobileR")]
    public class LoginActivity : SessionActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentViewWithToolbar(Resource.Layout.activity_login);

            FindViewById<Button>(Resource.Id.btnLogin).Click += LoginActivity_Click;
        }

        private void LoginActivity_Click(object sender, EventArgs e)
        {
            string user = FindViewById<EditText>(Resource.Id.txtUser).Text;
            string password = FindViewById<EditText>(Resource.Id.txtPassword).Text;

            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
            {
                ShowError("Introduceti utilizatorul si parola!");
                return;
            }
            if (!App.Login(user, password))
            {
                ShowError("Utilizator sau parola gresita!");
                return;
            }

            StartActivity(typeof(SelectStationActivity));
            Finish();
        }
    }
}
