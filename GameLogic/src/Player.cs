/*
 * Player models one seat in a trick-taking card game. It keeps the seat's role and per-hand flags,
 * reads its hand from the shared Deck by PlayerNumber, and holds the card-choice helpers used when
 * the computer plays. AttachEventHandlers builds the Discard, Pick, Crack and eight play/lead
 * strategy objects and routes their events back into Player methods such as PlayedCard,
 * DeclarePartner, BuryCard, Blitz and Cracked. Those methods update the shared Hand, Deck and
 * Players state and re-raise Player's own events for listeners. While SuggestPlay is set, the
 * committing methods only report a suggestion or do nothing.
 */
using System;
using System.Collections.Generic;

namespace GameLogic
{
    /// <summary>
    /// Events are raised only when a handler is attached, since every raise in this class is
    /// guarded by a null check. With no subscriber, the state changes still happen but nobody is
    /// told.
    /// </summary>
    public class Player
    {
        /// <summary>
        /// PlayingCard fires from PlayedCard after the card is stamped with this seat's Position
        /// and the current trick number. PlayingInTheHoleCard does the same for the card flagged by
        /// DeclareInTheHoleCard.
        /// </summary>
        public event OnPlayingCard PlayingCard;
        public event OnPlayingInTheHoleCard PlayingInTheHoleCard;

        /// <summary>
        /// Each Declaring event is raised by its matching committing method, mostly after that
        /// method has changed the player's or the card's state, so handlers read the new values.
        /// UnburyCard is the exception: it raises its event before the bury slot is cleared.
        /// </summary>
        public event OnDeclaringPartner DeclaringPartner;
        public event OnDeclaringGamePartner DeclaringGamePartner;
        public event OnDeclaringPicker DeclaringPicker;
        public event OnDeclaringBlitz DeclaringBlitz;
        public event OnDeclaringCrack DeclaringCrack;
        public event OnDeclaringMoveCardToBury DeclaringMoveCardToBury;
        public event OnDeclaringUnburyCard DeclaringUnburyCard;
        public event OnDeclaringInTheHoleCard DeclaringInTheHoleCard;
        public event OnDeclaringCallOffPartner DeclaringCallOffPartner;
        public event OnDeclaringPlayerProbability DeclaringPlayerProbability;
        public event OnDeclaringBuryCard DeclaringBuryCard;
        /// <summary>
        /// SettingPartner and SettingGamePartner are raised only from SetPartner. That happens when
        /// a hidden partner is revealed by a blitz, by a crackback, or by playing the partner card.
        /// </summary>
        public event OnSettingPartner SettingPartner;
        public event OnSettingGamePartner SettingGamePartner;
        public event OnLeadingCard LeadingCard;
        public event OnSendMessage SendingMessage;
        /// <summary>
        /// The Suggesting events are raised only while SuggestPlay is set. They carry the choice a
        /// committing call would have made, without committing roles or card ownership.
        /// </summary>
        public event OnSuggestDiscard SuggestingDiscard;
        public event OnSuggestCard SuggestingCard;
        public event OnSuggestPick SuggestingPick;
        public event OnShowBlitzCrack ShowBlitzCrack;
        /// <summary>
        /// First card of a suggested bury pair. It is held between two BuryCard calls in suggest
        /// mode and cleared when the second call arrives.
        /// </summary>
        private Card mDiscard1;
        private List<Card> m_Cards;

        /// <summary>
        /// All delegates share the (sender, args) shape, and every raise in this class passes this
        /// Player as sender.
        /// </summary>
        public delegate void OnSendMessage(object sender, SendMessageEventArgs e);
        public delegate void OnPlayingCard(object sender, CardEventArgs e);
        public delegate void OnPlayingInTheHoleCard(object sender, CardEventArgs e);
        public delegate void OnDeclaringPartner(object sender, CardEventArgs e);
        public delegate void OnDeclaringGamePartner(object sender, PartnerEventArgs e);
        public delegate void OnDeclaringPicker(object sender, PlayerEventArgs e);
        public delegate void OnDeclaringBlitz(object sender, BlitzEventArgs e);
        public delegate void OnDeclaringCrack(object sender, CrackEventArgs e);
        public delegate void OnDeclaringMoveCardToBury(object sender, CardEventArgs e);
        public delegate void OnDeclaringUnburyCard(object sender, CardEventArgs e);
        public delegate void OnDeclaringInTheHoleCard(object sender, CardEventArgs e);
        public delegate void OnDeclaringCallOffPartner(object sender, PlayerEventArgs e);
        public delegate void OnDeclaringBuryCard(object sender, CardEventArgs e);
        public delegate void OnDeclaringPlayerProbability(object sender, PlayerProbabilityTypeArgs e);
        public delegate void OnSettingPartner(object sender, PlayerEventArgs e);
        public delegate void OnSettingGamePartner(object sender, PlayerEventArgs e);
        public delegate void OnSuggestDiscard(object sender, DiscardEventArgs e);
        public delegate void OnSuggestCard(object sender, CardEventArgs e);
        public delegate void OnSuggestPick(object sender, BooleanEventArgs e);
        public delegate void OnShowBlitzCrack(object sender, BlitzCrackEventArgs e);
        public delegate void OnLeadingCard(object sender, PlayerEventArgs e);

        #region Properties
        /// <summary>
        /// Holds a SHEnums.PlayerType value as an int. ClearProperties resets it to Opponent.
        /// Picked, DeclarePartner and SetPartner move it to Picker, PickerAndPartner or Partner.
        /// </summary>
        public int Type { get; set; }
        public int PickingBehavior { get; set; }
        /// <summary>
        /// When true, this player only advises. PlayedCard, BuryCard and DeterminePicker raise
        /// Suggesting events, while Picked, Blitz, DeclarePartner, DeclareInTheHoleCard and
        /// CallOffPartner return without acting.
        /// </summary>
        public bool SuggestPlay { get; set; }
        /// <summary>
        /// Not a stored list: every read asks Deck for the cards of PlayerNumber. A card's
        /// ownership therefore lives on the card itself, so changes such as DetermineDiscard taking
        /// the blind are seen through Deck. Each read repeats the query, and the counting
        /// properties below read it many times.
        /// </summary>
        public List<Card> Cards
        {
            get { return Deck.GetPlayerCards(PlayerNumber); }
        }
        
        /// <summary>
        /// These strategy objects stay null until AttachEventHandlers runs. Play, Lead,
        /// DeterminePicker, DetermineDiscard and the crack methods all call through them.
        /// </summary>
        public Discard Discard { get; set; }
        public Pick Pick { get; set; }
        public Crack Crack { get; set; }
        public PlayOpponent PlayOpponent { get; set; }
        public PlayPicker PlayPicker { get; set; }
        public PlayPartner PlayPartner { get; set; }
        public PlayLeaster PlayLeaster { get; set; }
        /// <summary>
        /// Links this player to its cards. Cards, DetermineDiscard, BuryCard, PositionBlindCards
        /// and DeclarePartner all read or write card.PlayerNumber against it.
        /// </summary>
        public int PlayerNumber { get; set; }
        public LeadOpponent LeadOpponent { get; set; }
        public LeadPicker LeadPicker { get; set; }
        public LeadPartner LeadPartner { get; set; }
        public LeadLeaster LeadLeaster { get; set; }
        public int FirstTrumpLeadPoints { get; set; }
        /// <summary>
        /// Per-hand blitz flags, set by Blitz and cleared by ClearProperties.
        /// CanHumanPlayerBlitzCrack offers a blitz only while its flag is still false.
        /// </summary>
        public bool BlitzRedJacks { get; set; }
        public bool BlitzBlackJacks { get; set; }
        public bool BlitzRedQueens { get; set; }
        public bool BlitzBlackQueens { get; set; }
        public bool KeptAceUp { get; set; }
        /// <summary>
        /// Decides in UpdatePlayerPoints whether a leaster hand pays or charges this player.
        /// ClearProperties resets it each hand.
        /// </summary>
        public bool WonLeaster { get; set; }
        public int LeastersWon { get; set; }
        #region Hand Process Properties

        /// <summary>
        /// Sums TrumpValue over the trump now held, reading Cards afresh each time. For example,
        /// three trump valued 5, 3 and 1 give 9, and a hand with no trump gives 0.
        /// </summary>
        public int TrumpPower
        {
            get
            {
                int pValue = 0;
                foreach (Card card in Cards)
                {
                    if (card.Type == (int)SHEnums.CardType.Trump)
                    {
                        pValue = pValue + card.TrumpValue;
                    }
                }
                return pValue;
            }
        }

        /// <summary>
        /// Adds the PointValue of every held card that is not trump, so all three plain types count
        /// together. For example, plain cards worth 10, 4 and 0 give 14.
        /// </summary>
        public int SuitPointValue
        {
            get
            {
                int pValue = 0;
                foreach (Card card in Cards)
                {
                    if (card.Type != (int)SHEnums.CardType.Trump)
                    {
                        pValue = pValue + card.PointValue;
                    }
                }
                return pValue;
            }
        }

        /// <summary>
        /// Looks at the whole Deck, not just this hand. It adds the PointValue of every card whose
        /// Status is Blind, whoever owns it, so cards committed by BuryCard or parked by a
        /// suggested bury are included.
        /// </summary>
        public int BuryPointValue
        {
            get
            {
                int pValue = 0;
                foreach (Card card in Deck.Cards)
                {
                    if (card.Status == (int)SHEnums.CardStatus.Blind)
                    {
                        pValue = pValue + card.PointValue;
                    }
                }
                return pValue;
            }
        }

