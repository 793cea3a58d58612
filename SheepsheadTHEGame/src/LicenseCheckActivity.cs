using Android.App;
using Android.Content;
using Android.OS;

using Com.Android.Vending.Licensing;
using GameLogic;

namespace SheepsheadTHEGame
{
    /// <summary>
    /// The app's start: runs the licence check, opens the table when the copy is licensed and
    /// otherwise says so, and its button closes the app.
    /// </summary>
    [Activity(Label = "Sheepshead, THE Game", MainLauncher = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Nosensor)]
    public class LicenseCheckActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            MyLicenseCheckerCallback pCallback = new MyLicenseCheckerCallback();
            pCallback.ResultChanged += LicenseResultChanged;
            new LicenseChecker(this).checkAccess(pCallback);
        }

        private void LicenseResultChanged(object sender, BooleanEventArgs e)
        {
            if (e.Response)
            {
                StartActivity(new Intent(this, typeof(MainActivity)));
                Finish();
                return;
            }
            new AlertDialog.Builder(this)
                .SetTitle(Resources.GetString(Resource.String.app_name))
                .SetMessage(Resources.GetString(Resource.String.check_license))
                .SetPositiveButton("OK", (sender2, e2) => Finish())
                .Show();
        }
    }
}
