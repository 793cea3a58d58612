/*
 * Runs one deal of a five-player trick-taking card game: seats are asked in turn whether they
 * pick, crack or blitz, tricks are led and played, each trick is scored, and at the end the hand
 * is scored into PriorHand before SaveRequested is raised. Computer players act inside the loops.
 * A human seat stops a loop and its position is returned, so the caller can collect that player's
 * choice and call back in. Players report every card and declaration through events wired in the
 * constructor. AddCardToTrick uses those reports to keep the lead state and to guess the hidden
 * partner, and computer play reads those guesses. State for the hand lives in properties that
 * ClearProperties resets, alongside the shared Players, Deck, CardUtility and PriorHand members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace GameLogic
{
    public class Hand : INotifyPropertyChanged
    {
        #region events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised at the end of ScoreHand and ScoreLeasterHand, after PriorHand has been filled in,
        /// so a handler sees the finished record of the hand.
        /// </summary>
        public delegate void OnSaveRequested(object sender, EventArgs e);
        public event OnSaveRequested SaveRequested;

        /// <summary>
        /// Raised from CardPlayed for each card a player reports through PlayingCard, except a
        /// human card whose PlayedPosition is still 0.
        /// </summary>
        public delegate void OnDeclaringCardPlayed(object sender, CardEventArgs e);
        public event OnDeclaringCardPlayed DeclaringCardPlayed;

        /// <summary>
        /// Used only by Lead, to announce a human leader on trick 1.
        /// </summary>
        public delegate void OnSendMessage(object sender, SendMessageEventArgs e);
        public event OnSendMessage SendingMessage;

        /// <summary>
        /// Carries the trick winners, the blind award in a leaster, and every line of the hand
        /// score.
        /// </summary>
        public delegate void OnSendPlayMessage(object sender, SendMessageEventArgs e);
        public event OnSendPlayMessage SendingPlayMessage;

        /// <summary>
        /// Re-raised from SetPartner after Partner has been recorded, with the same
        /// PlayerEventArgs.
        /// </summary>
        public delegate void OnSettingPartner(object sender, PlayerEventArgs e);
        public event OnSettingPartner SettingPartner;

        /// <summary>
        /// Relays a player's DeclaringPlayerProbability event unchanged.
        /// </summary>
        public delegate void OnDeclaringPlayerProbability(object sender, PlayerProbabilityTypeArgs e);
        public event OnDeclaringPlayerProbability DeclaringPlayerProbability;

        #endregion events

        #region constructor
        /// <summary>
        /// Needs Players.PlayerList to already hold the five players, because LoadPlayerEvents
        /// subscribes to each of them before any state is reset.
        /// </summary>
        public Hand(GameProperties pGameProperties, Game pGame)
        {
            GameProperties = pGameProperties;
            Game = pGame;
            
            LoadPlayerEvents();

            // Hand-level state is reset first, then each player's state, so the new deal starts
            // with no picker, partner, blitz or crack carried over.
            ClearProperties();
            Players.ClearPlayerProperties();
        }
        #endregion constructor

        #region properties

        /// <summary>
        /// Counts cards played by picking-side players (by IsOpponent) on trump-led tricks. It is
        /// reset to 0 when the picker plays to a non-trump lead, except in the trick 3 or 4 case
        /// that sets PickingTeamLedTrumpTwiceAndThenFailSuit.
        /// </summary>
        public int PickingTeamLedTrumpCount { get; set; }

        private Game Game { get; set; }

        private GameProperties GameProperties { get; set; }

        /// <summary>
        /// The Type of the called card. SetExternalPartner sets it only under called selection when
        /// the card's holder is not the picker; otherwise it stays 0 from ClearProperties.
        /// </summary>
        public int CalledAceType { get; set; }

        /// <summary>
        /// Incremented by AddCardToTrick for each non-trump lead whose type equals CalledAceType.
        /// ScoreTrick sets CalledAceBeenPlayed once this reaches exactly 1 at trick end.
        /// </summary>
        public int CalledAceLeadCount { get; set; }

        public Card CalledAce { get; set; }

        public bool CalledAceBeenPlayed { get; set; }

        private int DealCount { get; set; }

        public bool Playing { get; set; }

        /// <summary>
        /// Set true by ClearProperties and by Play after each trick, and cleared when a
        /// First-position card reaches AddCardToTrick, so it marks that the next card opens a
        /// trick.
        /// </summary>
        public bool LeadCard { get; set; }

        /// <summary>
        /// Tricks run 1 to 6. At trick 6 Play scores the whole hand instead of reordering seats,
        /// and Lead and Play may auto-play a human's last card.
        /// </summary>
        public int TrickNumber { get; set; }

        /// <summary>
        /// Key of the declared partner card, or 0 when the picker is alone. When this card is
        /// played, AddCardToTrick drops every player's partner probability to Low.
        /// </summary>
        public int ExternalPartnerCardKey { get; set; }

        /// <summary>
        /// Player number of whoever holds the declared partner card; it equals Picker when the
        /// picker declared SS.
        /// </summary>
        public int InternalPartner { get; set; }

        /// <summary>
        /// One-based player number, used as PlayerList[Picker - 1]; it stays 0 until SetPicker
        /// runs.
        /// </summary>
        public int Picker { get; set; }

        /// <summary>
        /// 0 means the partner is not yet known, and most partner guessing in this class only runs
        /// in that state. ScoreHand sets it to Picker if it is still 0 at the end.
        /// </summary>
        public int Partner { get; set; }

        /// <summary>
        /// Each blitz and each crack doubles the hand value once in ComputePointsWon.
        /// </summary>
        public int BlitzCount { get; set; }

        public int CrackCount { get; set; }
        
        /// <summary>
        /// Recomputed on every read from Deck.ActiveCards; nothing is cached.
        /// </summary>
        public int TrumpCount
        {
            get { return CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards); }
        }

        /// <summary>
        /// Starts at 14 from ClearProperties and is recounted after every trick from the trump in
        /// Deck.PickerActiveCards.
        /// </summary>
        public int RemainingTrumpCards { get; set; }

        /// <summary>
        /// A running total from DetermineWhoWonTrick after each trick. ScoreHand overwrites it with
        /// the final total, which includes buried points.
        /// </summary>
        public int PickingTeamPointsWon { get; set; }

        public int OpponentTeamPointsWon { get; set; }

        /// <summary>
        /// When true at scoring time, ScoreHand clears it and lowers the probability of whichever
        /// player holds the First position.
        /// </summary>
        public bool QueenSpadesOnlyLed { get; set; }

        public bool PartnerCrackBack { get; set; }

        /// <summary>
        /// Set by Blitz from the declared blitz type. BlitzRedJacks also switches off the JH rule
        /// in AddCardToTrick.
        /// </summary>
        public bool BlitzRedJacks { get; set; }

        public bool BlitzBlackJacks { get; set; }

        public bool BlitzRedQueens { get; set; }

        public bool BlitzBlackQueens { get; set; }

        /// <summary>
        /// Set by the first card of each trick, so every later card of the same trick sees whether
        /// trump was led.
        /// </summary>
        public bool TrumpLed { get; set; }

        /// <summary>
        /// Counts trump leads across the whole hand, not per player; several guesses only look at
        /// the first or second trump lead.
        /// </summary>
        public int TrumpLeadCount { get; set; }

        /// <summary>
        /// Both are recomputed from scratch by DetermineWhoWonTrick after each trick.
        /// </summary>
        public int OpponentPointsWon { get; set; }

        public int PickTeamPointsWon { get; set; }

        /// <summary>
        /// Counts trump leads by players other than the picker, made by non-crackers while the
        /// partner is unknown. The first such lead marks that player as the likely partner.
        /// </summary>
        public int NonPickerTrumpLeadCount { get; set; }

        /// <summary>
        /// -1 until the first lead of the hand, then the Type of the card that opened the current
        /// trick.
        /// </summary>
        public int SuitLed { get; set; }

        /// <summary>
        /// NoPlay until the picker first leads; after that it stays Trump or Suit for the rest of
        /// the hand.
        /// </summary>
        public int PickerFirstPlay { get; set; }

        /// <summary>
        /// Reset to -1 by ScoreTrick. AddCardToTrick sets it to the type of the picker's card only
        /// while partner guessing is still active.
        /// </summary>
        public int PickerPlayedType { get; set; }

        /// <summary>
        /// Reset by ScoreTrick for each trick; set when a non-picker plays trump while partner
        /// guessing is still active.
        /// </summary>
        public bool OpponentPlayedTrump { get; set; }

        /// <summary>
        /// Cleared at every lead and set only when the picker leads trump without having cracked
        /// while the partner is unknown.
        /// </summary>
        public bool PickerLedTrump { get; set; }

        /// <summary>
        /// True when the first trump lead of the hand was the picker's QC, or QS if that picker
        /// declared a black-queens blitz. It gates the FirstTrumpLeadPoints rules in
        /// AddCardToTrick.
        /// </summary>
        public bool PickerLedHighTrumpFirst { get; set; }

        /// <summary>
        /// True once one player has been singled out as the likely partner. While it is set, the
        /// guessing part of AddCardToTrick is skipped and Lead does not lower everyone before trick
        /// 5. Playing the partner card clears it.
        /// </summary>
        public bool HighestPartnerProbability { get; set; }

        public int PickerPosition 
        {
            get 
            {
                // Walks PlayerList in player-number order and returns the seat Position of the
                // first picker found. That Position changes after every trick, unlike the player
                // number held in Picker.
                for (int i = 0; i < 5; i++)
                {
                    if (Players.PlayerList[i].Type == (int)SHEnums.PlayerType.Picker || Players.PlayerList[i].Type == (int)SHEnums.PlayerType.PickerAndPartner)
                        return Players.PlayerList[i].Position;
                }
                // 0 means no player has been marked as picker yet.
                return 0;
            }
        }

        public int HandType { get; set; }

        public bool PickingTeamLedTrumpTwiceAndThenFailSuit { get; set; }

        #region private
        #endregion private
        #endregion properties

        #region methods

        #region public

        /// <summary>
        /// Asks each seat from pPosition to 5 in turn whether it picks, and returns the position of
        /// the first that does, after it chooses its discard. A human seat stops
        /// the scan and its position is returned so the caller can wait for it. Returns 0 when
        /// nobody picks.
        /// </summary>
        public int DeterminePicker(int pPosition)
        {
            Player APlayer = null;

            // Positions run 1 to 5, so passing 1 scans the whole table, and any value above 5
            // scans nothing and returns 0.
            for (int i = pPosition; i < 6; i++)
            {
                APlayer = Players.GetPlayerByPosition(i);

                if (APlayer.State == (int)SHEnums.PlayerState.Human)
                    return i;

                // The player is handed this Hand so it can read the deal state. A discard is only
                // chosen after a yes, so a computer that passes keeps its cards untouched.
                if (APlayer.DeterminePicker(this))
                {
                    APlayer.DetermineDiscard();
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the position of the first cracker, or of a human seat that must
        /// answer. Returns 6, one past the last seat, when no one cracks or cracking is disabled.
        /// </summary>
        public int DetermineCrack(int pPosition)
        {
            // 6 means no cracker, which lets callers tell it apart from a real position 1 to 5.
            if (!GameProperties.AllowCrackFlag)
                return 6;

            Player APlayer = null;

            for (int i = pPosition; i < 6; i++)
            {
                APlayer = Players.GetPlayerByPosition(i);
                
                if (APlayer.State == (int)SHEnums.PlayerState.Human)
                    return i;

                // Player.DetermineCrack sets the Cracker flag that is read on the next line; a
                // computer that does not crack lets the scan move on.
                APlayer.DetermineCrack(this);

                if (APlayer.Cracker)
                    return i;

            }

            return 6;
        }

        /// <summary>
        /// Like DetermineCrack, but human seats are skipped rather than stopping the scan. Only
        /// computer players flagged InternalPartner are asked. Returns the first of them that
        /// cracks, or 6.
        /// </summary>
        public int DeterminePartnerBlitzComputerMP(int pPosition)
        {
            Player APlayer = null;

            for (int i = pPosition; i < 6; i++)
            {
                APlayer = Players.GetPlayerByPosition(i);

                if (APlayer.State == (int)SHEnums.PlayerState.Computer 
                    && APlayer.InternalPartner)
                {
                    APlayer.DetermineCrack(this);

                    if (APlayer.Cracker)
                        return i;
                }
            }

            return 6;
        }

        /// <summary>
        /// Asks only computer Opponents that are not the internal partner, skipping everyone else.
        /// Returns the position of the first that cracks, or 6.
        /// </summary>
        public int DetermineBlitzCrackComputerMP(int pPosition)
        {
            Player APlayer = null;

            for (int i = pPosition; i < 6; i++)
            {
                APlayer = Players.GetPlayerByPosition(i);

                if (APlayer.State == (int)SHEnums.PlayerState.Computer
                    && APlayer.Type == (int)SHEnums.PlayerType.Opponent
                    && !APlayer.InternalPartner)
                {
                    APlayer.DetermineCrack(this);

                    if (APlayer.Cracker)
                        return i;
                }
            }

            return 6;
        }

        /// <summary>
        /// Returns a count, not a position: the number of human partners or opponents
        /// from pPosition onward whose blitz or crack call succeeded.
        /// </summary>
        public int DetermineBlitzCrackHumanMP(int pPosition)
        {
            Player APlayer = null;
            int iCounter = 0;

            for (int i = pPosition; i < 6; i++)
            {
                APlayer = Players.GetPlayerByPosition(i);

                if (APlayer.State == (int)SHEnums.PlayerState.Human)
                {
                    if (APlayer.Type == (int)SHEnums.PlayerType.Partner
                        || APlayer.Type == (int)SHEnums.PlayerType.Opponent)
                    {
                        // Game.CanCrackBack is passed through to the player's decision; Crack sets
                        // it true once a crack has been declared.
                        if (APlayer.DetermineHumanBlitzCrack(Game.CanCrackBack))
                            iCounter++;
                    }
                }
            }

            return iCounter;
        }

        /// <summary>
        /// Counts human players on the picking side, including an opponent flagged as
        /// internal partner, whose crack-back succeeded. All five are checked regardless of seat.
        /// </summary>
        public int DetermineCrackBackHumanMP()
        {
            Player APlayer = null;
            int iCounter = 0;

            // Walks PlayerList by player number rather than by seat, which is why no starting
            // position is taken.
            for (int i = 0; i < 5; i++)
            {
                APlayer = Players.PlayerList[i];

                if (APlayer.State == (int)SHEnums.PlayerState.Human)
                {
                    if ((APlayer.Type == (int)SHEnums.PlayerType.Partner
                        || APlayer.Type == (int)SHEnums.PlayerType.Picker
                        || APlayer.Type == (int)SHEnums.PlayerType.PickerAndPartner
                        || APlayer.Type == (int)SHEnums.PlayerType.Opponent && APlayer.InternalPartner))
                    {
                        if (APlayer.DetermineHumanBlitzCrack(Game.CanCrackBack))
                            iCounter++;
                    }
                }
            }

            return iCounter;
        }

        public Player Lead(int pPosition)
        {
            Player APlayer;

            // Before trick 5 is led, if the partner is still unknown and no one has been singled
            // out, every non-picker is reset to Low, which clears guesses from the first four
            // tricks.
            if (TrickNumber == 5 
                && Partner == 0
                && !HighestPartnerProbability)
            {
                for (int i = 0; i < 5; i++)
                {
                    if (Players.PlayerList[i].Type != (int)SHEnums.PlayerType.Picker
                        && Players.PlayerList[i].Type != (int)SHEnums.PlayerType.PickerAndPartner)
                    {
                        Players.PlayerList[i].PartnerProbability = (int)SHEnums.PartnerProbability.Low;
                    }
                }
            }

            // The leader is always the seat at position 1, because SetTrickPlayerOrder gives the
            // last trick's winner First. The incoming pPosition is overwritten.
            APlayer = Players.GetPlayerByPosition(1);
            pPosition = 2;

            Playing = true;

            // A human leader is not played for, except for the forced single card on
            // trick 6. The caller waits for that player's lead.
            if (APlayer.State == (int)SHEnums.PlayerState.Human)
            {
                if (TrickNumber == 1)
                {
                    if (SendingMessage != null)
                        SendingMessage(this, new SendMessageEventArgs(APlayer.Name + " leads",
                            (int)SHEnums.ColorIndicator.Picker, (int)SHEnums.MessageSoundType.None));
                }

                // On trick 6 a human holds one card, so with PlaySixthTrickCard that card is
                // played for them and the leader is returned just as for a computer lead.
                if (GameProperties.PlaySixthTrickCard && TrickNumber == 6)
                {
                    APlayer.PlayedCard(APlayer.Cards[0], false);
                    return APlayer;
                }

                return APlayer;
            }

            // The computer chooses and plays its lead; the card comes back through PlayingCard
            // into AddCardToTrick before this method returns.
            APlayer.Lead();

            return APlayer;
        }

        public int Play(int pPosition)
        {
            Player APlayer ;
            Card ACardLead;
            Card ACard;
            int iNextPosition;

            // Starting at pPosition lets a later call carry on the same trick from a given seat
            // after an earlier call stopped at a human.
            for (int i = pPosition; i < 6; i++)
            {
                APlayer = Players.GetPlayerByPosition(i);

                if (APlayer.State == (int)SHEnums.PlayerState.Human)
                {
                    if (GameProperties.PlaySingleSuitCard)
                    {
                        // The card that opened the current trick, found among all deck cards by
                        // trick number.
                        ACardLead = CardUtility.GetCardLead(TrickNumber, Deck.Cards);

                        // With PlaySingleSuitCard, a human who holds exactly one card of the led
                        // type has that card played for them. GetHighestCard of that type then
                        // simply returns the lone card, and the loop moves to the next seat.
                        if (ACardLead.Type == (int)SHEnums.CardType.Trump && APlayer.TrumpCount == 1)
                        {
                            APlayer.PlayedCard(CardUtility.GetHighestCard(SHEnums.CardType.Trump, APlayer.Cards), false);
                            continue;
                        }

                        if (ACardLead.Type == (int)SHEnums.CardType.Hearts && APlayer.HeartCount == 1)
                        {
                            APlayer.PlayedCard(CardUtility.GetHighestCard(SHEnums.CardType.Hearts, APlayer.Cards), false);
                            continue;
                        }

                        if (ACardLead.Type == (int)SHEnums.CardType.Spades && APlayer.SpadeCount == 1)
                        {
                            APlayer.PlayedCard(CardUtility.GetHighestCard(SHEnums.CardType.Spades, APlayer.Cards), false);
                            continue;
                        }

                        if (ACardLead.Type == (int)SHEnums.CardType.Suit && APlayer.SuitCount == 1)
                        {
                            APlayer.PlayedCard(CardUtility.GetHighestCard(SHEnums.CardType.Suit, APlayer.Cards), false);
                            continue;
                        }

                        // With called selection, when the internal partner is not the picker and
                        // that partner is human, a lead of the called type that
                        // is not trump forces the called card. This applies to whichever player
                        // holds it.
                        if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce
                            && Picker != InternalPartner
                            && Players.PlayerList[InternalPartner - 1].State == (int)SHEnums.PlayerState.Human
                            && ACardLead.Type == Game.Hand.CalledAceType
                            && ACardLead.Type != (int)SHEnums.CardType.Trump)
                        {
                            // Looks for the called card in this player's own hand; a player who
                            // does not hold it gets null and falls through to the later checks.
                            ACard = CardUtility.GetCard(Game.Hand.CalledAce.CardKey, APlayer.Cards);

                            if (ACard != null)
                            {
                                APlayer.PlayedCard(ACard, false);
                                continue;
                            }
                        }

                    }


                    if (GameProperties.PlaySixthTrickCard && TrickNumber == 6)
                    {
                        APlayer.PlayedCard(APlayer.Cards[0], false);
                        continue;
                    }

                    // This player is human and no automatic play applied, so
                    // the loop stops here. It returns the position plus 5 (position 3 returns 8),
                    // and the trick is neither scored nor reordered until play resumes from that
                    // seat.
                    return i + 5;
                }

                // A computer player picks and plays its card, which reaches AddCardToTrick through
                // the PlayingCard event.
                APlayer.Play();
            }

            // The trick is complete once the loop passes position 5, so the next card played will
            // be a lead.
            LeadCard = true;

            // ScoreTrick returns the winner's player number, and SetTrickPlayerOrder makes that
            // player First for the next trick.
            iNextPosition = ScoreTrick();

            // After trick 6 the whole hand is scored, Standard hands by ScoreHand and anything
            // else by ScoreLeasterHand, and seats are not reordered.
            if (TrickNumber == 6)
            {
                if (HandType == (int)SHEnums.HandType.Standard)
                    ScoreHand();
                else
                    ScoreLeasterHand();
            }
            else
                SetTrickPlayerOrder(iNextPosition);

            if (TrickNumber == 6)
                return (int)SHEnums.ButtonIndicator.HandComplete;

            return (int)SHEnums.ButtonIndicator.TrickComplete;
        }

        /// <summary>
        /// Takes a player number, not a seat, and hands out seats clockwise by player number,
        /// wrapping after 5. Example: winner 4 gives 4 First, 5 Second, 1 Third, 2 Fourth and 3
        /// Dealer, so Dealer acts as the fifth seat of a trick.
        /// </summary>
        private void SetTrickPlayerOrder(int pStartingPlayer)
        {
            int iNextPlayer = pStartingPlayer;

            //The next player is one more than the previous, or set to 1
            //when we hit the limit
            Players.PlayerList[iNextPlayer - 1].Position = (int)SHEnums.Position.First;
            iNextPlayer++;
            if (iNextPlayer > 5)
                iNextPlayer = 1;

            Players.PlayerList[iNextPlayer - 1].Position = (int)SHEnums.Position.Second;
            iNextPlayer++;
            if (iNextPlayer > 5)
                iNextPlayer = 1;

            Players.PlayerList[iNextPlayer - 1].Position = (int)SHEnums.Position.Third;
            iNextPlayer++;
            if (iNextPlayer > 5)
                iNextPlayer = 1;

            Players.PlayerList[iNextPlayer - 1].Position = (int)SHEnums.Position.Fourth;
            iNextPlayer++;
            if (iNextPlayer > 5)
                iNextPlayer = 1;

            Players.PlayerList[iNextPlayer - 1].Position = (int)SHEnums.Position.Dealer;
        }

        /// <summary>
        /// Moves all cards into Deck.PlayedCards and totals trick points by side, adding buried
        /// points to the picking side. It picks a base game value from those points and the tricks
        /// won, scales it by ComputePointsWon, and updates player scores unless the hand is a
        /// replay. It then copies the deal into PriorHand and raises SaveRequested.
        /// </summary>
        private void ScoreHand()
        {
            int iOpponentPoints = 0;
            int iPickingTeamPoints = 0;
            int iTotalTricksWon = 0;
            int iPointValue;

            // Every player's cards plus the discards are copied into PlayedCards with their Type
            // and Order normalised, which a leaster does with the blind cards instead.
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player1));
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player2));
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player3));
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player4));
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player5));
            AddCardsToPlayedCards(CardUtility.GetDiscardCards());

            GameProperties.WasHandScored = true;

            // Sides are split by Type alone: any player that is not an Opponent, whether Picker,
            // PickerAndPartner or Partner, counts for the picking side. Only that side's TrickWon
            // feeds iTotalTricksWon.
            for (int i = 0; i < 5; i++)
            {
                if (Players.PlayerList[i].Type == (int)SHEnums.PlayerType.Opponent)
                    iOpponentPoints += Players.PlayerList[i].TrickPoints;
                else
                {
                    iPickingTeamPoints += Players.PlayerList[i].TrickPoints;
                    iTotalTricksWon += Players.PlayerList[i].TrickWon;
                }
                    
                if (Players.PlayerList[i].Position == (int)SHEnums.Position.First && QueenSpadesOnlyLed == true)
                {
                    QueenSpadesOnlyLed = false;

                    Players.PlayerList[i].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.Low, false);
                }
            }
            

            // A partner never identified means the picker played alone, so Partner - 1 below
            // indexes the picker and the "went alone" branch runs.
            if (Partner == 0)
                Partner = Picker;

            // PriorHand records whether doublers were in effect for this hand.
            PriorHand.Doubler = (int)SHEnums.HandCheckValue.Unchecked;

            if (GameProperties.Doublers > 0)
                PriorHand.Doubler = (int)SHEnums.HandCheckValue.Checked;

            if (SendingPlayMessage != null)
                SendingPlayMessage(this, new SendMessageEventArgs("Score for hand " 
                    + GameProperties.HandNumber.ToString(), (int)SHEnums.ColorIndicator.Opponent,
                    (int)SHEnums.MessageSoundType.Results));

            // Buried card points always go to the picking side before the score bands are applied.
            iPickingTeamPoints += CardUtility.GetBuryPointValue(Deck.Cards);
            PickingTeamPointsWon = iPickingTeamPoints;

            if(SendingPlayMessage != null)
                SendingPlayMessage(this, new SendMessageEventArgs(Players.PlayerList[Picker - 1].Name + " wins "
                    + iPickingTeamPoints.ToString() + " points", (int)SHEnums.ColorIndicator.Player,
                    (int)SHEnums.MessageSoundType.Results));


            if (Picker == Partner)
            {
                if (SendingPlayMessage != null)
                {
                    // When a message handler is attached, the picker's Type is also changed to
                    // PickerAndPartner before the announcement.
                    Players.PlayerList[Picker - 1].Type = (int)SHEnums.PlayerType.PickerAndPartner;
                    SendingPlayMessage(this, new SendMessageEventArgs(Players.PlayerList[Picker - 1].Name + " went alone",
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
                }
            }
            else
            {
                if (SendingPlayMessage != null)
                    SendingPlayMessage(this, new SendMessageEventArgs(Players.PlayerList[Partner - 1].Name + " was partner",
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
            }



            // Bands are checked in order: no picking-side tricks is -3; under 31 points is -2;
            // under 61 is -1; under 91 is 1; all six tricks is 3; otherwise 2. DoubleOnTheBump
            // doubles only the losing values. Example: 75 points with one blitz and no doublers
            // gives ComputePointsWon(1), which is 2.
            if (iTotalTricksWon == 0)
            {
                if (GameProperties.ScoringMethod == (int)SHEnums.ScoringMethod.DoubleOnTheBump)
                    iPointValue = ComputePointsWon(-6);
                else
                    iPointValue = ComputePointsWon(-3);

                if (SendingPlayMessage != null)
                    SendingPlayMessage(this, new SendMessageEventArgs("Lost with no tricks, " + iPointValue + " points",
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));

            }
            else if (iPickingTeamPoints < 31)
            {
                if (GameProperties.ScoringMethod == (int)SHEnums.ScoringMethod.DoubleOnTheBump)
                    iPointValue = ComputePointsWon(-4);
                else
                    iPointValue = ComputePointsWon(-2);

                if(SendingPlayMessage != null)
                    SendingPlayMessage(this, new SendMessageEventArgs("Lost with no schneider, " + iPointValue + " points",
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));

            }
            else if (iPickingTeamPoints < 61)
            {
                if (GameProperties.ScoringMethod == (int)SHEnums.ScoringMethod.DoubleOnTheBump)
                    iPointValue = ComputePointsWon(-2);
                else
                    iPointValue = ComputePointsWon(-1);

                if (SendingPlayMessage != null)
                    SendingPlayMessage(this, new SendMessageEventArgs("Lost with schneider, " + iPointValue + " points",
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));

            }
            else if (iPickingTeamPoints < 91)
            {
                iPointValue = ComputePointsWon(1);

                // The value can be 1 only when nothing doubled it, and only then does the message
                // use the singular "point".
                if (iPointValue == 1 || iPointValue == -1)
                {
                    if (SendingPlayMessage != null)
                        SendingPlayMessage(this, new SendMessageEventArgs("Win with schneider, " + iPointValue + " point",
                            (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
                }
                else
                {
                    if (SendingPlayMessage != null)
                        SendingPlayMessage(this, new SendMessageEventArgs("Win with schneider, " + iPointValue + " points",
                            (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
                }

            }
            else if (iTotalTricksWon == 6)
            {
                iPointValue = ComputePointsWon(3);

                if(SendingPlayMessage != null)
                    SendingPlayMessage(this, new SendMessageEventArgs("Win with no tricks, " + iPointValue + " points",
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
            }
            else
            {
                iPointValue = ComputePointsWon(2);

                if(SendingPlayMessage != null)
                    SendingPlayMessage(this, new SendMessageEventArgs("Win with no schneider, " + iPointValue + " points",
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
            }


            // A replayed hand changes no player totals, but PriorHand is still rewritten and
            // SaveRequested still fires.
            if (!Game.ReplayHand)
                Players.UpdatePlayerPoints(iPointValue);

            //copy to PriorHand
            PriorHand.Cards.Clear();
            // The first 32 deck entries are copied in deck order; the deck must hold at least 32
            // cards here.
            for (int i = 0; i < 32; i++)
            {
                PriorHand.Cards.Add(Deck.Cards[i]);
            }
            PriorHand.HandType = HandType;
            PriorHand.Picker = Picker;
            PriorHand.Partner = Partner;
            PriorHand.BlitzCount = BlitzCount;
            PriorHand.CrackCount = CrackCount;
            PriorHand.GamePoints = iPointValue;
            PriorHand.PointsWon = iPickingTeamPoints;
            PriorHand.Dealer = GameProperties.Dealer;

            // PartnerCard is left empty when the picker went alone or when no deck card matches
            // ExternalPartnerCardKey, as with key 0.
            if (Picker == Partner)
                PriorHand.PartnerCard = string.Empty;
            else
            {
                Card oCard = CardUtility.GetCard(ExternalPartnerCardKey, Deck.Cards);
                if (oCard == null)
                    PriorHand.PartnerCard = string.Empty;
                else
                    PriorHand.PartnerCard = oCard.DisplayName;
            }

            if (SaveRequested != null)
                SaveRequested(this, new EventArgs());

        }

        /// <summary>
        /// The leaster goes to the player with the lowest trick points among those who won at least
        /// one trick. If another such player ties that low score, no one scores. A unique winner
        /// gains a fixed 1 point that blitzes, cracks and doublers do not scale.
        /// </summary>
        private void ScoreLeasterHand()
        {
            int iResultPoints;
            int iTrickWins = 0;
            List<Player> oLeasterList;

            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player1));
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player2));
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player3));
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player4));
            AddCardsToPlayedCards(CardUtility.GetOwnerCards((int)SHEnums.HandOwner.Player5));
            AddCardsToPlayedCards(CardUtility.GetBlindCards());

            GameProperties.WasHandScored = true;

            //LEASTER, winner = player with lowest points, tie = no score
            Player oLeasterWinner = null;
            // The first trick winner in PlayerList order seeds the choice, and only a strictly
            // lower score replaces it, so on a tie the lowest player number is kept.
            foreach (Player player in Players.PlayerList)
            {
                if (player.TrickWon > 0 && oLeasterWinner == null)
                    oLeasterWinner = player;

                if (player.TrickWon > 0 && player.TrickPoints < oLeasterWinner.TrickPoints)
                    oLeasterWinner = player;
            }

            oLeasterList = new List<Player>();

            foreach (Player player in Players.PlayerList)
            {
                if (player.TrickWon > 0)
                    oLeasterList.Add(player);
            }

            // This count includes the winner itself, so 1 means a unique winner. Example: scores
            // 10, 10 and 25 give 2, a tie, and no points are awarded.
            foreach (Player player in Players.PlayerList)
            {
                if (player.TrickWon > 0 && player.TrickPoints == oLeasterWinner.TrickPoints)
                    iTrickWins++;
            }

            // The chosen player is recorded and flagged WonLeaster even when a tie means no points
            // are awarded.
            PriorHand.LeasterWinner = oLeasterWinner.PlayerNumber;
            PriorHand.LeasterPoints = oLeasterWinner.TrickPoints;
            oLeasterWinner.WonLeaster = true;


            PriorHand.Doubler = (int)SHEnums.HandCheckValue.Unchecked;

            if (GameProperties.Doublers > 0)
                PriorHand.Doubler = (int)SHEnums.HandCheckValue.Checked;

            if (SendingPlayMessage != null)
                SendingPlayMessage(this, new SendMessageEventArgs("Score for hand " 
                    + GameProperties.HandNumber.ToString(), (int)SHEnums.ColorIndicator.Opponent,
                    (int)SHEnums.MessageSoundType.Results));

            foreach (Player player in oLeasterList)
            {
                // Each player who won a trick is listed with their points, in player-number order.
                SendingPlayMessage(this, new SendMessageEventArgs(player.Name + " wins " + player.TrickPoints.ToString()
                    + " points", (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.None));
            }

            if (SendingPlayMessage != null)
            {
                if (iTrickWins != 1)
                {
                    SendingPlayMessage(this, new SendMessageEventArgs("There was a tie for the winner of the hand at "
                        + oLeasterWinner.TrickPoints.ToString()
                        + " points", (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
                    SendingPlayMessage(this, new SendMessageEventArgs("Two tie, all tie.  There is no winner", 
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
                }
                else
                {
                    SendingPlayMessage(this, new SendMessageEventArgs(oLeasterWinner.Name + " wins the leaster with "
                        + oLeasterWinner.TrickPoints.ToString() + " points", (int)SHEnums.ColorIndicator.Player,
                        (int)SHEnums.MessageSoundType.Results));
                    SendingPlayMessage(this, new SendMessageEventArgs(oLeasterWinner.Name + " wins 1 point", 
                        (int)SHEnums.ColorIndicator.Player, (int)SHEnums.MessageSoundType.Results));
                }
            }


            iResultPoints = 1;

            if (!Game.ReplayHand && iTrickWins == 1)
                Players.UpdatePlayerPoints(iResultPoints);

            //copy to PriorHand
            PriorHand.Cards.Clear();
            for (int i = 0; i < 32; i++)
            {
                PriorHand.Cards.Add(Deck.Cards[i]);
            }
            PriorHand.HandType = HandType;
            PriorHand.WonLeaster = oLeasterWinner.PlayerNumber;
            PriorHand.BlitzCount = BlitzCount;
            PriorHand.CrackCount = CrackCount;
            PriorHand.GamePoints = iResultPoints;
            PriorHand.PointsWon = oLeasterWinner.TrickPoints;
            PriorHand.Dealer = GameProperties.Dealer;

            if (SaveRequested != null)
                SaveRequested(this, new EventArgs());       
        }

        /// <summary>
        /// Doubles the base value once for every blitz, once for every crack and once more when
        /// doublers are active. Example: base -2 with one blitz, one crack and doublers gives three
        /// doublings: -4, -8, -16.
        /// </summary>
        private int ComputePointsWon(int pPoints)
        {
            int iPointValue = pPoints;
            int iCount = BlitzCount + CrackCount;

            if (GameProperties.Doublers > 0)
                iCount++;

            for (int i = 0; i < iCount; i++)
            {
                iPointValue += iPointValue;
            }

            return iPointValue;
        }

        /// <summary>
        /// Decides the trick winner in three cases: trump led, trump played on a non-trump lead, or
        /// no trump at all. In each case it marks the trick cards as won, announces the winner and
        /// adds the points. It also adds the blind on a leaster's trick 6, bumps TrickWon and
        /// refreshes the side totals. It returns the winner's player number.
        /// </summary>
        private int ScoreTrick()
        {
            Card oCardLead;
            Card oTrumpCard;
            int iPoints;
            string sMessage = string.Empty;

            // The lead card, the highest trump in the trick (null if none was played) and the
            // trick's total card points; each call fetches the trick cards fresh.
            oCardLead = CardUtility.GetLeader(TrickNumber, Deck.GetTrickCards(TrickNumber));
            oTrumpCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.GetTrickCards(TrickNumber));
            iPoints = CardUtility.GetPointValue(Deck.GetTrickCards(TrickNumber));

            // Cleared here so that AddCardToTrick starts the next trick with no picker play and no
            // opponent trump recorded.
            PickerPlayedType = -1;
            OpponentPlayedTrump = false;

			// Once the called type has been led exactly once by the end of a trick,
			// CalledAceBeenPlayed is set and stays set until ClearProperties.
			if (CalledAceLeadCount == 1)
				CalledAceBeenPlayed = true;

            //Trump led
            if (oCardLead.Type == (int)SHEnums.CardType.Trump)
            {
                // Trump was led, so the highest trump wins; SetTrickOwner marks all five cards
                // with the winner before points are added.
                SetTrickOwner(oTrumpCard.PlayerNumber);

                sMessage = Players.PlayerList[oTrumpCard.PlayerNumber - 1].Name + " wins trick " + TrickNumber.ToString();

                if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Computer)
                    sMessage = sMessage + ", for " + iPoints.ToString() + " points";

                if (SendingPlayMessage != null)
                    SendingPlayMessage(this, new SendMessageEventArgs(sMessage,
                        Players.PlayerList[oTrumpCard.PlayerNumber - 1].Type, (int)SHEnums.MessageSoundType.None));

                // Points are added to the winner's TrickPoints before DetermineWhoWonTrick runs,
                // because that method sums TrickPoints.
                Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints + iPoints;

                // In a leaster, the winner of trick 6 also collects the blind's point value.
                if (HandType == (int)SHEnums.HandType.Leaster && TrickNumber == 6)
                {
                    Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints + CardUtility.GetBlindPointValue(Deck.Cards);

                    if (SendingPlayMessage != null)
                    {
                        sMessage = Players.PlayerList[oTrumpCard.PlayerNumber - 1].Name + " wins the blind ";

                        if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Computer)
                            sMessage = sMessage + ", for " + CardUtility.GetBlindPointValue(Deck.Cards).ToString() + " points";

                        SendingPlayMessage(this, new SendMessageEventArgs(sMessage,
                            Players.PlayerList[oTrumpCard.PlayerNumber - 1].Type, (int)SHEnums.MessageSoundType.None));
                    }
                }

                Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickWon = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickWon + 1;
                DetermineWhoWonTrick();

                //raise partner probability when only 2 trump cards are played
                //and the highest player is not the picker
                if (HandType == (int)SHEnums.HandType.Standard && 
                    CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.GetTrickCards(TrickNumber)) == 2 
                    && Partner == 0
                    && Players.PlayerList[Picker - 1].Type == (int)SHEnums.PlayerType.Picker)
                {
                    Card oCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.GetTrickCards(TrickNumber));

                    if (oCard.PlayerNumber != Picker)
                        Players.PlayerList[oCard.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);

                    Card oLowCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Deck.GetTrickCards(TrickNumber));
                    if(oLowCard.PlayerNumber != Picker)
                        Players.PlayerList[oLowCard.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
                }

                return oTrumpCard.PlayerNumber;
            }

            //Trump played
            if (oTrumpCard != null)
            {
                // Partner smearing is only checked when a non-trump lead was won, either by trump
                // here or by the led type below.
                SetTrickOwner(oTrumpCard.PlayerNumber);
                SmearPartner(oTrumpCard, oCardLead);
                SmearOpponent(oTrumpCard, oCardLead);

                sMessage = Players.PlayerList[oTrumpCard.PlayerNumber - 1].Name + " wins trick " + TrickNumber.ToString();

                if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Computer)
                    sMessage = sMessage + ", for " + iPoints.ToString() + " points";

                if (SendingPlayMessage != null)
                    SendingPlayMessage(this, new SendMessageEventArgs(sMessage,
                        Players.PlayerList[oTrumpCard.PlayerNumber - 1].Type, (int)SHEnums.MessageSoundType.None));

                Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints + iPoints;

                if (HandType == (int)SHEnums.HandType.Leaster && TrickNumber == 6)
                {
                    Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints + CardUtility.GetBlindPointValue(Deck.Cards);

                    sMessage = Players.PlayerList[oTrumpCard.PlayerNumber - 1].Name + " wins the blind ";

                    if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Computer)
                        sMessage = sMessage + ", for " + CardUtility.GetBlindPointValue(Deck.Cards).ToString() + " points";

                    SendingPlayMessage(this, new SendMessageEventArgs(sMessage,
                        Players.PlayerList[oTrumpCard.PlayerNumber - 1].Type, (int)SHEnums.MessageSoundType.None));
                }

                Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickWon = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickWon + 1;
                DetermineWhoWonTrick();

                return oTrumpCard.PlayerNumber;
            }

            //Trump not played
            oTrumpCard = CardUtility.GetHighestCard(oCardLead.Type, Deck.GetTrickCards(TrickNumber));

            // When the called card is worth 10 points and the highest card of its type in this
            // trick is worth 11, the trick goes to the next lower card of that type from
            // GetNextLowestCard.
            if (oTrumpCard.Type == CalledAceType && CalledAce.PointValue == 10
                && oTrumpCard.PointValue == 11)
            {
                oTrumpCard = CardUtility.GetNextLowestCard(oCardLead.Type, Deck.GetTrickCards(TrickNumber), oTrumpCard.CardKey);
            }

            SetTrickOwner(oTrumpCard.PlayerNumber);
            SmearPartner(oTrumpCard, oCardLead);
            SmearOpponent(oTrumpCard, oCardLead);

            sMessage = Players.PlayerList[oTrumpCard.PlayerNumber - 1].Name + " wins trick " + TrickNumber.ToString();

            if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Computer)
                sMessage = sMessage + ", for " + iPoints.ToString() + " points";

            if (SendingPlayMessage != null)
                SendingPlayMessage(this, new SendMessageEventArgs(sMessage,
                    Players.PlayerList[oTrumpCard.PlayerNumber - 1].Type, (int)SHEnums.MessageSoundType.None));

            Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints + iPoints;

            if (HandType == (int)SHEnums.HandType.Leaster && TrickNumber == 6)
            {
                Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickPoints + CardUtility.GetBlindPointValue(Deck.Cards);

                sMessage = Players.PlayerList[oTrumpCard.PlayerNumber - 1].Name + " wins the blind ";

                if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Computer)
                    sMessage = sMessage + ", for " + CardUtility.GetBlindPointValue(Deck.Cards).ToString() + " points";

                SendingPlayMessage(this, new SendMessageEventArgs(sMessage,
                    Players.PlayerList[oTrumpCard.PlayerNumber - 1].Type, (int)SHEnums.MessageSoundType.None));
            }

            Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickWon = Players.PlayerList[oTrumpCard.PlayerNumber - 1].TrickWon + 1;
            DetermineWhoWonTrick();

            return oTrumpCard.PlayerNumber;
        }

        /// <summary>
        /// Every card of the current trick gets Owner set to the winner's player number and is
        /// taken out of play. AddCardToTrick later reads Owner to find who won an earlier trick.
        /// </summary>
        private void SetTrickOwner(int pPlayerNumber)
        {
            foreach (Card oCard in Deck.GetTrickCards(TrickNumber))
            {
                oCard.Owner = pPlayerNumber;
                oCard.Status = (int)SHEnums.CardStatus.OutOfPlay;
            }
		}

        /// <summary>
        /// Normalises each card's type from its key before copying it into PlayedCards. Keys 1 to
        /// 14 become Trump, 15 to 20 Hearts, 21 to 26 Suit and 27 to 32 Spades. The copy takes the
        /// dealt Order of its key (14 down to 1 for trump, 6 down to 1 in each suit), so a blitz,
        /// an in-the-hole card or a called ten does not carry into the next deal.
        /// </summary>
        private void AddCardsToPlayedCards(List<Card> pCards)
        {
            foreach (Card card in pCards)
            {
                if (card.CardKey >= 1 && card.CardKey <= 14)
                    card.Type = (int)SHEnums.CardType.Trump;
                if (card.CardKey >= 15 && card.CardKey <= 20 && card.Type != (int)SHEnums.CardType.Hearts)
                    card.Type = (int)SHEnums.CardType.Hearts;
                if (card.CardKey >= 21 && card.CardKey <= 26 && card.Type != (int)SHEnums.CardType.Suit)
                    card.Type = (int)SHEnums.CardType.Suit;
                if (card.CardKey >= 27 && card.CardKey <= 32 && card.Type != (int)SHEnums.CardType.Spades)
                    card.Type = (int)SHEnums.CardType.Spades;
                // Examples of the Order passed in: key 3 gives 15 - 3 = 12; key 15 gives 6 - 0 =
                // 6; key 20 gives 6 - 5 = 1. The Type fix above is also written onto the source
                // card itself.
                Deck.PlayedCards.Add(new Card(card.CardKey, card.Name, card.DisplayName, card.Type,
                    card.CardKey <= 14 ? 15 - card.CardKey : 6 - (card.CardKey - 15) % 6,
                    card.TrumpValue, card.PointValue, card.ImageKey));
            }
        }

        /// <summary>
        /// Rebuilds both side totals from every player's TrickPoints. A player counts for the
        /// picking side when they are Picker, PickerAndPartner, Partner or currently High, so a
        /// probability change can move points between sides.
        /// </summary>
        private void DetermineWhoWonTrick()
        {
            OpponentPointsWon = 0;
            PickTeamPointsWon = 0;

            PickingTeamPointsWon = 0;

            for (int i = 0; i < 5; i++)
            {
                if (Players.PlayerList[i].Type == (int)SHEnums.PlayerType.Picker
                    || Players.PlayerList[i].Type == (int)SHEnums.PlayerType.PickerAndPartner
                    || Players.PlayerList[i].Type == (int)SHEnums.PlayerType.Partner
                    || Players.PlayerList[i].PartnerProbability == (int)SHEnums.PartnerProbability.High)
                {
                    PickTeamPointsWon += Players.PlayerList[i].TrickPoints;
                }
                else
                    OpponentPointsWon += Players.PlayerList[i].TrickPoints;
            }
            
            // PickingTeamPointsWon keeps the trick totals only, while PickTeamPointsWon also adds
            // the card points of the trick numbered Seven.
            PickingTeamPointsWon = PickTeamPointsWon;
            PickTeamPointsWon += CardUtility.GetPointValue(Deck.GetTrickCards((int)SHEnums.TrickNumber.Seven));
            RemainingTrumpCards = CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.PickerActiveCards);

            OpponentTeamPointsWon = OpponentPointsWon;
        }

        /// <summary>
        /// When the picker wins while the partner is unknown, any off-type card worth more than 9
        /// points played into that trick marks its player High as a probable partner.
        /// </summary>
        private void SmearPartner(Card pTrickOwnerCard, Card pCardLed)
        {
            //Only setup if partner isn't loaded
            if (Partner != 0)
                return;

            //Only setup if trick owner is Picker
            if (pTrickOwnerCard.PlayerNumber != Picker)
                return;

            List<Card> oTrickCards = Deck.GetTrickCards(TrickNumber);

            // Sorting by PlayedPosition puts the list in play order. The scan then starts at the
            // index equal to the winner's PlayedPosition and stops at the fifth card.
            oTrickCards.Sort((card1, card2) => Comparer<int>.Default.Compare(card1.PlayedPosition, card2.PlayedPosition));

            for (int i = pTrickOwnerCard.PlayedPosition; i < 5; i++)
            {
                if (oTrickCards[i].Type != pCardLed.Type && oTrickCards[i].PointValue > 9)
                {
                    Players.PlayerList[oTrickCards[i].PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
                }
            }
        }

        /// <summary>
        /// The mirror of SmearPartner. When a non-picker wins while the partner is unknown, a later
        /// off-type card worth more than 9 points sets its player Low, unless that player is
        /// already High.
        /// </summary>
        private void SmearOpponent(Card pTrickOwnerCard, Card pCardLed)
        {
            //Only setup if partner isn't loaded
            if (Partner != 0)
                return;

            //Only setup if trick owner is Opponent
            if (pTrickOwnerCard.PlayerNumber == Picker)
                return;

            List<Card> oTrickCards = Deck.GetTrickCards(TrickNumber);

            oTrickCards.Sort((card1, card2) => Comparer<int>.Default.Compare(card1.PlayedPosition, card2.PlayedPosition));

            for (int i = pTrickOwnerCard.PlayedPosition; i < 5; i++)
            {
                if (oTrickCards[i].Type != pCardLed.Type 
                    && oTrickCards[i].PointValue > 9
                    && Players.PlayerList[oTrickCards[i].PlayerNumber - 1].PartnerProbability != (int)SHEnums.PartnerProbability.High)
                {
                    Players.PlayerList[oTrickCards[i].PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.Low, true);

                    // After each lowering, CheckPlayerProbability may name one player, and that
                    // player is raised High.
                    int iHighestPlayer = Players.CheckPlayerProbability(GameProperties.PartnerMethod);

                    if(iHighestPlayer != 0)
                        Players.PlayerList[iHighestPlayer - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
                }
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs for every card played, through each player's PlayingCard event, and always before
        /// CardPlayed. It keeps the lead state, counts trump leads and updates each player's
        /// partner probability. Several early returns mean that once the partner card appears, the
        /// partner is known, or certain rules fire, the later rules are skipped for that card.
        /// </summary>
        public void AddCardToTrick(Card pRow)
        {
            // Only the first card of a trick resets the lead flags and sets SuitLed and TrumpLed,
            // which every later card of the trick then reads.
            if (pRow.PlayedPosition == (int)SHEnums.Position.First)
            {
                LeadCard = false;
                PickerLedTrump = false;
            }


            if (pRow.PlayedPosition == (int)SHEnums.Position.First)
            {
                SuitLed = pRow.Type;

                //Trump led
                if (pRow.Type == (int)SHEnums.CardType.Trump)
                {
                    TrumpLeadCount += 1;
                    Players.PlayerList[pRow.PlayerNumber - 1].TrumpLeadCount += 1;
                    TrumpLed = true;

                    // Trump lead by a player who did not crack. A non-picker leading trump for the
                    // first time, while no one else has yet, is taken as the likely partner and
                    // all others are set Low. The exception is a normal hand with the
                    // picker alone, where the player is set Low and only raised back if
                    // CheckPlayerProbability returns a player.
                    if (Players.PlayerList[pRow.PlayerNumber - 1].Cracker == false)
                    {
                        //Nobody's a partner yet
                        if (Partner == 0)
                        {
                            //Play is not by the Picker
                            if (pRow.PlayerNumber != Picker)
                            {
                                NonPickerTrumpLeadCount += 1;

                                //player led trump for the first time
                                //and should not be the Picker
                                if (Players.PlayerList[pRow.PlayerNumber - 1].TrumpLeadCount == 1)
                                {
                                    if (NonPickerTrumpLeadCount == 1)
                                    {
                                        if (HandType == (int)SHEnums.HandType.Standard
                                            && Players.PlayerList[Picker - 1].Type == (int)SHEnums.PlayerType.PickerAndPartner)
                                        {
                                            Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbability(SHEnums.PartnerProbability.Low, true);

                                            if (Players.CheckPlayerProbability(GameProperties.PartnerMethod) != 0)
                                                Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbability(SHEnums.PartnerProbability.High, true);
                                        }
                                        else
                                        {
                                            Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbability(SHEnums.PartnerProbability.High, true);
                                            ResetPartnerProbability(pRow.PlayerNumber);
                                            HighestPartnerProbability = true;
                                        }
                                    }
                                    else
                                    {
                                        Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbability(SHEnums.PartnerProbability.Low, true);

                                        if (Players.CheckPlayerProbability(GameProperties.PartnerMethod) != 0)
                                            Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbability(SHEnums.PartnerProbability.High, true);
                                    }
                                }
                            }
                            else
                            {
                                PickerLedTrump = true;

                                if (TrumpLeadCount == 1 && (pRow.CardKey == (int)SHEnums.Card.QC
                                    || (Players.PlayerList[pRow.PlayerNumber - 1].BlitzBlackQueens
                                    && pRow.CardKey == (int)SHEnums.Card.QS)))
                                {
                                    PickerLedHighTrumpFirst = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A player who cracked and then leads trump is set Low, and is raised back
                        // only if CheckPlayerProbability returns a player.
                        Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbability(SHEnums.PartnerProbability.Low, true);

                        if (Players.CheckPlayerProbability(GameProperties.PartnerMethod) != 0)
                            Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbability(SHEnums.PartnerProbability.High, true);
                    }
                }
                else
                {
                    // A player leading a non-trump suit without ever having led trump is lowered
                    // quietly; the false flag differs from the other calls here.
                    TrumpLed = false;

                    if (Players.PlayerList[pRow.PlayerNumber - 1].TrumpLeadCount == 0)
                        Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbability(SHEnums.PartnerProbability.Low, false);

                    if (SuitLed == CalledAceType)
                        CalledAceLeadCount += 1;
                }
            }


            //track for pairout play
            if (pRow.PlayedPosition == (int)SHEnums.Position.First && pRow.PlayerNumber == Picker && PickerFirstPlay == (int)SHEnums.PickerFirstPlay.NoPlay)
            {
                if (pRow.Type == (int)SHEnums.CardType.Trump)
                    PickerFirstPlay = (int)SHEnums.PickerFirstPlay.Trump;
                else
                    PickerFirstPlay = (int)SHEnums.PickerFirstPlay.Suit;
            }

            // Not following a trump lead shows the player holds no trump. OpponentsHaveTrump and
            // PartnerHasTrump read this HasTrump flag.
            if (TrumpLed && pRow.Type != (int)SHEnums.CardType.Trump)
            {
                Players.PlayerList[pRow.PlayerNumber - 1].HasTrump = false;
            }

            // Counts picking-side cards on trump-led tricks. Example: on tricks 1 and 2 only the
            // picker is picking side, so the count is 2. If the picker then plays to a non-trump
            // lead on trick 3, the flag below is set.
            if ((Players.PlayerList[pRow.PlayerNumber - 1].PlayerNumber == Picker
                || !IsOpponent(Players.PlayerList[pRow.PlayerNumber - 1]))
                && TrumpLed)
            {
                PickingTeamLedTrumpCount++;
            }
            else if (Players.PlayerList[pRow.PlayerNumber - 1].PlayerNumber == Picker)
            {
                if (PickingTeamLedTrumpCount == 2 && !PickerLedTrump)
                {
                    if (TrickNumber == 3 || TrickNumber == 4)
                        PickingTeamLedTrumpTwiceAndThenFailSuit = true;
                    else
                        PickingTeamLedTrumpCount = 0;
                }
                else
                    PickingTeamLedTrumpCount = 0;
            }

            // The partner card has been played, so every guess is wiped to Low and the rest of
            // this method is skipped for this card.
            if (pRow.CardKey == ExternalPartnerCardKey)
            {
                Players.PlayerList[0].PartnerProbability = (int)SHEnums.PartnerProbability.Low;
                Players.PlayerList[1].PartnerProbability = (int)SHEnums.PartnerProbability.Low;
                Players.PlayerList[2].PartnerProbability = (int)SHEnums.PartnerProbability.Low;
                Players.PlayerList[3].PartnerProbability = (int)SHEnums.PartnerProbability.Low;
                Players.PlayerList[4].PartnerProbability = (int)SHEnums.PartnerProbability.Low;
                HighestPartnerProbability = false;

                return;
            }

            //Track high probable partner by play so far
            if (Partner != 0 || HighestPartnerProbability == true)
                return;

            if (pRow.PlayerNumber == Picker)
                PickerPlayedType = pRow.Type;

            // In a non-leaster before any trump lead, a player sitting after the picker records
            // the picker's card in DidNotOverTrumpPickerCard in two cases. One is when the picker
            // is currently winning with trump. The other is when the picker is winning and this
            // player is in the Dealer seat.
            if (!TrumpLed && HandType != (int)SHEnums.HandType.Leaster)
            {
                if (Players.PlayerList[Picker - 1].Position < pRow.PlayedPosition && TrumpLeadCount == 0)
                {
                    Card oCard = CardUtility.GetCardLead(TrickNumber, Deck.Cards);
                    Card oTrickOwnerCard = GetTrickOwner(TrickNumber, oCard.Type);

                    if (oTrickOwnerCard.PlayerNumber == Picker && oTrickOwnerCard.Type == (int)SHEnums.CardType.Trump)
                        Players.PlayerList[pRow.PlayerNumber - 1].DidNotOverTrumpPickerCard = oTrickOwnerCard;
                    else if (pRow.PlayedPosition == (int)SHEnums.Position.Dealer && oTrickOwnerCard.PlayerNumber == Picker)
                        Players.PlayerList[pRow.PlayerNumber - 1].DidNotOverTrumpPickerCard = oTrickOwnerCard;
                }
            }

            //Player played a trump card higher than the picker card on the first trump lead
            if (TrumpLeadCount == 1 && Players.PlayerList[pRow.PlayerNumber - 1].DidNotOverTrumpPickerCard != null
                && pRow.CardKey < Players.PlayerList[pRow.PlayerNumber - 1].DidNotOverTrumpPickerCard.CardKey)
            {
                Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
            }



            // Flags that a non-picker played trump in this trick; ScoreTrick clears it again.
            if (pRow.PlayerNumber != Picker && pRow.Type == (int)SHEnums.CardType.Trump)
                OpponentPlayedTrump = true;

            // On a first trump lead that was the picker's high trump, each trump played records
            // its point value for comparison on the second trump lead.
            if (TrumpLed && TrumpLeadCount == 1 
                && PickerLedTrump && PickerLedHighTrumpFirst
                && pRow.Type == (int)SHEnums.CardType.Trump)
            {
                Players.PlayerList[pRow.PlayerNumber - 1].FirstTrumpLeadPoints = pRow.PointValue;
            }

            // On that second lead, a player who plays a trump worth less than their first, where
            // the first was worth more than 3, is raised High if the new card is worth exactly 10,
            // 4 or 0. Example: 10 then 4 raises; 3 then 0 does not.
            if (TrumpLed && TrumpLeadCount == 2
                && PickerLedTrump && PickerLedHighTrumpFirst
                && pRow.Type == (int)SHEnums.CardType.Trump
                && pRow.PointValue < Players.PlayerList[pRow.PlayerNumber - 1].FirstTrumpLeadPoints
                && Players.PlayerList[pRow.PlayerNumber - 1].FirstTrumpLeadPoints > 3)
            {
                if (pRow.PointValue == 10 || pRow.PointValue == 4 || pRow.PointValue == 0)
                {
                    Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
                }
            }

            if (TrumpLed && TrumpLeadCount == 2
                && PickerLedTrump && PickerLedHighTrumpFirst
                && pRow.Type == (int)SHEnums.CardType.Trump
                && pRow.CardKey == (int)SHEnums.Card.QC)
            {
                Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
            }

            // The flag set below by an AT, TT or KT play is consumed on the next trump lead this
            // player follows but did not lead, when that player is not the picker. Earlier tricks
            // are scanned from the latest back.
            if (Players.PlayerList[pRow.PlayerNumber - 1].PlayedTrumpCounter && TrumpLed
                && pRow.PlayedPosition > 1 && Picker != pRow.PlayerNumber)
            {
                Players.PlayerList[pRow.PlayerNumber - 1].PlayedTrumpCounter = false;

                for (int i = TrickNumber - 1; i > 0; i--)
                {
                    // This player's card in trick i, then the card of whoever won that trick,
                    // taken from the Owner set by SetTrickOwner.
                    Card oCard = CardUtility.GetCard(pRow.PlayerNumber, i, Deck.Cards);
                    Card oLeadCard = CardUtility.GetCard(oCard.Owner, i, Deck.Cards);

                    // It matches only a trick the picker won with QC, where the picker played
                    // before this player.
                    if (oCard.Owner == Picker
                        && oLeadCard.PlayedPosition < oCard.PlayedPosition
                        && oLeadCard.CardKey == (int)SHEnums.Card.QC)
                    {
                        //Check that it was not overtrumped
                        if (oCard.CardKey < pRow.CardKey && pRow.CardKey < 15)
                        {
                            Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
                            return;
                        }
                    }
                }
            }

            if (pRow.CardKey == (int)SHEnums.Card.AT
                || pRow.CardKey == (int)SHEnums.Card.TT
                || pRow.CardKey == (int)SHEnums.Card.KT)
            {
                if (TrumpLed)
                {
                    Players.PlayerList[pRow.PlayerNumber - 1].PlayedTrumpCounter = true;
                }
            }

            // Outside called selection, failing to follow a trump lead sets the player Low, with
            // the usual CheckPlayerProbability chance to be raised back. It ends the method.
            if (TrumpLed
                && pRow.Type != (int)SHEnums.CardType.Trump
                && GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
            {
                Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.Low, true);

                if (Players.CheckPlayerProbability(GameProperties.PartnerMethod) != 0)
                    Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);

                return;
            }
            else
            {
                if (GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                {
                    // Outside called selection, when JD is the partner card, a red-jacks blitz is
                    // allowed but not declared, and the player holds a later OriginalPosition than
                    // the picker, playing JH sets that player Low.
                    if (!BlitzRedJacks && GameProperties.AllowRJBlitzFlag && pRow.CardKey == (int)SHEnums.Card.JH
                        && ExternalPartnerCardKey == (int)SHEnums.Card.JD
                        && Players.PlayerList[pRow.PlayerNumber - 1].OriginalPosition > Players.PlayerList[Picker - 1].OriginalPosition)
                    {
                        Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.Low, true);

                        return;
                    }
                }

                if (!TrumpLed && PickerPlayedType == (int)SHEnums.CardType.Trump && pRow.Type != (int)SHEnums.CardType.Trump
                    && pRow.Type != SuitLed && pRow.PointValue > 9 && pRow.PlayerNumber == Picker)
                {
                    Players.PlayerList[pRow.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
                    HighestPartnerProbability = true;
                    return;
                }
            }

            // Trump played on a non-trump lead goes on to the two-trump pattern check.
            if (pRow.Type == (int)SHEnums.CardType.Trump)
            {
                DetermineOverTrumpPartnerPlay(pRow);
            }
        }

        /// <summary>
        /// Called for each trump played on a non-trump lead, it acts only when the trick holds
        /// exactly two trumps and none is the picker's. In that case it is skipped under called
        /// selection with an outside partner and when the picker is alone in a Standard hand.
        /// </summary>
        private void DetermineOverTrumpPartnerPlay(Card pCard)
        {
            if (TrumpLed)
                return;

            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce
                && Picker != InternalPartner)
            {
                return;
            }

            if (HandType == (int)SHEnums.HandType.Standard
                && Players.PlayerList[Picker - 1].Type == (int)SHEnums.PlayerType.PickerAndPartner)
            {
                return;
            }

            //check if picker played trump on this trick
            bool PickerPlayedTrump = false;
            List<Card> oTrickCards = Deck.GetTrickCards(pCard.TrickNumber);
            foreach (Card card in oTrickCards)
            {
                if (card.PlayerNumber == Picker && card.Type == (int)SHEnums.CardType.Trump)
                {
                    PickerPlayedTrump = true;
                }
            }

            if (PickerPlayedTrump)
                return;

            //exactly two trump cards on the trick
            if (CardUtility.GetTypeCount(SHEnums.CardType.Trump, oTrickCards) != 2)
                return;

            // In play order, the first trump played before the picker's card is set Low, unless it
            // is the partner card. The next trump, whether before or after the picker, is set
            // High. Example: A trumps, the picker plays off, B overtrumps: A is Low and B is High.
            // If both trumps come after the picker, neither player changes.
            oTrickCards.Sort((card1, card2) => Comparer<int>.Default.Compare(card1.PlayedPosition, card2.PlayedPosition));

            bool PickerDumpedTrump = false;
            bool PickerDumpedOnce = false;
            foreach (Card card in oTrickCards)
            {
                if (card.PlayerNumber == Picker)
                {
                    if (card.Type == (int)SHEnums.CardType.Trump)
                        return;
                    else
                        PickerDumpedTrump = true;
                }
                else if (PickerDumpedTrump == false && card.Type == (int)SHEnums.CardType.Trump && !PickerDumpedOnce
                    && card.CardKey != ExternalPartnerCardKey)
                {
                    Players.PlayerList[card.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.Low, true);
                    PickerDumpedOnce = true;
                }
                else if (PickerDumpedTrump && card.Type == (int)SHEnums.CardType.Trump && PickerDumpedOnce)
                {
                    Players.PlayerList[card.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
                    PickerDumpedOnce = false;
                }
                else if (PickerDumpedTrump == false && card.Type == (int)SHEnums.CardType.Trump && PickerDumpedOnce)
                {
                    Players.PlayerList[card.PlayerNumber - 1].SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability.High, true);
                    PickerDumpedOnce = false;
                }
            }
        }

        /// <summary>
        /// Sets every player except pPlayerNumber to Low; nothing happens once the partner is
        /// known.
        /// </summary>
        private void ResetPartnerProbability(int pPlayerNumber)
        {
            //don't set up if partner already set
            if (Partner != 0)
                return;

			for (int i = 0; i < 5; i++)
            {              
                if (Players.PlayerList[i].PlayerNumber != pPlayerNumber && Players.PlayerList[i].PlayerNumber != Partner)
                    Players.PlayerList[i].PartnerProbability = (int)SHEnums.PartnerProbability.Low;
            }
        }

        /// <summary>
        /// Dealer seat returns 1. Otherwise it returns the player's Position value minus the
        /// picker's, so it is positive when the player's Position value is greater.
        /// </summary>
        public int GetRelativePositionPicker(int pPlayerNumber)
        {
            if (Players.PlayerList[pPlayerNumber - 1].Position == (int)SHEnums.Position.Dealer)
                return 1;
            else
                return (Players.PlayerList[pPlayerNumber - 1].Position - Players.PlayerList[Picker - 1].Position);
        }

        /// <summary>
        /// Measures from the known partner first. With no known partner it returns 1 for an allowed
        /// lone picker, then measures from the first High opponent in player-number order, and
        /// returns 0 when none exists.
        /// </summary>
        public int GetRelativePositionPartner(int pPlayerNumber)
        {
            if (Players.PlayerList[pPlayerNumber - 1].Position == (int)SHEnums.Position.Dealer)
                return 1;

            if (Partner != 0)
                return (Players.PlayerList[pPlayerNumber - 1].Position - Players.PlayerList[Partner - 1].Position);

            if (Players.PlayerList[Picker - 1].Type == (int)SHEnums.PlayerType.PickerAndPartner
                && GameProperties.AllowPickerAloneFlag)
                    return 1;

            Player oPlayer = GetHighProbabilityPlayer();

            if (oPlayer != null)
                return (Players.PlayerList[pPlayerNumber - 1].Position - oPlayer.Position);
            else
                return 0;
        }

        /// <summary>
        /// Highest trump in the current trick wins, otherwise the highest card of the given type.
        /// The trick searched is the TrickNumber property, not pTrickNumber.
        /// </summary>
        public Card GetTrickOwner(int pTrickNumber, int pLeadCardType)
        {
            Card oCard = CardUtility.GetHighestCard((int)SHEnums.CardType.Trump, Deck.GetTrickCards(TrickNumber));
            if (oCard != null)
                return oCard;
            return CardUtility.GetHighestCard(pLeadCardType, Deck.GetTrickCards(TrickNumber));
        }

        /// <summary>
        /// pRank is 1-based among the trump of the picker's or the general active list. Returns
        /// null when that list holds fewer trump, or when the player does not hold the card.
        /// </summary>
        public Card GetCardByRank(int pRank, Player pPlayer)
        {
            Card oCard = null;
            if (pPlayer.Type == (int)SHEnums.PlayerType.Picker
                || pPlayer.Type == (int)SHEnums.PlayerType.PickerAndPartner)
            {
                oCard = GetCardByRankPicker(pRank);
            }
            else
                oCard = GetCardByRank(pRank);

            if (oCard == null)
                return null;
            else
                return CardUtility.GetCard(oCard.CardKey, pPlayer.Cards);
        }

        public Card GetCardByRank(int pRank)
        {
            // Trump are ranked in the order they appear in Deck.ActiveCards, so rank 1 is the
            // first trump listed. Rank 0 or a rank past the last trump yields null.
            Card oCard = Deck.ActiveCards.FindAll(c => c.Type == (int)SHEnums.CardType.Trump).ElementAtOrDefault(pRank - 1);

            if (oCard == null)
                return null;
            else
                return CardUtility.GetCard(oCard.CardKey, Deck.ActiveCards);
        }

        public Card GetCardByRankPicker(int pRank)
        {
            // Same as the general version, but over Deck.PickerActiveCards, the list used for a
            // picker's view.
            Card oCard = Deck.PickerActiveCards.FindAll(c => c.Type == (int)SHEnums.CardType.Trump).ElementAtOrDefault(pRank - 1);

            if (oCard == null)
                return null;
            else
                return CardUtility.GetCard(oCard.CardKey, Deck.PickerActiveCards);
        }

        /// <summary>
        /// Counts cards of the same type in list order until the given key is reached. With
        /// NotYetPlayed, only cards whose TrickNumber is 0 are counted. Example: same-type keys
        /// listed as 2, 5, 7 with 5 already played: 7 ranks 2 under NotYetPlayed and 3 otherwise. A
        /// card not found returns the total counted.
        /// </summary>
        public int GetRankOfCard(Card oCard, List<Card> pCards, SHEnums.RankCardType pRankCardType)
        {
            int iRank = 0;

            foreach (Card card in pCards)
            {
                if (card.Type == oCard.Type)
                {
                    if (pRankCardType != SHEnums.RankCardType.NotYetPlayed
                        || card.TrickNumber == 0)
                    {
                        iRank++;

                        if (card.CardKey == oCard.CardKey)
                            return iRank;
                    }
                }
            }

            return iRank;
        }

        /// <summary>
        /// Negative when pCard1 comes earlier among its type in Deck.ActiveCards. Cards of
        /// different types are each ranked within their own type.
        /// </summary>
        public int CompareRankOfCards(Card pCard1, Card pCard2, SHEnums.RankCardType pRankCardType)
        {
            int irpCard1 = GetRankOfCard(pCard1, Deck.ActiveCards, pRankCardType);
            int irpCard2 = GetRankOfCard(pCard2, Deck.ActiveCards, pRankCardType);
            return irpCard1 - irpCard2;
        }

        /// <summary>
        /// A player counts as an opponent only when they are not on the picker's side by Type and
        /// are not currently marked High.
        /// </summary>
        public bool IsOpponent(Player pPlayer)
        {
            if (pPlayer.Type == (int)SHEnums.PlayerType.Picker || pPlayer.Type == (int)SHEnums.PlayerType.PickerAndPartner)
                return false;

            if (pPlayer.Type == (int)SHEnums.PlayerType.Partner)
                return false;

            if (pPlayer.PartnerProbability == (int)SHEnums.PartnerProbability.High)
                return false;

            return true;
        }

        public bool OpponentsHaveTrump(Player pPlayer)
        {
            //First trump led
            Card oCard = CardUtility.GetCardLead(TrickNumber, Deck.ActiveCards);

            if (oCard != null)
                if (TrumpLeadCount == 1 && oCard.Type == (int)SHEnums.CardType.Trump)
                    return true;

            // Otherwise it checks only the seats after pPlayer, looking for an Opponent that still
            // has trump and is not marked High.
            for (int i = pPlayer.Position + 1; i < 6; i++)
            {
                Player oPlayer = Players.GetPlayerByPosition(i);
                if (oPlayer.HasTrump && oPlayer.Type == (int)SHEnums.PlayerType.Opponent 
                    && oPlayer.PartnerProbability != (int)SHEnums.PartnerProbability.High)
                {
                    return true;
                }
            }

            return false;
        }

        public bool PartnerHasTrump(Player pPlayer)
		{
            // The scan includes pPlayer's own seat. A High-probability player counts whether or
            // not they still have trump.
            for (int i = pPlayer.Position; i < 6; i++)
            {
                Player oPlayer = Players.GetPlayerByPosition(i);
                if ((oPlayer.HasTrump && oPlayer.Type == (int)SHEnums.PlayerType.Partner)
                    || oPlayer.PartnerProbability == (int)SHEnums.PartnerProbability.High)
                {
                    return true;
                }
            }

			return false;
        }

        private Player GetHighProbabilityPlayer()
        {
            if (Players.PlayerList[0].PartnerProbability == (int)SHEnums.PartnerProbability.High
                && Players.PlayerList[0].Type == (int)SHEnums.PlayerType.Opponent)
            {
                return Players.PlayerList[0];
            }
            else if (Players.PlayerList[1].PartnerProbability == (int)SHEnums.PartnerProbability.High
                && Players.PlayerList[1].Type == (int)SHEnums.PlayerType.Opponent)
            {
                return Players.PlayerList[1];
            }
            else if (Players.PlayerList[2].PartnerProbability == (int)SHEnums.PartnerProbability.High
                && Players.PlayerList[2].Type == (int)SHEnums.PlayerType.Opponent)
            {
                return Players.PlayerList[2];
            }
            else if (Players.PlayerList[3].PartnerProbability == (int)SHEnums.PartnerProbability.High
                && Players.PlayerList[3].Type == (int)SHEnums.PlayerType.Opponent)
            {
                return Players.PlayerList[3];
            }
            else if (Players.PlayerList[4].PartnerProbability == (int)SHEnums.PartnerProbability.High
                && Players.PlayerList[4].Type == (int)SHEnums.PlayerType.Opponent)
            {
                return Players.PlayerList[4];
            }
            else
                return null ;
        }

        /// <summary>
        /// Counts the cards ranked strictly between pHighCard and pLowCard that pPlayer does not
        /// hold, using the picker's list for pickers. Example: high rank 2 and low rank 6 check
        /// ranks 3, 4 and 5; holding only rank 4 gives 2. A high card ranked at or below the low
        /// card gives 0.
        /// </summary>
        public int HowManyMissingCards(Card pLowCard, Card pHighCard, Player pPlayer)
        {
            int iCounter = 0;
            int iLowRank = 0;

            bool bPicker = pPlayer.Type == (int)SHEnums.PlayerType.Picker
                || pPlayer.Type == (int)SHEnums.PlayerType.PickerAndPartner;
            List<Card> oRankCards = bPicker ? Deck.PickerActiveCards : Deck.ActiveCards;

            // The Played option ranks against every card of the type, whether played or not.
            iLowRank = GetRankOfCard(pLowCard, oRankCards, SHEnums.RankCardType.Played);

            for (int i = (GetRankOfCard(pHighCard, oRankCards, SHEnums.RankCardType.Played) + 1); i < iLowRank; i++)
            {
                Card oCard = null;

                if (bPicker)
                {
                    oCard = CardUtility.GetCard(GetCardByRankPicker(i).CardKey, pPlayer.Cards);
                }
                else
                    oCard = CardUtility.GetCard(GetCardByRank(i).CardKey, pPlayer.Cards);

                if (oCard == null)
                    iCounter++;
            }

            return iCounter;
        }

        /// <summary>
        /// Puts hand-level properties back to start values: no picker, partner or partner card;
        /// SuitLed -1; RemainingTrumpCards 14; Standard hand type. Properties not listed, such as
        /// TrumpLed, Playing or PickerPlayedType, keep whatever they held if this is called again.
        /// </summary>
        public void ClearProperties()
        {           
            TrickNumber = 0;
            ExternalPartnerCardKey = 0;
            LeadCard = true;
            DealCount = 0;
            Picker = 0;
            Partner = 0;
            InternalPartner = 0;
            BlitzCount = 0;
            CrackCount = 0;
            OpponentPointsWon = 0;
            PickerFirstPlay = (int)SHEnums.PickerFirstPlay.NoPlay;
            PickingTeamPointsWon = 0;
            PickTeamPointsWon = 0;
            TrumpLeadCount = 0;
            NonPickerTrumpLeadCount = 0;
            PickerLedHighTrumpFirst = false;
            SuitLed = -1;
            HighestPartnerProbability = false;
            CalledAceType = 0;
            CalledAce = null;
            PartnerCrackBack = true;
            CalledAceLeadCount = 0;
            CalledAceBeenPlayed = false;
            RemainingTrumpCards = 14;
            PickingTeamPointsWon = 0;
            OpponentTeamPointsWon = 0;
            QueenSpadesOnlyLed = false;
            BlitzRedJacks = false;
            BlitzBlackJacks = false;
            BlitzRedQueens = false;
            BlitzBlackQueens = false;
            HandType = (int)SHEnums.HandType.Standard;
            PickingTeamLedTrumpTwiceAndThenFailSuit = false;
            PickingTeamLedTrumpCount = 0;
        }

        #endregion public

        #region private
        /// <summary>
        /// Each player first attaches its own handlers. PlayingCard is then wired to AddCardToTrick
        /// before CardPlayed, and since delegates run in subscription order, trick state is updated
        /// before DeclaringCardPlayed listeners are told.
        /// </summary>
        private void LoadPlayerEvents()
        {
            for (int i = 0; i < 5; i++)
            {
                Player oPlayer = Players.PlayerList[i];

                oPlayer.AttachEventHandlers();
                oPlayer.PlayingCard += new Player.OnPlayingCard(AddCardToTrick);
                oPlayer.PlayingCard += new Player.OnPlayingCard(CardPlayed);
                oPlayer.SettingPartner += new Player.OnSettingPartner(SetPartner);
                oPlayer.DeclaringPartner += new Player.OnDeclaringPartner(SetExternalPartner);
                oPlayer.DeclaringPicker += new Player.OnDeclaringPicker(SetPicker);
                oPlayer.DeclaringBlitz += new Player.OnDeclaringBlitz(Blitz);
                oPlayer.DeclaringCrack += new Player.OnDeclaringCrack(this.Crack);
                oPlayer.DeclaringPlayerProbability += new Player.OnDeclaringPlayerProbability(DeclaredPlayerProbability);
            }
        }

        void AddCardToTrick(object sender, CardEventArgs e)
        {
            AddCardToTrick(e.Card);
        }

        /// <summary>
        /// Declaring a picker opens blitzing and cracking and resets Game.FirstPass.
        /// </summary>
        void SetPicker(object sender, PlayerEventArgs e)
        {
            Game.CanBlitzCrack = true;
            Game.FirstPass = true;
            Picker = e.Player.PlayerNumber;
        }

        void SetPartner(object sender, PlayerEventArgs e)
        {
            Partner = e.Player.PlayerNumber;

            if (SettingPartner != null)
                SettingPartner(this, e);
        }

        /// <summary>
        /// The seven of spades, declared by a picker going alone, makes the picker the internal partner with no external partner card.
        /// In called selection, a 10-point called card gets Order 0 in the deck.
        /// </summary>
        void SetExternalPartner(object sender, CardEventArgs e)
        {
            if (e.Card.CardKey == (int)SHEnums.Card.SS)
            {
                InternalPartner = Picker;
                ExternalPartnerCardKey = 0;
            }
            else
            {
                // InternalPartner is whoever holds the declared card. Called-card tracking starts
                // only when that holder is not the picker and called selection is in use.
                InternalPartner = e.Card.PlayerNumber;
                ExternalPartnerCardKey = e.Card.CardKey;

                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce
                    && Picker != InternalPartner)
                {
                    CalledAce = e.Card;
                    CalledAceType = e.Card.Type;

                    //Lower special case called ace to quick reference
                    if (e.Card.PointValue == 10)
                        CardUtility.GetCard((SHEnums.Card)e.Card.CardKey, Deck.Cards).Order = 0;
                }
            }
        }

        /// <summary>
        /// Each declaration adds one doubling to the hand value. The per-type flags let
        /// AddCardToTrick treat the declared cards differently.
        /// </summary>
        void Blitz(object sender, BlitzEventArgs e)
        {
            BlitzCount += 1;

            if (e.BlitzType == SHEnums.BlitzType.RedJacks)
                BlitzRedJacks = true;

            if (e.BlitzType == SHEnums.BlitzType.BlackJacks)
                BlitzBlackJacks = true;

            if (e.BlitzType == SHEnums.BlitzType.RedQueens)
                BlitzRedQueens = true;

            if (e.BlitzType == SHEnums.BlitzType.BlackQueens)
                BlitzBlackQueens = true;
        }

        /// <summary>
        /// Each crack adds one doubling. It also closes further blitzing and cracking, opens crack
        /// back, and resets Game.FirstPass.
        /// </summary>
        void Crack(object sender, CrackEventArgs e)
        {
            CrackCount += 1;
            Game.CanBlitzCrack = false;
            Game.CanCrackBack = true;
            Game.FirstPass = true;
        }

        /// <summary>
        /// A card from a human player with PlayedPosition 0 is not forwarded.
        /// </summary>
        void CardPlayed(object sender, CardEventArgs e)
        {
            if (Players.PlayerList[e.Card.PlayerNumber - 1].State == (int)SHEnums.PlayerState.Human && e.Card.PlayedPosition == 0)
                return;

            if (DeclaringCardPlayed != null)
                DeclaringCardPlayed(this, e);
        }

        void DeclaredPlayerProbability(object sender, PlayerProbabilityTypeArgs e)
        {
            if (DeclaringPlayerProbability != null)
                DeclaringPlayerProbability(this, e);
        }
        #endregion private
        #endregion methods
    }
}
