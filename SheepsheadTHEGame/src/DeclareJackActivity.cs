/*
 * Shows the player's six cards and a set of partner-card buttons, then returns the tapped card to
 * the activity that started it. OnCreate reads every value from the launching Intent, picks the
 * layout for the device size, wires the seven buttons to handlers and sets the card images and
 * button visibility. The layout has to be set before the handlers and images, because both look up
 * views by id in it. Each handler passes its card's enum value to SelectJack, which sets an Ok
 * result carrying that value and closes the activity.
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
    [Activity(Label = "Sheepshead, THE Game - Choose Partner", ConfigurationChanges = (Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation), ScreenOrientation = Android.Content.PM.ScreenOrientation.Nosensor)]
    public class DeclareJackActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Each extra defaults to 0 when absent. The card extras are 1-based card values that
            // LoadImages uses to index CardImages.
            int _JackImage = Intent.GetIntExtra("Jack", 0);
            int _Card1Image = Intent.GetIntExtra("Card1", 0);
            int _Card2Image = Intent.GetIntExtra("Card2", 0);
            int _Card3Image = Intent.GetIntExtra("Card3", 0);
            int _Card4Image = Intent.GetIntExtra("Card4", 0);
            int _Card5Image = Intent.GetIntExtra("Card5", 0);
            int _Card6Image = Intent.GetIntExtra("Card6", 0);
            int _DeviceSize = Intent.GetIntExtra("DeviceSize", 0);
            // Any non-zero CallUpPartner lets LoadImages go on to the queen buttons.
            int CallUpPartner = Intent.GetIntExtra("CallUpPartner", 0);

            // Order matters here: DetermineScreen sets the content view that FindViewById searches
            // in the next two calls.
            DetermineScreen(_DeviceSize);
            AttachEventHandlers();
            LoadImages(_JackImage, _Card1Image, _Card2Image, _Card3Image, _Card4Image, _Card5Image, _Card6Image, CallUpPartner);
        }

        private void DetermineScreen(int pDeviceSize)
        {
            // The three checks are separate, so a size matching none of them sets no layout and
            // leaves the orientation unchanged. Phones are held in portrait and both tablet sizes
            // in landscape.
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.Phone)
            {
                SetContentView(Resource.Layout.ChooseJackPhone);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.SmallTablet)
            {
                SetContentView(Resource.Layout.ChooseJackTablet7);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.MediumTablet)
            {
                SetContentView(Resource.Layout.ChooseJackTablet10);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
        }
        private void AttachEventHandlers()
        {
            FindViewById<ImageButton>(Resource.Id.ButtonJD).Click += SelectJD;
            FindViewById<ImageButton>(Resource.Id.ButtonJH).Click += SelectJH;
            FindViewById<ImageButton>(Resource.Id.ButtonJS).Click += SelectJS;
            FindViewById<ImageButton>(Resource.Id.ButtonJC).Click += SelectJC;
            FindViewById<ImageButton>(Resource.Id.ButtonQD).Click += SelectQD;
            FindViewById<ImageButton>(Resource.Id.ButtonQH).Click += SelectQH;
            FindViewById<ImageButton>(Resource.Id.ButtonQS).Click += SelectQS;
        }
        private void LoadImages(int pJackImage, int pCard1Image, int pCard2Image, int pCard3Image, int pCard4Image, int pCard5Image, int pCard6Image, int pCallUpPartner)
        {
            // Card values are 1-based, so a value of 1 shows CardImages.Images[0].
            FindViewById<ImageView>(Resource.Id.Player1Card1).SetImageDrawable(CardImages.Images[pCard1Image - 1]);
            FindViewById<ImageView>(Resource.Id.Player1Card2).SetImageDrawable(CardImages.Images[pCard2Image - 1]);
            FindViewById<ImageView>(Resource.Id.Player1Card3).SetImageDrawable(CardImages.Images[pCard3Image - 1]);
            FindViewById<ImageView>(Resource.Id.Player1Card4).SetImageDrawable(CardImages.Images[pCard4Image - 1]);
            FindViewById<ImageView>(Resource.Id.Player1Card5).SetImageDrawable(CardImages.Images[pCard5Image - 1]);
            FindViewById<ImageView>(Resource.Id.Player1Card6).SetImageDrawable(CardImages.Images[pCard6Image - 1]);

            // Visibility is only ever set to Visible here, so any button that no branch reaches
            // keeps the visibility its layout gives it. The diamond and heart jack buttons are
            // shown in every case.
            FindViewById<ImageButton>(Resource.Id.ButtonJD).Visibility = ViewStates.Visible;
            FindViewById<ImageButton>(Resource.Id.ButtonJH).Visibility = ViewStates.Visible;

            // Lower pJackImage values reveal more buttons. With 5, JD, JH, JS and JC show. With 2
            // and CallUpPartner set, all seven show.
            if (pJackImage <= 6)
                FindViewById<ImageButton>(Resource.Id.ButtonJS).Visibility = ViewStates.Visible;

            if (pJackImage <= 5)
                FindViewById<ImageButton>(Resource.Id.ButtonJC).Visibility = ViewStates.Visible;

            // When CallUpPartner is 0, no queen button is made visible here, whatever pJackImage
            // is.
            if (pCallUpPartner == 0)
                return;

            if (pJackImage <= 4)
                FindViewById<ImageButton>(Resource.Id.ButtonQD).Visibility = ViewStates.Visible;

            if (pJackImage <= 3)
                FindViewById<ImageButton>(Resource.Id.ButtonQH).Visibility = ViewStates.Visible;

            // QS needs exactly 2, unlike the upper-bound checks above.
            if (pJackImage == 2)
                FindViewById<ImageButton>(Resource.Id.ButtonQS).Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// The chosen card key is returned to the caller under "Card": JD (8) down to QS (2),
        /// matching the thresholds used in LoadImages.
        /// </summary>
        private void SelectJack(int pJack)
        {
            // SetResult comes before Finish, so the launching activity gets Result.Ok with the
            // chosen card value under the key "Card".
            Intent _intent = new Intent();
            _intent.PutExtra("Card", pJack);

            SetResult(Result.Ok, _intent);
            Finish();
        }
        /// <summary>
        /// Each of the seven handlers ignores sender and args and only forwards its own card value
        /// to SelectJack.
        /// </summary>
        private void SelectJD(object sender, EventArgs e)
        {
            SelectJack((int)GameLogic.SHEnums.Card.JD);
        }
        private void SelectJH(object sender, EventArgs e)
        {
            SelectJack((int)GameLogic.SHEnums.Card.JH);
        }
        private void SelectJS(object sender, EventArgs e)
        {
            SelectJack((int)GameLogic.SHEnums.Card.JS);
        }
        private void SelectJC(object sender, EventArgs e)
        {
            SelectJack((int)GameLogic.SHEnums.Card.JC);
        }
        private void SelectQD(object sender, EventArgs e)
        {
            SelectJack((int)GameLogic.SHEnums.Card.QD);
        }
        private void SelectQH(object sender, EventArgs e)
        {
            SelectJack((int)GameLogic.SHEnums.Card.QH);
        }
        private void SelectQS(object sender, EventArgs e)
        {
            SelectJack((int)GameLogic.SHEnums.Card.QS);
        }
    }
}
