/*
 * Displays the previous hand: its six tricks card by card, each with a taker name and point total,
 * then the blind and the summary figures. All of these are read from the shared PriorHand and
 * Players data in GameLogic. OnCreate picks the layout from DeviceSize, wires the Close and As
 * Dealt buttons, then fills every view in FormatPriorHand. That order is required because every
 * lookup needs the content view. Close only finishes, while As Dealt opens another screen with the
 * same DeviceSize and keeps this one underneath it.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using GameLogic;

namespace SheepsheadTHEGame
{
    /// <summary>
    /// As with the other screens, orientation is set from DeviceSize, so configuration changes are
    /// handled in place instead of recreating the activity.
    /// </summary>
    [Activity(Label = "Sheepshead, THE Game - Results", ConfigurationChanges = (Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation), ScreenOrientation = Android.Content.PM.ScreenOrientation.Nosensor)]
    public class ShowResultsActivity : Activity
    {
        /// <summary>
        /// Kept so the as-dealt screen opened from here gets the same layout size.
        /// </summary>
        int mDeviceSize;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Stored in a field rather than a local, because LaunchAsDealtActivity needs the value
            // later, outside OnCreate.
            mDeviceSize = Intent.GetIntExtra("DeviceSize", 0);

            DetermineScreen(mDeviceSize);
            AttachEventHandlers();
            FormatPriorHand();
        }

        /// <summary>
        /// A size that matches none of the three members leaves no content view. The later lookups
        /// in AttachEventHandlers and FormatPriorHand then find nothing.
        /// </summary>
        private void DetermineScreen(int pDeviceSize)
        {
            if (pDeviceSize == (int)SHEnums.DeviceSize.Phone)
            {
                SetContentView(Resource.Layout.ShowResultsPhone);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
            if (pDeviceSize == (int)SHEnums.DeviceSize.SmallTablet)
            {
                SetContentView(Resource.Layout.ShowResultsTablet7);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
            if (pDeviceSize == (int)SHEnums.DeviceSize.MediumTablet)
            {
                SetContentView(Resource.Layout.ShowResultsTablet10);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
        }
        private void AttachEventHandlers()
        {
            FindViewById<Button>(Resource.Id.ButtonClose).Click += CloseActivity;
            FindViewById<Button>(Resource.Id.ButtonAsDealt).Click += LaunchAsDealtActivity;
        }
        /// <summary>
        /// Lays out the six tricks of the previous hand, then the blind, then the summary fields.
        /// Each trick row shows its cards by played position, together with the owner of the last
        /// card iterated and the trick's point total.
        /// </summary>
        private void FormatPriorHand()
        {
            // Both accumulators are reused across all six tricks. _Points is reset before each
            // later trick, but _Player is only overwritten inside the loops.
            int _Points = 0;
            int _Player = 0;
            // The blind list is fetched once up front and is used again in the leaster branch near
            // the end.
            List<Card> _BlindCards = PriorHand.GetBlindCards();
            // Indices 15 and 16 are read directly, so GetBlindCards must return at least 17 cards
            // here.
            FindViewById<TextView>(Resource.Id.TextViewBlindPointsAmt).Text = _BlindCards[15].DisplayName + ", " + _BlindCards[16].DisplayName;

            // Tricks 1 to 6 repeat the same pattern. The ImageView IDs are row digit then slot
            // digit, so trick 3 in the third played position fills ImageView33.
            List<Card> _TrickCards = PriorHand.GetTrickCardsByPlayedPosition(1);
            // One reference is reused for every slot lookup. It is reassigned on every iteration
            // before use.
            ImageView _imageCard = null;
            // PlayedPosition 1–4 map to the first four slots of the row, and any other value falls
            // into the fifth slot.
            foreach (Card card in _TrickCards)
            {
                // For example, cards worth 11, 10 and 0 give 21 for the trick.
                _Points += card.PointValue;
                // After the loop, _Player holds the owner of the last card in the list, and that
                // player is shown as the trick winner; this relies on the order the list is
                // returned in.
                _Player = card.Owner;
                if (card.PlayedPosition == (int)SHEnums.Position.First)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView11);
                else if (card.PlayedPosition == (int)SHEnums.Position.Second)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView12);
                else if (card.PlayedPosition == (int)SHEnums.Position.Third)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView13);
                else if (card.PlayedPosition == (int)SHEnums.Position.Fourth)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView14);
                else
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView15);

                // Image keys are 1-based, so key 1 shows Images[0]. A key of 0 would index -1.
                _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
            }
            // Owners are 1-based, so owner 3 is shown from PlayerList[2], followed by the summed
            // points, for example "Name 21 Pts".
            FindViewById<TextView>(Resource.Id.TextViewTrickOneWinner).Text = Players.PlayerList[_Player - 1].Name + " " + _Points.ToString() + " Pts";

            // If a trick's list is empty, _Player keeps the previous trick's owner, or 0 before
            // trick one. The winner label therefore depends on every trick returning cards.
            _TrickCards = PriorHand.GetTrickCardsByPlayedPosition(2);
            _Points = 0;
            foreach (Card card in _TrickCards)
            {
                _Points += card.PointValue;
                _Player = card.Owner;
                if (card.PlayedPosition == (int)SHEnums.Position.First)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView21);
                else if (card.PlayedPosition == (int)SHEnums.Position.Second)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView22);
                else if (card.PlayedPosition == (int)SHEnums.Position.Third)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView23);
                else if (card.PlayedPosition == (int)SHEnums.Position.Fourth)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView24);
                else
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView25);

                _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
            }
            // Same 1-based owner lookup and "Name N Pts" format as trick one.
            FindViewById<TextView>(Resource.Id.TextViewTrickTwoWinner).Text = Players.PlayerList[_Player - 1].Name + " " + _Points.ToString() + " Pts";

            // Points restart at 0 so that each trick's total stands alone.
            _TrickCards = PriorHand.GetTrickCardsByPlayedPosition(3);
            _Points = 0;
            foreach (Card card in _TrickCards)
            {
                _Points += card.PointValue;
                _Player = card.Owner;
                if (card.PlayedPosition == (int)SHEnums.Position.First)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView31);
                else if (card.PlayedPosition == (int)SHEnums.Position.Second)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView32);
                else if (card.PlayedPosition == (int)SHEnums.Position.Third)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView33);
                else if (card.PlayedPosition == (int)SHEnums.Position.Fourth)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView34);
                else
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView35);

                _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
            }
            FindViewById<TextView>(Resource.Id.TextViewTrickThreeWinner).Text = Players.PlayerList[_Player - 1].Name + " " + _Points.ToString() + " Pts";

            // Fourth trick, filling row 4 slots ImageView41 to ImageView45.
            _TrickCards = PriorHand.GetTrickCardsByPlayedPosition(4);
            _Points = 0;
            foreach (Card card in _TrickCards)
            {
                _Points += card.PointValue;
                _Player = card.Owner;
                if (card.PlayedPosition == (int)SHEnums.Position.First)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView41);
                else if (card.PlayedPosition == (int)SHEnums.Position.Second)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView42);
                else if (card.PlayedPosition == (int)SHEnums.Position.Third)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView43);
                else if (card.PlayedPosition == (int)SHEnums.Position.Fourth)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView44);
                else
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView45);

                _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
            }
            FindViewById<TextView>(Resource.Id.TextViewTrickFourWinner).Text = Players.PlayerList[_Player - 1].Name + " " + _Points.ToString() + " Pts";

            // Fifth trick, filling row 5.
            _TrickCards = PriorHand.GetTrickCardsByPlayedPosition(5);
            _Points = 0;
            foreach (Card card in _TrickCards)
            {
                _Points += card.PointValue;
                _Player = card.Owner;
                if (card.PlayedPosition == (int)SHEnums.Position.First)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView51);
                else if (card.PlayedPosition == (int)SHEnums.Position.Second)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView52);
                else if (card.PlayedPosition == (int)SHEnums.Position.Third)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView53);
                else if (card.PlayedPosition == (int)SHEnums.Position.Fourth)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView54);
                else
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView55);

                _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
            }
            FindViewById<TextView>(Resource.Id.TextViewTrickFiveWinner).Text = Players.PlayerList[_Player - 1].Name + " " + _Points.ToString() + " Pts";

            // Sixth and last trick. The _Player value left after this loop is the one the leaster
            // blind label uses below.
            _TrickCards = PriorHand.GetTrickCardsByPlayedPosition(6);
            _Points = 0;
            foreach (Card card in _TrickCards)
            {
                _Points += card.PointValue;
                _Player = card.Owner;
                if (card.PlayedPosition == (int)SHEnums.Position.First)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView61);
                else if (card.PlayedPosition == (int)SHEnums.Position.Second)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView62);
                else if (card.PlayedPosition == (int)SHEnums.Position.Third)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView63);
                else if (card.PlayedPosition == (int)SHEnums.Position.Fourth)
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView64);
                else
                    _imageCard = FindViewById<ImageView>(Resource.Id.ImageView65);

                _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
            }
            FindViewById<TextView>(Resource.Id.TextViewTrickSixWinner).Text = Players.PlayerList[_Player - 1].Name + " " + _Points.ToString() + " Pts";

            // Hand type 0 shows the cards from GetTrickCards(7) in the two blind slots with their
            // point total; the first card goes to Blind1 and any later card to Blind2.
            if (PriorHand.HandType == (int)SHEnums.HandType.Standard)
            {
                // Trick 7 is read with GetTrickCards rather than by played position, so the two
                // blind slots follow list order.
                _TrickCards = PriorHand.GetTrickCards(7);
                _Points = 0;
                // Counter only separates the first card from the rest. With more than two cards,
                // each later card overwrites Blind2.
                int Counter = 1;
                foreach (Card card in _TrickCards)
                {
                    _Points += card.PointValue;
                    _Player = card.Owner;
                    if (Counter == 1)
                    {
                        Counter = 2;
                        _imageCard = FindViewById<ImageView>(Resource.Id.ImageViewBlind1);
                        _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
                    }
                    else
                    {
                        _imageCard = FindViewById<ImageView>(Resource.Id.ImageViewBlind2);
                        _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
                    }
                }
                // For example, blind cards worth 10 and 3 show "13 Points".
                FindViewById<TextView>(Resource.Id.TextViewBlindPoints).Text = _Points.ToString() + " Points";
            }
            // Hand type 1 shows the blind cards at indices 15 and 16. It reuses the trick list,
            // clearing it first, and labels the total with the _Player left over from the last
            // loop that set it.
            if (PriorHand.HandType == (int)SHEnums.HandType.Leaster)
            {
                // The list is emptied before the two blind cards are added, so it holds exactly
                // those cards.
                _TrickCards.Clear();
                _TrickCards.Add(_BlindCards[15]);
                _TrickCards.Add(_BlindCards[16]);
                _Points = 0;
                int Counter = 1;
                foreach (Card card in _TrickCards)
                {
                    _Points += card.PointValue;
                    if (Counter == 1)
                    {
                        Counter = 2;
                        _imageCard = FindViewById<ImageView>(Resource.Id.ImageViewBlind1);
                        _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
                    }
                    else
                    {
                        _imageCard = FindViewById<ImageView>(Resource.Id.ImageViewBlind2);
                        _imageCard.SetImageDrawable(CardImages.Images[card.ImageKey - 1]);
                    }
                }
                // For example, owner 2 with 14 blind points shows PlayerList[1].Name followed by
                // "14 Pts".
                FindViewById<TextView>(Resource.Id.TextViewBlindPoints).Text = Players.PlayerList[_Player - 1].Name + " " + _Points.ToString() + " Pts";
            }

            // Type 0 shows the picker, partner card and partner, while any other type shows the
            // leaster winner and hides the partner label. Picker, Partner, WonLeaster and Dealer
            // are all 1-based player numbers.
            if (PriorHand.HandType == (int)SHEnums.HandType.Standard)
            {
                // The picker's name is followed by " - " and the string form of PartnerCard.
                FindViewById<TextView>(Resource.Id.TextViewPickerName).Text = GameLogic.Players.PlayerList[PriorHand.Picker - 1].Name + " - " + PriorHand.PartnerCard;
                FindViewById<TextView>(Resource.Id.TextViewPickerPartnerName).Text = GameLogic.Players.PlayerList[PriorHand.Partner - 1].Name;
                // Set to Visible explicitly, because the other branch makes this label invisible.
                FindViewById<TextView>(Resource.Id.TextViewPickerPartner).Visibility = Android.Views.ViewStates.Visible;
                FindViewById<TextView>(Resource.Id.TextViewPickerDesc).Text = "Picker";
            }
            else
            {
                FindViewById<TextView>(Resource.Id.TextViewPickerName).Text = GameLogic.Players.PlayerList[PriorHand.WonLeaster - 1].Name;
                // The name is blanked and the label is set Invisible, which hides it but keeps its
                // layout space so the rows do not shift.
                FindViewById<TextView>(Resource.Id.TextViewPickerPartnerName).Text = "";
                FindViewById<TextView>(Resource.Id.TextViewPickerPartner).Visibility = Android.Views.ViewStates.Invisible;
                FindViewById<TextView>(Resource.Id.TextViewPickerDesc).Text = "Leaster";
            }

            // Dealer and the numeric fields below are shown for every hand type, using the 1-based
            // player numbering.
            FindViewById<TextView>(Resource.Id.TextViewDealerName).Text = GameLogic.Players.PlayerList[PriorHand.Dealer - 1].Name;
            // Each remaining figure is shown as the plain ToString of its number, with no unit
            // text.
            FindViewById<TextView>(Resource.Id.TextViewPoints).Text = PriorHand.PointsWon.ToString();
            FindViewById<TextView>(Resource.Id.TextViewGamePts).Text = PriorHand.GamePoints.ToString();
            FindViewById<TextView>(Resource.Id.TextViewDoublerCount).Text = PriorHand.Doubler.ToString();
            FindViewById<TextView>(Resource.Id.TextViewBlitzCount).Text = PriorHand.BlitzCount.ToString();
            FindViewById<TextView>(Resource.Id.TextViewCrackCount).Text = PriorHand.CrackCount.ToString();
        }
        private void CloseActivity(object sender, EventArgs e)
        {
            // No result is set, so a caller waiting on a result gets the default canceled code.
            Finish();
        }
        /// <summary>
        /// Forwards DeviceSize so the as-dealt screen picks the matching layout.
        /// </summary>
        private void LaunchAsDealtActivity(object sender, EventArgs e)
        {
            // Started with StartActivity, not for a result, so nothing comes back here when the
            // as-dealt screen closes.
            Intent _intent = new Intent(this, typeof(ShowAsDealtActivity));
            _intent.PutExtra("DeviceSize", mDeviceSize);
            StartActivity(_intent);
        }
   }
}