        /// <summary>
        /// The counts and point totals here delegate to CardUtility over the live Cards list, so
        /// they change whenever the hand does. SetOriginalTrumpCount takes a snapshot when a fixed
        /// value is needed.
        /// </summary>
        public int TrumpCount
        {
            get
            {
                return CardUtility.GetTypeCount(SHEnums.CardType.Trump, Cards);
            }
        }
        /// <summary>
        /// Per-type counts use each card's Type, so a card retyped by DeclareInTheHoleCard is
        /// counted under its new type.
        /// </summary>
        public int HeartCount
        {
            get { return CardUtility.GetTypeCount(SHEnums.CardType.Hearts, Cards); }
        }
        public int SpadeCount
        {
            get { return CardUtility.GetTypeCount(SHEnums.CardType.Spades, Cards); }
        }
        public int SuitCount
        {
            get { return CardUtility.GetTypeCount(SHEnums.CardType.Suit, Cards); }
        }
        public int HeartPoints
        {
            get { return CardUtility.GetTypePointValue(SHEnums.CardType.Hearts, Cards); }
        }
        public int SpadePoints
        {
            get { return CardUtility.GetTypePointValue(SHEnums.CardType.Spades, Cards); }
        }
        public int SuitPoints
        {
            get { return CardUtility.GetTypePointValue(SHEnums.CardType.Suit, Cards); }
        }
        /// <summary>
        /// Total of the three plain types: Suit, Hearts and Spades.
        /// </summary>
        public int NonTrumpCount
        {
            get { return SuitCount + HeartCount + SpadeCount; }
        }
        /// <summary>
        /// Seat order within the current trick. PlayedCard, PlayedInTheHoleCard and
        /// DeterminePlayableCards treat Position.First as the leader.
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// Snapshot taken by SetOriginalTrumpCount. Unlike TrumpCount, it does not move when the
        /// hand changes.
        /// </summary>
        public int OriginalTrumpCount { get; set; }
        public int OriginalPosition { get; set; }
        public int TrickPoints { get; set; }
        public int TrickWon { get; set; }
        /// <summary>
        /// True for the player holding the declared partner card before that partner is known.
        /// DeclarePartner sets it on the holder; CallOffPartner clears it on everyone under the two
        /// jack-of-diamonds call methods; ClearProperties clears it each hand. While true, Play and
        /// Lead route to the partner strategies even though Type may still be Opponent.
        /// </summary>
        public bool InternalPartner { get; set; }
        /// <summary>
        /// Set by Cracked. Blitz skips marking a cracker as a likely partner.
        /// </summary>
        public bool Cracker { get; set; }
        public bool PlayedTrumpCounter { get; set; }
        /// <summary>
        /// Read-only view of BlitzBlackJacks under another name.
        /// </summary>
        public bool HaveBlackJacksBeenBlitzed
        {
            get { return BlitzBlackJacks; }
        }
        /// <summary>
        /// Stored as a SHEnums.PartnerProbability int. It starts at Medium each hand, is raised to
        /// High by Blitz, lowered to Low by Cracked, and otherwise moved through the two
        /// SetPlayerProbability methods.
        /// </summary>
        public int PartnerProbability { get; set; }
        public int GamePoints { get; set; }
        public int TrumpLeadCount { get; set; }
        public bool HasTrump { get; set; }
        #endregion
        #region Player Properties
        public string Name { get; set; }
        public PlayerStats PlayerStats { get; set; }
        public GameProperties GameProperties { get; set; }
        public Hand Hand { get; set; }
        /// <summary>
        /// Initialised to Computer by the constructor. ClearProperties leaves it alone, so it
        /// persists across hands.
        /// </summary>
        public int State { get; set; }
        public int AppUserID { get; set; }
        /// <summary>
        /// Cleared to null by ClearProperties at the start of each hand.
        /// </summary>
        public Card DidNotOverTrumpPickerCard { get; set; }
        public string ConnectionId { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// Player numbers are 1-based; DeclarePartner indexes Players.PlayerList with PlayerNumber
        /// - 1. Points start at zero and state at Computer.
        /// </summary>
        public Player(int pPlayerNumber, string pName)
        {
            m_Cards = new List<Card>();
            PlayerNumber = pPlayerNumber;
            Name = pName;
            GamePoints = 0;
            State = (int)SHEnums.PlayerState.Computer;
            // The stats object is created with the same number and name. UpdatePlayerPoints later
            // copies GamePoints and hand counts into it.
            PlayerStats = new PlayerStats(pPlayerNumber, pName);
        }
        /// <summary>
        /// Builds every strategy object with this player and whatever GameProperties holds at the
        /// moment of the call, then routes their events into this player's committing methods. Run
        /// it once GameProperties is assigned and before any decision method. Calling it again
        /// replaces each object with a freshly wired one.
        /// </summary>
        public void AttachEventHandlers()
        {

            // Discard's partner, in-the-hole, call-off and bury declarations come back to
            // DeclarePartner, DeclareInTheHoleCard, CallOffPartner and BuryCard. This keeps the
            // suggest-mode checks and event raising in one place.
            Discard = new Discard(this, GameProperties);

            //Wire EventHandlers for Discard
            Discard.DeclaringPartner += new Discard.OnDeclaringPartner(DeclaredPartner);
            Discard.DeclaringInTheHoleCard += new Discard.OnDeclaringInTheHoleCard(DeclaredInTheHoleCard);
            Discard.DeclaringCallOffPartner += new Discard.OnDeclaringCallOffPartner(DeclaredCallOffPartner);
            Discard.DeclaringBuryCard += new Discard.OnDeclaringBuryCard(DeclaredBuryCard);

            // Pick can declare the picker, a blitz or a partner. Each goes through the same Player
            // method a direct caller would use.
            Pick = new Pick(this, GameProperties);

            //Wire EventHandlers for Pick
            Pick.DeclaringPicker += new Pick.OnDeclaringPicker(DeclaredPicker);
            Pick.DeclaringBlitz += new Pick.OnDeclaringBlitz(DeclaredBlitz);
            Pick.DeclaringPartner += new Pick.OnDeclaringPartner(DeclaredPartner);

            // All eight play and lead objects report their chosen card through CardPlayed, which
            // calls PlayedCard with false for pPlayer3PlayedCard.
            PlayPartner = new PlayPartner(this, GameProperties);

            //Wire EventHandlers for Play Partner
            PlayPartner.CardPlayed += new PlayPartner.OnCardPlayed(CardPlayed);

            LeadPartner = new LeadPartner(this, GameProperties);

            //Wire EventHandlers for Lead Partner
            LeadPartner.CardPlayed += new LeadPartner.OnCardPlayed(CardPlayed);

            PlayPicker = new PlayPicker(this, GameProperties);

            //Wire EventHandlers for Play Picker
            PlayPicker.CardPlayed += new PlayPicker.OnCardPlayed(CardPlayed);

            LeadPicker = new LeadPicker(this, GameProperties);

            //Wire EventHandlers for Lead Picker
            LeadPicker.CardPlayed += new LeadPicker.OnCardPlayed(CardPlayed);

            PlayOpponent = new PlayOpponent(this, GameProperties);

            //Wire EventHandlers for Play Opponent
            PlayOpponent.CardPlayed += new PlayOpponent.OnCardPlayed(CardPlayed);

            LeadOpponent = new LeadOpponent(this, GameProperties);

            //Wire EventHandlers for LeadOpponent
            LeadOpponent.CardPlayed += new LeadOpponent.OnCardPlayed(CardPlayed);


            PlayLeaster = new PlayLeaster(this, GameProperties);

            //Wire EventHandlers for Play Leaster
            PlayLeaster.CardPlayed += new PlayLeaster.OnCardPlayed(CardPlayed);

            LeadLeaster = new LeadLeaster(this, GameProperties);

            //Wire EventHandlers for LeadLeaster
            LeadLeaster.CardPlayed += new LeadLeaster.OnCardPlayed(CardPlayed);

            // Crack reports cracks and blitzes, reaching Cracked and Blitz in the same way as
            // Pick's blitz does.
            Crack = new Crack(this, GameProperties);

            //Wire EventHandlers for Crack
            Crack.DeclaringCrack += new Crack.OnDeclaringCrack(DeclaredCrack);
            Crack.DeclaringBlitz += new Crack.OnDeclaringBlitz(DeclaredBlitz);
        }

        /// <summary>
        /// Returns Pick's decision unchanged. In suggest mode the same answer also goes out through
        /// SuggestingPick. The role change itself happens only in Picked, which Pick's
        /// DeclaringPicker event reaches.
        /// </summary>
        public bool DeterminePicker(Hand pHand)
        {
            bool pResult = Pick.DeterminePicker();

            if (SuggestPlay)
            {
                if (SuggestingPick != null)
                {
                    SuggestingPick(this, new BooleanEventArgs(pResult));
                }
            }

            return pResult;
        }

        /// <summary>
        /// Hands every card still owned by Player6 to this player before Discard runs, so the
        /// discard decision sees the blind as part of Cards. Reversing the two steps would leave
        /// the blind out of the hand being judged.
        /// </summary>
        public void DetermineDiscard()
        {
            foreach (Card card in Deck.Cards)
            {
                if (card.PlayerNumber == (int)SHEnums.HandOwner.Player6)
                {
                    card.PlayerNumber = PlayerNumber;
                }
            }

            Discard.DetermineDiscard();
        }

        /// <summary>
        /// The three crack calls forward straight to Crack. Any resulting crack or blitz returns
        /// through Crack's events to Cracked or Blitz.
        /// </summary>
        public void DetermineCrack(Hand pHand)
        {
            Crack.DetermineCrack(pHand);
        }

        public bool DetermineCrackBackPartner()
        {
            return Crack.DetermineCrackBackPartner();
        }

        public bool DetermineCrackBackPicker()
        {
            return Crack.DetermineCrackBackPicker();
        }

        /// <summary>
        /// Resets per-hand role and flags before a new deal. It leaves GamePoints, PlayerStats,
        /// State, Position, OriginalPosition and OriginalTrumpCount as they were, so scores carry
        /// over and seat data must be set elsewhere.
        /// </summary>
        public void ClearProperties()
        {
            Type = (int)SHEnums.PlayerType.Opponent;
            TrickPoints = 0;
            BlitzBlackJacks = false;
            BlitzRedJacks = false;
            BlitzBlackQueens = false;
            BlitzRedQueens = false;
            InternalPartner = false;
            PlayedTrumpCounter = false;
            TrickWon = 0;
            // Probability restarts at Medium each hand rather than Low. SetPlayerProbability compares
            // against the Medium value, so the starting value decides whether a checked update
            // applies.
            PartnerProbability = (int)SHEnums.PartnerProbability.Medium;
            HasTrump = true;
            Cracker = false;
            TrumpLeadCount = 0;
            KeptAceUp = false;
            FirstTrumpLeadPoints = 0;
            WonLeaster = false;
            DidNotOverTrumpPickerCard = null;
        }

        /// <summary>
        /// Zeroes only the running score. PlayerStats.GamePoints keeps its last copied value until
        /// UpdatePlayerPoints writes it again.
        /// </summary>
        public void ClearGamePoints()
        {
            GamePoints = 0;
        }

        /// <summary>
        /// In a one-hand game the score is overwritten; otherwise it accumulates and is copied into
        /// PlayerStats. Worked example with oPointsWon = 3: opponent -3, picker +6, partner +3,
        /// picker alone +12. A negative oPointsWon flips each sign.
        /// </summary>
        public void UpdatePlayerPoints(int oPointsWon)
        {
            // Standard hands score by role. Any other HandType takes the leaster branch, which
            // scores by WonLeaster alone, whatever Type holds.
            if (Hand.HandType == (int)SHEnums.HandType.Standard)
            {
                // One-hand games leave PlayerStats alone entirely, so no game points, hand picked
                // or hand won are recorded there.
                if (GameProperties.HandsPerGame == (int)SHEnums.HandsPerGame.One)
                {
                    // Type holds a single value, so at most one of these role checks matches. A
                    // role outside the four leaves GamePoints unchanged.
                    if (Type == (int)SHEnums.PlayerType.Opponent)
                    {
                        GamePoints = oPointsWon * -1;
                    }
                    if (Type == (int)SHEnums.PlayerType.Picker)
                    {

                        GamePoints = oPointsWon * 2;
                    }

                    if (Type == (int)SHEnums.PlayerType.Partner)
                    {
                        GamePoints = oPointsWon;
                    }

                    if (Type == (int)SHEnums.PlayerType.PickerAndPartner)
                    {
                        GamePoints = (oPointsWon * 4);
                    }
                }
                else
                {
                    // Pickers, alone or not, also count a hand picked and, when oPointsWon is
                    // above zero, a hand won. For example, a picker with GamePoints 5 and
                    // oPointsWon -2 ends at 1: HandsPicked rises and HandsWon does not. Partners
                    // and opponents only have their score copied.
                    if (Type == (int)SHEnums.PlayerType.Opponent)
                    {
                        GamePoints = GamePoints - oPointsWon;
                        PlayerStats.GamePoints = GamePoints;
                    }
                    if (Type == (int)SHEnums.PlayerType.Picker)
                    {
                        GamePoints = GamePoints + (oPointsWon * 2);
                        PlayerStats.GamePoints = GamePoints;
                        PlayerStats.HandsPicked = PlayerStats.HandsPicked + 1;
                        if (oPointsWon > 0)
                        {
                            PlayerStats.HandsWon = PlayerStats.HandsWon + 1;
                        }
                    }

                    if (Type == (int)SHEnums.PlayerType.Partner)
                    {
                        GamePoints = GamePoints + oPointsWon;
                        PlayerStats.GamePoints = GamePoints;
                    }

                    if (Type == (int)SHEnums.PlayerType.PickerAndPartner)
                    {
                        GamePoints = GamePoints + (oPointsWon * 4);
                        PlayerStats.GamePoints = GamePoints;
                        PlayerStats.HandsPicked = PlayerStats.HandsPicked + 1;
                        if (oPointsWon > 0)
                        {
                            PlayerStats.HandsWon = PlayerStats.HandsWon + 1;
                        }
                    }
                }
            }
            else
            {
                // The leaster winner takes four times the amount and gets a leaster counted;
                // everyone else pays it once. With oPointsWon 1, the winner gains 4 and each other
                // player loses 1.
                if (WonLeaster)
                {
                    GamePoints = GamePoints + (oPointsWon * 4);
                    PlayerStats.GamePoints = GamePoints;
                    PlayerStats.LeastersWon = PlayerStats.LeastersWon + 1;
                }
                else
                {
                    GamePoints = GamePoints - oPointsWon;
                    PlayerStats.GamePoints = GamePoints;
                }
            }
        }
        /// <summary>
        /// Raises the three high-water marks to the current stats; these values never drop here.
        /// Call it after UpdatePlayerPoints so the latest totals are compared. For example,
        /// GamePoints 12 against HighGamePoints 9 stores 12.
        /// </summary>
        public void UpdateStats()
        {
            if (PlayerStats.GamePoints > PlayerStats.HighGamePoints)
            {
                PlayerStats.HighGamePoints = PlayerStats.GamePoints;
            }

            if (PlayerStats.HandsPicked > PlayerStats.HighHandsPicked)
            {
                PlayerStats.HighHandsPicked = PlayerStats.HandsPicked;
            }

            if (PlayerStats.HandsWon > PlayerStats.HighHandsWon)
            {
                PlayerStats.HighHandsWon = PlayerStats.HandsWon;
            }
        }

        /// <summary>
        /// A leaster takes priority over role. Picker and picker alone share the picker logic.
        /// The internal partner is checked before Opponent because it still has Type Opponent until
        /// revealed. A player matching no branch plays nothing.
        /// </summary>
        public void Play()
        {
            if (Hand.HandType == (int)SHEnums.HandType.Leaster)
            {
                PlayLeaster.PlayCard();
            }
            else if (Type == (int)SHEnums.PlayerType.Picker || Type == (int)SHEnums.PlayerType.PickerAndPartner)
            {
                PlayPicker.PlayCard();
            }
            else if (InternalPartner)
            {

                PlayPartner.PlayCard();
            }
            else if (Type == (int)SHEnums.PlayerType.Opponent)
            {
                PlayOpponent.PlayCard();
            }
        }

        /// <summary>
        /// Same dispatch order as Play: leaster first, then the picker roles, then the hidden
        /// partner ahead of Opponent. A player fitting none of these leads nothing.
        /// </summary>
        public void Lead()
        {
            if (Hand.HandType == (int)SHEnums.HandType.Leaster)
            {
                LeadLeaster.LeadCard();
            }
            else if (Type == (int)SHEnums.PlayerType.Picker || Type == (int)SHEnums.PlayerType.PickerAndPartner)
            {
                LeadPicker.LeadCard();
            }
            else if (InternalPartner)
            {

                LeadPartner.LeadCard();
            }
            else if (Type == (int)SHEnums.PlayerType.Opponent)
            {
                LeadOpponent.LeadCard();
            }
        }

        /// <summary>
        /// Copies the live count so later logic can compare against the trump held at this moment,
        /// since TrumpCount follows Cards.
        /// </summary>
        public void SetOriginalTrumpCount()
        {
            OriginalTrumpCount = TrumpCount;
        }

        /// <summary>
        /// Swaps the chosen card for its trump neighbour when the two sit next to each other in the
        /// live ranking and the neighbour fits the point goal better. With PointValue.High it looks
        /// upward; otherwise it looks downward. If there is no neighbour, pCard is returned
        /// unchanged.
        /// </summary>
        public Card PlayCard(Card pCard, SHEnums.PointValue pPointValue, SHEnums.RankCardType pRankCardType)
        {
            Card pHigh = null;
            Card pLow = null;
            if (pPointValue == SHEnums.PointValue.High)
            {

                // For a high goal, pCard is the lower end and the candidate is the next higher
                // trump held. Without such a trump, pCard stands.
                pLow = pCard;
                pHigh = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Cards, pCard.CardKey);
                if (pHigh == null)
                {
                    return pCard;
                }
            }
            else
            {
                // For a low goal, pCard is the upper end and the candidate is the next lower trump
                // held.
                pHigh = pCard;
                pLow = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Cards, pCard.CardKey);
                if (pLow == null)
                {
                    return pCard;
                }
            }

            int pHighRank = 0;
            int pLowRank = 0;
            // Pickers rank against Deck.PickerActiveCards and everyone else against
            // Deck.ActiveCards, so the same two cards can be neighbours for one role and not for
            // the other.
            if (Type == (int)SHEnums.PlayerType.Picker || Type == (int)SHEnums.PlayerType.PickerAndPartner)
            {
                pHighRank = Hand.GetRankOfCard(pHigh, Deck.PickerActiveCards, pRankCardType);
                pLowRank = Hand.GetRankOfCard(pLow, Deck.PickerActiveCards, pRankCardType);
            }
            else
            {
                pHighRank = Hand.GetRankOfCard(pHigh, Deck.ActiveCards, pRankCardType);
                pLowRank = Hand.GetRankOfCard(pLow, Deck.ActiveCards, pRankCardType);
            }

            // Only cards exactly one rank apart count as interchangeable. Ranks 3 and 4 allow the
            // swap; ranks 3 and 5 keep pCard.
            if (Math.Abs(pLowRank - pHighRank) != 1)
            {
                return pCard;
            }



            // Ties go to the higher card under both goals. With a high goal and equal points the
            // neighbour replaces pCard; with a low goal and equal points pCard is kept. For
            // example, with a high goal, pCard worth 2 and neighbour worth 3 returns the
            // neighbour, while pCard worth 3 and neighbour worth 2 returns pCard.
            if (pPointValue == SHEnums.PointValue.High)
            {
                if (pLow.PointValue > pHigh.PointValue)
                {
                    return pLow;
                }
                else
                {

                    return pHigh;
                }
            }
            else
            {
                if (pLow.PointValue < pHigh.PointValue)
                {
                    return pLow;
                }
                else
                {

                    return pHigh;
                }
            }
        }

        /// <summary>
        /// Forces the play when exactly one card of pCardType is held. GetHighestCard of a one-card
        /// group is that card, and PlayedCard commits it, or only suggests it under SuggestPlay.
        /// With zero or several cards of that type it plays nothing and returns false.
        /// </summary>
        public bool DetermineCardToPlay(int pCardType)
        {
            bool pFound = false;
            if (pCardType == (int)SHEnums.CardType.Hearts && HeartCount == 1)
            {
                PlayedCard(CardUtility.GetHighestCard(pCardType, Cards), false);
                pFound = true;
            }

            if (pCardType == (int)SHEnums.CardType.Spades && SpadeCount == 1)
            {
                PlayedCard(CardUtility.GetHighestCard(pCardType, Cards), false);
                pFound = true;
            }

            if (pCardType == (int)SHEnums.CardType.Suit && SuitCount == 1)
            {
                PlayedCard(CardUtility.GetHighestCard(pCardType, Cards), false);
                pFound = true;
            }

            if (pCardType == (int)SHEnums.CardType.Trump && TrumpCount == 1)
            {
                PlayedCard(CardUtility.GetHighestCard(pCardType, Cards), false);
                pFound = true;
            }
            return pFound;
        }

