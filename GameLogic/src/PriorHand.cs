/*
 * Holds the previous hand in static properties shared by the whole program, and builds sorted
 * views of its cards. Cards must be assigned before any Get method runs, since each one loops over
 * it directly. Each method copies the chosen cards into a new list and sorts that list by a single
 * Card field, so the order of Cards itself never changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameLogic
{
    public class PriorHand
    {
        public static int Picker { get; set; }
        public static int HandType { get; set; }
        public static int Partner { get; set; }
        public static int WonLeaster { get; set; }
        public static int Dealer { get; set; }
        public static int PointsWon { get; set; }
        public static int Doubler { get; set; }
        public static int BlitzCount { get; set; }
        public static int CrackCount { get; set; }
        public static int GamePoints { get; set; }
        public static int LeasterWinner { get; set; }
        public static int LeasterPoints { get; set; }
        public static string PartnerCard { get; set; }
        public static List<Card> Cards { get; set; }

        /// <summary>
        /// Sets some of the counters to 0, which static int properties already hold by default;
        /// properties not set here, PartnerCard and Cards included, keep their defaults, so Cards
        /// is null until assigned.
        /// </summary>
        static PriorHand()
        {
            BlitzCount = 0;
            CrackCount = 0;
            Doubler = 0;
            GamePoints = 0;
            Partner = 0;
            Picker = 0;
            PointsWon = 0;
        }

        /// <summary>
        /// Keeps only the cards of one trick and orders them by PlayedPosition; a trick number with
        /// no cards gives an empty list.
        /// </summary>
        public static List<Card> GetTrickCardsByPlayedPosition(int pTrickNumber)
        {
            List<Card> lCards = new List<Card>();

            foreach (Card lCard in PriorHand.Cards)
            {
                if (lCard.TrickNumber == pTrickNumber)
                {
                    lCards.Add(lCard);
                }
            }
            lCards.Sort(delegate(Card card1, Card card2) { return Comparer<Int32>.Default.Compare(card1.PlayedPosition, card2.PlayedPosition); });
            return lCards;

        }

        /// <summary>
        /// Uses the same filter as GetTrickCardsByPlayedPosition but orders by Type; List.Sort is
        /// not stable, so cards with equal Type may come back in any order.
        /// </summary>
        public static List<Card> GetTrickCards(int pTrickNumber)
        {
            List<Card> lCards = new List<Card>();

            foreach (Card lCard in PriorHand.Cards)
            {
                if (lCard.TrickNumber == pTrickNumber)
                {
                    lCards.Add(lCard);
                }
            }
            lCards.Sort(delegate(Card card1, Card card2) { return Comparer<Int32>.Default.Compare(card1.Type, card2.Type); });
            return lCards;
        }

        public static List<Card> GetPlayerCards(int pPlayerNumber)
        {
            List<Card> lCards = new List<Card>();

            foreach (Card lCard in PriorHand.Cards)
            {
                // The blind cards are left out, so the player's hand excludes those two positions.
                if (((lCard.PlayerNumber == pPlayerNumber)) && (lCard.Index != SHGlobals.BLINDKEY1 && lCard.Index != SHGlobals.BLINDKEY2))
                {
                    lCards.Add(lCard);
                }
            }

            lCards.Sort(delegate(Card card1, Card card2) { return Comparer<Int32>.Default.Compare(card1.CardKey, card2.CardKey); });

            return lCards;

        }

        /// <summary>
        /// Copies every card in Cards, with no filter, and returns them ordered by Index.
        /// </summary>
        public static List<Card> GetBlindCards()
        {
            List<Card> lCards = new List<Card>();

            foreach (Card lCard in PriorHand.Cards)
            {
                lCards.Add(lCard);
            }

            lCards.Sort(delegate(Card card1, Card card2) { return Comparer<Int32>.Default.Compare(card1.Index, card2.Index); });

            return lCards;

        }
    }
}
