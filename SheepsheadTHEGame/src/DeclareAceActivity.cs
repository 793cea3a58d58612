/*
 * Lets the player pick a partner ace from two or three offered cards while it shows the hand and
 * the discards. The caller passes card image numbers and a device size as Intent extras. OnCreate
 * sets the layout for that size, wires the three ace buttons and fills the image views. A tap on
 * an ace returns its button position, 1 to 3, as the "Card" extra with Result.Ok and closes the
 * activity, so the caller must map that position back to a card.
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
	/// <summary>
	/// ConfigurationChanges stops the activity being recreated on keyboard or orientation changes.
	/// Nosensor is only the starting orientation, because DetermineScreen sets RequestedOrientation
	/// at run time.
	/// </summary>
	[Activity(Label = "Sheepshead, THE Game - Choose Partner", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Nosensor)]
	public class DeclareAceActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
				
			int pAce1Image = Intent.GetIntExtra("Ace1", 0);
			int pAce2Image = Intent.GetIntExtra("Ace2", 0);
			int pAce3Image = Intent.GetIntExtra("Ace3", 0);
			int pCard1Image = Intent.GetIntExtra("Card1", 0);
			int pCard2Image = Intent.GetIntExtra("Card2", 0);
			int pCard3Image = Intent.GetIntExtra("Card3", 0);
			int pCard4Image = Intent.GetIntExtra("Card4", 0);
			int pCard5Image = Intent.GetIntExtra("Card5", 0);
			int pCard6Image = Intent.GetIntExtra("Card6", 0);
			int pDiscard1Image = Intent.GetIntExtra("Discard1", 0);
			int pDiscard2Image = Intent.GetIntExtra("Discard2", 0);
            int pDeviceSize = Intent.GetIntExtra("DeviceSize", 0);

            // The layout must be set before the next two calls, because both look up their views
            // in it.
            DetermineScreen(pDeviceSize);
			AttachEventHandlers();
			LoadImages(pAce1Image, pAce2Image, pAce3Image, pCard1Image, pCard2Image, pCard3Image,
				pCard4Image, pCard5Image, pCard6Image, pDiscard1Image, pDiscard2Image);
		}

		/// <summary>
		/// Chooses the layout and a fixed orientation for each device size: portrait for phones and
		/// landscape for both tablet sizes. A size that matches none of the three, such as the
		/// default 0 when the extra is missing, sets no layout.
		/// </summary>
		private void DetermineScreen(int pDeviceSize)
        {
            if (pDeviceSize == (int)SHEnums.DeviceSize.Phone)
            {
				SetContentView(Resource.Layout.DeclareAce);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }

            if (pDeviceSize == (int)SHEnums.DeviceSize.SmallTablet)
            {
				SetContentView(Resource.Layout.DeclareAceTablet);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }

            if (pDeviceSize == (int)SHEnums.DeviceSize.MediumTablet)
            {
				SetContentView(Resource.Layout.DeclareAceLarge);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
        }

		private void AttachEventHandlers()
		{
			FindViewById<ImageButton>(Resource.Id.DeclareAce1).Click += new System.EventHandler(SelectAce1);
			FindViewById<ImageButton>(Resource.Id.DeclareAce2).Click += new System.EventHandler(SelectAce2);
			FindViewById<ImageButton>(Resource.Id.DeclareAce3).Click += new System.EventHandler(SelectAce3);
		}

		/// <summary>
		/// Image values are 1-based indexes into CardImages.Images, so Card1 = 5 shows Images[4].
		/// Each value used here must therefore be at least 1.
		/// </summary>
		private void LoadImages(int pAce1Image, int pAce2Image, int pAce3Image, int pCard1Image, int pCard2Image, int pCard3Image,
			int pCard4Image, int pCard5Image, int pCard6Image, int pDiscard1Image, int pDiscard2Image)
		{
			ImageButton pAce1 = FindViewById<ImageButton>(Resource.Id.DeclareAce1);
			pAce1.SetImageDrawable(CardImages.Images[pAce1Image - 1]);
			pAce1.Visibility = ViewStates.Visible;
			ImageButton pAce2 = FindViewById<ImageButton>(Resource.Id.DeclareAce2);
			pAce2.SetImageDrawable(CardImages.Images[pAce2Image - 1]);
			pAce2.Visibility = ViewStates.Visible;

			// A third ace of 0 means only two aces are offered, and the third button is left as
			// the layout has it.
			if (pAce3Image != 0)
			{
				ImageButton pAce3 = FindViewById<ImageButton>(Resource.Id.DeclareAce3);
				pAce3.SetImageDrawable(CardImages.Images[pAce3Image - 1]);
				pAce3.Visibility = ViewStates.Visible;
			}

			FindViewById<ImageView>(Resource.Id.Declare1).SetImageDrawable(CardImages.Images[pCard1Image - 1]);
			FindViewById<ImageView>(Resource.Id.Declare2).SetImageDrawable(CardImages.Images[pCard2Image - 1]);
			FindViewById<ImageView>(Resource.Id.Declare3).SetImageDrawable(CardImages.Images[pCard3Image - 1]);
			FindViewById<ImageView>(Resource.Id.Declare4).SetImageDrawable(CardImages.Images[pCard4Image - 1]);
			FindViewById<ImageView>(Resource.Id.Declare5).SetImageDrawable(CardImages.Images[pCard5Image - 1]);
			FindViewById<ImageView>(Resource.Id.Declare6).SetImageDrawable(CardImages.Images[pCard6Image - 1]);
			FindViewById<ImageView>(Resource.Id.Declare7).SetImageDrawable(CardImages.Images[pDiscard1Image - 1]);
			FindViewById<ImageView>(Resource.Id.Declare8).SetImageDrawable(CardImages.Images[pDiscard2Image - 1]);
		}

		/// <summary>
		/// The result is the button's position, not the card image, so the caller must know which
		/// ace it put in each slot.
		/// </summary>
		private void SelectAce(int pAce)
		{
			var pIntent = new Intent();

			pIntent.PutExtra("Card", pAce);

			this.SetResult(Result.Ok, pIntent);

			Finish();
		}

		/// <summary>
		/// Each handler fixes the slot number of the DeclareAce button it is attached to.
		/// </summary>
		private void SelectAce1(object sender, System.EventArgs e)
		{
			SelectAce(1);
		}

		private void SelectAce2(object sender, System.EventArgs e)
		{
			SelectAce(2);
		}

		private void SelectAce3(object sender, System.EventArgs e)
		{
			SelectAce(3);
		}
	}
}