        /// <summary>
        /// Suggest mode leaves the role untouched. Otherwise the player becomes plain Picker, and
        /// DeclarePartner may later upgrade it to PickerAndPartner.
        /// </summary>
        public void Picked()
        {
            if (SuggestPlay)
            {
                return;
            }
            Type = (int)SHEnums.PlayerType.Picker;

            if (DeclaringPicker != null)
                DeclaringPicker(this, new PlayerEventArgs(this));
        }

        /// <summary>
        /// Returns true only when options exist and a ShowBlitzCrack handler received them. With
        /// options but no handler it returns false.
        /// </summary>
        public bool DetermineHumanBlitzCrack(bool pCanCrackBack)
        {
            bool pFound = false;

            BlitzCrackMessage pBlitzCrackMessage = CanHumanPlayerBlitzCrack(pCanCrackBack);
            if (pBlitzCrackMessage.BlitzBlackQueens || pBlitzCrackMessage.BlitzBlackJacks || pBlitzCrackMessage.BlitzRedJacks || pBlitzCrackMessage.BlitzRedQueens || pBlitzCrackMessage.Crack || pBlitzCrackMessage.Crackback)
            {
                if (ShowBlitzCrack != null)
                {
                    ShowBlitzCrack(this, new BlitzCrackEventArgs(this, pBlitzCrackMessage));
                    pFound = true;
                }
            }

            return pFound;

        }

        /// <summary>
        /// A committing blitz reorders the deck, sets the matching flag, notifies and announces,
        /// then may reveal a partner and update probability. Suggest mode does nothing.
        /// </summary>
        public void Blitz(SHEnums.BlitzType pBlitzType)
        {
            if (SuggestPlay)
            {
                return;
            }
            // Deck.ChangeCardOrder runs before any flag or listener, so DeclaringBlitz handlers
            // see the deck after that change.
            Deck.ChangeCardOrder(pBlitzType);
            if (pBlitzType == SHEnums.BlitzType.BlackJacks)
            {
                BlitzBlackJacks = true;

            }

            if (pBlitzType == SHEnums.BlitzType.BlackQueens)
            {
                BlitzBlackQueens = true;

            }

            if (pBlitzType == SHEnums.BlitzType.RedJacks)
            {
                BlitzRedJacks = true;

            }

            if (pBlitzType == SHEnums.BlitzType.RedQueens)
            {
                BlitzRedQueens = true;

            }

            if (DeclaringBlitz != null)
                DeclaringBlitz(this, new BlitzEventArgs(pBlitzType, this));


            // Maps each blitz type to the label used in the announcement; for example, BlackJacks
            // becomes Black Jacks.
            string pBlitz = string.Empty;
            if (pBlitzType == SHEnums.BlitzType.BlackJacks)
            {
                pBlitz = "Black Jacks";

            }

            if (pBlitzType == SHEnums.BlitzType.BlackQueens)
            {
                pBlitz = "Black Queens";

            }

            if (pBlitzType == SHEnums.BlitzType.RedJacks)
            {
                pBlitz = "Red Jacks";

            }

            if (pBlitzType == SHEnums.BlitzType.RedQueens)
            {
                pBlitz = "Red Queens";

            }

            if (SendingMessage != null)
                SendingMessage(this, new SendMessageEventArgs(Name + " blitzes " + pBlitz, (int)SHEnums.ColorIndicator.Blitz, (int)SHEnums.MessageSoundType.PickerPartner));

            // Under any partner method other than called ace, blitzing the red jacks reveals an
            // opponent or partner as the partner when the external partner card is the jack of
            // diamonds.
            if (!(GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce) && Hand.ExternalPartnerCardKey == (int)SHEnums.Card.JD)
            {
                // Pickers are excluded here: only an Opponent or an already known Partner blitzing
                // can trigger this reveal.
                if (Type == (int)SHEnums.PlayerType.Opponent || Type == (int)SHEnums.PlayerType.Partner)
                {
                    // Both the rule flag and the matching blitz type are required, so blitzing the
                    // other pair reveals nothing.
                    if (GameProperties.AllowRJBlitzFlag && pBlitzType == SHEnums.BlitzType.RedJacks)
                    {
                        SetPartner();
                    }
                }
            }

            // Blitzing the black jacks reveals the partner only when the external partner card is
            // the black jack of spades, still outside called ace.
            if (!(GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce) && Hand.ExternalPartnerCardKey == (int)SHEnums.Card.JS)
            {
                if (Type == (int)SHEnums.PlayerType.Opponent || Type == (int)SHEnums.PlayerType.Partner)
                {
                    if (GameProperties.AllowBJBlitzFlag && pBlitzType == SHEnums.BlitzType.BlackJacks)
                    {
                        SetPartner();
                    }
                }
            }

            // Any non-picker who has not cracked is treated as a likely partner after blitzing.
            // Listeners hear Partner first, then the stored value becomes High, and the hand's
            // HighestPartnerProbability flag blocks further probability changes. Type
            // PickerAndPartner also passes, since only plain Picker is excluded.
            if (!Cracker && Type != (int)SHEnums.PlayerType.Picker)
            {
                DeclarePlayerProbabilityType(SHEnums.PlayerProbabilityType.Partner);
                PartnerProbability = (int)SHEnums.PartnerProbability.High;
                Hand.HighestPartnerProbability = true;
            }
        }

