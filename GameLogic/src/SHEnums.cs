/*
 * Groups the game's named values as enums nested in SHEnums, so callers write
 * SHEnums.GameState.Play and the like, and adds SHGlobals for the two blind-card deck indices.
 * Most enums take C#'s implicit numbering from 0 in declared order, so reordering members changes
 * the integer each one stands for and breaks any code that stores or compares them as ints. A few
 * start at 1 or carry explicit values that must stay as written.
 */
using System;

namespace GameLogic
{
    public class SHEnums
    {
        public enum Bias
        {
            Low,
            High
        }

        /// <summary>
        /// Members are numbered 0 to 3 in declared order; the trailing comma after RedJacks is
        /// allowed by C# and adds no member.
        /// </summary>
        public enum BlitzType
        {
            BlackQueens,
            RedQueens,
            BlackJacks,
            RedJacks,
        }

        public enum ButtonIndicator
        {
            /// <summary>
            /// None is 0, so a ButtonIndicator field left at its default reads as None.
            /// </summary>
            None,
            Player3Play,
            TrickComplete,
            HandComplete
        }

        public enum CallUpPartner
        {
            JackOfClubs,
            QueenOfSpades
        }

        /// <summary>
        /// Burying slots of a card: 0 is not buried.
        /// </summary>
        public enum BuriedPosition
        {
            None,
            First,
            Second
        }

        /// <summary>
        /// Members run without gaps from 1 to 34, so 0, the default of an unassigned Card field,
        /// matches no name, and a loop over 1 to 34 reaches every member.
        /// </summary>
        public enum Card
        {
            QC = 1, QS = 2, QH = 3, QD = 4, JC = 5, JS = 6, JH = 7, JD = 8,
            AT = 9, TT = 10, KT = 11, NT = 12, ET = 13, ST = 14,
            AH = 15, TH = 16, KH = 17, NH = 18, EH = 19, SH = 20,
            AX = 21, TX = 22, KX = 23, NX = 24, EX = 25, SX = 26,
            AS = 27, TS = 28, KS = 29, NS = 30, ES = 31, SS = 32,
            LittleJoker = 33, BlackJackG = 34
        }

        public enum CardOrder
        {
            FirstCard
        }

        /// <summary>
        /// Only these two values are named; C# does not range-check enums, so casting any other int
        /// to CardPoint still compiles and gives an unnamed value.
        /// </summary>
        public enum CardPoint
        {
            Ten = 10,
            Eleven = 11
        }

        /// <summary>
        /// 1-based rank of a card within a hand, as Hand.GetCardByRank takes it.
        /// </summary>
        public enum CardRank
        {
            /// <summary>
            /// Starting at 1 makes the following members 2 to 6, so (int)SHEnums.CardRank.Third is
            /// 3.
            /// </summary>
            First = 1,
            Second,
            Third,
            Fourth,
            Fifth,
            Sixth
        }

        public enum CardStatus
        {
            InPlay,
            OutOfPlay,
            Blind,
        }

        public enum CardType
        {
            Trump,
            Hearts,
            Suit,
            Spades,
        }

        public enum ColorIndicator
        {
            Opponent,
            Picker,
            Partner,
            Player,
            Blitz,
            Crack,
        }

        /// <summary>
        /// The written values equal what implicit numbering would give; members added in between
        /// would need their own explicit values to keep these.
        /// </summary>
        public enum ConfidenceLevel
        {
            OK = 0,
            Good = 1,
            High = 2,
        }

        public enum CrackType
        {
            Crack,
            CrackBack,
        }

        public enum DeckCardsVersion
        {
            CurrentHand,
            PriorHand
        }

        public enum DeviceSize
        {
            Phone,
            SmallTablet,
            MediumTablet
        }

        public enum DeviceType
        {
            Winforms,
            Android,
            iPhone,
            WindowsPhone,
            WindowsTablet
        }

        public enum GameControl
        {
            Deal,
            ContinueDeterminePicker,
            Lead,
            Play,
            ContinuePlay,
        }

        /// <summary>
        /// Play is 0, so a GameState field that was never assigned reads as Play.
        /// </summary>
        public enum GameState
        {
            Play,
            SelectBuryCards,
            SelectInTheHoleCard,
            PickerBlitz,
            BlitzCrack,
            CrackBack,
            SelectPartner
        }

        public enum HandCheckValue
        {
            Unchecked,
            Checked
        }

        /// <summary>
        /// Seat numbers 1 to 5; 6 is the blind.
        /// </summary>
        public enum HandOwner
        {
            /// <summary>
            /// Starting at 1 lines each member up with its number, so (int)Player3 is 3 and
            /// (int)Player6 is 6.
            /// </summary>
            Player1 = 1,
            Player2,
            Player3,
            Player4,
            Player5,
            Player6
        }

