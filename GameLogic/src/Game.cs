using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GameLogic
{
    /// <summary>
    /// Game Logic
    /// </summary>
    /// <remarks></remarks>
    public class Game : INotifyPropertyChanged
    {
        /// <summary>
        /// Flag to indicate if human player to play.
        /// </summary>
        /// <remarks></remarks>
        private bool mHumanPlayerHasToPlay;

        /// <summary>
        /// Calling program;
        /// </summary>
        /// <remarks></remarks>
        private string mCallingProgram;

        /// <summary>
        /// Current player's position
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int CurrentPlayerPosition { get; set; }

        /// <summary>
        /// Deal count
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DealCount { get; set; }

        /// <summary>
        /// Flag to indicate hand should be replayed
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool ReplayHand { get; set; }

        /// <summary>
        /// Hand
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Hand Hand { get; set; }

        /// <summary>
        /// GameProperties
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public GameProperties GameProperties { get; set; }

        /// <summary>
        /// Flag to indicate computer can crack its partner
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CanCrackBack { get; set; }

        /// <summary>
        /// Flag to first indicate computer can Blitz or crack.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool FirstCanBlitzCrack { get; set; }

        /// <summary>
        /// Flag to first indicate computer can crack its partner.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool FirstCanCrackBack { get; set; }

        /// <summary>
        /// Flag to indicate computer can Blitz or crack
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CanBlitzCrack { get; set; }

        /// <summary>
        /// Flag to indicate go ahead and lead
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool GoAheadAndLead { get; set; }

        /// <summary>
        /// Flag to indicate cards have been dealt
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CardsDealt { get; set; }

        /// <summary>
        /// Flag to indicate allow Blitz or Crack
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowBlitzCrack { get; set; }

        /// <summary>
        /// Deck cards version
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public SHEnums.DeckCardsVersion DeckCardsVersion { get; set; }

        /// <summary>
        /// First deal flag
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool FirstDeal { get; set; }

        /// <summary>
        /// Game state flag
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int GameState { get; set; }

        /// <summary>
        /// Flag to indicate first pass
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool FirstPass { get; set; }

        /// <summary>
        /// Start trick
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int StartTrick { get; set; }

        /// <summary>
        /// Starting hand
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int StartHand { get; set; }

        /// <summary>
        /// Flag to play in the hole;
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool InTheHoleFlag { get; set; }

        /// <summary>
        /// Blitz, Crack and declare count
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int BlitzCrackCount { get; set; }

        /// <summary>
        /// Event - Property Changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event raised when player declares dealer
        /// </summary>
        /// <remarks></remarks>
        public event OnDeclaringDealer DeclaringDealer;

        /// <summary>
        /// Event raised when player declares leader
        /// </summary>
        /// <remarks></remarks>
        public event OnDeclaringLeader DeclaringLeader;

        /// <summary>
        /// Event raised when player declares leaster
        /// </summary>
        /// <remarks></remarks>
        public event OnDeclaringLeader DeclaringLeaster;

        /// <summary>
        /// Request Save
        /// </summary>
        /// <remarks></remarks>
        public event OnSaveRequested SaveRequested;

        /// <summary>
        /// Event to send message
        /// </summary>
        /// <remarks></remarks>
        public event OnSendMessage SendMessage;

        /// <summary>
        /// Event after cards have been played
        /// </summary>
        /// <remarks></remarks>
        public event OnPlayingCards PlayingCards;

        /// <summary>
        /// Event to update number of doublers
        /// </summary>
        public event OnDeclaringDoubler DeclaringDoubler;

        /// <summary>
        /// Event to clear the message log
        /// </summary>
        public event OnClearMessageLog ClearMessageLog;

        /// <summary>
        /// Event to display statistics
        /// </summary>
        public event OnRequestingStatisticsDisplay RequestingStatisticsDisplay;

        /// <summary>
        /// Event to raise when hand number has been changed.
        /// </summary>
        public event OnHandNumberChanged HandNumberChanged;

        /// <summary>
        /// Event to raise when cards have been dealt MP.
        /// </summary>
        public event OnCardsHaveBeenDealt CardsHaveBeenDealt;

        /// <summary>
        /// List of play messages to be sent.
        /// </summary>
        public List<PlayMessage> mPlayMessages;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pGameProperties">The game properties.</param>
        /// <param name="pCallingProgram">The calling program.</param>
        /// <remarks></remarks>
        public Game(GameProperties pGameProperties, string pCallingProgram)
        {
            // The play message list must exist before AddHand, because the Hand events wired there
            // append to it.
            GameProperties = pGameProperties;
            mCallingProgram = pCallingProgram;
            mPlayMessages = new List<PlayMessage>();
            CardsDealt = false;
            // FirstDeal true makes the first ControlGame1 pass run the new-game or next-hand setup
            // before dealing.
            FirstDeal = true;
            PriorHand.Cards = new List<Card>();
            // AddHand builds the Hand from GameProperties, so GameProperties has to be assigned
            // first.
            AddHand();
            GameState = 0;
        }

        /// <summary>
        /// Controls the game
        /// </summary>
        /// <remarks></remarks>
        public void ControlGame()
        {
            // Each step either sets this flag and returns, or falls through so computer players
            // keep acting. The loop ends only when a step waits for input or display.
            mHumanPlayerHasToPlay = false;
            while (!mHumanPlayerHasToPlay)
            {
                // Only the exact string "MP" selects the multiplayer path. Any other value, null
                // included, runs the single-device path.
                if (mCallingProgram == "MP")
                {
                    ControlGame1MP();
                }
                else
                {
                    ControlGame1();
                }
            }
        }

        /// <summary>
        /// Controls the game
        /// </summary>
        /// <remarks></remarks>
        public void ControlGame1()
        {
            //if the cards have not been dealt, set the game for a new hand
            if (!CardsDealt)
            {
                // Redeals after all players pass re-enter here with FirstDeal already false. The
                // hand number and doublers therefore change once per hand, not once per deal.
                if (FirstDeal)
                {
                    FirstDeal = false;
                    if (GameProperties.NewGame)
                    {
                        //Set New GameProperties.Game
                        GameProperties.NewGame = false;
                        Players.ClearGameTotals();
                        Players.ClearGamePoints();
                        GameProperties.HandNumber = 1;
                        GameProperties.Doublers = 0;
                        GameProperties.WasHandScored = true;
                    }
                    else
                    {
                        // The hand number advances only if the previous hand was scored. An
                        // unscored or replayed hand keeps its number; a replay follows a scored
                        // hand, which stays scored.
                        if (GameProperties.WasHandScored && !ReplayHand)
                        {
                            GameProperties.HandNumber = GameProperties.HandNumber + 1;
                        }
                        GameProperties.WasHandScored = ReplayHand;
                        Hand.PickingTeamPointsWon = 0;
                        Hand.OpponentTeamPointsWon = 0;
                        Hand.RemainingTrumpCards = 14;
                        // Passing HandsPerGame wraps back to hand 1 and drops all doublers. With
                        // 100 hands per game, hand 101 becomes hand 1.
                        if (GameProperties.HandNumber > GameProperties.HandsPerGame)
                        {
                            GameProperties.HandNumber = 1;
                            GameProperties.Doublers = 0;
                        }
                        else
                        {
                            // One doubler is used up per new hand that is not a replay. The count
                            // never goes below zero.
                            if (ReplayHand == false)
                            {
                                if (GameProperties.Doublers > 0)
                                {
                                    GameProperties.Doublers = GameProperties.Doublers - 1;
                                }
                            }
                        }
                    }

                    if (ClearMessageLog != null)
                    {
                        ClearMessageLog(this, new EventArgs());
                    }
                }

                // Picking starts at position 1, the seat after the dealer, because SetPlayerOrder
                // gives the dealer position 5.
                CurrentPlayerPosition = 1;
                // DealCount counts deals within one hand. 1 is a fresh deal with dealer rotation.
                // 2 and 3 redeal through DealDouble with the same dealer. 4 makes DealDouble fall
                // back to DealCards.
                DealCount = DealCount + 1;
                if (DealCount > 1)
                {
                    DealDouble();
                }
                else
                {
                    DealCards();
                }
            }

            //determine picker
            if (Hand.Picker == 0 && Hand.HandType == (int)SHEnums.HandType.Standard)
            {
                // Position 6 means all five positions have passed. Position is reset to 1 for the
                // redeal or leaster.
                if (CurrentPlayerPosition == 6)
                {
                    SetDoubler();

                    CurrentPlayerPosition = 1;
                    mHumanPlayerHasToPlay = true;
                    return;
                }
                CurrentPlayerPosition = Hand.DeterminePicker(CurrentPlayerPosition);
                if (CurrentPlayerPosition == 0) //dealer gets stuck and declares trump
                {
                    SetDoubler();


                    CurrentPlayerPosition = 1;
                    mHumanPlayerHasToPlay = true;
                    return;
                }

                // A human player stops the loop for input. Position is moved past them so the
                // next call carries on with the following seat.
                if (Players.GetPlayerByPosition(CurrentPlayerPosition).State == (int)SHEnums.PlayerState.Human)
                {
                    CurrentPlayerPosition = CurrentPlayerPosition + 1;
                    mHumanPlayerHasToPlay = true;
                    return;
                }
                // A non-zero position with no picker recorded is treated as everyone passing.
                if (Hand.Picker == 0)
                {
                    SetDoubler();
                    mHumanPlayerHasToPlay = true;
                    return;
                }
                // Cleared so the first lead after picking pauses once in the lead block before any
                // card is led.
                GoAheadAndLead = false;
                CurrentPlayerPosition = CurrentPlayerPosition + 1;
            }

            // Runs only for a standard hand, not a leaster. CanBlitzCrack is cleared
            // at the end, so the round runs once per hand.
            if (CanBlitzCrack && AllowBlitzCrack && Hand.HandType == (int)SHEnums.HandType.Standard)
            {
                if (CurrentPlayerPosition != 6)
                {
                    int player = Hand.DetermineCrack(CurrentPlayerPosition);
                    // A result of 6 never pauses. Otherwise a human player stops the loop, and
                    // play resumes at the seat after them.
                    if (player != 6)
                    {
                        if (Players.GetPlayerByPosition(player).State == (int)SHEnums.PlayerState.Human)
                        {
                            CurrentPlayerPosition = player + 1;
                            mHumanPlayerHasToPlay = true;
                            return;
                        }
                    }
                }

                CanBlitzCrack = false;
                // Leading after the crack round always starts from position 1.
                CurrentPlayerPosition = 1;
            }

            if (CanCrackBack && AllowBlitzCrack && Hand.HandType == (int)SHEnums.HandType.Standard)
            {
                // The partner answers a crack first; the picker decides only if the partner does
                // not crack back.
                if (Hand.PartnerCrackBack)
                {
                    Hand.PartnerCrackBack = false;
                    // Seat 3 is not decided by the computer here; the loop stops instead.
                    // PlayerList is zero-based, hence the - 1.
                    if (Hand.InternalPartner == (int)SHEnums.HandOwner.Player3)
                    {
                        mHumanPlayerHasToPlay = true;
                        return;
                    }
                    if ((Players.PlayerList[Hand.InternalPartner - 1].DetermineCrackBackPartner()) == false)
                    {
                        if (Hand.Picker == (int)SHEnums.HandOwner.Player3)
                        {
                            mHumanPlayerHasToPlay = true;
                            return;
                        }
                        Players.PlayerList[Hand.Picker - 1].DetermineCrackBackPicker();
                    }
                }
                else
                {
                    if (Hand.Picker != (int)SHEnums.HandOwner.Player3)
                    {
                        Players.PlayerList[Hand.Picker - 1].DetermineCrackBackPicker();
                    }
                }

                CanCrackBack = false;
            }

            // With the Play button on, each computer card stops the loop, so one card is shown per
            // step.
            bool stopAfterCard = false;
            if (GameProperties.UsePlayButton)
            {
                stopAfterCard = true;
            }
            if (Hand.LeadCard)
            {
                if (GoAheadAndLead)
                {
                    // TrickNumber advances only when a lead is actually made, not on the pausing
                    // pass.
                    Hand.TrickNumber = Hand.TrickNumber + 1;
                    var leadPlayer = Hand.Lead(CurrentPlayerPosition);
                    // After any lead, play continues from position 2.
                    CurrentPlayerPosition = 2;
                    // A human leader holding a single card, with PlaySixthTrickCard on, plays it
                    // automatically. No leader event is raised, and stopAfterCard is cleared so play
                    // runs straight on to the next card.
                    if (leadPlayer.State == (int)SHEnums.PlayerState.Human && leadPlayer.Cards.Count == 1 && GameProperties.PlaySixthTrickCard == true)
                    {
                        CreatePlayMessage((int)SHEnums.ButtonIndicator.Player3Play);
                        stopAfterCard = false;
                    }
                    else if (leadPlayer.State == (int)SHEnums.PlayerState.Human)
                    {
                        if (DeclaringLeader != null)
                        {
                            DeclaringLeader(this, new EventArgs());
                        }

                        CreatePlayMessage((int)SHEnums.ButtonIndicator.Player3Play);
                        mHumanPlayerHasToPlay = true;
                        if (PlayingCards != null && mPlayMessages.Count > 0)
                        {
                            PlayingCards(this, new PlayedCardsEventArgs(mPlayMessages));
                        }
                        return;
                    }
                }
                else
                {
                    // On the first pass the lead is deferred: the flag is armed and the loop
                    // stops, so the next call performs the lead.
                    GoAheadAndLead = true;
                    mHumanPlayerHasToPlay = true;
                    return;
                }
            }


            int localGameState = 0;
            // Results 1 to 3 are game states. Anything above 3 encodes a position and counts as
            // state 1. For 7 the position becomes 7 - 5 + 1 = 3.
            int playReturnValue = Hand.Play(CurrentPlayerPosition);
            if (playReturnValue > 3)
            {
                CurrentPlayerPosition = playReturnValue - 5 + 1;
                localGameState = 1;
            }
            else
            {
                localGameState = playReturnValue;
            }

            // Applied after Play, so with the Play button on exactly one card is played per call.
            if (stopAfterCard == true)
            {
                mHumanPlayerHasToPlay = true;
            }

            if (localGameState == 1)
            {
                CreatePlayMessage((int)SHEnums.ButtonIndicator.Player3Play);
                mHumanPlayerHasToPlay = true;
                if (PlayingCards != null && mPlayMessages.Count > 0)
                {
                    PlayingCards(this, new PlayedCardsEventArgs(mPlayMessages));
                }
            }

            // State 2 queues a trick-end pause. Without the Play button the loop keeps going and
            // the messages wait in the queue.
            if (localGameState == 2)
            {
                CreatePlayMessage((int)SHEnums.ButtonIndicator.TrickComplete);
                if (GameProperties.UsePlayButton)
                {
                    mHumanPlayerHasToPlay = true;
                    if (PlayingCards != null && mPlayMessages.Count > 0)
                    {
                        PlayingCards(this, new PlayedCardsEventArgs(mPlayMessages));
                    }
                }
            }
            // State 3 ends the hand. DealCount 0 makes the next deal a fresh DealCards with dealer
            // rotation. FirstDeal rearms the per-hand setup, and both first-challenge flags are
            // set again for the next hand.
            if (localGameState == 3)
            {
                CardsDealt = false;
                FirstDeal = true;
                CreatePlayMessage((int)SHEnums.ButtonIndicator.HandComplete);
                DealCount = 0;
                FirstCanBlitzCrack = true;
                FirstCanCrackBack = true;
                mHumanPlayerHasToPlay = true;
                if (PlayingCards != null && mPlayMessages.Count > 0)
                {
                    PlayingCards(this, new PlayedCardsEventArgs(mPlayMessages));
                }
            }
        }

        /// <summary>
        /// Displays the Stats.
        /// </summary>
        /// <remarks></remarks>
        public void DisplayStats()
        {
            //update stats
            if (GameProperties.HandNumber >= GameProperties.HandsPerGame && GameProperties.HandsPerGame != 0)
            {
                // Statistics are recorded only at game end, when HandNumber reaches HandsPerGame.
                // With HandsPerGame 0 this never happens. A replayed hand still saves, but adds no
                // statistics and starts no new game.
                if (ReplayHand == false)
                {
                    Players.UpdateStats();
                    GameProperties.GamesPlayed = GameProperties.GamesPlayed + 1;

                    if (RequestingStatisticsDisplay != null)
                    {
                        RequestingStatisticsDisplay(this, new EventArgs());
                    }

                    // The next FirstDeal pass will clear totals and restart at hand 1.
                    GameProperties.NewGame = true;
                }

                if (SaveRequested != null)
                {
                    SaveRequested(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Creates the play message.
        /// </summary>
        /// <param name="pButtonIndicator">The pButtonIndicator.</param>
        /// <remarks></remarks>
        private void CreatePlayMessage(int pButtonIndicator)
        {
            // Indicator 1 is a card-played pause, 2 a trick end and 3 a hand end. With the Play
            // button on the delay stays 0, since the user steps play. For indicator 2 with the
            // button off, the delay is TrickSpeed, 1750 by default.
            int localSpeed = 0;
            int localTotalPickingPoints = 0;
            int localTotalOpponentPoints = 0;
            int localRemainingTrumpCards = 0;

            if (GameProperties.UsePlayButton == false)
            {
                if (pButtonIndicator == (int)SHEnums.ButtonIndicator.Player3Play)
                {
                    localSpeed = GameProperties.CardPlayedSpeed;
                }
                if (pButtonIndicator == (int)SHEnums.ButtonIndicator.TrickComplete)
                {
                    localSpeed = GameProperties.TrickSpeed;
                }
            }

            //Update stats and counters
            if (pButtonIndicator == (int)SHEnums.ButtonIndicator.TrickComplete || pButtonIndicator == (int)SHEnums.ButtonIndicator.HandComplete)
            {
                localTotalPickingPoints = Hand.PickingTeamPointsWon;
                localTotalOpponentPoints = Hand.OpponentPointsWon;
                localRemainingTrumpCards = Hand.RemainingTrumpCards;
            }

            if (pButtonIndicator == (int)SHEnums.ButtonIndicator.TrickComplete)
            {
                if (GameProperties.UsePlayButton == false)
                {
                    localSpeed = GameProperties.TrickSpeed;
                }
            }

            // A Clear message carries the delay and totals in the same queue as card messages,
            // which is handed to PlayingCards later.
            PlayMessage playMessage = new PlayMessage((int)SHEnums.PlayMessageType.Button, null, string.Empty, null, 
                localSpeed, pButtonIndicator, null, localTotalPickingPoints, 
                localTotalOpponentPoints, localRemainingTrumpCards);
            mPlayMessages.Add(playMessage);
        }

        /// <summary>
        /// Raises the hand number change event.
        /// </summary>
        /// <remarks></remarks>
        private void HandNbrChanged()
        {
            if (HandNumberChanged != null)
            {
                HandNumberChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the doublers changed event.
        /// </summary>
        /// <remarks></remarks>
        private void DoublersChanged()
        {
            if (DeclaringDoubler != null)
            {
                DeclaringDoubler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Deal Cards
        /// </summary>
        /// <remarks></remarks>
        private void DealCards()
        {
            Hand.ClearProperties();
            Players.ClearPlayerProperties();
            GoAheadAndLead = true;
            // For a prior-hand replay the dealer steps back one so SetDealer brings it to the same
            // seat. Dealer 3 becomes 2, then 3 again. Dealer 1 becomes 0, then 1.
            if (DeckCardsVersion == SHEnums.DeckCardsVersion.PriorHand)
            {
                GameProperties.Dealer = GameProperties.Dealer - 1;
            }
            SetDealer();

            // Deal Regular Cards
            Deck.Deal(GameProperties.Dealer, DeckCardsVersion, GameProperties.ClubsTrump);
            // Only this deal uses the requested version; later deals go back to CurrentHand.
            DeckCardsVersion = SHEnums.DeckCardsVersion.CurrentHand;
            CardsDealt = true;
            Hand.Playing = false;
            // Reset to 1 so a fallback from DealDouble after the third redeal starts counting
            // again.
            DealCount = 1;
            // Seats are ordered from the new dealer, who becomes position 5.
            SetPlayerOrder(GameProperties.Dealer);
            if (SendMessage != null)
            {
                // Dealer is 1 to 5 while PlayerList is zero-based, hence the - 1.
                SendMessage(this, new SendMessageEventArgs(
                                 Players.PlayerList[GameProperties.Dealer - 1].Name + " dealt", (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.None));
            }
            if (SaveRequested != null)
            {
                SaveRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Deal test Cards
        /// </summary>
        /// <remarks></remarks>
        private void DealTestCards()
        {
            Hand.ClearProperties();
            Players.ClearPlayerProperties();
            GoAheadAndLead = true;
            Deck.PlayedCards.Clear();
            SetDealer();

            // Deal Test Cards
            Deck.LoadTestCards(false);
            CardsDealt = true;
            Hand.Playing = false;
            DealCount = 1;
            SetPlayerOrder(GameProperties.Dealer);
            if (SendMessage != null)
            {
                SendMessage(this, new SendMessageEventArgs(
                                 Players.PlayerList[GameProperties.Dealer - 1].Name + " dealt", (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.None));
            }
            if (SaveRequested != null)
            {
                SaveRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Used in case the dealer's cards don't meet minimum requirements
        /// </summary>
        /// <remarks></remarks>
        public void DealDouble()
        {
            Hand.Playing = false;
            // Deals 2 and 3 redeal with the same dealer and keep hand, player and seat order as
            // they are. Deal 4 falls back to DealCards, which clears them and moves the dealer on.
            if (DealCount > 3)
            {
                DealCards();
            }
            else
            {
                Deck.Deal(GameProperties.Dealer, DeckCardsVersion, GameProperties.ClubsTrump);
                CardsDealt = true;
            }
            if (SaveRequested != null)
            {
                SaveRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// If all players pass, the dealer doubls to be played later
        /// </summary>
        /// <remarks></remarks>
        public void SetDoubler()
        {
            // NoPicker 1 adds a doubler and redeals. 2 plays a leaster with the cards already
            // dealt, so CardsDealt stays true. Any other value redeals without a doubler.
            if (GameProperties.NoPicker == (int)SHEnums.NoPicker.Doubler)
            {
                GameProperties.Doublers = GameProperties.Doublers + 1;
                DoublersChanged();
            }

            if (GameProperties.NoPicker != (int)SHEnums.NoPicker.Leaster)
            {
                CardsDealt = false;
            }

            if (SendMessage != null)
            {
                SendMessage(this, new SendMessageEventArgs("All players pass", (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.None));
            }
            if (GameProperties.NoPicker == (int)SHEnums.NoPicker.Leaster)
            {
                Hand.HandType = (int)SHEnums.HandType.Leaster;
                if (SendMessage != null)
                {
                    SendMessage(this, new SendMessageEventArgs(
                                     Players.PlayerList[GameProperties.Dealer - 1].Name + " declares a leaster ",
                                     (int)SHEnums.ColorIndicator.Player,
                                     (int)SHEnums.MessageSoundType.PickerPartner));
                }

                if (DeclaringLeaster != null)
                {
                    DeclaringLeaster(this, new EventArgs());
                }
            }
            else
            {
                // DealCount has not been incremented for the next deal yet. So 1 announces the
                // second deal, 2 the third, and 3 the loss of the deal before DealCards moves the
                // dealer.
                if (DealCount == 1 && SendMessage != null)
                {
                    SendMessage(this, new SendMessageEventArgs(
                                        "Second deal for " + Players.PlayerList[GameProperties.Dealer - 1].Name, (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.None));
                }

                if (DealCount == 2 && SendMessage != null)
                {
                    SendMessage(this, new SendMessageEventArgs(
                                        "Third deal for " + Players.PlayerList[GameProperties.Dealer - 1].Name, (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.None));
                }

                if (DealCount == 3 && SendMessage != null)
                {
                    SendMessage(this, new SendMessageEventArgs(
                                        Players.PlayerList[GameProperties.Dealer - 1].Name + " loses the deal", (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.None));
                    Hand.ClearProperties();
                }
            }
        }

        /// <summary>
        /// Add Hand
        /// </summary>
        /// <remarks></remarks>
        private void AddHand()
        {
            if (Hand != null)
            {
                Hand = null;
            }
            // Every player shares this one Hand instance, so they all see the same hand state.
            Hand = new Hand(GameProperties, this);
            Hand.SaveRequested += RequestSave;
            Hand.DeclaringCardPlayed += CardPlayed;
            Hand.SendingMessage += MessageSent;
            Hand.SettingPartner += SetPartner;
            Hand.SendingPlayMessage += PlayMessageSent;
            Hand.DeclaringPlayerProbability += SetPlayerProbability;
            foreach (Player player in Players.PlayerList)
            {
                player.Hand = Hand;
            }
        }

        /// <summary>
        /// Notify handler
        /// </summary>
        /// <param name="propertyName">The propertyName.</param>
        /// <remarks></remarks>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Set Dealer
        /// </summary>
        /// <remarks></remarks>
        public void SetDealer()
        {
            // The dealer cycles through seats 1 to 5, with 5 wrapping to 1. The event fires after
            // the change, so handlers see the new dealer.
            GameProperties.Dealer = GameProperties.Dealer + 1;
            if (GameProperties.Dealer > 5)
            {
                GameProperties.Dealer = 1;
            }

            if (DeclaringDealer != null)
            {
                DeclaringDealer(this, new PlayerEventArgs(Players.PlayerList[GameProperties.Dealer - 1]));
            }
        }

        /// <summary>
        /// Sets the player order.
        /// </summary>
        /// <param name="pStartingPlayer">The pStartingPlayer.</param>
        /// <remarks></remarks>
        private void SetPlayerOrder(int pStartingPlayer)
        {
            // Seats are walked from the dealer with wrap-around; pStartingPlayer must be 1 to 5.
            // With dealer 4: seat 4 gets position 5, seat 5 gets 1, seat 1 gets 2, seat 2 gets 3,
            // seat 3 gets 4.
            int playerIndex = pStartingPlayer;
            Players.PlayerList[playerIndex - 1].Position = (int)SHEnums.Position.Dealer;
            Players.PlayerList[playerIndex - 1].OriginalPosition = (int)SHEnums.Position.Dealer;
            playerIndex = playerIndex + 1;
            if (playerIndex > 5)
            {
                playerIndex = 1;
            }
            Players.PlayerList[playerIndex - 1].Position = (int)SHEnums.Position.First;
            Players.PlayerList[playerIndex - 1].OriginalPosition = (int)SHEnums.Position.First;
            playerIndex = playerIndex + 1;
            if (playerIndex > 5)
            {
                playerIndex = 1;
            }
            Players.PlayerList[playerIndex - 1].Position = (int)SHEnums.Position.Second;
            Players.PlayerList[playerIndex - 1].OriginalPosition = (int)SHEnums.Position.Second;
            playerIndex = playerIndex + 1;
            if (playerIndex > 5)
            {
                playerIndex = 1;
            }
            Players.PlayerList[playerIndex - 1].Position = (int)SHEnums.Position.Third;
            Players.PlayerList[playerIndex - 1].OriginalPosition = (int)SHEnums.Position.Third;
            playerIndex = playerIndex + 1;
            if (playerIndex > 5)
            {
                playerIndex = 1;
            }
            Players.PlayerList[playerIndex - 1].Position = (int)SHEnums.Position.Fourth;
            Players.PlayerList[playerIndex - 1].OriginalPosition = (int)SHEnums.Position.Fourth;
        }

        /// <summary>
        /// Save request - callback
        /// </summary>
        /// <remarks></remarks>
        private void RequestSave()
        {
            // Hand save requests are forwarded as this Game's own SaveRequested, with the Game as
            // sender.
            if (SaveRequested != null)
            {
                SaveRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Controls the game for MP
        /// </summary>
        /// <remarks></remarks>
        public void ControlGame1MP()
        {
            //if the cards have not been dealt, set the game for a new hand
            if (!CardsDealt)
            {
                if (FirstDeal)
                {
                    FirstDeal = false;
                    if (GameProperties.NewGame)
                    {
                        //New GameProperties.Game
                        GameProperties.NewGame = false;
                        Players.ClearGameTotals();
                        Players.ClearGamePoints();
                        GameProperties.HandNumber = 1;
                        GameProperties.Doublers = 0;
                        GameProperties.WasHandScored = true;
                        // Unlike the single-device path, every hand number and doubler update here
                        // raises its change event.
                        HandNbrChanged();
                        DoublersChanged();
                    }
                    else
                    {
                        if (GameProperties.WasHandScored && !ReplayHand)
                        {
                            GameProperties.HandNumber = GameProperties.HandNumber + 1;
                            HandNbrChanged();
                        }
                        GameProperties.WasHandScored = ReplayHand;
                        Hand.PickingTeamPointsWon = 0;
                        Hand.OpponentTeamPointsWon = 0;
                        Hand.RemainingTrumpCards = 14;
                        if (GameProperties.HandNumber > GameProperties.HandsPerGame)
                        {
                            GameProperties.HandNumber = 1;
                            GameProperties.Doublers = 0;
                            HandNbrChanged();
                            DoublersChanged();
                        }
                        else
                        {
                            if (ReplayHand == false)
                            {
                                if (GameProperties.Doublers > 0)
                                {
                                    GameProperties.Doublers = GameProperties.Doublers - 1;
                                    DoublersChanged();
                                }
                            }
                        }
                    }

                    if (ClearMessageLog != null)
                    {
                        ClearMessageLog(this, new EventArgs());
                    }
                }

                CurrentPlayerPosition = 1;
                DealCount = DealCount + 1;
                if (DealCount > 1)
                {
                    DealDouble();
                }
                else
                {
                    DealCards();
                }

                // After every deal or redeal, each human player gets a separate
                // CardsHaveBeenDealt event.
                foreach (Player player in Players.PlayerList)
                {
                    if (player.State == (int)SHEnums.PlayerState.Human)
                    {
                        if (CardsHaveBeenDealt != null)
                        {
                            CardsHaveBeenDealt(this, new PlayerEventArgs(player));
                        }
                    }
                }
            }

            //determine picker
            if (Hand.Picker == 0 && Hand.HandType == (int)SHEnums.HandType.Standard)
            {
                if (CurrentPlayerPosition == 6)
                {
                    SetDoubler();

                    // The multiplayer path resets to position 0 here, where the single-device path
                    // uses 1.
                    CurrentPlayerPosition = 0;
                    mHumanPlayerHasToPlay = true;
                    return;
                }
                CurrentPlayerPosition = Hand.DeterminePicker(CurrentPlayerPosition);
                if (CurrentPlayerPosition == 0) //dealer gets stuck and declares trump
                {
                    SetDoubler();
                    mHumanPlayerHasToPlay = true;
                    return;
                }

                // The position is not advanced on a human stop; play resumes at the same seat.
                if (Players.GetPlayerByPosition(CurrentPlayerPosition).State == (int)SHEnums.PlayerState.Human)
                {
                    mHumanPlayerHasToPlay = true;
                    return;
                }
                if (Hand.Picker == 0)
                {
                    SetDoubler();
                    mHumanPlayerHasToPlay = true;
                    return;
                }
                CurrentPlayerPosition = CurrentPlayerPosition + 1;
            }


            if (CanBlitzCrack && AllowBlitzCrack && Hand.HandType == (int)SHEnums.HandType.Standard)
            {
                if (CurrentPlayerPosition != 6)
                {
                    // Humans are asked only on the first pass. If any may act the loop stops, and
                    // the following call goes straight to the computer decision. FirstPass ends up
                    // false either way.
                    if (FirstPass)
                    {
                        FirstPass = false;
                        Hand.DeterminePartnerBlitzComputerMP(CurrentPlayerPosition);
                        BlitzCrackCount = Hand.DetermineBlitzCrackHumanMP(CurrentPlayerPosition);
                        if (BlitzCrackCount > 0)
                        {
                            mHumanPlayerHasToPlay = true;
                            return;
                        }
                    }
                    Hand.DetermineBlitzCrackComputerMP(CurrentPlayerPosition);
                }
                FirstPass = false;
                CanBlitzCrack = false;
                CurrentPlayerPosition = 1;
            }


            if (CanCrackBack && AllowBlitzCrack && Hand.HandType == (int)SHEnums.HandType.Standard)
            {
                if (FirstPass)
                {
                    FirstPass = false;
                    // FirstPass was already cleared by the crack round above, so this human query
                    // runs only if that round was skipped.
                    BlitzCrackCount = Hand.DetermineCrackBackHumanMP();
                    if (BlitzCrackCount > 0)
                    {
                        mHumanPlayerHasToPlay = true;
                        return;
                    }
                }

                {
                    // Partners decide first. The first one that cracks back ends the
                    // round and skips the picker check. Returning without the human flag lets
                    // ControlGame loop on.
                    foreach (Player player in Players.PlayerList)
                    {
                        if (player.Type == (int)SHEnums.PlayerType.Partner && player.State == (int)SHEnums.PlayerState.Computer)
                        {
                            if (player.DetermineCrackBackPartner())
                            {
                                CanCrackBack = false;
                                return;
                            }
                        }
                    }
                }

                {
                    foreach (Player player in Players.PlayerList)
                    {
                        if (player.Type == (int)SHEnums.PlayerType.Picker && player.State == (int)SHEnums.PlayerState.Computer)
                        {
                            player.DetermineCrackBackPicker();
                        }
                    }
                }

                CanCrackBack = false;
            }


            // Multiplayer leads always start at position 1 and have no GoAheadAndLead pause.
            if (Hand.LeadCard)
            {
                Hand.TrickNumber = Hand.TrickNumber + 1;
                if ((Hand.Lead(1)).State == (int)SHEnums.PlayerState.Human)
                {
                    if (DeclaringLeader != null)
                    {
                        DeclaringLeader(this, new EventArgs());
                    }

                    CreatePlayMessage((int)SHEnums.ButtonIndicator.Player3Play);
                    mHumanPlayerHasToPlay = true;

                    if (PlayingCards != null && mPlayMessages.Count > 0)
                    {
                        PlayingCards(this, new PlayedCardsEventArgs(mPlayMessages));
                    }
                    return;
                }
                CurrentPlayerPosition = 2;
            }


            int localGameState = 0;
            int playReturnValue = Hand.Play(CurrentPlayerPosition);
            if (playReturnValue > 3)
            {
                // Here a result of 7 gives position 7 - 5 = 2.
                CurrentPlayerPosition = playReturnValue - 5;
                localGameState = 1;
            }
            else
            {
                localGameState = playReturnValue;
            }

            if (localGameState == 1)
            {
                CreatePlayMessage((int)SHEnums.ButtonIndicator.Player3Play);
                mHumanPlayerHasToPlay = true;
                if (PlayingCards != null && mPlayMessages.Count > 0)
                {
                    PlayingCards(this, new PlayedCardsEventArgs(mPlayMessages));
                }
            }
            if (localGameState == 2)
            {
                CreatePlayMessage((int)SHEnums.ButtonIndicator.TrickComplete);
                // The multiplayer path always stops after a trick, whatever the Play button
                // setting.
                mHumanPlayerHasToPlay = true;
                if (PlayingCards != null && mPlayMessages.Count > 0)
                {
                    PlayingCards(this, new PlayedCardsEventArgs(mPlayMessages));
                }
            }
            if (localGameState == 3)
            {
                // The first-challenge flags are not rearmed here, unlike the single-device path.
                CardsDealt = false;
                FirstDeal = true;
                CreatePlayMessage((int)SHEnums.ButtonIndicator.HandComplete);
                DealCount = 0;
                mHumanPlayerHasToPlay = true;
                if (PlayingCards != null && mPlayMessages.Count > 0)
                {
                    PlayingCards(this, new PlayedCardsEventArgs(mPlayMessages));
                }
            }
        }

        /// <summary>
        /// Request Save
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void RequestSave(object sender, EventArgs e)
        {
            RequestSave();
        }

        /// <summary>
        /// Cards played.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        /// <remarks></remarks>
        private void CardPlayed(object sender, CardEventArgs e)
        {
            // This holds a delay, not an index. The first card in an empty queue shows at once;
            // later cards wait CardPlayedSpeed, 250 by default.
            int localPlayerIndex = GameProperties.CardPlayedSpeed;

            //Don't delay message if it is the first one.
            if (mPlayMessages.Count == 0)
            {
                localPlayerIndex = 0;
            }

            PlayMessage playMessage = new PlayMessage((int)SHEnums.PlayMessageType.Card, e.Card, string.Empty, 
                null, localPlayerIndex, 0, null, 0, 0, 0);
            mPlayMessages.Add(playMessage);
        }

        /// <summary>
        /// Send Message.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        /// <remarks></remarks>
        private void MessageSent(object sender, SendMessageEventArgs e)
        {
            if (SendMessage != null)
            {
                SendMessage(this, e);
            }
        }

        /// <summary>
        /// Send Play Message.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        /// <remarks></remarks>
        private void PlayMessageSent(object sender, SendMessageEventArgs e)
        {
            // Text play messages carry no delay of their own.
            Message message = new Message(e.Message, e.ColorIndicator, e.SoundType);
            PlayMessage playMessage = new PlayMessage((int)SHEnums.PlayMessageType.Message, null, string.Empty, message, 0, 0, null, 0, 0, 0);
            mPlayMessages.Add(playMessage);
        }

        /// <summary>
        /// Set partner.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        /// <remarks></remarks>
        private void SetPartner(object sender, PlayerEventArgs e)
        {
            PlayMessage playMessage = new PlayMessage((int)SHEnums.PlayMessageType.Text, null, "Partner", 
                null, 0, 0, e.Player, 0, 0, 0);
            mPlayMessages.Add(playMessage);
        }

        /// <summary>
        /// Set player probability.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        /// <remarks></remarks>
        private void SetPlayerProbability(object sender, PlayerProbabilityTypeArgs e)
        {
            // No picker or opponent marks are queued in a leaster or when the picker
            // is its own partner.
            if (Hand.HandType == (int)SHEnums.HandType.Leaster)
            {
                return;
            }
            if (Hand.Picker == Hand.Partner)
            {
                return;
            }
            string probabilityString = string.Empty;
            if (e.PlayerProbabilityType == SHEnums.PlayerProbabilityType.Partner)
            {
                probabilityString = "(P)";
            }
            else
            {
                probabilityString = "(O)";
            }
            PlayMessage playMessage = new PlayMessage((int)SHEnums.PlayMessageType.Text, null, probabilityString, 
                null, 0, 0, e.Player, 0, 0, 0);
            mPlayMessages.Add(playMessage);
        }

        /// <summary>
        /// Delegate for cards have been dealt
        /// </summary>
        public delegate void OnCardsHaveBeenDealt(object sender, PlayerEventArgs e);

        /// <summary>
        /// Delegate for clearing the message log
        /// </summary>
        public delegate void OnClearMessageLog(object sender, EventArgs e);

        /// <summary>
        /// Delegate for declaring the dealer
        /// </summary>
        public delegate void OnDeclaringDealer(object sender, PlayerEventArgs e);

        /// <summary>
        /// Delegate for declaring a doubler
        /// </summary>
        public delegate void OnDeclaringDoubler(object sender, EventArgs e);

        /// <summary>
        /// Delegate for declaring the leader
        /// </summary>
        public delegate void OnDeclaringLeader(object sender, EventArgs e);

        /// <summary>
        /// Delegate for declaring a leaster
        /// </summary>
        public delegate void OnDeclaringLeaster(object sender, EventArgs e);

        /// <summary>
        /// Delegate for hand number changed
        /// </summary>
        public delegate void OnHandNumberChanged(object sender, EventArgs e);

        /// <summary>
        /// Delegate for playing cards
        /// </summary>
        public delegate void OnPlayingCards(object sender, PlayedCardsEventArgs e);

        /// <summary>
        /// Delegate for requesting the statistics display
        /// </summary>
        public delegate void OnRequestingStatisticsDisplay(object sender, EventArgs e);

        /// <summary>
        /// Delegate for save requested
        /// </summary>
        public delegate void OnSaveRequested(object sender, EventArgs e);

        /// <summary>
        /// Delegate for sending a message
        /// </summary>
        public delegate void OnSendMessage(object sender, SendMessageEventArgs e);
    }
}
