/*
 * Shows every hand of the previous deal plus the two blind cards, in a layout picked by a
 * device-size code from the starting intent. OnCreate sets the layout before wiring the close
 * button and filling the views, because both look up views in that layout. FormatPriorHand reads
 * the shared PriorHand and Players state and fills six name labels and five rows of up to six card
 * images. It strips cards matching the two blind keys from any eight-card hand before drawing it.
 * Card image keys are 1-based positions in CardImages.Images.
 */
using System;
using System.Collections.Generic;
using System.Linq;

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

using GameLogic;

namespace SheepsheadTHEGame
{
    [Activity(Label = "Sheepshead, THE Game - Cards as Dealt", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden, ScreenOrientation = ScreenOrientation.Nosensor)]
    public class ShowAsDealtActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // A missing extra reads as 0.
            int deviceSize = Intent.GetIntExtra("DeviceSize", 0);

            // Uses the same size-to-orientation mapping as the discard screen, with hand layouts.
            // It must come before the lookups in the next two calls.
            DetermineScreen(deviceSize);

            AttachEventHandlers();

            FormatPriorHand();
        }

        private void DetermineScreen(int pDeviceSize)
        {
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.Phone)
            {
                SetContentView(Resource.Layout.showHandPortrait);
                this.RequestedOrientation = ScreenOrientation.Portrait;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.SmallTablet)
            {
                SetContentView(Resource.Layout.showHandLandscapeLow);
                this.RequestedOrientation = ScreenOrientation.Landscape;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.MediumTablet)
            {
                SetContentView(Resource.Layout.showHandLandscape);
                this.RequestedOrientation = ScreenOrientation.Landscape;
            }
        }

        private void AttachEventHandlers()
        {
            // Reuses the discard screen's close-button id, so each hand layout needs a view with
            // that id.
            Button okButton = FindViewById<Button>(Resource.Id.peekCloseButton);

            okButton.Click += CloseActivity;
        }

        private void FormatPriorHand()
        {
            // One variable is reused for every slot. It starts null and is set before each use.
            ImageView HandImage = null;

            // Dealer
            TextView HandTextview = FindViewById<TextView>(Resource.Id.playerName1);
            // Dealer is 1-based, hence the minus one: a dealer of 1 reads PlayerList[0]. Row 1's
            // cards come from GetPlayerCards(5).
            HandTextview.Text = Players.PlayerList[(PriorHand.Dealer - 1)].Name;

            List<Card> currentHand = PriorHand.GetPlayerCards(5);
            // Slot counter starting at 1. It is reset before each row.
            int cardCount = 1;

            // Runs before the loop so an eight-card hand drops its blind-key cards and fits the
            // six slots.
            RemoveBlindCards(currentHand);

            foreach (Card crd in currentHand)
            {
                // Counts 1 to 5 map to slots card11 through card15. The else sends the sixth card,
                // and any after it, to card16, so a seventh card would replace the sixth image.
                if (cardCount == 1)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card11);
                }
                else if (cardCount == 2)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card12);
                }
                else if (cardCount == 3)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card13);
                }
                else if (cardCount == 4)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card14);
                }
                else if (cardCount == 5)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card15);
                }
                else
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card16);
                }

                // ImageKey is 1-based: key 3 shows Images[2].
                HandImage.SetImageDrawable(CardImages.Images[crd.ImageKey - 1]);
                cardCount++;
            }

            // The remaining labels take names from fixed PlayerList indexes, not from the dealer.
            // Label 2 reads index 4, and row 2 shows GetPlayerCards(4).
            HandTextview = FindViewById<TextView>(Resource.Id.playerName2);
            HandTextview.Text = Players.PlayerList[4].Name;

            currentHand = PriorHand.GetPlayerCards(4);
            cardCount = 1;

            RemoveBlindCards(currentHand);

            foreach (Card crd in currentHand)
            {
                if (cardCount == 1)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card21);
                }
                else if (cardCount == 2)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card22);
                }
                else if (cardCount == 3)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card23);
                }
                else if (cardCount == 4)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card24);
                }
                else if (cardCount == 5)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card25);
                }
                else
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card26);
                }

                HandImage.SetImageDrawable(CardImages.Images[crd.ImageKey - 1]);
                cardCount++;
            }

            // Label 3 reads index 3, and row 3 shows GetPlayerCards(3).
            HandTextview = FindViewById<TextView>(Resource.Id.playerName3);
            HandTextview.Text = Players.PlayerList[3].Name;

            currentHand = PriorHand.GetPlayerCards(3);
            cardCount = 1;

            RemoveBlindCards(currentHand);

            foreach (Card crd in currentHand)
            {
                if (cardCount == 1)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card31);
                }
                else if (cardCount == 2)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card32);
                }
                else if (cardCount == 3)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card33);
                }
                else if (cardCount == 4)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card34);
                }
                else if (cardCount == 5)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card35);
                }
                else
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card36);
                }

                HandImage.SetImageDrawable(CardImages.Images[crd.ImageKey - 1]);
                cardCount++;
            }

            // Label 4 reads PlayerList[2], while row 4 shows GetPlayerCards(1).
            HandTextview = FindViewById<TextView>(Resource.Id.playerName4);
            HandTextview.Text = Players.PlayerList[2].Name;

            currentHand = PriorHand.GetPlayerCards(1);
            cardCount = 1;

            RemoveBlindCards(currentHand);

            foreach (Card crd in currentHand)
            {
                if (cardCount == 1)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card41);
                }
                else if (cardCount == 2)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card42);
                }
                else if (cardCount == 3)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card43);
                }
                else if (cardCount == 4)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card44);
                }
                else if (cardCount == 5)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card45);
                }
                else
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card46);
                }

                HandImage.SetImageDrawable(CardImages.Images[crd.ImageKey - 1]);
                cardCount++;
            }

            // Label 5 reads PlayerList[0], while row 5 shows GetPlayerCards(2).
            HandTextview = FindViewById<TextView>(Resource.Id.playerName5);
            HandTextview.Text = Players.PlayerList[0].Name;

            currentHand = PriorHand.GetPlayerCards(2);
            cardCount = 1;

            RemoveBlindCards(currentHand);

            foreach (Card crd in currentHand)
            {
                if (cardCount == 1)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card51);
                }
                else if (cardCount == 2)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card52);
                }
                else if (cardCount == 3)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card53);
                }
                else if (cardCount == 4)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card54);
                }
                else if (cardCount == 5)
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card55);
                }
                else
                {
                    HandImage = FindViewById<ImageView>(Resource.Id.card56);
                }

                HandImage.SetImageDrawable(CardImages.Images[crd.ImageKey - 1]);
                cardCount++;
            }

            // Label 6 reads PlayerList[1] and has no card row of its own. The blind images follow.
            HandTextview = FindViewById<TextView>(Resource.Id.playerName6);
            HandTextview.Text = Players.PlayerList[1].Name;

            // Blind Cards
            currentHand = PriorHand.GetBlindCards();

            // Reads positions 15 and 16 of the GetBlindCards list, so that list needs at least 17
            // entries or the indexing throws.
            HandImage = FindViewById<ImageView>(Resource.Id.cardBlind1);
            HandImage.SetImageDrawable(CardImages.Images[currentHand[15].ImageKey - 1]);
            HandImage = FindViewById<ImageView>(Resource.Id.cardBlind2);
            HandImage.SetImageDrawable(CardImages.Images[currentHand[16].ImageKey - 1]);
        }

        /// <summary>
        /// Changes the given list in place, and only when it holds exactly eight cards. Any other
        /// count, including six, returns it unchanged.
        /// </summary>
        private void RemoveBlindCards(List<Card> pCards)
        {
            // Remove the blind cards from the count if there are more than 6 (i.e., Blind Drawn)
            if (pCards.Count != 8)
                return;
            else
            {
                // Walks from the end so each removal shifts only entries already checked. A
                // forward walk would skip the card after each removed one.
                for (int i = (pCards.Count - 1); i > -1; i--)
                {
                    // Matches on Index, not ImageKey, against the two blind keys. A hand holding
                    // both drops back to six cards.
                    if (pCards[i].Index == SHGlobals.BLINDKEY1 || pCards[i].Index == SHGlobals.BLINDKEY2)
                        pCards.Remove(pCards[i]);
                }
            }
        }

        /// <summary>
        /// Attached to the close button. It ends this screen and returns to the activity that
        /// started it.
        /// </summary>
        private void CloseActivity(object sender, EventArgs e)
        {
            Finish();
        }
    }
}