        public enum HandsPerGame
        {
            One = 1
        }

        public enum HandType
        {
            Standard,
            Leaster,
        }

        public enum MessageSoundType
        {
            None,
            PickerPartner,
            Results,
        }

        public enum ModeOfPlay
        {
            Amateur,
            Professional,
            Beginner,
            FivePlayer,
            FinesseWithAI,
            Computer
        }

        /// <summary>
        /// ReDeal is 0, Doubler 1 and Leaster 2; the trailing comma and blank line add no member.
        /// </summary>
        public enum NoPicker
        {
            ReDeal,
            Doubler,
            Leaster,
           
        }

        public enum PartnerMethod
        {
            JackOfDiamondsComputed,
            JackOfDiamondsNoCall,
            JackOfDiamondsCallUp,
            CalledAce,

        }

        public enum PartnerProbability
        {
            Low,
            Medium,
            High
        }

        public enum PickerFirstPlay
        {
            NoPlay,
            Trump,
            Suit
        }


        public enum PlayMessageType
        {
            Card,
            Message,
            Text,
            Button
        }

        public enum PlayType
        {

            Lead,
            Play
        }

        public enum PlayerPickingBehavior
        {
            Original,
            Aggressive,
            Moderate,
            Conservative
        }

        public enum PlayerProbabilityType
        {
            Partner,
            Opponent
        }

        public enum PlayerState
        {
            Computer,
            Human,
            Blitz
        }

        public enum Player3Position
        {
            /// <summary>
            /// The values are explicit, so default(Player3Position) is 0 and matches neither
            /// member.
            /// </summary>
            Seven = 7,
            Eight = 8
        }

        public enum PlayerType
        {
            Opponent,
            Picker,
            Partner,
            PickerAndPartner
        }

        /// <summary>
        /// Seat order within a trick: 1 leads, 5 is the dealer and plays last.
        /// </summary>
        public enum Position
        {
            /// <summary>
            /// First starts at 1 and each member follows on, so Dealer equals 5.
            /// </summary>
            First = 1,
            Second,
            Third,
            Fourth,
            Dealer
        }

        /// <summary>
        /// High is 0 and Low is 1, the reverse of Bias and PointValueIndicator, so an int taken
        /// from either of those and cast to PointValue swaps high and low.
        /// </summary>
        public enum PointValue
        {
            High,
            Low
        }

        public enum PointValueIndicator
        {
            Low,
            High,
        }

        public enum PowerTrump
        {
            Random,
            Power
        }

        public enum RankCardType
        {
            Played,
            NotYetPlayed
        }

        public enum ScoringMethod
        {
            Standard,
            DoubleOnTheBump
        }

        /// <summary>
        /// Never is 0, so a setting left at its default means Never; ViewInTheHoleCard follows the
        /// same order.
        /// </summary>
        public enum ShowPartner
        {
            Never,
            Ask,
            Always
        }

        public enum SoundMessageType
        {
            Text,
            WavFile,
        }

        /// <summary>
        /// The values run 0 to 4 with no [Flags] attribute, so combining members does not give
        /// PickerPartnerResults: PickerPartner (2) OR Results (3) is 3, which is Results.
        /// </summary>
        public enum SoundType
        {
            None,
            All,
            PickerPartner,
            Results,
            PickerPartnerResults
        }

        public enum SuggestButtonOffset
        {
            Center,
            LeftOffset
        }

        public enum ToastGravity
        {
            Top,
            Bottom,
            Center
        }

        public enum TypeOfCardToPlay
        {
            Trump,
            Suit
        }

        /// <summary>
        /// Trick numbers 1 to 6; 7 holds the buried cards.
        /// </summary>
        public enum TrickNumber
        {
            One = 1,
            Two,
            Three,
            Four,
            Six = 6,
            Seven
        }

        public enum ViewInTheHoleCard
        {
            Never,
            TrickTaker,
            Always
        }

        public enum VoiceSpeed
        {
            Slow,
            Medium,
            Fast
        }

        public enum WhoOwnsTrick
        {
            Opponents,
            PickingTeam,
        }

    }

    /// <summary>
    /// Both values are const, so they are copied into every calling assembly at compile time, and
    /// changing them needs those callers rebuilt; PriorHand.GetPlayerCards compares Card.Index
    /// against them.
    /// </summary>
    public static class SHGlobals
    {
        // Deck indices of the two blind cards (Deck.IndexCards).
        public const int BLINDKEY1 = 16;
        public const int BLINDKEY2 = 17;
    }
}