        /// <summary>
        /// Like SetPlayerProbability, except that on Amateur and Professional the stored value is only
        /// changed when the picker is not player Three; the event still fires. Does nothing once
        /// the partner is known or highest probability is set.
        /// </summary>
        public void SetPlayerProbabilityModeOfPlay(SHEnums.PartnerProbability pPartnerProbability, bool pCheckProbability)
        {
            if (Hand.Partner != 0 || Hand.HighestPartnerProbability)
            {
                return;
            }


            // A checked update applies only from Medium; an unchecked one always applies. For
            // example, a stored Low with pCheckProbability true leaves everything unchanged and
            // fires nothing.
            bool pSet = false;
            if (pCheckProbability && PartnerProbability == (int)SHEnums.PartnerProbability.Medium)
            {
                pSet = true;
            }
            if (!pCheckProbability)
            {
                pSet = true;
            }

            if (pSet)
            {
                // Only High maps to a Partner report; Medium and Low both report Opponent.
                SHEnums.PlayerProbabilityType pPlayerProbabilityType = SHEnums.PlayerProbabilityType.Opponent;
                if (pPartnerProbability == SHEnums.PartnerProbability.High)
                {
                    pPlayerProbabilityType = SHEnums.PlayerProbabilityType.Partner;
                }

                DeclarePlayerProbabilityType(pPlayerProbabilityType);

                // Beginner always stores. A mode other than Beginner, Amateur or Professional
                // never stores, although listeners were already told above.
                if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner || ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur || GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Hand.Picker != (int)SHEnums.HandOwner.Player3))
                {
                    PartnerProbability = (int)pPartnerProbability;
                }

            }
        }

        /// <summary>
        /// Unlike the mode-of-play variant, this stores the new level whenever the gate passes. For
        /// example, a checked call with Low on a stored Medium reports Opponent and stores Low. A
        /// second checked call with High is then ignored, because the value is no longer Medium.
        /// </summary>
        public void SetPlayerProbability(SHEnums.PartnerProbability pPartnerProbability, bool pCheckProbability)
        {
            if (Hand.Partner != 0 || Hand.HighestPartnerProbability)
            {
                return;
            }


            bool pSet = false;
            if (pCheckProbability && PartnerProbability == (int)SHEnums.PartnerProbability.Medium)
            {
                pSet = true;
            }
            if (!pCheckProbability)
            {
                pSet = true;
            }

            if (pSet)
            {
                SHEnums.PlayerProbabilityType pPlayerProbabilityType = SHEnums.PlayerProbabilityType.Opponent;
                if (pPartnerProbability == SHEnums.PartnerProbability.High)
                {
                    pPlayerProbabilityType = SHEnums.PlayerProbabilityType.Partner;
                }

                DeclarePlayerProbabilityType(pPlayerProbabilityType);


                PartnerProbability = (int)pPartnerProbability;
            }
        }

        /// <summary>
        /// Suggest mode only reports the card and returns before any stamping, so the card keeps
        /// its previous PlayedPosition and TrickNumber.
        /// </summary>
        public void PlayedCard(Card pCard, bool pPlayer3PlayedCard)
        {
            if (SuggestPlay)
            {
                if (SuggestingCard != null)
                {
                    SuggestingCard(this, new CardEventArgs(pCard));
                }

                return;
            }
            // Stamping happens before PlayingCard, so handlers see the seat and trick already set.
            pCard.PlayedPosition = Position;
            pCard.TrickNumber = Hand.TrickNumber;

            if (PlayingCard != null)
                PlayingCard(this, new CardEventArgs(pCard));

            // A hidden partner playing the external partner card reveals itself through
            // SetPartner.
            if (InternalPartner && pCard.CardKey == Hand.ExternalPartnerCardKey)
            {
                SetPartner();
            }

            // The leader raises LeadingCard after PlayingCard, so listeners get the card first and
            // the lead notice second.
            if (Position == (int)SHEnums.Position.First)
            {
                if (LeadingCard != null)
                {
                    LeadingCard(this, new PlayerEventArgs(this));
                }
            }
        }
        /// <summary>
        /// Numbers the held cards 1, 2, 3 and so on into Player3Position, in Cards order.
        /// GetCardByPosition reads the numbers back; for example, six held cards get slots 1 to 6.
        /// </summary>
        public void RepositionCards()
        {

            int pIndex = 0;

            foreach (Card oCard in Cards)
            {
                pIndex++;

                oCard.Player3Position = pIndex;
            }
        }
        /// <summary>
        /// Plays the card flagged by DeclareInTheHoleCard, so a flagged card must be in hand; with
        /// several, the last in Cards order is used. Unlike PlayedCard, it has no suggest-mode
        /// branch and no partner reveal.
        /// </summary>
        public void PlayedInTheHoleCard()
        {
            Card pCard = null;
            foreach (Card oCard in Cards)
            {
                if (oCard.InTheHoleCard)
                {
                    pCard = oCard;
                }
            }
            pCard.PlayedPosition = Position;
            pCard.TrickNumber = Hand.TrickNumber;
            if (PlayingInTheHoleCard != null)
                PlayingInTheHoleCard(this, new CardEventArgs(pCard));

            if (Position == (int)SHEnums.Position.First)
            {
                if (LeadingCard != null)
                {
                    LeadingCard(this, new PlayerEventArgs(this));
                }
            }
        }

        public void DeclarePartner(Card pCard)
        {
            if (SuggestPlay)
            {
                return;
            }
            // A card still held by player Six (the blind) goes to the picker, who then plays as
            // its own partner.
            if (pCard.PlayerNumber == (int)SHEnums.HandOwner.Player6)
            {
                pCard.PlayerNumber = PlayerNumber;
                Type = (int)SHEnums.PlayerType.PickerAndPartner;
            }

            // Under NoCall, if the picker holds the partner card, the picker also plays as its own
            // partner.
            if (pCard.PlayerNumber == Hand.Picker && GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsNoCall)
            {

                Type = (int)SHEnums.PlayerType.PickerAndPartner;
            }


            // Declaring the SS card means no partner: the picker is marked both its own partner
            // and internal partner. Call-off listeners fire and the message reports going alone.
            if (pCard.CardKey == (int)SHEnums.Card.SS)
            {
                Type = (int)SHEnums.PlayerType.PickerAndPartner;
                InternalPartner = true;

                // In the SS case DeclaringPartner fires first, then DeclaringCallOffPartner;
                // DeclaringGamePartner does not fire.
                if (DeclaringPartner != null)
                    DeclaringPartner(this, new CardEventArgs(pCard));

                if (DeclaringCallOffPartner != null)
                    DeclaringCallOffPartner(this, new PlayerEventArgs(this));



                if (SendingMessage != null)
                    SendingMessage(this, new SendMessageEventArgs(Name + " is going alone", (int)SHEnums.ColorIndicator.Picker, (int)SHEnums.MessageSoundType.PickerPartner));
            }
            else
            {

                // Marks whoever holds the card as hidden partner without changing its Type, which
                // stays Opponent until SetPartner runs. When the blind card was just reassigned
                // above, this indexes the picker itself, so the picker also becomes
                // InternalPartner.
                Players.PlayerList[pCard.PlayerNumber - 1].InternalPartner = true;
                if (DeclaringPartner != null)
                    DeclaringPartner(this, new CardEventArgs(pCard));

                // Game-level listeners receive the card's DisplayName, while the chat message uses
                // its Name.
                if (DeclaringGamePartner != null)
                    DeclaringGamePartner(this, new PartnerEventArgs(this, pCard.DisplayName));

                if (SendingMessage != null)
                SendingMessage(this, new SendMessageEventArgs(Name + " declares " + pCard.Name + " as partner", (int)SHEnums.ColorIndicator.Picker, (int)SHEnums.MessageSoundType.PickerPartner));

            }
        }
        /// <summary>
        /// Suggest mode works in pairs. The first call parks the card with Blind status. The second
        /// resets the first to InPlay and reports both as one suggestion. mDiscard1 must be null
        /// at the start of each pair.
        /// </summary>
        public void BuryCard(Card pCard)
        {
            if (SuggestPlay)
            {
                if (mDiscard1 == null)
                {
                    mDiscard1 = pCard;
                    mDiscard1.Status = (int)SHEnums.CardStatus.Blind;
                    return;
                }
                else
                {
                    mDiscard1.Status = (int)SHEnums.CardStatus.InPlay;
                    if (SuggestingDiscard != null)
                    {
                        SuggestingDiscard(this, new DiscardEventArgs(mDiscard1, pCard));
                    }
                    // Clearing the field starts the next pair. Until a second call arrives, the
                    // first card stays Blind, which BuryPointValue counts.
                    mDiscard1 = null;
                    return;

                }
            }

            // A committed bury marks the card Blind, gives it to this player and files it under
            // trick Seven before listeners are told.
            pCard.Status = (int)SHEnums.CardStatus.Blind;
            pCard.PlayerNumber = PlayerNumber;
            pCard.TrickNumber = (int)SHEnums.TrickNumber.Seven;
            if (DeclaringBuryCard != null)
                DeclaringBuryCard(this, new CardEventArgs(pCard));
        }

        /// <summary>
        /// Takes the two cards at the deck's blind indexes, gives them to this player and puts them
        /// in display slots Seven and Eight, where GetCardByPosition can find them.
        /// </summary>
        public void PositionBlindCards()
        {
            Card pFirstCard = CardUtility.GetCardByIndex(SHGlobals.BLINDKEY1, Deck.Cards);
            pFirstCard.PlayerNumber = PlayerNumber;
            pFirstCard.Player3Position = (int)SHEnums.Player3Position.Seven;
            Card pSecondCard = CardUtility.GetCardByIndex(SHGlobals.BLINDKEY2, Deck.Cards);
            pSecondCard.PlayerNumber = PlayerNumber;
            pSecondCard.Player3Position = (int)SHEnums.Player3Position.Eight;
        }


        /// <summary>
        /// Returns the first held card in display slot pIndex, or null when no held card has it.
        /// </summary>
        public Card GetCardByPosition(int pIndex)
        {
            foreach (Card oCard in Cards)
            {
                if (oCard.Player3Position == pIndex)
                {
                    return oCard;
                }
            }

            return null;
        }

        /// <summary>
        /// Same search on BuriedPosition. It searches Cards, so a card moved to a bury slot is
        /// found only while this player owns it; MoveCardToBury does not change ownership.
        /// </summary>
        public Card GetBuryCardByPosition(int pIndex)
        {
            foreach (Card oCard in Cards)
            {
                if (oCard.BuriedPosition == pIndex)
                {
                    return oCard;
                }
            }

            return null;
        }

        public void MoveCardToBury(Card pCard)
        {
            //We move from the first bury position to the second bury position
            if (GetBuryCardByPosition((int)SHEnums.BuriedPosition.First) == null)
            {
                pCard.BuriedPosition = (int)SHEnums.BuriedPosition.First;
            }
            else
            {
                pCard.BuriedPosition = (int)SHEnums.BuriedPosition.Second;
            }

            // Listeners are told after the slot is assigned, so they can read the card's
            // BuriedPosition.
            if (DeclaringMoveCardToBury != null)
                DeclaringMoveCardToBury(this, new CardEventArgs(pCard));

        }

        /// <summary>
        /// Listeners receive the card before its slot is cleared, and receive null when pIndex
        /// names an empty slot. The slot is reset to None only for a card that was found.
        /// </summary>
        public void UnburyCard(int pIndex)
        {
            Card pCard = GetBuryCardByPosition(pIndex);
            if (DeclaringUnburyCard != null)
                DeclaringUnburyCard(this, new CardEventArgs(pCard));
            if (pCard != null)
                pCard.BuriedPosition = (int)SHEnums.BuriedPosition.None;
        }

        /// <summary>
        /// Only the three jack-of-diamonds methods choose here; any other PartnerMethod returns
        /// null without declaring. Partner picks the card, and this method decides whether to
        /// declare it.
        /// </summary>
        public Card ChoosePartner()
        {

            Card pChosenCard = null;
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsNoCall)
            {
                Partner pPartner = new Partner(this);
                pChosenCard = pPartner.ChoosePartnerNoCall();
                // Under NoCall, a choice still sitting in the blind is not declared itself. The
                // jack of diamonds is declared instead, yet the original choice is returned.
                if (pChosenCard.PlayerNumber == (int)SHEnums.HandOwner.Player6)
                {
                DeclarePartner(CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards));
                }else {
                    DeclarePartner(pChosenCard);
                }

                return pChosenCard;
            }
            else if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsCallUp)
            {
                Partner pPartner = new Partner(this);
                pChosenCard = pPartner.ChoosePartnerCallUp();

                // Reference comparison with the deck's jack-of-diamonds card: only that exact card
                // is declared now, and any other choice is returned undeclared.
                if (pChosenCard == CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards))
                {
                    DeclarePartner(pChosenCard);
                }

                return pChosenCard;

            }
            else if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsComputed)
            {
                Partner pPartner = new Partner(this);
                pChosenCard = pPartner.ChoosePartnerCompute();

                // Computed follows the same rule as CallUp: only the exact jack-of-diamonds card
                // is declared here.
                if (pChosenCard == CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards))
                {
                    DeclarePartner(pChosenCard);
                }

                return pChosenCard;

            }

            return null;
        }

        /// <summary>
        /// Retypes the card to pCardType, flags it as in the hole and orders it as FirstCard.
        /// PlayedInTheHoleCard later finds it by the flag, and PlayLowBias and PlayHighBias reject
        /// flagged results.
        /// </summary>
        public void DeclareInTheHoleCard(Card pCard, SHEnums.CardType pCardType)
        {
            if (SuggestPlay)
            {
                return;
            }
            pCard.Type = (int)pCardType;
            pCard.InTheHoleCard = true;
            pCard.Order = (int)SHEnums.CardOrder.FirstCard;

            if (DeclaringInTheHoleCard != null)
                DeclaringInTheHoleCard(this, new CardEventArgs(pCard));
        }

        /// <summary>
        /// Marks which held cards may be played now, through Player3PlayableCard. Every flag is
        /// cleared first, so each call reflects only the current trick.
        /// </summary>
        public void DeterminePlayableCards()
        {
            //By default set as not a playable card
            foreach (Card pCard in Cards)
            {
                pCard.Player3PlayableCard = false;
            }


            //By default the last card is playable
            if (Hand.TrickNumber == (int)SHEnums.TrickNumber.Six)
            {
                Cards[0].Player3PlayableCard = true;
            }
            //If this player won the last trick then they are leading
            else if (Position == (int)SHEnums.Position.First)
            {
                DetermineLeadPlayableCards();
            }
            else if (Type == (int)SHEnums.PlayerType.Opponent)
            {
                DeterminePlayableCardOpponent();
            }
            else if (Type == (int)SHEnums.PlayerType.Partner)
            {
                DeterminePlayableCardPartner();
            }
            else if (Type == (int)SHEnums.PlayerType.Picker || Type == (int)SHEnums.PlayerType.PickerAndPartner)
            {
                DeterminePlayableCardPicker();
            }
        }

        /// <summary>
        /// An unrevealed partner leading in called ace, while the picker is not the partner, may lead
        /// the called ace or any card outside its suit; other cards of that suit stay blocked. When
        /// the called suit is trump, only the ace itself is marked.
        /// </summary>
        private void DetermineLeadPlayableCards()
        {
            //If they are an internal partner then we need to do additional checks
            if (InternalPartner && Type == (int)SHEnums.PlayerType.Opponent)
            {
                // Hand.Picker != Hand.InternalPartner means the picker did not call itself. When
                // it did, no called-ace restriction applies and every card is marked.
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.Picker != Hand.InternalPartner)
                {
                    foreach (Card pCard in Cards)
                    {
                        if (pCard == Hand.CalledAce)
                        {
                            pCard.Player3PlayableCard = true;
                        }

                        if (pCard.Type != Hand.CalledAceType && Hand.CalledAceType != (int)SHEnums.CardType.Trump)
                        {
                            pCard.Player3PlayableCard = true;
                        }
                    }
                }
                else
                {
                    foreach (Card pCard in Cards)
                    {
                        pCard.Player3PlayableCard = true;
                    }
                }
            }
            else
            {
                foreach (Card pCard in Cards)
                {
                    pCard.Player3PlayableCard = true;
                }
            }

        }

        /// <summary>
        /// Follows the led card's type from the current trick. A player void in that type may throw
        /// anything, except a hidden partner under called ace, who may not throw the called ace
        /// before it is played.
        /// </summary>
        private void DeterminePlayableCardOpponent()
        {
            Card pCardLead = CardUtility.GetCardLead(Hand.TrickNumber, Deck.Cards);
            int pCardCount = CardUtility.GetTypeCount((SHEnums.CardType)pCardLead.Type, Cards);
            if (pCardCount == 0)
            {

                foreach (Card pCard in Cards)
                {
                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.Picker != Hand.InternalPartner)
                    {

                        if (Hand.Picker != Hand.InternalPartner)
                        {
                            if (InternalPartner)
                            {
                                if (Hand.CalledAceBeenPlayed == false)
                                {
                                    if (pCard != Hand.CalledAce)
                                    {
                                        pCard.Player3PlayableCard = true;
                                    }
                                }
                                else
                                {
                                    pCard.Player3PlayableCard = true;
                                }
                            }
                            else
                            {
                                pCard.Player3PlayableCard = true;
                            }
                        }
                        else
                        {
                            pCard.Player3PlayableCard = true;
                        }
                    }
                    else
                    {
                        pCard.Player3PlayableCard = true;
                    }
                }
            }
            else
            {
                // When following, cards of the led type are playable. If the called suit was led
                // and this player is the hidden partner, only the called ace itself is marked.
                foreach (Card pCard in Cards)
                {
                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.Picker != Hand.InternalPartner)
                    {
                        if (Hand.Picker != Hand.InternalPartner)
                        {
                            if (pCardLead.Type == Hand.CalledAceType)
                            {
                                if (InternalPartner)
                                {
                                    if (pCard.Type == pCardLead.Type && pCard == Hand.CalledAce)
                                    {
                                        pCard.Player3PlayableCard = true;
                                    }
                                }
                                else
                                {
                                    if (pCard.Type == pCardLead.Type)
                                    {
                                        pCard.Player3PlayableCard = true;
                                    }
                                }
                            }
                            else
                            {
                                if (pCard.Type == pCardLead.Type)
                                {
                                    pCard.Player3PlayableCard = true;
                                }
                            }
                        }
                        else
                        {
                            if (pCard.Type == pCardLead.Type)
                            {
                                pCard.Player3PlayableCard = true;
                            }
                        }
                    }
                    else
                    {
                        if (pCard.Type == pCardLead.Type)
                        {
                            pCard.Player3PlayableCard = true;
                        }
                    }
                }
            }

            // Counts the marks. Zero marks ends in an exception whose message holds the held count
            // of the led type and the lead card key.
            int pCount = 0;
            foreach (Card pCard in Cards)
            {
                if (pCard.Player3PlayableCard)
                {
                    pCount++;
                }
            }

            if (pCount == 0)
            {
                throw new Exception(pCardCount.ToString() + "  " + pCardLead.CardKey.ToString());
            }
        }

        /// <summary>
        /// Picker's legal cards. A hand made entirely of the called suit may play anything, before
        /// any other rule is checked.
        /// </summary>
        private void DeterminePlayableCardPicker()
        {
            int pCalledAceTypeCount = CardUtility.GetTypeCount((SHEnums.CardType)Hand.CalledAceType, Cards);
            Card pCardLead = CardUtility.GetCardLead(Hand.TrickNumber, Deck.Cards);
            int pCardCount = CardUtility.GetTypeCount((SHEnums.CardType)pCardLead.Type, Cards);
            if (pCalledAceTypeCount == Cards.Count)
            {
                foreach (Card pCard in Cards)
                {
                    pCard.Player3PlayableCard = true;
                }

                return;
            }

            // Void in the led type: cards of other types are free. Under called ace without
            // self-call, called-suit cards need the ace already played, or, with
            // PlayCalledAceSuit, more than one called-suit card held. For example, with the flag
            // on, two called-suit cards held and the ace unplayed, both are marked.
            if (pCardCount == 0)
            {

                foreach (Card pCard in Cards)
                {

                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.Picker != Hand.InternalPartner)
                    {

                        if (Hand.Picker != Hand.InternalPartner)
                        {
                            if (pCard.Type == Hand.CalledAceType)
                            {
                                if (GameProperties.PlayCalledAceSuit)
                                {
                                    if (pCalledAceTypeCount > 1)
                                    {
                                        pCard.Player3PlayableCard = true;
                                    }
                                    else
                                    {
                                        if (Hand.CalledAceBeenPlayed)
                                        {
                                            pCard.Player3PlayableCard = true;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Hand.CalledAceBeenPlayed)
                                    {
                                        pCard.Player3PlayableCard = true;
                                    }
                                }
                            }
                            else
                            {
                                pCard.Player3PlayableCard = true;
                            }
                        }
                        else
                        {
                            pCard.Player3PlayableCard = true;
                        }
                    }
                    else
                    {
                        pCard.Player3PlayableCard = true;
                    }
                }
            }
            else
            {
                // Following suit: every card of the led type is playable, with no called-suit
                // restriction.
                foreach (Card pCard in Cards)
                {
                    if (pCard.Type == pCardLead.Type)
                    {
                        pCard.Player3PlayableCard = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the menu of options only; nothing is declared here. Crack is for a non-partner
        /// opponent. Crackback is for the picker, alone or not, or hidden partner when
        /// pCanCrackBack is set. Each blitz needs the pair in hand, no earlier blitz of it, and the
        /// rule flag.
        /// </summary>
        public BlitzCrackMessage CanHumanPlayerBlitzCrack(bool pCanCrackBack)
        {


            BlitzCrackMessage pBlitzCrackMessage = new BlitzCrackMessage();
            pBlitzCrackMessage.Player = this;

            if (Type == (int)SHEnums.PlayerType.Opponent && InternalPartner == false && GameProperties.AllowCrackFlag)
            {
                pBlitzCrackMessage.Crack = true;
            }


            if (((Type == (int)SHEnums.PlayerType.Picker) || (Type == (int)SHEnums.PlayerType.PickerAndPartner)) & pCanCrackBack && GameProperties.AllowCrackBackFlag)
            {
                pBlitzCrackMessage.Crackback = true;

            }

            if (InternalPartner & pCanCrackBack && GameProperties.AllowCrackBackFlag)
            {
                pBlitzCrackMessage.Crackback = true;
            }

            if (CardUtility.HasBlackJacks(Cards) && BlitzBlackJacks == false && GameProperties.AllowBJBlitzFlag)
            {
                pBlitzCrackMessage.BlitzBlackJacks = true;

            }

            if (CardUtility.HasBlackQueens(Cards) && BlitzBlackQueens == false && GameProperties.AllowBQBlitzFlag)
            {
                pBlitzCrackMessage.BlitzBlackQueens = true;

            }

            if (CardUtility.HasRedJacks(Cards) && BlitzRedJacks == false && GameProperties.AllowRJBlitzFlag)
            {
                pBlitzCrackMessage.BlitzRedJacks = true;

            }

            if (CardUtility.HasRedQueens(Cards) && BlitzRedQueens == false && GameProperties.AllowRQBlitzFlag)
            {
                pBlitzCrackMessage.BlitzRedQueens = true;

            }

            return pBlitzCrackMessage;
        }

        /// <summary>
        /// Rules for a revealed Partner. Void in the led type: anything except the called ace while
        /// it is unplayed under called ace without self-call.
        /// </summary>
        private void DeterminePlayableCardPartner()
        {
            Card pCardLead = CardUtility.GetCardLead(Hand.TrickNumber, Deck.Cards);
            if (CardUtility.GetTypeCount((SHEnums.CardType)pCardLead.Type, Cards) == 0)
            {
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.CalledAceBeenPlayed == false && Hand.Picker != Hand.InternalPartner)
                {

                    foreach (Card pCard in Cards)
                    {
                        if (pCard != Hand.CalledAce)
                        {
                            pCard.Player3PlayableCard = true;
                        }
                    }

                }
                else
                {
                    foreach (Card pCard in Cards)
                    {
                        pCard.Player3PlayableCard = true;
                    }
                }

            }
            else
            {
                // Following: if the called suit is led and the ace is unplayed, only the called
                // ace is marked; otherwise any card of the led type is.
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.Picker != Hand.InternalPartner)
                {
                    if (pCardLead.Type == Hand.CalledAce.Type && Hand.CalledAceBeenPlayed == false)
                    {
                        foreach (Card pCard in Cards)
                        {
                            if (pCard == Hand.CalledAce)
                            {
                                pCard.Player3PlayableCard = true;
                            }
                        }
                    }
                    else
                    {
                        foreach (Card pCard in Cards)
                        {
                            if (pCard.Type == pCardLead.Type)
                            {
                                pCard.Player3PlayableCard = true;
                            }
                        }
                    }
                }
                else
                {
                    foreach (Card pCard in Cards)
                    {
                        if (pCard.Type == pCardLead.Type)
                        {
                            pCard.Player3PlayableCard = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Suggest mode does nothing.
        /// </summary>
        public void CallOffPartner()
        {
            if (SuggestPlay)
            {
                return;
            }

            // Under the jack-of-diamonds CallUp and NoCall methods, every player's InternalPartner
            // is cleared and the call-off is announced.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsCallUp || GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsNoCall)
            {
                foreach (Player p in Players.PlayerList)
                {
                    if (p.InternalPartner)
                    {
                        p.InternalPartner = false;
                    }
                }

                if (SendingMessage != null)
                    SendingMessage(this, new SendMessageEventArgs(Name + " calls off the partner", (int)SHEnums.ColorIndicator.Picker, (int)SHEnums.MessageSoundType.PickerPartner));
            }

            // Every method then declares the SS card. Through DeclarePartner this makes this
            // player PickerAndPartner and sets its InternalPartner again, even after the loop
            // above cleared it.
            DeclarePartner(CardUtility.GetCard(SHEnums.Card.SS, Deck.Cards));

        }

        /// <summary>
        /// Only raises the event. Callers set PartnerProbability themselves, after this call.
        /// </summary>
        public void DeclarePlayerProbabilityType(SHEnums.PlayerProbabilityType pPlayerProbabilityType)
        {
            if (DeclaringPlayerProbability != null)
                DeclaringPlayerProbability(this, new PlayerProbabilityTypeArgs(this, pPlayerProbabilityType));
        }

        /// <summary>
        /// A crackback by the hidden partner reveals it. Any other crack by an opponent marks
        /// the cracker as a likely opponent with Low probability.
        /// </summary>
        public void Cracked(SHEnums.CrackType pCrackType)
        {
            // Cracker is set before any event, so listeners and any later Blitz see this player as
            // a cracker.
            Cracker = true;

            if (DeclaringCrack != null)
                DeclaringCrack(this, new CrackEventArgs(this, pCrackType));

            string pWord = " cracks";

            if (pCrackType == SHEnums.CrackType.CrackBack)
                pWord = " cracks back";

            if (SendingMessage != null)
                SendingMessage(this, new SendMessageEventArgs(Name + pWord, (int)SHEnums.ColorIndicator.Crack, (int)SHEnums.MessageSoundType.PickerPartner));

            // A hidden partner making a plain crack takes the else path and, still typed Opponent,
            // is marked Low like any opponent. A picker cracking changes no probability.
            if (InternalPartner && pCrackType == SHEnums.CrackType.CrackBack)
            {
                SetPartner();
            }
            else
            {
                if (Type == (int)SHEnums.PlayerType.Opponent)
                {
                    DeclarePlayerProbabilityType(SHEnums.PlayerProbabilityType.Opponent);
                    PartnerProbability = (int)SHEnums.PartnerProbability.Low;
                }
            }

        }

        /// <summary>
        /// Reveals this player: an Opponent becomes Partner, and other types keep theirs.
        /// SettingPartner always fires; SettingGamePartner fires only while Hand.Playing is false.
        /// </summary>
        private void SetPartner()
        {
            if (Type == (int)SHEnums.PlayerType.Opponent)
            {
                Type = (int)SHEnums.PlayerType.Partner;

            }

            if (SettingPartner != null)
            {
                SettingPartner(this, new PlayerEventArgs(this));
            }

            if (Hand.Playing == false)
            {
                if (SettingGamePartner != null)
                {
                    SettingGamePartner(this, new PlayerEventArgs(this));
                }
            }
        }
        /// <summary>
        /// Picks a low card to throw. All trump plays the lowest trump. Under called ace a pointless
        /// called-suit card goes first. Then a lone suit card worth under 4 points, then suit cards
        /// from the fixed low-to-high list, then a low trump if it is safe, then tens and aces
        /// last.
        /// </summary>
        public Card PlayLowSuit()
        {

            // This is an easy decision as they can only follow suit
            Card pCard = null;
            // An all-trump hand has no plain card to throw, so the lowest trump is played.
            if (TrumpCount == Cards.Count)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            }
            // Under called ace, with a plain called suit and no self-call, the lowest called-suit
            // card goes first when it is worth no points.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.CalledAceType != (int)SHEnums.CardType.Trump && Hand.Picker != Hand.InternalPartner)
            {
                Card pCalledAceType = CardUtility.GetLowestCard((SHEnums.CardType)Hand.CalledAceType, Cards);
                if (pCalledAceType != null)
                {
                    if (pCalledAceType.PointValue == 0)
                    {
                        return pCalledAceType;
                    }
                }
            }
            // Play Suit if I have only 1 card
            if (HeartCount == 1)
            {
                // GetHighestCard of a one-card type is that card, so this simply fetches the
                // singleton.
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }

            if (SpadeCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }

            if (SuitCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }
            // Keys are tried one by one and the first held card is returned, so a card is thrown
            // only when every earlier key is absent.
            pCard = CardUtility.GetCard(SHEnums.Card.SS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.SX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.SH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.ES, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.EX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.EH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.NS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.NX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.NH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.NS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.KX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.KH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.KS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            // Make sure I don't have lower trump with points to play
            bool pFound = true;
            // pFound turns false when two or more trump are held and the highest one's key is
            // below 7. No trump is then thrown, and the later lists decide.
            Card pLowTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            if (pLowTrump != null)
            {
                Card pHighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Cards);
                if (pLowTrump != pHighTrump)
                {
                    if (pHighTrump.CardKey < 7)
                    {
                        pFound = false;
                    }
                }
            }
            if (pLowTrump != null && pFound)
            {
                Card pPickerAce1 = null;
                Card pPickerAce2 = null;
                Card pPickerAce3 = null;
                Card pPickerAce4 = null;
                // The top-ranked cards come from the picker's ranking for pickers and from the
                // general ranking for everyone else.
                if (Type == (int)SHEnums.PlayerType.Picker || Type == (int)SHEnums.PlayerType.PickerAndPartner)
                {
                    pPickerAce1 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.First);
                    pPickerAce2 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.Second);
                    pPickerAce3 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.Third);
                    pPickerAce4 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.Fourth);
                }
                else
                {
                    pPickerAce1 = Hand.GetCardByRank((int)SHEnums.CardRank.First);
                    pPickerAce2 = Hand.GetCardByRank((int)SHEnums.CardRank.Second);
                    pPickerAce3 = Hand.GetCardByRank((int)SHEnums.CardRank.Third);
                    pPickerAce4 = Hand.GetCardByRank((int)SHEnums.CardRank.Fourth);
                }
                List<Card> pTrickCards = Deck.GetTrickCards(Hand.TrickNumber);
                int pTrickTrump = CardUtility.GetTypeCount(SHEnums.CardType.Trump, pTrickCards);

                // Held trump plus trump already in this trick must not total 15, and the low trump
                // may not be AT or TT.
                if ((TrumpCount + pTrickTrump) != 15)
                {
                    if (pLowTrump.CardKey != (int)SHEnums.Card.AT && pLowTrump.CardKey != (int)SHEnums.Card.TT)
                    {
                        // Because && binds tighter than ||, the low trump passes when it is none
                        // of the top three ranked cards and is either not the fourth or the only
                        // trump held. For example, a lone trump ranked fourth passes, while a card
                        // ranked first to third never does.
                        if (pLowTrump.CardKey != pPickerAce1.CardKey && pLowTrump.CardKey != pPickerAce2.CardKey && pLowTrump.CardKey != pPickerAce3.CardKey && pLowTrump.CardKey != pPickerAce4.CardKey || (TrumpCount <= 1))
                        {
                            if (pLowTrump.CardKey != pPickerAce1.CardKey && pLowTrump.CardKey != pPickerAce2.CardKey && pLowTrump.CardKey != pPickerAce3.CardKey || (TrumpCount <= 0))
                            {
                                return pLowTrump;
                            }
                        }
                    }
                }

            }

            // Tried in the order TX, TH, TS, AS, AX, AH; null when none is held.
            pCard = CardUtility.GetCard(SHEnums.Card.TX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.TH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.TS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.AS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.AX, Cards);
            if (pCard != null)
            {

                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.AH, Cards);
            if (pCard != null)
            {
                return pCard;
            }
            return null;
        }

        /// <summary>
        /// Called-ace variant of PlayLowSuit. Card lookups go through GetCard, which filters by
        /// this player's called-ace role and pPlayType. pCardKey is the reference for choosing the
        /// next higher trump.
        /// </summary>
        public Card PlayLowSuitCA(SHEnums.PlayType pPlayType, int pCardKey)
        {

            // This is an easy decision as they can only follow suit
            Card pCard = null;
            if (TrumpCount == Cards.Count)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            }
            // No playable plain card: without trump, the lowest called-suit card goes. With trump,
            // the next trump above pCardKey goes, or the lowest trump if none is higher.
            if (GetPlayableSuitCount(pPlayType) == 0)
            {
                if (TrumpCount == 0)
                {
                    return CardUtility.GetLowestCard((SHEnums.CardType)Hand.CalledAceType, Cards);
                }
                else
                {
                    Card pNextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Cards, pCardKey);
                    if (pNextHighest == null)
                    {
                        return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
                    }
                    else
                    {
                        return pNextHighest;
                    }
                }

            }

            // Play Suit if I have only 1 card
            if (HeartCount == 1 && Hand.CalledAceType != (int)SHEnums.CardType.Hearts)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }

            if (SpadeCount == 1 && Hand.CalledAceType != (int)SHEnums.CardType.Spades)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }

            if (SuitCount == 1 && Hand.CalledAceType != (int)SHEnums.CardType.Suit)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }

            // Each GetCard call returns null for a card the called-ace rules forbid, letting the
            // list move on to the next key.
            pCard = GetCard(SHEnums.Card.SS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.SX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.SH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.ES, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.EX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.EH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            // Make sure I don't have lower trump with points to play
            bool pFound = true;
            Card pLowTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            if (pLowTrump != null)
            {
                Card pHighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Cards);
                if (pLowTrump != pHighTrump)
                {
                    if (pHighTrump.CardKey < 7)
                    {
                        pFound = false;
                    }
                }
            }
            // Same trump gate as PlayLowSuit, but only the top three ranked cards are protected,
            // and there is no lone-trump allowance.
            if (pLowTrump != null && pFound)
            {
                Card pPickerAce1 = null;
                Card pPickerAce2 = null;
                Card pPickerAce3 = null;
                if (Type == (int)SHEnums.PlayerType.Picker || Type == (int)SHEnums.PlayerType.PickerAndPartner)
                {
                    pPickerAce1 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.First);
                    pPickerAce2 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.Second);
                    pPickerAce3 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.Third);
                }
                else
                {
                    pPickerAce1 = Hand.GetCardByRank((int)SHEnums.CardRank.First);
                    pPickerAce2 = Hand.GetCardByRank((int)SHEnums.CardRank.Second);
                    pPickerAce3 = Hand.GetCardByRank((int)SHEnums.CardRank.Third);
                }
                List<Card> pTrickCards = Deck.GetTrickCards(Hand.TrickNumber);
                int pTrickTrump = CardUtility.GetTypeCount(SHEnums.CardType.Trump, pTrickCards);

                if ((TrumpCount + pTrickTrump) != 15)
                {
                    if (pLowTrump.CardKey != (int)SHEnums.Card.AT && pLowTrump.CardKey != (int)SHEnums.Card.TT)
                    {
                        if (pLowTrump.CardKey != pPickerAce1.CardKey && pLowTrump.CardKey != pPickerAce2.CardKey && pLowTrump.CardKey != pPickerAce3.CardKey)
                        {
                            return pLowTrump;
                        }
                    }
                }

            }

            pCard = GetCard(SHEnums.Card.TX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.TH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.TS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.AS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.AX, pPlayType);
            if (pCard != null)
            {

                return pCard;
            }

            pCard = GetCard(SHEnums.Card.AH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }
            return null;
        }

        /// <summary>
        /// Lead version. With no playable suit under called ace, a called ace worth ten leads the
        /// highest of that suit; otherwise it leads the lowest, as the inline comments explain.
        /// </summary>
        public Card LeadLowSuitCA(SHEnums.PlayType pPlayType)
        {

            // This is an easy decision as they can only follow suit
            Card pCard = null;
            if (TrumpCount == Cards.Count)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            }

            // Returns early only under called ace with a plain called suit and no self-call.
            // Otherwise the lists below run even when no plain suit is playable.
            if (GetPlayableSuitCount(pPlayType) == 0)
            {
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.CalledAceType != (int)SHEnums.CardType.Trump && Hand.Picker != Hand.InternalPartner)
                {
                    if (Hand.CalledAce.PointValue == (int)SHEnums.CardPoint.Ten)
                    {
                        // Play Hight So Next Guy Cannot Play Off
                        return CardUtility.GetHighestCard(Hand.CalledAceType, Cards);
                    }
                    else
                    {
                        // Play Jack or Ace first so next guy can play off
                        return CardUtility.GetLowestCard((SHEnums.CardType)Hand.CalledAceType, Cards);
                    }
                }
            }
            

            // Play Suit if I have only 1 card
            if (HeartCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }

            if (SpadeCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }

            if (SuitCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Cards);
                if (pCard.PointValue < 4)
                {
                    return pCard;
                }
            }

            pCard = GetCard(SHEnums.Card.SS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.SX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.SH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.ES, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.EX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.EH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            // Make sure I don't have lower trump with points to play
            bool pFound = true;
            Card pLowTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            if (pLowTrump != null)
            {
                Card pHighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Cards);
                if (pLowTrump != pHighTrump)
                {
                    if (pHighTrump.CardKey < 7)
                    {
                        pFound = false;
                    }
                }
            }
            if (pLowTrump != null && pFound)
            {
                Card pPickerAce1 = null;
                Card pPickerAce2 = null;
                Card pPickerAce3 = null;
                if (Type == (int)SHEnums.PlayerType.Picker || Type == (int)SHEnums.PlayerType.PickerAndPartner)
                {
                    pPickerAce1 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.First);
                    pPickerAce2 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.Second);
                    pPickerAce3 = Hand.GetCardByRankPicker((int)SHEnums.CardRank.Third);
                }
                else
                {
                    pPickerAce1 = Hand.GetCardByRank((int)SHEnums.CardRank.First);
                    pPickerAce2 = Hand.GetCardByRank((int)SHEnums.CardRank.Second);
                    pPickerAce3 = Hand.GetCardByRank((int)SHEnums.CardRank.Third);
                }
                List<Card> pTrickCards = Deck.GetTrickCards(Hand.TrickNumber);
                int pTrickTrump = CardUtility.GetTypeCount(SHEnums.CardType.Trump, pTrickCards);

                if ((TrumpCount + pTrickTrump) != 15)
                {
                    if (pLowTrump.CardKey != (int)SHEnums.Card.AT && pLowTrump.CardKey != (int)SHEnums.Card.TT)
                    {
                        if (pLowTrump.CardKey != pPickerAce1.CardKey && pLowTrump.CardKey != pPickerAce2.CardKey && pLowTrump.CardKey != pPickerAce3.CardKey)
                        {
                            return pLowTrump;
                        }
                    }
                }

            }

            pCard = GetCard(SHEnums.Card.TX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.TH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.TS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.AS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.AX, pPlayType);
            if (pCard != null)
            {

                return pCard;
            }

            pCard = GetCard(SHEnums.Card.AH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }
            return null;
        }

        /// <summary>
        /// Throws the most valuable card. An all-trump hand uses PlayAceTen, but when that card is
        /// the top card and exactly two trump remain, the other trump is played instead.
        /// </summary>
        public Card PlayHighSuit()
        {
            //If more trump then we will short circult for no trump hands of course
            Card pCard = null;
            if (TrumpCount == Cards.Count)
            {
                Card pHighest = PlayAceTen();
                if (CardUtility.IsHighestCard(pHighest) && TrumpCount == 2)
                {
                    return CardUtility.GetCardNotEqualThisCard(pHighest.CardKey, Cards);
                }

                return pHighest;
            }

            // A lone plain card worth exactly 10 is played first, checked in Hearts, Suit, Spades
            // order.
            if (HeartCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Cards);
                if (pCard.PointValue == 10)
                {
                    return pCard;
                }
            }

            if (SuitCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Cards);
                if (pCard.PointValue == 10)
                {
                    return pCard;
                }
            }

            //Spades
            if (SpadeCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Cards);
                if (pCard.PointValue == 10)
                {
                    return pCard;
                }
            }

            // Then the fixed list is tried: the A keys, the T keys and the K keys, then the S, E
            // and N keys. Null is returned when nothing matches.
            pCard = CardUtility.GetCard(SHEnums.Card.AX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.AH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.AS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.TX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.TH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.TS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.KX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.KH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.KS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.SX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.SH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.SS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.EX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.EH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.ES, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.NX, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.NH, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = CardUtility.GetCard(SHEnums.Card.NS, Cards);
            if (pCard != null)
            {
                return pCard;
            }

            return null;

        }

        /// <summary>
        /// Filters a held card by called-ace role. The picker may use any card outside the called
        /// suit, and a called-suit card when holding more than one or after the ace is played. The
        /// hidden partner may lead the called suit only after the ace is out, and may play anything
        /// but the called ace. A picker who called itself takes the picker branch. Anyone who is
        /// neither Hand.Picker nor Hand.InternalPartner gets null for every key.
        /// </summary>
        private Card GetCard(SHEnums.Card pCardKey, SHEnums.PlayType pPlayType)
        {
            Card pCard = CardUtility.GetCard(pCardKey, Cards);
            if (pCard != null)
            {
                // Don't play called out ace if you are the picker unless the suit doesn't fit
                if (PlayerNumber == Hand.Picker)
                {
                    if (Hand.CalledAceType != pCard.Type)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (CardUtility.GetTypeCount((SHEnums.CardType)Hand.CalledAceType, Cards) > 1)
                        {
                            return pCard;
                        }
                        else
                        {
                            if (Hand.CalledAceBeenPlayed == true)
                            {
                                return pCard;
                            }
                        }
                    }
                }
                // Do play the ace on the suit if it helps your partner and you're not the picker
                else if (PlayerNumber == Hand.InternalPartner)
                {
                    if (pPlayType == SHEnums.PlayType.Lead)
                    {
                        if (Hand.CalledAceType == pCard.Type)
                        {
                            if (Hand.CalledAceBeenPlayed == true)
                            {
                                return pCard;
                            }

                        }
                        else
                        {
                            return pCard;
                        }
                    }

                    if (pPlayType == SHEnums.PlayType.Play)
                    {
                        if (Hand.CalledAce != pCard)
                        {
                            return pCard;
                        }
                    }

                }

            }

            return null;
        }

        /// <summary>
        /// Called-ace version of PlayHighSuit. An all-trump hand plays PlayAceTen directly, without
        /// the two-trump adjustment.
        /// </summary>
        public Card PlayHighSuitCA(SHEnums.PlayType pPlayType)
        {
            //If more trump then we will short circult for no trump hands of course
            Card pCard = null;
            if (TrumpCount == Cards.Count)
            {
                return PlayAceTen();
            }

            // No playable plain card: the lowest called-suit card when holding no trump, else the
            // lowest trump.
            if (GetPlayableSuitCount(pPlayType) == 0)
            {
                if (TrumpCount == 0)
                {
                    return CardUtility.GetLowestCard((SHEnums.CardType)Hand.CalledAceType, Cards);
                }
                else
                {
                    return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
                }
            }
            // Singletons worth 10 are played only when they are outside the called suit.
            if (HeartCount == 1)
            {
                if (Hand.CalledAceType != (int)SHEnums.CardType.Hearts)
                {
                    pCard = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Cards);
                    if (pCard.PointValue == 10)
                    {
                        return pCard;
                    }
                }
            }

            if (SuitCount == 1)
            {
                if (Hand.CalledAceType != (int)SHEnums.CardType.Suit)
                {
                    pCard = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Cards);
                    if (pCard.PointValue == 10)
                    {
                        return pCard;
                    }
                }
            }

            //Spades
            if (SpadeCount == 1)
            {
                if (Hand.CalledAceType != (int)SHEnums.CardType.Spades)
                {
                    pCard = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Cards);
                    if (pCard.PointValue == 10)
                    {
                        return pCard;
                    }
                }
            }

            // The descending list matches PlayHighSuit, but through GetCard, so called-ace
            // restrictions can skip keys.
            pCard = GetCard(SHEnums.Card.AX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.AH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.AS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.TX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.TH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.TS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.KS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.SX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.SH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.SS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.EX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.EH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.ES, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NX, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NH, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            pCard = GetCard(SHEnums.Card.NS, pPlayType);
            if (pCard != null)
            {
                return pCard;
            }

            return null;

        }

        /// <summary>
        /// Chooses a middling trump by bias and trick. The first pass tries the four jacks, Low
        /// bias from JD to JC and High bias from JC to JD, skipping the external partner card. A
        /// hidden partner may use any jack, but others never their highest trump. Later passes
        /// depend on bias and on TrickNumber being above Three or below Four. Returns null when no
        /// branch finds a card.
        /// </summary>
        private Card PlayMediumCard(int pBias, SHEnums.PlayType pPickerPlayType)
        {

            Card pCard = null;
            Card pHighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Cards);
            if (pBias == (int)SHEnums.Bias.Low)
            {
                // Jack Of Diamonds
                pCard = CardUtility.GetCard(SHEnums.Card.JD, Cards);
                if (pCard != null && pCard.CardKey != Hand.ExternalPartnerCardKey)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Hearts
                pCard = CardUtility.GetCard(SHEnums.Card.JH, Cards);
                if (pCard != null && pCard.CardKey != Hand.ExternalPartnerCardKey)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Spades
                pCard = CardUtility.GetCard(SHEnums.Card.JS, Cards);
                if (pCard != null && pCard.CardKey != Hand.ExternalPartnerCardKey)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Clubs
                pCard = CardUtility.GetCard(SHEnums.Card.JC, Cards);
                if (pCard != null && pCard.CardKey != Hand.ExternalPartnerCardKey)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }
            }
            else
            {
                // Jack Of Clubs
                pCard = CardUtility.GetCard(SHEnums.Card.JC, Cards);
                if (pCard != null && pCard.CardKey != Hand.ExternalPartnerCardKey)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Spades
                pCard = CardUtility.GetCard(SHEnums.Card.JS, Cards);
                if (pCard != null && pCard.CardKey != Hand.ExternalPartnerCardKey)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Hearts
                pCard = CardUtility.GetCard(SHEnums.Card.JH, Cards);
                if (pCard != null && pCard.CardKey != Hand.ExternalPartnerCardKey)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Diamonds
                pCard = CardUtility.GetCard(SHEnums.Card.JD, Cards);
                if (pCard != null && pCard.CardKey != Hand.ExternalPartnerCardKey)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }
            }

            // Late in the hand, Low bias retries the jacks without excluding the partner card. It
            // then falls back to the lowest trump, passed through GetLowAceTen when playing rather
            // than leading.
            if (pBias == (int)SHEnums.Bias.Low && Hand.TrickNumber > (int)SHEnums.TrickNumber.Three)
            {
                // Jack Of Diamonds
                pCard = CardUtility.GetCard(SHEnums.Card.JD, Cards);
                if (pCard != null)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Hearts
                pCard = CardUtility.GetCard(SHEnums.Card.JH, Cards);
                if (pCard != null)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Spades
                pCard = CardUtility.GetCard(SHEnums.Card.JS, Cards);
                if (pCard != null)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                // Jack Of Clubs
                pCard = CardUtility.GetCard(SHEnums.Card.JC, Cards);
                if (pCard != null)
                {
                    if (InternalPartner)
                    {
                        return pCard;
                    }
                    else
                    {
                        if (pHighTrump.CardKey != pCard.CardKey)
                        {
                            return pCard;
                        }
                    }
                }

                if (pPickerPlayType == SHEnums.PlayType.Play)
                {
                    // Try to play A or Ten of trump last
                    pCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
                    if (pCard != null)
                    {
                        return GetLowAceTen(pCard);
                    }
                    return null;
                }

                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            }
            else if (pBias == (int)SHEnums.Bias.Low && Hand.TrickNumber < (int)SHEnums.TrickNumber.Four)
            {
                // Early in the hand with Low bias, a play uses GetLowAceTen on the lowest trump. A
                // lead uses the lowest trump unless it is AT or TT; then it uses the next trump
                // above AT, or null if there is none.
                if (pPickerPlayType == SHEnums.PlayType.Play)
                {
                    // Try to play A or Ten of trump last
                    pCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
                    if (pCard != null)
                    {
                        return GetLowAceTen(pCard);
                    }

                    return null;

                }
                else
                {

                    Card pPlay = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
                    if (pPlay == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (pPlay.CardKey == (int)SHEnums.Card.AT || pPlay.CardKey == (int)SHEnums.Card.TT)
                        {
                            pPlay = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Cards, (int)SHEnums.Card.AT);
                            if (pPlay == null)
                            {
                                return null;
                            }
                        }

                        return pPlay;
                    }

                }
            }

            else if (pBias == (int)SHEnums.Bias.High)
            {

                // Late in the hand with High bias: jacks from JC down to JD, then the next trump
                // above JC, each subject to the highest-trump rule, then the lowest trump as
                // above.
                if (Hand.TrickNumber > (int)SHEnums.TrickNumber.Three)
                {
                    // Jack Of Clubs
                    pCard = CardUtility.GetCard(SHEnums.Card.JC, Cards);
                    if (pCard != null)
                    {
                        if (InternalPartner)
                        {
                            return pCard;
                        }
                        else
                        {
                            if (pHighTrump.CardKey != pCard.CardKey)
                            {
                                return pCard;
                            }
                        }
                    }

                    // Jack Of Spades
                    pCard = CardUtility.GetCard(SHEnums.Card.JS, Cards);
                    if (pCard != null)
                    {
                        if (InternalPartner)
                        {
                            return pCard;
                        }
                        else
                        {
                            if (pHighTrump.CardKey != pCard.CardKey)
                            {
                                return pCard;
                            }
                        }
                    }

                    // Jack Of Hearts
                    pCard = CardUtility.GetCard(SHEnums.Card.JH, Cards);
                    if (pCard != null)
                    {
                        if (InternalPartner)
                        {
                            return pCard;
                        }
                        else
                        {
                            if (pHighTrump.CardKey != pCard.CardKey)
                            {
                                return pCard;
                            }
                        }
                    }

                    // Jack Of Diamonds
                    pCard = CardUtility.GetCard(SHEnums.Card.JD, Cards);
                    if (pCard != null)
                    {
                        if (InternalPartner)
                        {
                            return pCard;
                        }
                        else
                        {
                            if (pHighTrump.CardKey != pCard.CardKey)
                            {
                                return pCard;
                            }
                        }
                    }

                    // Play Five
                    pCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Cards, (int)SHEnums.Card.JC);
                    if (pCard != null)
                    {
                        if (InternalPartner)
                        {
                            return pCard;
                        }
                        else
                        {
                            if (pHighTrump.CardKey != pCard.CardKey)
                            {
                                return pCard;
                            }
                        }
                    }




                    if (pPickerPlayType == SHEnums.PlayType.Play)
                    {
                        // Try to play A or Ten of trump last
                        pCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
                        if (pCard != null)
                        {
                            return GetLowAceTen(pCard);
                        }
                        return null;
                    }

                    return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);

                }
                else if (Hand.TrickNumber < (int)SHEnums.TrickNumber.Four)
                {

                    // Play Five So Partner Doesn't Blast Out A Ten
                    pCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Cards, (int)SHEnums.Card.JC);
                    if (pCard != null)
                    {
                        // The card above JC is used only if a still higher trump is held, so it is
                        // never this player's top trump.
                        if (CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Cards, pCard.CardKey) != null)
                        {
                            return pCard;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Tries Low bias, then High, rejecting any result flagged InTheHoleCard. If both fail, a
        /// trick already worth more than 13 points takes the highest trump; otherwise a plain card
        /// is chosen. For example, a trick worth 14 points returns the highest trump.
        /// </summary>
        public Card PlayLowBias(SHEnums.PlayType pPlayType)
        {
            Card pCard = PlayMediumCard((int)SHEnums.Bias.Low, pPlayType);
            if (pCard != null && pCard.InTheHoleCard == false)
            {
                return pCard;
            }
            else
            {
                pCard = PlayMediumCard((int)SHEnums.Bias.High, pPlayType);
                if (pCard != null && pCard.InTheHoleCard == false)
                {
                    return pCard;
                }
                else
                {
                    if (CardUtility.GetPointValue(Deck.GetTrickCards(Hand.TrickNumber)) > 13)
                    {
                        return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Cards);
                    }
                    else
                    {

                        if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.Picker != Hand.InternalPartner)
                        {
                            return DetermineCASuitToPlay(pPlayType);
                        }
                        else
                        {
                            return PlayLowSuit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of PlayLowBias with High tried first, then Low. When both fail, it picks a plain
        /// card through DetermineCASuitToPlay under called ace without self-call, or through
        /// PlayLowSuit otherwise.
        /// </summary>
        public Card PlayHighBias(SHEnums.PlayType pPlayType)
        {
            Card pCard = PlayMediumCard((int)SHEnums.Bias.High, pPlayType);
            if (pCard != null && pCard.InTheHoleCard == false)
            {
                return pCard;
            }
            else
            {
                pCard = PlayMediumCard((int)SHEnums.Bias.Low, pPlayType);
                if (pCard != null && pCard.InTheHoleCard == false)
                {
                    return pCard;
                }
                else
                {
                    if (CardUtility.GetPointValue(Deck.GetTrickCards(Hand.TrickNumber)) > 13)
                    {
                        pCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Cards);
                        if (pCard == null)
                        {
                            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.Picker != Hand.InternalPartner)
                            {
                                return DetermineCASuitToPlay(pPlayType);
                            }
                            else
                            {
                                return PlayLowSuit();
                            }
                        }
                    }

                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Hand.Picker != Hand.InternalPartner)
                    {
                        return DetermineCASuitToPlay(pPlayType);
                    }
                    else
                    {
                        return PlayLowSuit();
                    }
                }
            }
        }

        /// <summary>
        /// With at least one playable plain card it throws through PlayLowSuit, not the CA variant;
        /// otherwise it plays the lowest trump.
        /// </summary>
        private Card DetermineCASuitToPlay(SHEnums.PlayType pPlayType)
        {
            
            int pCount = GetPlayableSuitCount(pPlayType);
            if(pCount > 0){
                return PlayLowSuit();
            }else{
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            }
        }

        /// <summary>
        /// Counts the plain cards that may be played now under called ace. Once the ace is out, all
        /// plain cards count. A play with PlayCalledAceSuit and more than one called-suit card also
        /// counts them all.
        /// </summary>
        public int GetPlayableSuitCount(SHEnums.PlayType pPlayType)
        {
            int pCount = 0;
            if (Hand.CalledAceBeenPlayed)
            {
                return SuitCount + SpadeCount + HeartCount;
            }

            if (pPlayType == SHEnums.PlayType.Play && GameProperties.PlayCalledAceSuit)
            {
                if (CardUtility.GetTypeCount((SHEnums.CardType)Hand.CalledAceType, Cards) > 1)
                {
                    return HeartCount + SuitCount + SpadeCount;
                }
            }

            // An Opponent's play counts every plain card, minus one when it holds the called ace.
            if (pPlayType == SHEnums.PlayType.Play && Type == (int)SHEnums.PlayerType.Opponent)
            {
                if (CardUtility.GetCard(Hand.CalledAce.CardKey, Cards) == null)
                {
                    return SpadeCount + SuitCount + HeartCount;
                }
                else
                {
                    return SpadeCount + SuitCount + HeartCount - 1;
                }
            }

            // Otherwise only the types other than the called suit count, and a trump called type
            // gives 0. For example, with Hearts called, holding two Suit, one Spades and three
            // Hearts on a lead gives 3.
            if (Hand.CalledAceType == (int)SHEnums.CardType.Hearts)
            {
                pCount = SuitCount + SpadeCount;
            }

            if (Hand.CalledAceType == (int)SHEnums.CardType.Suit)
            {
                pCount = HeartCount + SpadeCount;
            }

            if (Hand.CalledAceType == (int)SHEnums.CardType.Spades)
            {
                pCount = HeartCount + SuitCount;
            }

            return pCount;
        }

        /// <summary>
        /// Compares the card's key with the numeric value of CardPoint.Ten. Above it, AT, then TT,
        /// then KT is returned if held, else pRow. Equal to it, AT is returned if held, else pRow.
        /// Below it, pRow itself is returned.
        /// </summary>
        public Card GetLowAceTen(Card pRow)
        {

            if (pRow.CardKey > (int)SHEnums.CardPoint.Ten)
            {

                Card pCard = CardUtility.GetCard(SHEnums.Card.AT, Cards);
                if (pCard != null)
                {
                    return pCard;
                }

                pCard = CardUtility.GetCard(SHEnums.Card.TT, Cards);
                if (pCard != null)
                {
                    return pCard;
                }

                pCard = CardUtility.GetCard(SHEnums.Card.KT, Cards);
                if (pCard != null)
                {
                    return pCard;
                }

                return pRow;
            }
            else
            {
                if (pRow.CardKey == (int)SHEnums.CardPoint.Ten)
                {
                    Card pCard = CardUtility.GetCard(SHEnums.Card.AT, Cards);
                    if (pCard != null)
                    {
                        return pCard;
                    }

                }

                return pRow;

            }
        }

        /// <summary>
        /// Checks the cards in bury slots First and Second against the hand, which still includes
        /// them because assigning a bury slot changes no ownership. Returns an empty string when
        /// the bury is allowed, else the fixed message; both slots must be filled. The rules are
        /// chosen by trump count and ace count.
        /// </summary>
        public string ValidateBury()
        {
            Card pBuryCard1 = GetBuryCardByPosition((int)SHEnums.BuriedPosition.First);
            Card pBuryCard2 = GetBuryCardByPosition((int)SHEnums.BuriedPosition.Second);

            // A picker who is its own partner may bury anything.
            if(Type == (int)SHEnums.PlayerType.PickerAndPartner){

                return string.Empty;
            }

            // Eight trump, or seven trump with one ace, allow any bury.
            if (TrumpCount == 8)
            {
                return string.Empty;
            }
            if (TrumpCount == 7 && CardUtility.GetAcesCount(Cards) == 1)
            {
                return string.Empty;
            }

            // Seven trump otherwise: both buried cards must be trump.
            if (TrumpCount == 7)
            {
                if (pBuryCard1.Type != (int)SHEnums.CardType.Trump || pBuryCard2.Type != (int)SHEnums.CardType.Trump)
                {
                    return "It is illegal to discard 1 or more of the cards that you buried";
                }
                else
                {
                    return string.Empty;
                }

            }
            if (TrumpCount == 6 && CardUtility.GetAcesCount(Cards) == 2)
            {
                return string.Empty;
            }

            // Ace of Hearts
            Card AH = CardUtility.GetCard(SHEnums.Card.AH, Cards);
            // Ace of Clubs
            Card AX = CardUtility.GetCard(SHEnums.Card.AX, Cards);
            // Ace of Spades
            Card AS = CardUtility.GetCard(SHEnums.Card.AS, Cards);

            // Six trump and one ace: any plain type holding exactly two cards frees the bury.
            // Otherwise each buried card must be trump or worth Eleven by CardPoint.
            if (TrumpCount == 6 && CardUtility.GetAcesCount(Cards) == 1)
            {
                if (HeartCount == 2 || SpadeCount == 2 || SuitCount == 2)
                {
                    return string.Empty;
                }

                if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.PointValue != (int)SHEnums.CardPoint.Eleven)
                {
                    return "It is illegal to discard 1 or more of the cards that you buried";
                }

                if (pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.PointValue != (int)SHEnums.CardPoint.Eleven)
                {
                    return "It is illegal to discard 1 or more of the cards that you buried";
                }

                return string.Empty;
            }
            // Six trump otherwise: at least one buried card must be trump.
            if (TrumpCount == 6)
            {
                if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard2.Type != (int)SHEnums.CardType.Trump)
                {
                    return "It is illegal to discard 1 or more of the cards that you buried";
                }
                else
                {
                    return string.Empty;
                }

            }
            if (TrumpCount == 5 && CardUtility.GetAcesCount(Cards) == 3)
            {
                return string.Empty;
            }
            // Five trump and two aces: a two-card plain type frees the bury. Otherwise both buried
            // cards must be plain and worth Eleven.
            if (TrumpCount == 5 && CardUtility.GetAcesCount(Cards) == 2)
            {
                if (SuitCount == 2 || HeartCount == 2 || SpadeCount == 2)
                {
                    return string.Empty;
                }

                if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.PointValue == (int)SHEnums.CardPoint.Eleven && pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.PointValue == (int)SHEnums.CardPoint.Eleven)
                {
                    return string.Empty;
                }
                else
                {
                    return "It is illegal to discard 1 or more of the cards that you buried";
                }
            }
            // Five trump and one ace: a three-card plain type frees the bury. The checks below
            // compare the buried cards with any two-card type that does or does not contain its
            // ace.
            if (TrumpCount == 5 && CardUtility.GetAcesCount(Cards) == 1)
            {
                if (SuitCount == 3 || HeartCount == 3 || SpadeCount == 3)
                {
                    return string.Empty;
                }

                // If a plain card worth Eleven is buried while some type holds exactly two cards
                // including its ace, both buried cards must be of GetAceType; otherwise the bury
                // is refused.
                if (pBuryCard1.PointValue == (int)SHEnums.CardPoint.Eleven && pBuryCard1.Type != (int)SHEnums.CardType.Trump || pBuryCard2.PointValue == (int)SHEnums.CardPoint.Eleven && pBuryCard2.Type != (int)SHEnums.CardType.Trump)
                {
                    if (SpadeCount == 2 && AS != null || (HeartCount == 2 && AH != null || (SuitCount == 2 && AX != null)))
                    {
                        if (pBuryCard1.Type == GetAceType(Cards) && pBuryCard2.Type == GetAceType(Cards))
                        {
                            return string.Empty;
                        }
                        {
                            return "It is illegal to discard 1 or more of the cards that you buried";
                        }
                    }
                }

                // Two buried plain cards, neither worth Eleven, are refused when some type holds
                // two cards including its ace.
                if (pBuryCard1.PointValue != (int)SHEnums.CardPoint.Eleven && pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard2.PointValue != (int)SHEnums.CardPoint.Eleven && pBuryCard2.Type != (int)SHEnums.CardType.Trump)
                {
                    if (SpadeCount == 2 && AS != null || (HeartCount == 2 && AH != null || (SuitCount == 2 && AX != null)))
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }

                // With such a two-card ace type, at least one buried card must share the ace's
                // type.
                if (SpadeCount == 2 && AS != null || (HeartCount == 2 && AH != null || (SuitCount == 2 && AX != null)))
                {
                    if (pBuryCard1.Type != GetAceType(Cards) && pBuryCard2.Type != GetAceType(Cards))
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }

                // Two buried plain non-Eleven cards, with a two-card type lacking its ace, are
                // allowed only if one of them matches GetAceType.
                if (pBuryCard1.PointValue != (int)SHEnums.CardPoint.Eleven && pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard2.PointValue != (int)SHEnums.CardPoint.Eleven && pBuryCard2.Type != (int)SHEnums.CardType.Trump)
                {
                    if (SpadeCount == 2 && AS == null || (HeartCount == 2 && AH == null || (SuitCount == 2 && AX == null)))
                    {
                        if (pBuryCard1.Type != GetAceType(Cards) && pBuryCard2.Type != GetAceType(Cards))
                        {
                            return "It is illegal to discard 1 or more of the cards that you buried";
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            // Four trump and three aces: refused if a kept plain card worth 10 has a type matching
            // neither buried card.
            if (TrumpCount == 4 && CardUtility.GetAcesCount(Cards) == 3)
            {
                foreach (Card pCard in Cards)
                {
                    if (pCard.Type != (int)SHEnums.CardType.Trump && pCard.PointValue == 10 && pCard != pBuryCard1 && pCard != pBuryCard2 && pCard.Type != pBuryCard1.Type && pCard.Type != pBuryCard2.Type)
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }

                return string.Empty;
            }
            // Four trump and two aces: a three-card type, two two-card types, or two buried plain
            // cards worth Eleven allow the bury.
            if (TrumpCount == 4 && CardUtility.GetAcesCount(Cards) == 2)
            {
                if (SpadeCount == 3 || HeartCount == 3 || SuitCount == 3)
                {
                    return string.Empty;
                }
                if ((HeartCount == 2 && SpadeCount == 2) || (HeartCount == 2 && SuitCount == 2) || (SuitCount == 2 && SpadeCount == 2))
                {
                    return string.Empty;
                }

                if ((pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.PointValue == (int)SHEnums.CardPoint.Eleven && pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.PointValue == (int)SHEnums.CardPoint.Eleven))
                {
                    return string.Empty;
                }



                // With a two-card type holding its ace, burying any card of a type whose ace is
                // not held is refused.
                if (AX != null && SuitCount == 2 || (AH != null && HeartCount == 2 || (AS != null && SpadeCount == 2)))
                {
                    if ((AX == null && (pBuryCard1.Type == (int)SHEnums.CardType.Suit || pBuryCard2.Type == (int)SHEnums.CardType.Suit)) || (AH == null && (pBuryCard1.Type == (int)SHEnums.CardType.Hearts || pBuryCard2.Type == (int)SHEnums.CardType.Hearts)) || ((AS == null && (pBuryCard1.Type == (int)SHEnums.CardType.Spades || pBuryCard2.Type == (int)SHEnums.CardType.Spades))))
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }


                // Otherwise at least one buried plain card worth Eleven is needed.
                if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.PointValue == (int)SHEnums.CardPoint.Eleven || pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.PointValue == (int)SHEnums.CardPoint.Eleven)
                {
                    return string.Empty;
                }

                return "It is illegal to discard 1 or more of the cards that you buried";
            }
            // Four trump and one ace: a four-card type frees the bury. With two two-card types,
            // one buried plain card must be of the ace's type; otherwise the count of the ace's
            // type decides.
            if (TrumpCount == 4 && CardUtility.GetAcesCount(Cards) == 1)
            {
                if (SpadeCount == 4 || HeartCount == 4 || SuitCount == 4)
                {
                    return string.Empty;
                }
                if ((SpadeCount == 2 && HeartCount == 2) || (SpadeCount == 2 && SuitCount == 2) || (HeartCount == 2 && SuitCount == 2))
                {
                    if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.Type == GetAceType(Cards) || pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.Type == GetAceType(Cards))
                    {
                        return string.Empty;
                    }

                    return "It is illegal to discard 1 or more of the cards that you buried";
                }
                else
                {
                    // Three cards of the ace's type: every buried plain card must be of that type.
                    // Two cards: refused only when both buried cards are plain and of other types.
                    if (CardUtility.GetTypeCount((SHEnums.CardType)GetAceType(Cards), Cards) == 3)
                    {
                        if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.Type != GetAceType(Cards) || pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.Type != GetAceType(Cards))
                        {
                            return "It is illegal to discard 1 or more of the cards that you buried";
                        }

                        return string.Empty;
                    }
                    else if (CardUtility.GetTypeCount((SHEnums.CardType)GetAceType(Cards), Cards) == 2)
                    {
                        if ((pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.Type != GetAceType(Cards)) && (pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.Type != GetAceType(Cards)))
                        {
                            return "It is illegal to discard 1 or more of the cards that you buried";
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            // Three trump: three aces allow anything. With two aces, a four-card type or a
            // three-and-two split allows the bury; otherwise the type without an ace decides.
            if (TrumpCount == 3 && CardUtility.GetAcesCount(Cards) == 3)
            {
                return string.Empty;
            }
            if (TrumpCount == 3 && CardUtility.GetAcesCount(Cards) == 2)
            {
                if (SpadeCount == 4 || HeartCount == 4 || SuitCount == 4)
                {
                    return string.Empty;
                }

                if ((HeartCount == 3 && SpadeCount == 2) || (HeartCount == 3 && SuitCount == 2) || (SpadeCount == 3 
                    && SuitCount == 2) || (SpadeCount == 3 && HeartCount ==2) || (SuitCount == 3 && HeartCount ==2) || (SuitCount == 3 && SpadeCount ==2))
                {
                    return string.Empty;
                }
                // GetNonAceType picks the first plain type whose ace is missing. A lone card of
                // that type may not be buried, and a pair of it may not both be buried.
                int pNonAceType = GetNonAceType(Cards);
                int pCount = CardUtility.GetTypeCount((SHEnums.CardType)pNonAceType, Cards);

                if (pCount == 1)
                {
                    if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.Type == pNonAceType || pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.Type == pNonAceType)
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }
                if (pCount == 2)
                {
                    if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.Type == pNonAceType && pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.Type == pNonAceType)
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }

                return string.Empty;

            }
            // Three trump and one ace: a five-card type frees the bury. A four-card type with its
            // ace needs both buried cards of the ace's type, and a three-card one needs at least
            // one.
            if (TrumpCount == 3 && CardUtility.GetAcesCount(Cards) == 1)
            {
                if (SpadeCount == 5 || HeartCount == 5 || SuitCount == 5)
                {
                    return string.Empty;
                }
                if ((SpadeCount == 4 && AS != null) || (HeartCount == 4 && AH != null) || (SuitCount == 4 && AX != null))
                {
                    if (pBuryCard1.Type == GetAceType(Cards) && pBuryCard2.Type == GetAceType(Cards))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }

                if ((SpadeCount == 3 && AS != null) || (HeartCount == 3 && AH != null) || (SuitCount == 3 && AX != null))
                {
                    if (pBuryCard1.Type == GetAceType(Cards) || pBuryCard2.Type == GetAceType(Cards))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }
            }

            if (TrumpCount == 2 && CardUtility.GetAcesCount(Cards) == 3)
            {
                return string.Empty;
            }
            // Two trump: three aces allow anything. Two aces follow the same non-ace-type rule as
            // three trump, here without the trump exclusion.
            if (TrumpCount == 2 && CardUtility.GetAcesCount(Cards) == 2)
            {
                if (SpadeCount == 5 || HeartCount == 5 || SuitCount == 5)
                {
                    return string.Empty;
                }
                if ((HeartCount == 3 && SpadeCount == 3) || (HeartCount == 3 && SuitCount == 3) || (SpadeCount == 3 && SuitCount == 3) || (HeartCount == 4 && SpadeCount == 2) || (HeartCount == 4 && SuitCount == 2) || (SpadeCount == 4 && SuitCount == 2) || (SpadeCount == 4 && HeartCount == 2) || (SuitCount == 4 && HeartCount == 2) || (SuitCount == 4 && SpadeCount == 2))
                {
                    return string.Empty;
                }
                int pNonAceType = GetNonAceType(Cards);
                int pCount = CardUtility.GetTypeCount((SHEnums.CardType)pNonAceType, Cards);

                if (pCount == 1)
                {
                    if (pBuryCard1.Type == pNonAceType || pBuryCard2.Type == pNonAceType)
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }
                if (pCount == 2)
                {
                    if (pBuryCard1.Type == pNonAceType && pBuryCard2.Type == pNonAceType)
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }

                return string.Empty;

            }
            // Two trump and one ace: a six-card type frees the bury. A five-card ace type needs
            // both buried cards of that type, and a four-card ace type refuses two buried plain
            // cards of other types.
            if (TrumpCount == 2 && CardUtility.GetAcesCount(Cards) == 1)
            {
                if (SpadeCount == 6 || HeartCount == 6 || SuitCount == 6)
                {
                    return string.Empty;
                }
                if ((SpadeCount == 5 && AS != null) || (HeartCount == 5 && AH != null) || (SuitCount == 5 && AX != null))
                {
                    if (pBuryCard1.Type == GetAceType(Cards) && pBuryCard2.Type == GetAceType(Cards))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                }

                if ((SpadeCount == 4 && AS != null) || (HeartCount == 4 && AH != null) || (SuitCount == 4 && AX != null))
                {
                    if (pBuryCard1.Type != (int)SHEnums.CardType.Trump && pBuryCard1.Type != GetAceType(Cards) && pBuryCard2.Type != (int)SHEnums.CardType.Trump && pBuryCard2.Type != GetAceType(Cards))
                    {
                        return "It is illegal to discard 1 or more of the cards that you buried";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            // Lower trump counts, and every case not settled above, are allowed.
            return string.Empty;

        }

        /// <summary>
        /// Type of the first held ace, checked in AX, AH, AS order; 0 when none is held.
        /// ValidateBury compares buried cards against it.
        /// </summary>
        private int GetAceType(List<Card> pCards)
        {
            Card AH = CardUtility.GetCard(SHEnums.Card.AH, pCards);
            // Ace of Clubs
            Card AX = CardUtility.GetCard(SHEnums.Card.AX, pCards);
            // Ace of Spades
            Card AS = CardUtility.GetCard(SHEnums.Card.AS, pCards);

            if (AX != null)
            {
                return AX.Type;
            }

            if (AH != null)
            {
                return AH.Type;
            }

            if (AS != null)
            {
                return AS.Type;
            }

            return 0;
        }

        /// <summary>
        /// Type of the first plain type whose ace is missing, checked Suit, Hearts, Spades; 0 when
        /// all three aces are held.
        /// </summary>
        private int GetNonAceType(List<Card> pCards)
        {
            Card AH = CardUtility.GetCard(SHEnums.Card.AH, pCards);
            // Ace of Clubs
            Card AX = CardUtility.GetCard(SHEnums.Card.AX, pCards);
            // Ace of Spades
            Card AS = CardUtility.GetCard(SHEnums.Card.AS, pCards);

            if (AX == null)
            {
                return (int)SHEnums.CardType.Suit;
            }

            if (AH == null)
            {
                return (int)SHEnums.CardType.Hearts;
            }

            if (AS == null)
            {
                return (int)SHEnums.CardType.Spades;
            }

            return 0;
        }

        /// <summary>
        /// Plays the lowest trump unless it is AT or TT. In that case it steps up one trump, and
        /// once more if that step lands on AT, returning the low card when no higher trump exists.
        /// At least one trump must be held.
        /// </summary>
        public Card PlayNoAceTen()
        {
            // Play the low trump
            Card pCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
            if (pCard.CardKey != (int)SHEnums.Card.AT && pCard.CardKey != (int)SHEnums.Card.TT)
            {
                return pCard;
            }
            else
            {
                Card pHigh = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Cards, pCard.CardKey);
                if (pHigh == null)
                {
                    return pCard;
                }
                else
                {
                    if (pHigh.CardKey == (int)SHEnums.Card.AT)
                    {
                        pHigh = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Cards, pHigh.CardKey);
                    }

                    if (pHigh == null)
                    {
                        return pCard;
                    }
                    else
                    {
                        return pHigh;
                    }

                }
            }
        }

        /// <summary>
        /// Walks Deck.ActiveCards from the start up to the highest held trump, stopping by setting
        /// i to 99. It counts every card walked and, separately, those with a lower key already
        /// played. When more than one were played, those and one more are subtracted. Returns
        /// TrumpCount minus the result, or -1 if that is smaller. For example, a top trump fourth
        /// in the list with none played and five trump held gives 1. With two played and three
        /// trump held: 3 - (4 - 2 - 1) = 2.
        /// </summary>
        public int HighTrumpGuarded(Card pCardLead)
        {
            int pNumberOfTrumpOut = 0;
            int pPointCount = 0;
            Card pHigh = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Cards);

            for (int i = 0; i < Deck.ActiveCards.Count; i++)
            {
                Card pCard = Deck.ActiveCards[i];
                if (pCard.CardKey < pHigh.CardKey && pCard.PlayedPosition != 0)
                {
                    pPointCount++;
                }
                pNumberOfTrumpOut++;
                if (pCard.CardKey == pHigh.CardKey)
                {
                    i = 99;
                }
            }

            if (pPointCount > 1)
            {
                pNumberOfTrumpOut = pNumberOfTrumpOut - pPointCount - 1;
            }

            if (TrumpCount < pNumberOfTrumpOut)
            {
                return -1;
            }
            else
            {
                return TrumpCount - pNumberOfTrumpOut;
            }

        }

        /// <summary>
        /// Prefers AT, then TT, then KT, each only while still typed trump; otherwise the lowest
        /// trump.
        /// </summary>
        public Card PlayAceTen()
        {
            Card pAceTen = CardUtility.GetCard(SHEnums.Card.AT, Cards);
            if (pAceTen != null && pAceTen.Type == (int)SHEnums.CardType.Trump)
            {
                return pAceTen;
            }

            pAceTen = CardUtility.GetCard(SHEnums.Card.TT, Cards);
            if (pAceTen != null && pAceTen.Type == (int)SHEnums.CardType.Trump)
            {
                return pAceTen;
            }

            pAceTen = CardUtility.GetCard(SHEnums.Card.KT, Cards);
            if (pAceTen != null && pAceTen.Type == (int)SHEnums.CardType.Trump)
            {
                return pAceTen;
            }

            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Cards);
        }

        /// <summary>
        /// Lists called-ace candidates. Aces and tens are looked up in GetAllPlayerCards, but
        /// counts come from Cards. Holding all three aces makes the tens the candidates; otherwise
        /// the candidates are the missing aces of types held.
        /// </summary>
        public CalledAcePartnerMessage DeterminePossiblePartners()
        {
            Card pP1 = null;
            Card pP2 = null;
            Card pP3 = null;
            bool pDummy = false;
            List<Card> pCards = Deck.GetAllPlayerCards(PlayerNumber);

            Card AH = CardUtility.GetCard(SHEnums.Card.AH, pCards);
            Card AX = CardUtility.GetCard(SHEnums.Card.AX, pCards);
            Card AS = CardUtility.GetCard(SHEnums.Card.AS, pCards);

            Card TH = CardUtility.GetCard(SHEnums.Card.TH, pCards);
            Card TX = CardUtility.GetCard(SHEnums.Card.TX, pCards);
            Card TS = CardUtility.GetCard(SHEnums.Card.TS, pCards);

            int pHeartCount = CardUtility.GetTypeCount(SHEnums.CardType.Hearts, Cards);
            int pSuitCount = CardUtility.GetTypeCount(SHEnums.CardType.Suit, Cards);
            int pSpadeCount = CardUtility.GetTypeCount(SHEnums.CardType.Spades, Cards);
            int pTrumpCount = CardUtility.GetTypeCount(SHEnums.CardType.Trump, Cards);

            // A ten qualifies when it is not held but its type is, or when trump plus that type
            // total 6.
            if (AH != null && AX != null && AS != null)
            {
                if ((TH == null && pHeartCount > 0) || (pTrumpCount + pHeartCount == 6))
                {
                    pP1 = CardUtility.GetCard(SHEnums.Card.TH, Deck.Cards);
                }
                if ((TX == null && pSuitCount > 0) || (pTrumpCount + pSuitCount == 6))
                {
                    if (pP1 == null)
                    {
                        pP1 = CardUtility.GetCard(SHEnums.Card.TX, Deck.Cards);
                    }
                    else
                    {
                        pP2 = CardUtility.GetCard(SHEnums.Card.TX, Deck.Cards);
                    }
                }
                if ((TS == null && pSpadeCount > 0) || (pTrumpCount + pSpadeCount == 6))
                {
                    if (pP1 == null)
                    {
                        pP1 = CardUtility.GetCard(SHEnums.Card.TS, Deck.Cards);
                    }
                    else if (pP2 == null)
                    {
                        pP2 = CardUtility.GetCard(SHEnums.Card.TS, Deck.Cards);
                    }
                    else
                    {
                        pP3 = CardUtility.GetCard(SHEnums.Card.TS, Deck.Cards);
                    }
                }
            }
            else
            {
                if (AH == null && pHeartCount > 0)
                {
                    pP1 = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                }
                if (AX == null && pSuitCount > 0)
                {
                    if (pP1 == null)
                    {
                        pP1 = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    }
                    else
                    {
                        pP2 = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    }
                }
                if (AS == null && pSpadeCount > 0)
                {
                    if (pP1 == null)
                    {
                        pP1 = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    }
                    else if (pP2 == null)
                    {
                        pP2 = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    }
                    else
                    {
                        pP3 = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    }
                }
            }

            // A single candidate whose type is held returns at once, in the first slot, with
            // pDummy false.
            if (pP2 == null && pP3 == null && pP1 != null)
            {
                if (CardUtility.GetTypeCount((SHEnums.CardType)pP1.Type, Cards) > 0)
                {
                    return new CalledAcePartnerMessage(pP1, null, null, null, pDummy);
                }

            }

            // With no candidate at all, every missing ace is offered and pDummy is set true. If
            // all three aces are held, nothing is offered and the message carries only pDummy.
            if (pP1 == null)
            {
                pDummy = true;
                if (AH == null)
                {
                    pP1 = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                }
                if (AX == null)
                {
                    if (pP1 == null)
                    {
                        pP1 = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    }
                    else
                    {
                        pP2 = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    }
                }
                if (AS == null)
                {
                    if (pP1 == null)
                    {
                        pP1 = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    }
                    else if (pP2 == null)
                    {
                        pP2 = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    }
                    else
                    {
                        pP3 = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    }
                }
            }


            // One candidate goes in the first slot. Several go in the other three slots, with the
            // first left null.
            if (pP2 == null && pP3 == null)
            {
                return new CalledAcePartnerMessage(pP1, null, null, null, pDummy);
            }

            return new CalledAcePartnerMessage(null, pP1, pP2, pP3, pDummy);

        }

        #region Event Handlers
        /// <summary>
        /// Event bridges: each strategy event becomes the same public call a direct caller would
        /// make, so the suggest-mode checks apply to both.
        /// </summary>
        private void CardPlayed(object sender, CardEventArgs e)
        {
            PlayedCard(e.Card, false);
        }

        private void DeclaredPartner(object sender, CardEventArgs e)
        {
            DeclarePartner(e.Card);
        }

        private void DeclaredInTheHoleCard(object sender, InTheHoleCardEventArgs e)
        {
            DeclareInTheHoleCard(e.Card, e.CardType);
        }

        private void DeclaredCallOffPartner(object sender, EventArgs e)
        {
            CallOffPartner();
        }

        private void DeclaredBuryCard(object sender, CardEventArgs e)
        {
            BuryCard(e.Card);
        }

        private void DeclaredPicker(object sender, EventArgs e)
        {
            Picked();
        }

        private void DeclaredBlitz(object sender, BlitzEventArgs e)
        {
            Blitz(e.BlitzType);
        }

        private void DeclaredCrack(object sender, CrackEventArgs e)
        {
            Cracked(e.CrackType);
        }
        #endregion

        /// <summary>
        /// Returns true in these cases. For each blitz the Hand records, the pair's higher card
        /// matches when a rank-1 card exists, and the lower card when rank 1 or 2 exists. The trick
        /// owner also matches when it holds the next active trump below the lower card. Finally, it
        /// matches the rank-1 card held by the same player.
        /// </summary>
        public bool CheckEqualHandHighCard(Card pTrickOwnerCard)
        {
            Card pHigh = this.Hand.GetCardByRank(1);
            Card pLow = this.Hand.GetCardByRank(2);

            // Uses the Hand's blitz flags, not this player's, so a blitz by any player counts.
            if (Hand.BlitzBlackQueens)
            {
                if (pHigh != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.QC)
                {
                    return true;
                }

                if (pHigh != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.QS || pLow != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.QS)
                {
                    return true;
                }

                // Takes the next active trump below the lower blitzed card; if its holder also
                // owns the trick card, the result is true.
                Card pHighCard = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Deck.ActiveCards, (int)SHEnums.Card.QS);
                if (pHighCard != null)
                {
                    if (pHighCard.PlayerNumber == pTrickOwnerCard.PlayerNumber)
                    {
                        return true;
                    }
                }
            }

            if (Hand.BlitzRedQueens)
            {
                if (pHigh != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.QH)
                {
                    return true;
                }

                if (pHigh != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.QD || pLow != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.QD)
                {
                    return true;
                }

                Card pHighCard = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Deck.ActiveCards, (int)SHEnums.Card.QD);
                if (pHighCard != null)
                {
                    if (pHighCard.PlayerNumber == pTrickOwnerCard.PlayerNumber)
                    {
                        return true;
                    }

                }
            }

            if (Hand.BlitzBlackJacks)
            {
                if (pHigh != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.JC)
                {
                    return true;
                }

                if (pHigh != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.JS || pLow != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.JS)
                {
                    return true;
                }

                Card pHighCard = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Deck.ActiveCards, (int)SHEnums.Card.JS);
                if (pHighCard != null)
                {
                    if (pHighCard.PlayerNumber == pTrickOwnerCard.PlayerNumber)
                    {
                        return true;
                    }

                }
            }

            if (Hand.BlitzRedJacks)
            {
                if (pHigh != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.JH)
                {
                    return true;
                }

                if (pHigh != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.JD || pLow != null && pTrickOwnerCard.CardKey == (int)SHEnums.Card.JD)
                {
                    return true;
                }

                Card pHighCard = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Deck.ActiveCards, (int)SHEnums.Card.JD);
                if (pHighCard != null)
                {
                    if (pHighCard.PlayerNumber == pTrickOwnerCard.PlayerNumber)
                    {
                        return true;
                    }

                }
            }

            // Without a blitz match, the result is true only when the trick card is the rank-1
            // card and both belong to the same player.
            if (pHigh != null && pHigh.CardKey == pTrickOwnerCard.CardKey && pTrickOwnerCard.PlayerNumber == pHigh.PlayerNumber)
            {
                return true;
            }

            return false;
        }
    }
}
