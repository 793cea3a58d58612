/*
 * Shows a confirm-or-cancel prompt for starting a new game, with the layout and orientation chosen
 * from the "DeviceSize" extra. OnCreate sets the layout before wiring the two buttons, because the
 * button lookups need the content view. Each button finishes the activity with a result intent
 * that carries a boolean "NewGame" flag.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace SheepsheadTHEGame
{
    [Activity(Label = "Sheepshead, THE Game - New Game", ConfigurationChanges = (Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation), ScreenOrientation = Android.Content.PM.ScreenOrientation.Nosensor)]
    public class NewGameActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // A missing extra reads as 0 and is then checked against the DeviceSize members like
            // any other value.
            int _DeviceSize = Intent.GetIntExtra("DeviceSize", 0);

            DetermineScreen(_DeviceSize);
            AttachEventHandlers();
        }
        /// <summary>
        /// The three tests are independent. A size that matches none of them sets no content view,
        /// so the button lookups in AttachEventHandlers find nothing.
        /// </summary>
        private void DetermineScreen(int pDeviceSize)
        {
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.Phone)
            {
                SetContentView(Resource.Layout.NewGamePhone);
                // Phone layouts pin portrait and tablet layouts pin landscape, replacing the
                // Nosensor setting from the attribute at runtime.
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.SmallTablet)
            {
                SetContentView(Resource.Layout.NewGameTablet7);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.MediumTablet)
            {
                SetContentView(Resource.Layout.NewGameTablet10);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
        }
        private void AttachEventHandlers()
        {   
            FindViewById<Button>(Resource.Id.ButtonNewGame).Click += StartNewGame;
            FindViewById<Button>(Resource.Id.ButtonCancelNewGame).Click += CloseActivity;
        }
        /// <summary>
        /// Both buttons return Result.Ok; the caller must read the "NewGame" extra, not the result
        /// code, to tell cancel from confirm.
        /// </summary>
        private void CloseActivity(object sender, EventArgs e)
        {
            Intent _intent = new Intent();
            // False marks the cancel path.
            _intent.PutExtra("NewGame", false);

            SetResult(Result.Ok, _intent);
            Finish();
        }
        private void StartNewGame(object sender, EventArgs e)
        {
            Intent _intent = new Intent();
            // True tells the caller to start a fresh game.
            _intent.PutExtra("NewGame", true);

            SetResult(Result.Ok, _intent);
            Finish();
        }
    }
}
