/*
 * Drives the Sheepshead table on one screen. Button taps call Step, which lets Game.ControlGame
 * run until it stops, plays back the queued play messages on a Handler with their waits, and then
 * calls Decide to choose which buttons to show. The human's choices go back through the seat-3
 * Player's methods. Choices about the called ace, the in-the-hole card, the called jack and
 * blitzes or cracks open a dialog activity, and OnActivityResult picks the flow up again where it
 * stopped. Between these steps the state lives in fields: the last button indicator, whether the
 * human is burying, the possible partners and the called ace.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;

using GameLogic;

namespace SheepsheadTHEGame
{
    /// <summary>
    /// The table: one human at seat 3 against four computer players. It builds the game, shows what the
    /// game reports and hands the human's choices back to GameLogic, opening a dialog activity where the
    /// game asks for a decision.
    /// </summary>
    [Activity(Label = "Sheepshead, THE Game", ConfigurationChanges = (Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation), ScreenOrientation = Android.Content.PM.ScreenOrientation.Nosensor)]
    public class MainActivity : Activity, TextToSpeech.IOnInitListener
    {
        /// <summary>
        /// Request codes for the activities opened for a result. OnActivityResult reopens any
        /// screen with a code up to RequestJack when it comes back without Ok, so the three
        /// decisions that must be answered keep the lowest values.
        /// </summary>
        private const int RequestAce = 1, RequestInTheHole = 2, RequestJack = 3, RequestBlitzCrack = 4,
            RequestNewGame = 5, RequestStats = 6, RequestSettings = 7;

        /// <summary>
        /// One instance shared by the players, which get it in OnCreate, and handed to Game.
        /// LoadSettings passes this same object to Load and never reassigns the field, so the
        /// players keep the reference they were given.
        /// </summary>
        private GameProperties mGameProperties;
        private Game mGame;
        /// <summary>
        /// Seat 3's player, PlayerList[2]; its methods carry every choice the human makes.
        /// </summary>
        private Player mHuman;
        private readonly Handler mHandler = new Handler();
        /// <summary>
        /// Filled by the game's PlayingCards event while ControlGame runs, and emptied by Step once
        /// each message has been posted for playback.
        /// </summary>
        private readonly List<PlayMessage> mPlayMessages = new List<PlayMessage>();
        private readonly List<string> mLog = new List<string>();
        /// <summary>
        /// The last ButtonIndicator played back, or 0 once Step starts. Player3Play here means the
        /// human must play a card, which HandCardTapped, ShowButtons and Suggest all test.
        /// </summary>
        private int mLastIndicator;
        /// <summary>
        /// True from Pick until Bury succeeds. While it is set, hand taps move cards to the two
        /// bury slots and ShowTable shows those slots.
        /// </summary>
        private bool mBurying;
        /// <summary>
        /// Kept from CallPartner for two uses: the ace chosen on DeclareAceActivity is looked up in
        /// it, and DeclareAce reads whether an in-the-hole card is needed.
        /// </summary>
        private CalledAcePartnerMessage mPartners;
        /// <summary>
        /// The called ace, whose Type is passed on when the in-the-hole card comes back.
        /// </summary>
        private Card mCalledAce;
        /// <summary>
        /// The last intent sent through Ask, reopened by OnActivityResult when that screen returns
        /// without a result.
        /// </summary>
        private Intent mDecision;
        private TextToSpeech mSpeech;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            int pDeviceSize = GameApplication.DeviceSize;
            // Layout by size class: medium tablet, small tablet, otherwise phone.
            SetContentView(pDeviceSize == (int)SHEnums.DeviceSize.MediumTablet ? Resource.Layout.main_mtab : pDeviceSize == (int)SHEnums.DeviceSize.SmallTablet ? Resource.Layout.main_stab : Resource.Layout.main_phone);

            Players.Add();
            mGameProperties = new GameProperties((int)SHEnums.DeviceType.Android);
            LoadSettings();
            foreach (Player pPlayer in Players.PlayerList)
            {
                pPlayer.GameProperties = mGameProperties;
                pPlayer.SendingMessage += (sender, e) => Log(e.Message, e.SoundType);
            }
            // Index 2 is seat 3, since ShowTable maps seat n to PlayerList[n - 1].
            mHuman = Players.PlayerList[2];
            mHuman.State = (int)SHEnums.PlayerState.Human;
            // Answers asked for by Suggest come back through these events and are written to the
            // message center. They are not spoken, since Log's sound type defaults to -1.
            mHuman.SuggestingPick += (sender, e) => Log("Suggest: " + (e.Response ? "pick" : "pass"));
            mHuman.SuggestingDiscard += (sender, e) => Log("Suggest: bury " + e.Discard1.DisplayName + " and " + e.Discard2.DisplayName);
            mHuman.SuggestingCard += (sender, e) => Log("Suggest: play " + e.Card.DisplayName);

            mGame = new Game(mGameProperties, "Android");
            mGame.AllowBlitzCrack = AllowBlitzCrack();
            mGame.SendMessage += (sender, e) => Log(e.Message, e.SoundType);
            // Play messages are copied out and the event's list is emptied. Step posts the copies
            // for playback after ControlGame returns.
            mGame.PlayingCards += (sender, e) => { mPlayMessages.AddRange(e.PlayMessages); e.PlayMessages.Clear(); };
            mGame.DeclaringDealer += (sender, e) => ShowTable();
            mGame.ClearMessageLog += (sender, e) => ClearTable();
            mGame.SaveRequested += (sender, e) => ManageGameProperties.Save(mGameProperties, this);
            mGame.DeclaringLeaster += (sender, e) => ShowTable();
            mGame.DeclaringDoubler += (sender, e) => ShowTable();
            mGame.RequestingStatisticsDisplay += (sender, e) => StartActivityForResult(SizeIntent(typeof(StatsActivity)), RequestStats);

            Click(Resource.Id.btnDeal, Deal);
            // Pass and Play both call Step with no choice recorded, so the game goes on from where
            // it stopped.
            Click(Resource.Id.btnPass, Step);
            Click(Resource.Id.btnPick, Pick);
            Click(Resource.Id.btnYes, Bury);
            Click(Resource.Id.btnPartner, CallPartner);
            Click(Resource.Id.btnPlay, Step);
            Click(Resource.Id.btnAlone, GoAlone);
            Click(Resource.Id.btnSuggest, Suggest);
            Click(Resource.Id.btnReplay, Replay);
            Click(Resource.Id.btnResult, () => StartActivity(SizeIntent(typeof(ShowResultsActivity))));
            Click(Resource.Id.btnPeek, Peek);
            for (int i = 1; i <= 8; i++)
            {
                // A copy for each pass of the loop. Otherwise every lambda would capture the one
                // loop variable i, and every card button would see 9 once the loop ends.
                int pPosition = i;
                Click(SeatId(i, HandButtons), () => HandCardTapped(pPosition));
            }
            Click(Resource.Id.btnDiscard1, () => DiscardTapped((int)SHEnums.BuriedPosition.First));
            Click(Resource.Id.btnDiscard2, () => DiscardTapped((int)SHEnums.BuriedPosition.Second));

            ShowTable();
            // OnInit sets the speech rate once this engine is ready.
            mSpeech = new TextToSpeech(this, this);
            new Eula(this).show();
        }

        public void OnInit(OperationResult status)
        {
            // Runs when the TextToSpeech engine has started; the rate is set again when the
            // settings screen returns.
            mSpeech.SetSpeechRate((float)mGameProperties.VoiceSpeedAndroid);
        }

        private void LoadSettings()
        {
            ManageGameProperties.Load(mGameProperties, this, 0);
            // Set after Load, so the value comes from this device's screen whatever Load left
            // there.
            mGameProperties.DeviceSize = GameApplication.DeviceSize;
        }

        private bool AllowBlitzCrack()
        {
            // True if any crack or blitz setting is on. Decide offers cracks and blitzes only
            // while the game carries this flag.
            return mGameProperties.AllowCrackFlag || mGameProperties.AllowCrackBackFlag || mGameProperties.AllowBQBlitzFlag
                || mGameProperties.AllowRQBlitzFlag || mGameProperties.AllowBJBlitzFlag || mGameProperties.AllowRJBlitzFlag;
        }

        private void Click(int pId, Action pAction)
        {
            FindViewById<View>(pId).Click += (sender, e) => pAction();
        }

        /// <summary>
        /// The view of a seat (1 to 5) or of a hand slot (1 to 8) in one of these lists.
        /// </summary>
        private static int SeatId(int pSeat, int[] pIds)
        {
            // One-based: seat 1 is pIds[0], so 0 or a value past the list's length throws.
            return pIds[pSeat - 1];
        }

        private static readonly int[] HandButtons = { Resource.Id.btnCard1, Resource.Id.btnCard2, Resource.Id.btnCard3, Resource.Id.btnCard4,
            Resource.Id.btnCard5, Resource.Id.btnCard6, Resource.Id.btnCard7, Resource.Id.btnCard8 };
        private static readonly int[] DiscardSlots = { Resource.Id.btnDiscard1, Resource.Id.btnDiscard2 };

        private static readonly int[] SeatNames = { Resource.Id.txtPlayer1Name, Resource.Id.txtPlayer2Name, Resource.Id.txtPlayer3Name, Resource.Id.txtPlayer4Name, Resource.Id.txtPlayer5Name };
        private static readonly int[] SeatPoints = { Resource.Id.ncPlayer1Points, Resource.Id.ncPlayer2Points, Resource.Id.ncPlayer3Points, Resource.Id.ncPlayer4Points, Resource.Id.ncPlayer5Points };
        private static readonly int[] SeatMarks = { Resource.Id.txtPlayer1PickPart, Resource.Id.txtPlayer2PickPart, Resource.Id.txtPlayer3PickPart, Resource.Id.txtPlayer4PickPart, Resource.Id.txtPlayer5PickPart };
        private static readonly int[] SeatCards = { Resource.Id.imgPlayer1Card, Resource.Id.imgPlayer2Card, Resource.Id.imgPlayer3Card, Resource.Id.imgPlayer4Card, Resource.Id.imgPlayer5Card };

        private void Show(int pId, bool pShow)
        {
            // Gone rather than Invisible, so a hidden view takes no room in the layout.
            FindViewById<View>(pId).Visibility = pShow ? ViewStates.Visible : ViewStates.Gone;
        }

        private void SetText(int pId, string pText)
        {
            FindViewById<TextView>(pId).Text = pText;
        }

        /// <summary>
        /// Adds a message to the message center, and speaks it when the sound setting admits its sound type.
        /// </summary>
        private void Log(string pMessage, int pSoundType = -1)
        {
            // The whole log is joined again on each message, newest last, until ClearTable empties
            // it.
            mLog.Add(pMessage);
            SetText(Resource.Id.txtMessageCenter, string.Join("\n", mLog));

            // A message logged with the default sound type -1 is never spoken. With All, any type
            // of 0 or above is spoken; otherwise only PickerPartner or Results messages are
            // spoken, and only under a setting that names them. Example: with the setting on
            // Results, a PickerPartner message makes both flags false, so it is only shown.
            int pSound = mGameProperties.PlaySoundFlag;
            bool pPickerPartner = pSoundType == (int)SHEnums.MessageSoundType.PickerPartner
                && (pSound == (int)SHEnums.SoundType.PickerPartner || pSound == (int)SHEnums.SoundType.PickerPartnerResults);
            bool pResults = pSoundType == (int)SHEnums.MessageSoundType.Results
                && (pSound == (int)SHEnums.SoundType.Results || pSound == (int)SHEnums.SoundType.PickerPartnerResults);
            if ((pSound == (int)SHEnums.SoundType.All && pSoundType >= 0) || pPickerPartner || pResults)
                mSpeech.Speak(pMessage, QueueMode.Add, null);
        }

        /// <summary>
        /// Shows these buttons and hides the other decision buttons; Suggest shows where the human decides.
        /// </summary>
        private void ShowButtons(params int[] pIds)
        {
            foreach (int pId in new[] { Resource.Id.btnDeal, Resource.Id.btnPick, Resource.Id.btnPass, Resource.Id.btnYes,
                Resource.Id.btnPartner, Resource.Id.btnAlone, Resource.Id.btnPlay, Resource.Id.btnResult, Resource.Id.btnReplay })
            {
                // Ids outside this list, such as the 0 that Decide passes for a button it leaves
                // out, match nothing.
                Show(pId, Array.IndexOf(pIds, pId) >= 0);
            }
            // Suggest needs the setting and one of three cases: the pick decision, the bury
            // decision or the human's turn to play.
            Show(Resource.Id.btnSuggest, mGameProperties.SuggestCard && (Array.IndexOf(pIds, Resource.Id.btnPick) >= 0
                || Array.IndexOf(pIds, Resource.Id.btnYes) >= 0 || mLastIndicator == (int)SHEnums.ButtonIndicator.Player3Play));
        }

        private Intent SizeIntent(Type pActivity)
        {
            Intent pIntent = new Intent(this, pActivity);
            // The size class travels as the DeviceSize extra.
            pIntent.PutExtra("DeviceSize", mGameProperties.DeviceSize);
            return pIntent;
        }

        /// <summary>
        /// Names, game points, the dealer, the hand number, the human's cards and the bury slots.
        /// </summary>
        private void ShowTable()
        {
            for (int pSeat = 1; pSeat <= 5; pSeat++)
            {
                // Seat n is PlayerList[n - 1], and Dealer is a 1-based seat.
                Player pPlayer = Players.PlayerList[pSeat - 1];
                SetText(SeatId(pSeat, SeatNames), pPlayer.Name);
                SetText(SeatId(pSeat, SeatPoints), pPlayer.GamePoints.ToString());
            }
            SetText(Resource.Id.txtDealer, "Dealer: " + Players.PlayerList[mGameProperties.Dealer - 1].Name);
            SetText(Resource.Id.ncHand, mGameProperties.HandNumber.ToString());
            Show(Resource.Id.txtDoublers, mGameProperties.AllowDoublers);
            Show(Resource.Id.ncDoublers, mGameProperties.AllowDoublers);
            SetText(Resource.Id.ncDoublers, mGameProperties.Doublers.ToString());
            Show(Resource.Id.txtLeaster, mGame.CardsDealt && mGame.Hand.HandType == (int)SHEnums.HandType.Leaster);
            Show(Resource.Id.txtReplay, mGame.CardsDealt && mGame.ReplayHand);
            // Peek is shown only once the discard holds exactly two cards.
            Show(Resource.Id.btnPeek, mGameProperties.PeekAtDiscard && mGame.CardsDealt && CardUtility.GetDiscardCards().Count == 2);

            for (int i = 1; i <= 8; i++)
            {
                Card pCard = mGame.CardsDealt ? mHuman.GetCardByPosition(i) : null;
                // A slot shows its card only while the card is still in hand, meaning not yet in a
                // trick and not moved to the bury. A slot without such a card is hidden.
                ShowCard(SeatId(i, HandButtons), pCard != null && pCard.TrickNumber == 0 && pCard.BuriedPosition == (int)SHEnums.BuriedPosition.None ? pCard : null);
            }
            for (int i = 1; i <= 2; i++)
            {
                // The bury slots are shown only while burying; an empty slot is drawn with no
                // picture.
                Card pCard = mBurying ? mHuman.GetBuryCardByPosition(i) : null;
                Show(SeatId(i, DiscardSlots), mBurying);
                FindViewById<ImageView>(SeatId(i, DiscardSlots)).SetImageDrawable(pCard == null ? null : CardImages.Images[pCard.ImageKey - 1]);
            }
            // The blind is shown only while a standard hand has no picker, face up or face down as
            // DisplayBlind says.
            bool pBlind = mGame.CardsDealt && mGame.Hand.Picker == 0 && mGame.Hand.HandType == (int)SHEnums.HandType.Standard;
            ShowCard(Resource.Id.imgBlind1, pBlind ? CardUtility.GetCardByIndex(SHGlobals.BLINDKEY1, Deck.Cards) : null, mGameProperties.DisplayBlind);
            ShowCard(Resource.Id.imgBlind2, pBlind ? CardUtility.GetCardByIndex(SHGlobals.BLINDKEY2, Deck.Cards) : null, mGameProperties.DisplayBlind);
        }

        private void ShowCard(int pId, Card pCard, bool pFace = true)
        {
            Show(pId, pCard != null);
            // ImageKey is 1-based against the Images list. With pFace false, the picture at index
            // 32 is drawn in place of the card's own.
            FindViewById<ImageView>(pId).SetImageDrawable(pCard == null ? null : CardImages.Images[pFace ? pCard.ImageKey - 1 : 32]);
        }

        private void ClearTable()
        {
            // Clears what belongs to one hand: the log, the seat marks, the trick cards, and the
            // point and trump counts.
            mLog.Clear();
            SetText(Resource.Id.txtMessageCenter, "");
            for (int pSeat = 1; pSeat <= 5; pSeat++)
            {
                SetText(SeatId(pSeat, SeatMarks), "");
                ShowCard(SeatId(pSeat, SeatCards), null);
            }
            foreach (int pId in new[] { Resource.Id.ncPickerPoints, Resource.Id.ncOpponentPoints, Resource.Id.ncTrump })
                SetText(pId, "");
        }

        private void Deal()
        {
            // A fresh deal clears the replay flag that Replay sets.
            mGame.ReplayHand = false;
            Step();
        }

        /// <summary>
        /// Lets the game run until it needs the human or the screen, then plays back what it reported,
        /// each message after its wait, and decides what the human may do next.
        /// </summary>
        private void Step()
        {
            // The decision buttons are hidden and mLastIndicator is cleared, so card taps do
            // nothing outside burying until Decide runs.
            ShowButtons();
            mLastIndicator = 0;
            // ControlGame runs at once, and the PlayingCards handler fills mPlayMessages while it
            // does.
            mGame.ControlGame();
            ShowTable();

            long pDelay = 0;
            foreach (PlayMessage pMessage in mPlayMessages)
            {
                PlayMessage pShown = pMessage;
                // Waits add up, so each message is posted at the sum of all waits up to and
                // including its own. Waits of 500, 0 and 1000 post at 500, 500 and 1500 ms.
                pDelay += pMessage.WaitTime;
                mHandler.PostDelayed(() => ShowPlayMessage(pShown), pDelay);
            }
            mPlayMessages.Clear();
            // Decide is posted last, with the full delay, so it comes after the messages it
            // follows.
            mHandler.PostDelayed(Decide, pDelay);
        }

        private void ShowPlayMessage(PlayMessage pMessage)
        {
            if (pMessage.Type == (int)SHEnums.PlayMessageType.Card)
            {
                // A trick's first card clears the five seats' cards from the trick before.
                if (pMessage.Card.PlayedPosition == (int)SHEnums.Position.First)
                {
                    for (int pSeat = 1; pSeat <= 5; pSeat++)
                        ShowCard(SeatId(pSeat, SeatCards), null);
                }
                // The in-the-hole card shows its face always, to the human as the trick's taker, or never.
                int pView = mGameProperties.ViewInTheHoleCard;
                bool pFace = !pMessage.Card.InTheHoleCard || pView == (int)SHEnums.ViewInTheHoleCard.Always
                    || (pView == (int)SHEnums.ViewInTheHoleCard.TrickTaker && pMessage.Card.Owner == mHuman.PlayerNumber);
                ShowCard(SeatId(pMessage.Card.PlayerNumber, SeatCards), pMessage.Card, pFace);
            }
            else if (pMessage.Type == (int)SHEnums.PlayMessageType.Message)
            {
                Log(pMessage.Message.Text, pMessage.Message.SoundType);
            }
            else if (pMessage.Type == (int)SHEnums.PlayMessageType.Text)
            {
                // The (P) and (O) guesses of who is partner are shown only with ShowPartner Always.
                if (pMessage.Text == "Partner" || mGameProperties.ShowPartner == (int)SHEnums.ShowPartner.Always)
                    SetText(SeatId(pMessage.Player.PlayerNumber, SeatMarks), pMessage.Text);
            }
            else
            {
                mLastIndicator = pMessage.ButtonIndicator;
                // Only indicators from TrickComplete on carry the running points and the remaining
                // trump, so these counts change only then.
                if (mLastIndicator >= (int)SHEnums.ButtonIndicator.TrickComplete)
                {
                    SetText(Resource.Id.ncPickerPoints, pMessage.PickingTeamPointsWon.ToString());
                    SetText(Resource.Id.ncOpponentPoints, pMessage.OpponentPointsWon.ToString());
                    SetText(Resource.Id.ncTrump, pMessage.RemainingTrumpCards.ToString());
                }
            }
        }

        /// <summary>
        /// Where ControlGame stopped: the hand over or a redeal, the human's pick, crack or crack back,
        /// the human's card, or a pause before play goes on.
        /// </summary>
        private void Decide()
        {
            ShowTable();
            Hand pHand = mGame.Hand;
            if (!mGame.CardsDealt)
            {
                // CardsDealt false means no hand is under way. Only a HandComplete indicator marks
                // a hand that was scored, so stats and Replay come only then.
                bool pScored = mLastIndicator == (int)SHEnums.ButtonIndicator.HandComplete;
                if (pScored)
                {
                    mGame.DisplayStats();
                    ShowTable();
                }
                // Results is offered only when PriorHand holds 32 cards; a 0 stands for a button
                // that is not shown.
                ShowButtons(Resource.Id.btnDeal, PriorHand.Cards.Count == 32 ? Resource.Id.btnResult : 0, pScored ? Resource.Id.btnReplay : 0);
            }
            else if (pHand.Picker == 0 && pHand.HandType == (int)SHEnums.HandType.Standard)
            {
                // No picker yet in a standard hand: the human is offered Pick or Pass, and Pass
                // lets ControlGame go on.
                ShowButtons(Resource.Id.btnPick, Resource.Id.btnPass);
            }
            else if (mGame.CanBlitzCrack && mGame.AllowBlitzCrack && pHand.HandType == (int)SHEnums.HandType.Standard)
            {
                // The crack round stopped at the human; a picking human was asked about blitzes after the call.
                if (pHand.Picker == mHuman.PlayerNumber)
                    Step();
                else
                    AskBlitzCrack(false);
            }
            else if (mGame.CanCrackBack && mGame.AllowBlitzCrack && pHand.HandType == (int)SHEnums.HandType.Standard)
            {
                AskBlitzCrack(true);
            }
            else if (mLastIndicator == (int)SHEnums.ButtonIndicator.Player3Play)
            {
                // Marks which hand cards may be played, which HandCardTapped reads through
                // Player3PlayableCard. Suggest stays visible because the indicator is Player3Play.
                mHuman.DeterminePlayableCards();
                ShowButtons();
            }
            else if (mGameProperties.UsePlayButton)
            {
                // Play waits for a tap before the game goes on; without this setting, Step runs
                // straight away.
                ShowButtons(Resource.Id.btnPlay);
            }
            else
            {
                Step();
            }
        }

        private void Pick()
        {
            ShowButtons();
            // Picked and then PositionBlindCards run before burying begins; Yes then runs Bury.
            mHuman.Picked();
            mHuman.PositionBlindCards();
            mBurying = true;
            ShowButtons(Resource.Id.btnYes);
            ShowTable();
        }

        private void HandCardTapped(int pPosition)
        {
            Card pCard = mHuman.GetCardByPosition(pPosition);
            if (mBurying)
            {
                // A card goes to the bury only while the second slot is empty, so no more than two
                // are chosen; DiscardTapped sends one back.
                if (mHuman.GetBuryCardByPosition((int)SHEnums.BuriedPosition.Second) == null)
                    mHuman.MoveCardToBury(pCard);
            }
            else if (mLastIndicator == (int)SHEnums.ButtonIndicator.Player3Play && pCard.Player3PlayableCard)
            {
                // The indicator is cleared before the play, so further taps do nothing while Step
                // runs. The return skips ShowTable, since Step redraws the table.
                mLastIndicator = 0;
                mHuman.PlayedCard(pCard, true);
                Step();
                return;
            }
            else if (mLastIndicator == (int)SHEnums.ButtonIndicator.Player3Play)
            {
                // A card that DeterminePlayableCards did not mark is refused with a message and
                // stays in hand.
                Log(pCard.DisplayName + " can not be played now");
            }
            ShowTable();
        }

        private void DiscardTapped(int pSlot)
        {
            // The slot is a BuriedPosition, First or Second, as wired in OnCreate.
            mHuman.UnburyCard(pSlot);
            ShowTable();
        }

        /// <summary>
        /// Buries the two cards in the slots once ValidateBury accepts them, then calls the partner.
        /// </summary>
        private void Bury()
        {
            Card pCard1 = mHuman.GetBuryCardByPosition((int)SHEnums.BuriedPosition.First);
            Card pCard2 = mHuman.GetBuryCardByPosition((int)SHEnums.BuriedPosition.Second);
            // Both slots must be filled before the game checks the bury.
            if (pCard1 == null || pCard2 == null)
            {
                Log("Choose two cards to bury");
                return;
            }
            // ValidateBury gives an empty string when it accepts the two cards. Any other text is
            // shown, and the cards stay in the slots.
            string pError = mHuman.ValidateBury();
            if (pError != string.Empty)
            {
                Log(pError);
                return;
            }
            mHuman.BuryCard(pCard1);
            mHuman.BuryCard(pCard2);
            mHuman.SetOriginalTrumpCount();
            mHuman.RepositionCards();
            mBurying = false;
            ShowTable();
            // With picking alone allowed, the human chooses; otherwise the partner is called at
            // once.
            if (mGameProperties.AllowPickerAloneFlag)
                ShowButtons(Resource.Id.btnPartner, Resource.Id.btnAlone);
            else
                CallPartner();
        }

        private void GoAlone()
        {
            ShowButtons();
            // No partner is declared, and blitzes are then offered as after a call.
            mHuman.CallOffPartner();
            PartnerCalled();
        }

        /// <summary>
        /// Calls the partner the way PartnerMethod says, asking the human where there is a choice.
        /// </summary>
        private void CallPartner()
        {
            ShowButtons();
            if (mGameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce)
            {
                mPartners = mHuman.DeterminePossiblePartners();
                // Only one possible ace: it is declared without asking.
                if (mPartners.PartnerCard != null)
                {
                    DeclareAce(mPartners.PartnerCard);
                    return;
                }
                // With no first choice either, the picker goes alone.
                if (mPartners.PartnerCard1 == null)
                {
                    GoAlone();
                    return;
                }
                // With two or three choices, the screen shows them beside the hand. Ace3 is sent
                // only when a third choice exists, and the answer is an index from 1 to 3, read in
                // OnActivityResult.
                Intent pIntent = HandIntent(typeof(DeclareAceActivity));
                pIntent.PutExtra("Ace1", mPartners.PartnerCard1.ImageKey);
                pIntent.PutExtra("Ace2", mPartners.PartnerCard2.ImageKey);
                if (mPartners.PartnerCard3 != null)
                    pIntent.PutExtra("Ace3", mPartners.PartnerCard3.ImageKey);
                Ask(pIntent, RequestAce);
                return;
            }

            // Under the jack methods, the player's chosen card is handled three ways. It is asked
            // about under CallUp, declared at once under Computed, and left undeclared when it is
            // the jack of diamonds itself.
            Card pCard = mHuman.ChoosePartner();
            Card pJack = CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards);
            if (mGameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsCallUp && pCard != pJack)
            {
                Intent pIntent = HandIntent(typeof(DeclareJackActivity));
                pIntent.PutExtra("Jack", pCard.ImageKey);
                pIntent.PutExtra("CallUpPartner", mGameProperties.CallUpPartner);
                Ask(pIntent, RequestJack);
                return;
            }
            if (mGameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsComputed && pCard != pJack)
                mHuman.DeclarePartner(pCard);
            PartnerCalled();
        }

        /// <summary>
        /// With the partner called, the picking human may blitz before play goes on.
        /// </summary>
        private void PartnerCalled()
        {
            BlitzCrackMessage pOptions = mHuman.CanHumanPlayerBlitzCrack(false);
            if (pOptions.BlitzBlackQueens || pOptions.BlitzRedQueens || pOptions.BlitzBlackJacks || pOptions.BlitzRedJacks)
                AskBlitzCrack(false);
            else
                Step();
        }

        /// <summary>
        /// Opens the blitz and crack screen with the options open to the human, or goes on if there are none.
        /// </summary>
        private void AskBlitzCrack(bool pCanCrackBack)
        {
            // pOpen and pNames are in the same order, so each option travels as a bool extra under
            // its own name.
            BlitzCrackMessage pOptions = mHuman.CanHumanPlayerBlitzCrack(pCanCrackBack);
            bool[] pOpen = { pOptions.Crack, pOptions.Crackback, pOptions.BlitzBlackQueens, pOptions.BlitzRedQueens, pOptions.BlitzBlackJacks, pOptions.BlitzRedJacks };
            // With nothing open, play goes on without the screen.
            if (Array.IndexOf(pOpen, true) < 0)
            {
                Step();
                return;
            }
            Intent pIntent = HandIntent(typeof(DeclareBlitzCrackActivity));
            string[] pNames = { "Crack", "CrackBack", "BlitzBlackQueens", "BlitzRedQueens", "BlitzBlackJacks", "BlitzRedJacks" };
            for (int i = 0; i < pNames.Length; i++)
                pIntent.PutExtra(pNames[i], pOpen[i]);
            Ask(pIntent, RequestBlitzCrack);
        }

        private void Replay()
        {
            mGame.ReplayHand = true;
            // Asks the game for the prior hand's cards; Deal sets ReplayHand back to false.
            mGame.DeckCardsVersion = SHEnums.DeckCardsVersion.PriorHand;
            Step();
        }

        private void Peek()
        {
            List<Card> pDiscards = CardUtility.GetDiscardCards();
            Intent pIntent = SizeIntent(typeof(PeekAtDiscardActivity));
            // Peek is shown only when the discard holds two cards, so both indexes exist.
            pIntent.PutExtra("Discard1", pDiscards[0].ImageKey);
            pIntent.PutExtra("Discard2", pDiscards[1].ImageKey);
            StartActivity(pIntent);
        }

        /// <summary>
        /// Asks the human's player what the computer would do now: pick, bury or play.
        /// </summary>
        private void Suggest()
        {
            // Set only around the one call below; the Suggesting events hooked in OnCreate write
            // the answer. Leading and following on the human's turn use different calls, and
            // outside burying and playing the question is whether to pick.
            mHuman.SuggestPlay = true;
            if (mBurying)
                mHuman.DetermineDiscard();
            else if (mLastIndicator == (int)SHEnums.ButtonIndicator.Player3Play && mHuman.Position == (int)SHEnums.Position.First)
                mHuman.Lead();
            else if (mLastIndicator == (int)SHEnums.ButtonIndicator.Player3Play)
                mHuman.Play();
            else
                mHuman.DeterminePicker(mGame.Hand);
            mHuman.SuggestPlay = false;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.game_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Each item opens a screen for a result, handled in OnActivityResult; the settings
            // screen gets no DeviceSize extra.
            if (item.ItemId == Resource.Id.NewGame)
                StartActivityForResult(SizeIntent(typeof(NewGameActivity)), RequestNewGame);
            else if (item.ItemId == Resource.Id.Stats)
                StartActivityForResult(SizeIntent(typeof(StatsActivity)), RequestStats);
            else if (item.ItemId == Resource.Id.GameOptions)
                StartActivityForResult(new Intent(this, typeof(PreferenceUpdateActivity)), RequestSettings);
            return true;
        }

        private void DeclareAce(Card pAce)
        {
            mHuman.DeclarePartner(pAce);
            // Kept for the in-the-hole answer, which needs the called ace's type.
            mCalledAce = pAce;
            // When the ace call needs an in-the-hole card, the human picks it before blitzes are
            // offered.
            if (mPartners.InTheHole)
            {
                Ask(HandIntent(typeof(DeclareInTheHoleCardActivity)), RequestInTheHole);
                return;
            }
            PartnerCalled();
        }

        /// <summary>
        /// A SizeIntent that also carries the human's six cards by slot and the buried cards.
        /// </summary>
        private Intent HandIntent(Type pActivity)
        {
            Intent pIntent = SizeIntent(pActivity);
            // Slots 1 to 6, with 0 sent for an empty slot.
            for (int i = 1; i <= 6; i++)
            {
                Card pCard = mHuman.GetCardByPosition(i);
                pIntent.PutExtra("Card" + i, pCard == null ? 0 : pCard.ImageKey);
            }
            List<Card> pDiscards = CardUtility.GetDiscardCards();
            // The discards go only to a picking human, and only when both exist.
            if (mGame.Hand.Picker == mHuman.PlayerNumber && pDiscards.Count == 2)
            {
                pIntent.PutExtra("Discard1", pDiscards[0].ImageKey);
                pIntent.PutExtra("Discard2", pDiscards[1].ImageKey);
            }
            return pIntent;
        }

        private void Ask(Intent pIntent, int pRequest)
        {
            mDecision = pIntent;
            StartActivityForResult(pIntent, pRequest);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A decision the game needs is asked again if its screen was left without one.
            if (resultCode != Result.Ok && requestCode <= RequestJack)
            {
                // Example: leaving the ace screen with Back gives Canceled with code 1, so
                // mDecision opens again with code 1. Codes from RequestBlitzCrack up fall through,
                // and a null result there declares nothing.
                StartActivityForResult(mDecision, requestCode);
                return;
            }
            if (requestCode == RequestAce)
            {
                Card[] pAces = { mPartners.PartnerCard1, mPartners.PartnerCard2, mPartners.PartnerCard3 };
                // The answer is the 1-based index of the choice that was sent as Ace1 to Ace3.
                DeclareAce(pAces[data.GetIntExtra("Card", 0) - 1]);
            }
            else if (requestCode == RequestInTheHole)
            {
                // Here Card is a hand slot, passed on with the called ace's type.
                mHuman.DeclareInTheHoleCard(mHuman.GetCardByPosition(data.GetIntExtra("Card", 0)), (SHEnums.CardType)mCalledAce.Type);
                PartnerCalled();
            }
            else if (requestCode == RequestJack)
            {
                // Here Card is a card index, looked up in Deck.Cards.
                mHuman.DeclarePartner(CardUtility.GetCard(data.GetIntExtra("Card", 0), Deck.Cards));
                PartnerCalled();
            }
            else if (requestCode == RequestBlitzCrack)
            {
                // A crack is declared before any blitz, so the blitz does not mark the cracker as partner.
                if (data != null && data.GetBooleanExtra("Crack", false))
                    mHuman.Cracked(SHEnums.CrackType.Crack);
                if (data != null && data.GetBooleanExtra("CrackBack", false))
                    mHuman.Cracked(SHEnums.CrackType.CrackBack);
                // Each blitz is read under "Blitz" followed by the BlitzType member's name; a
                // blitz with no matching extra reads false.
                foreach (SHEnums.BlitzType pBlitz in Enum.GetValues(typeof(SHEnums.BlitzType)))
                {
                    if (data != null && data.GetBooleanExtra("Blitz" + pBlitz, false))
                        mHuman.Blitz(pBlitz);
                }
                Step();
            }
            else if (requestCode == RequestNewGame && data != null && data.GetBooleanExtra("NewGame", false))
            {
                // A new game resets the game's deal and crack state and drops its unplayed
                // messages before dealing. mBurying is cleared, so taps no longer bury.
                mGameProperties.NewGame = true;
                mGame.CardsDealt = false;
                mGame.FirstDeal = true;
                mGame.DealCount = 0;
                mGame.CanBlitzCrack = false;
                mGame.CanCrackBack = false;
                mGame.mPlayMessages.Clear();
                mBurying = false;
                Deal();
            }
            else if (requestCode == RequestStats)
            {
                // The properties are saved whenever the stats screen returns, whatever its result.
                ManageGameProperties.Save(mGameProperties, this);
            }
            else if (requestCode == RequestSettings)
            {
                // On return from settings, the settings are reloaded and everything derived from
                // them is set again: the crack flag, the speech rate and the table.
                LoadSettings();
                mGame.AllowBlitzCrack = AllowBlitzCrack();
                mSpeech.SetSpeechRate((float)mGameProperties.VoiceSpeedAndroid);
                ShowTable();
            }
        }
    }
}
