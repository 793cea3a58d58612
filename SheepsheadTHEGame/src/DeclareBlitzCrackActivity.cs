/*
 * Asks the player which of the offered crack and blitz options to declare, and shows the hand and,
 * when given, the discards. Each option arrives as a boolean extra that makes its check box
 * visible. The close button sends back a true extra for each visible box that is ticked, then
 * finishes with Result.Ok. The layout is chosen by device size before any view is looked up.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using GameLogic;

namespace SheepsheadTHEGame
{
	[Activity(Label = "Sheepshead, THE Game - Blitz/Crack", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Nosensor)]
	public partial class DeclareBlitzCrackActivity : Activity
	{
		/// <summary>
		/// The options open to the player, as the flags of a BlitzCrackMessage: check box id and extra name.
		/// </summary>
		private static readonly (int Id, string Extra)[] mOptions =
		{
			(Resource.Id.cbCrack, "Crack"), (Resource.Id.cbCrackBack, "CrackBack"),
			(Resource.Id.cbBlitzBQ, "BlitzBlackQueens"), (Resource.Id.cbBlitzRQ, "BlitzRedQueens"),
			(Resource.Id.cbBlitzBJ, "BlitzBlackJacks"), (Resource.Id.cbBlitzRJ, "BlitzRedJacks"),
		};

		/// <summary>
		/// Shows the hand, the discards when given, and a check box for each open option only.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			int pDeviceSize = Intent.GetIntExtra("DeviceSize", 0);

			DetermineScreen(pDeviceSize);
			// An option whose extra is false or absent is not made visible here, so its box keeps
			// the visibility the layout gives it.
			foreach (var option in mOptions)
			{
				if (Intent.GetBooleanExtra(option.Extra, false))
					FindViewById<CheckBox>(option.Id).Visibility = ViewStates.Visible;
			}
			AttachEventHandlers();
			LoadImages(Intent.GetIntExtra("Card1", 0), Intent.GetIntExtra("Card2", 0), Intent.GetIntExtra("Card3", 0),
				Intent.GetIntExtra("Card4", 0), Intent.GetIntExtra("Card5", 0), Intent.GetIntExtra("Card6", 0),
				Intent.GetIntExtra("Discard1", 0), Intent.GetIntExtra("Discard2", 0));
		}

		/// <summary>
		/// Returns each ticked option as a true extra under its name; none ticked returns none.
		/// </summary>
		private void CloseActivity(object sender, System.EventArgs e)
		{
			Intent pIntent = new Intent();
			foreach (var option in mOptions)
			{
				CheckBox pBox = FindViewById<CheckBox>(option.Id);
				// Checking visibility as well as the tick keeps an option that was not offered out
				// of the result, even if its box is checked.
				if (pBox.Visibility == ViewStates.Visible && pBox.Checked)
					pIntent.PutExtra(option.Extra, true);
			}
			SetResult(Result.Ok, pIntent);
			Finish();
		}

        /// <summary>
        /// Maps device size to layout in the same way as the other declare screens. For an unknown
        /// size no layout is set, and the view lookups that follow need one.
        /// </summary>
        private void DetermineScreen(int pDeviceSize)
        {
            if (pDeviceSize == (int)SHEnums.DeviceSize.Phone)
            {
				SetContentView(Resource.Layout.BlitzCracks);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }

            if (pDeviceSize == (int)SHEnums.DeviceSize.SmallTablet)
            {
				SetContentView(Resource.Layout.BlitzCracksTablet);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }

            if (pDeviceSize == (int)SHEnums.DeviceSize.MediumTablet)
            {
				SetContentView(Resource.Layout.BlitzCracksLarge);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
        }

        /// <summary>
        /// The close button returns the options ticked.
        /// </summary>
        private void AttachEventHandlers()
        {
            FindViewById<Button>(Resource.Id.CloseBlitz).Click += new System.EventHandler(CloseActivity);
        }

        /// <summary>
        /// Card values are 1-based indexes into CardImages.Images, so a value of 3 shows Images[2].
        /// All six hand-card values must be at least 1.
        /// </summary>
        private void LoadImages(int pCard1Image, int pCard2Image, int pCard3Image, int pCard4Image, int pCard5Image, int pCard6Image, int pDiscard1Image, int pDiscard2Image)
        {
            FindViewById<ImageView>(Resource.Id.Blitz1).SetImageDrawable(CardImages.Images[pCard1Image - 1]);
            FindViewById<ImageView>(Resource.Id.Blitz2).SetImageDrawable(CardImages.Images[pCard2Image - 1]);
            FindViewById<ImageView>(Resource.Id.Blitz3).SetImageDrawable(CardImages.Images[pCard3Image - 1]);
            FindViewById<ImageView>(Resource.Id.Blitz4).SetImageDrawable(CardImages.Images[pCard4Image - 1]);
            FindViewById<ImageView>(Resource.Id.Blitz5).SetImageDrawable(CardImages.Images[pCard5Image - 1]);
            FindViewById<ImageView>(Resource.Id.Blitz6).SetImageDrawable(CardImages.Images[pCard6Image - 1]);
            // A Discard1 of 0 means there are no discards, so Blitz7 and Blitz8 stay as the layout
            // has them. When Discard1 is set, Discard2 must be set too, because it is indexed
            // without a check of its own.
            if (pDiscard1Image != 0)
            {
                FindViewById<ImageView>(Resource.Id.Blitz7).SetImageDrawable(CardImages.Images[pDiscard1Image - 1]);
                FindViewById<ImageView>(Resource.Id.Blitz8).SetImageDrawable(CardImages.Images[pDiscard2Image - 1]);
            }
        }
	}
}
