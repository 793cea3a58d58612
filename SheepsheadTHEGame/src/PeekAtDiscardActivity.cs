/*
 * Shows two discarded cards on a screen whose layout and orientation follow a device-size code,
 * with one button that closes it. The starting intent carries both card image keys and the size
 * code. OnCreate sets the layout first because the button and image lookups after it search that
 * layout. Card keys are 1-based positions in the shared CardImages.Images table.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace SheepsheadTHEGame
{
    [Activity(Label = "Sheepshead, THE Game - Peek at Discard", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden, ScreenOrientation = ScreenOrientation.Nosensor)]
    public class PeekAtDiscardActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            int discardImage1 = Intent.GetIntExtra("Discard1", 0);
            int discardImage2 = Intent.GetIntExtra("Discard2", 0);
            int deviceSize = Intent.GetIntExtra("DeviceSize", 0);

            // Must run before the two calls below. A code matching none of the three sizes sets no
            // layout, so their lookups find no views.
            DetermineScreen(deviceSize);

            AttachEventHandlers();

            LoadImages(discardImage1, discardImage2);
        }

        /// <summary>
        /// A phone gets the portrait layout and locks to portrait. Both tablet sizes get landscape
        /// layouts, the small tablet using the low variant.
        /// </summary>
        private void DetermineScreen(int pDeviceSize)
        {
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.Phone)
            {
                SetContentView(Resource.Layout.showDiscardPortrait);
                this.RequestedOrientation = ScreenOrientation.Portrait;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.SmallTablet)
            {
                SetContentView(Resource.Layout.showDiscardLandscapeLow);
                this.RequestedOrientation = ScreenOrientation.Landscape;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.MediumTablet)
            {
                SetContentView(Resource.Layout.showDiscardLandscape);
                this.RequestedOrientation = ScreenOrientation.Landscape;
            }
        }

        private void AttachEventHandlers()
        {
            Button okButton = FindViewById<Button>(Resource.Id.peekCloseButton);

            okButton.Click += CloseActivity;
        }

        private void LoadImages(int pDiscard1Image, int pDiscard2Image)
        {           
            ImageView discard1Image = FindViewById<ImageView>(Resource.Id.peekDiscard1Image);
            ImageView discard2Image = FindViewById<ImageView>(Resource.Id.peekDiscard2Image);

            // Keys are 1-based, so key 1 shows Images[0]. A missing extra reads as 0 and gives
            // index -1.
            discard1Image.SetImageDrawable(CardImages.Images[pDiscard1Image - 1]);
            discard2Image.SetImageDrawable(CardImages.Images[pDiscard2Image - 1]);
        }

        private void CloseActivity(object sender, EventArgs e)
        {
            Finish();
        }
    }
}
