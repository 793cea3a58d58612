/*
 * Lets the player choose one of the six hand cards as the in-the-hole card, with the two discards
 * shown beside them for reference. OnCreate reads the eight card image numbers and the device size
 * from the Intent, sets the matching layout, wires the six hand buttons and loads the images. A
 * tap returns the card's slot, 1 to 6, as the "Card" extra with Result.Ok and closes the activity.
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
	[Activity(Label = "Sheepshead, THE Game - In The Hole Card", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Nosensor)]
	public class DeclareInTheHoleCardActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			int pCard1Image = Intent.GetIntExtra("Card1", 0);
			int pCard2Image = Intent.GetIntExtra("Card2", 0);
			int pCard3Image = Intent.GetIntExtra("Card3", 0);
			int pCard4Image = Intent.GetIntExtra("Card4", 0);
			int pCard5Image = Intent.GetIntExtra("Card5", 0);
			int pCard6Image = Intent.GetIntExtra("Card6", 0);
			int pDiscard1Image = Intent.GetIntExtra("Discard1", 0);
			int pDiscard2Image = Intent.GetIntExtra("Discard2", 0);
            int pDeviceSize = Intent.GetIntExtra("DeviceSize", 0);

            // This must run before the handler and image setup, because both look up views in the
            // layout it sets. An unknown size sets no layout.
            DetermineScreen(pDeviceSize);
			AttachEventHandlers();
			LoadImages(pCard1Image, pCard2Image, pCard3Image, pCard4Image, pCard5Image, pCard6Image, pDiscard1Image, pDiscard2Image);
		}

		private void DetermineScreen(int pDeviceSize)
        {
            if (pDeviceSize == (int)SHEnums.DeviceSize.Phone)
            {
				SetContentView(Resource.Layout.InTheHole);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }

            if (pDeviceSize == (int)SHEnums.DeviceSize.SmallTablet)
            {
				SetContentView(Resource.Layout.InTheHoleTablet);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }

            if (pDeviceSize == (int)SHEnums.DeviceSize.MediumTablet)
            {
				SetContentView(Resource.Layout.InTheHoleLarge);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
        }

		/// <summary>
		/// Only the six hand cards are clickable. The discards are plain ImageViews and cannot be
		/// chosen.
		/// </summary>
		private void AttachEventHandlers()
		{
			FindViewById<ImageButton>(Resource.Id.InTheHole1).Click += new System.EventHandler(SelectCard1);
			FindViewById<ImageButton>(Resource.Id.InTheHole2).Click += new System.EventHandler(SelectCard2);
			FindViewById<ImageButton>(Resource.Id.InTheHole3).Click += new System.EventHandler(SelectCard3);
			FindViewById<ImageButton>(Resource.Id.InTheHole4).Click += new System.EventHandler(SelectCard4);
			FindViewById<ImageButton>(Resource.Id.InTheHole5).Click += new System.EventHandler(SelectCard5);
			FindViewById<ImageButton>(Resource.Id.InTheHole6).Click += new System.EventHandler(SelectCard6);
		}

		/// <summary>
		/// Each value is a 1-based index into CardImages.Images, so Card2 = 10 shows Images[9].
		/// Unlike the blitz screen, this one loads both discards without a check, so all eight
		/// values must be at least 1.
		/// </summary>
		private void LoadImages(int pCard1Image, int pCard2Image, int pCard3Image, int pCard4Image, int pCard5Image, int pCard6Image, int pDiscard1Image, int pDiscard2Image)
		{
			FindViewById<ImageButton>(Resource.Id.InTheHole1).SetImageDrawable(CardImages.Images[pCard1Image - 1]);
			FindViewById<ImageButton>(Resource.Id.InTheHole2).SetImageDrawable(CardImages.Images[pCard2Image - 1]);
			FindViewById<ImageButton>(Resource.Id.InTheHole3).SetImageDrawable(CardImages.Images[pCard3Image - 1]);
			FindViewById<ImageButton>(Resource.Id.InTheHole4).SetImageDrawable(CardImages.Images[pCard4Image - 1]);
			FindViewById<ImageButton>(Resource.Id.InTheHole5).SetImageDrawable(CardImages.Images[pCard5Image - 1]);
			FindViewById<ImageButton>(Resource.Id.InTheHole6).SetImageDrawable(CardImages.Images[pCard6Image - 1]);
			FindViewById<ImageView>(Resource.Id.InTheHole7).SetImageDrawable(CardImages.Images[pDiscard1Image - 1]);
			FindViewById<ImageView>(Resource.Id.InTheHole8).SetImageDrawable(CardImages.Images[pDiscard2Image - 1]);
		}

		/// <summary>
		/// The result is the slot position, not the card image, so the caller maps it back to the
		/// card it placed in that slot.
		/// </summary>
		private void SelectCard(int pCard)
		{
			var pIntent = new Intent();

			pIntent.PutExtra("Card", pCard);

			this.SetResult(Result.Ok, pIntent);

			Finish();
		}

		/// <summary>
		/// Each handler fixes its slot number to match the InTheHole1 to InTheHole6 buttons wired
		/// above.
		/// </summary>
		private void SelectCard1(object sender, System.EventArgs e)
		{
			SelectCard(1);
		}

		private void SelectCard2(object sender, System.EventArgs e)
		{
			SelectCard(2);
		}

		private void SelectCard3(object sender, System.EventArgs e)
		{
			SelectCard(3);
		}

		private void SelectCard4(object sender, System.EventArgs e)
		{
			SelectCard(4);
		}

		private void SelectCard5(object sender, System.EventArgs e)
		{
			SelectCard(5);
		}

		private void SelectCard6(object sender, System.EventArgs e)
		{
			SelectCard(6);
		}
	}
}
