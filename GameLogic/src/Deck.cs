/*
 * Keeps the one shared set of 32 cards in static state and runs it through a hand: building the
 * deck with clubs or diamonds as trump, dealing it, replaying the last deal and answering queries
 * about who holds what. Deal calls AddCards, which sorts by key so that list position key-1 holds
 * card key, then gives each card a holder and a deal position drawn at random, numbers the human
 * players' cards, and snapshots the deal into PriorHandCards for a later PriorHand replay. A
 * non-empty PlayedCards pile of matching trump is consumed by the next AddCards instead of the
 * fixed tables. ChangeCardOrder rewrites trump Order values after a blitz, and the query methods
 * each return a new list sorted by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace GameLogic
    {
    public class Deck
        {
        /// <summary>
        /// One generator for the process, seeded once in the static constructor; Deal draws every
        /// card key from it.
        /// </summary>
        private static Random mRandom;
        /// <summary>
        /// The live deck; the Cards[key - 1] lookups in Deal, GetDealtFlag and LoadTestCards depend
        /// on it staying sorted by CardKey after AddCards.
        /// </summary>
        public static List<GameLogic.Card> Cards { get; set; }
        /// <summary>
        /// Separate Card objects copied from the last fresh deal, with holder and deal position, so
        /// play on Cards does not alter them.
        /// </summary>
        public static List<GameLogic.Card> PriorHandCards { get; set; }
        /// <summary>
        /// When not empty, AddCards rebuilds the next deck from this pile if its trump suit
        /// matches; AddCards and GetPriorHandCards both empty it.
        /// </summary>
        public static List<GameLogic.Card> PlayedCards { get; set; }
        /// <summary>
        /// Each read builds a new list, so adding to or removing from it does not touch Cards,
        /// though the Card objects inside are the same ones.
        /// </summary>
        public static List<GameLogic.Card> ActiveCards
            {
            get { return GetActiveCards(); }
            }
        public static List<GameLogic.Card> PickerActiveCards
            {
            get { return GetPickerActiveCards(); }
            }

        static Deck()
            {
            Cards = new List<Card>();
            PriorHandCards = new List<Card>();
            PlayedCards = new List<Card>();
            // The seed is the month, day, hour, minute and second concatenated as digits; the
            // largest, December 31 23:59:59, gives "1231235959", which still fits an int.
            mRandom = new Random(Convert.ToInt32(
                System.DateTime.Now.Month.ToString()
                + System.DateTime.Now.Day.ToString()
                + System.DateTime.Now.Hour.ToString()
                + System.DateTime.Now.Minute.ToString()
                + System.DateTime.Now.Second.ToString()));
            }
        /// <summary>
        /// Builds a fixed, non-random deal for testing. After the key sort player 1 holds keys 1 to
        /// 6, the four queens plus the clubs and spades jacks in either trump table; players 2 to 5
        /// take keys 7 to 30 in turn, so player 2 gets 7, 11, 15, 19, 23 and 27; hand owner 6 gets
        /// 31 and 32. Unlike Deal it takes no PriorHandCards snapshot.
        /// </summary>
        public static void LoadTestCards(bool pClubsTrump)
            {
            Cards.Clear();
            AddCards(pClubsTrump);

            // Cards[n] is card key n+1 because AddCards leaves the list sorted by key.
            Cards[0].PlayerNumber = 1;
            Cards[1].PlayerNumber = 1;
            Cards[2].PlayerNumber = 1;
            Cards[3].PlayerNumber = 1;
            Cards[4].PlayerNumber = 1;
            Cards[5].PlayerNumber = 1;

            Cards[6].PlayerNumber = 2;
            Cards[7].PlayerNumber = 3;
            Cards[8].PlayerNumber = 4;
            Cards[9].PlayerNumber = 5;

            Cards[10].PlayerNumber = 2;
            Cards[11].PlayerNumber = 3;
            Cards[12].PlayerNumber = 4;
            Cards[13].PlayerNumber = 5;

            Cards[14].PlayerNumber = 2;
            Cards[15].PlayerNumber = 3;
            Cards[16].PlayerNumber = 4;
            Cards[17].PlayerNumber = 5;

            Cards[18].PlayerNumber = 2;
            Cards[19].PlayerNumber = 3;
            Cards[20].PlayerNumber = 4;
            Cards[21].PlayerNumber = 5;

            Cards[22].PlayerNumber = 2;
            Cards[23].PlayerNumber = 3;
            Cards[24].PlayerNumber = 4;
            Cards[25].PlayerNumber = 5;

            Cards[26].PlayerNumber = 2;
            Cards[27].PlayerNumber = 3;
            Cards[28].PlayerNumber = 4;
            Cards[29].PlayerNumber = 5;

            Cards[30].PlayerNumber = (int)SHEnums.HandOwner.Player6;
            Cards[31].PlayerNumber = (int)SHEnums.HandOwner.Player6;

            // Gives these hands the same Index layout that Deal produces.
            IndexCards();
            foreach (Player p in Players.PlayerList)
                {
                if (p.State == (int)SHEnums.PlayerState.Human)
                    {
                    PositionPlayerCards(p.PlayerNumber);
                    }
                }
            }
        /// <summary>
        /// Assigns deal positions matching Deal: each of players 1 to 5 gets three positions in the
        /// range 1 to 15 and three more from 18 on, while hand owner 6 gets 16 and 17. Example:
        /// player 1 gets 1, 2, 3, then reaching 4 jumps to 18, giving 18, 19, 20; player 5 gets 13
        /// to 15, then 30 to 32.
        /// </summary>
        private static void IndexCards()
            {
            int index = 1;
            foreach (Card c in Cards)
                {
                if (c.PlayerNumber == 1)
                    {
                    c.Index = index;
                    index = index + 1;
                    // Reaching the first position of the next player's block means the first three
                    // are placed, so jump to this player's second block.
                    if (index == 4)
                        {
                        index = 18;
                        }
                    }
                }

            index = 4;
            foreach (Card c in Cards)
                {
                if (c.PlayerNumber == 2)
                    {
                    c.Index = index;
                    index = index + 1;
                    if (index == 7)
                        {
                        index = 21;
                        }
                    }
                }

            index = 7;
            foreach (Card c in Cards)
                {
                if (c.PlayerNumber == 3)
                    {
                    c.Index = index;
                    index = index + 1;
                    if (index == 10)
                        {
                        index = 24;
                        }
                    }
                }

            index = 10;
            foreach (Card c in Cards)
                {
                if (c.PlayerNumber == 4)
                    {
                    c.Index = index;
                    index = index + 1;
                    if (index == 13)
                        {
                        index = 27;
                        }
                    }
                }

            index = 13;
            foreach (Card c in Cards)
                {
                if (c.PlayerNumber == 5)
                    {
                    c.Index = index;
                    index = index + 1;
                    if (index == 16)
                        {
                        index = 30;
                        }
                    }
                }
            // Hand owner 6 holds only two cards, so no jump is needed.
            index = 16;
            foreach (Card c in Cards)
                {
                if (c.PlayerNumber == (int)SHEnums.HandOwner.Player6)
                    {
                    c.Index = index;
                    index = index + 1;
                    }
                }
            }
        /// <summary>
        /// Deals a fresh hand, or replays the last one when PriorHand is asked for. Positions 1 to
        /// 15 go three at a time to players 1 to 5, positions 16 and 17 go to hand owner 6, and
        /// positions 18 to 32 give each of players 1 to 5 three more, six cards each; Index records
        /// the position as i + 1.
        /// </summary>
        public static void Deal(int pDealer, SHEnums.DeckCardsVersion pDeckCardVersion, bool pClubsTrump)
            {

            // The replay path returns before the snapshot is refreshed, so the same deal can be
            // replayed again and again.
            if (pDeckCardVersion == SHEnums.DeckCardsVersion.PriorHand)
                {
                GetPriorHandCards();
                return;
                }

            // The first SetPlayer call moves off the dealer, so the seat after the dealer takes
            // the first three cards; dealer 5 wraps to player 1.
            int NextPlayer = pDealer;

            Cards.Clear();
            AddCards(pClubsTrump);

            // NextPlayer changes only at the start of each block; cards in between go to the same
            // holder.
            for (int i = 0; i < 32; i++)
                {
                if (i == 0)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 3)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 6)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 9)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 12)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 15)
                    {
                    // Positions 16 and 17 go to hand owner 6, the two-card hand.
                    NextPlayer = 6;
                    }
                else if (i == 16)
                    {
                    NextPlayer = 6;
                    }
                else if (i == 17)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 20)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 23)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 26)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }
                else if (i == 29)
                    {
                    NextPlayer = SetPlayer(NextPlayer);
                    }

                // Each key returned belongs to a card with no holder yet, and each pass gives one
                // card a holder, so over 32 passes every key is drawn exactly once.
                int key = GetRandomNumber(mRandom);

                // Key k sits at position k - 1 because AddCards sorted Cards.
                Card c = Cards[key - 1];
                c.PlayerNumber = NextPlayer;
                c.Index = i + 1;
                }
            // Only human players' InPlay cards are given Player3Position numbers.
            foreach (Player p in Players.PlayerList)
                {
                if (p.State == (int)SHEnums.PlayerState.Human)
                    {
                    PositionPlayerCards(p.PlayerNumber);
                    }
                }

            // The snapshot is taken after holders and positions are set, so a PriorHand replay
            // gets this exact deal back.
            LoadPriorHandCards();
            }
        /// <summary>
        /// Moves to the next of seats 1 to 5; any input of 5 or more yields 1, so 5 wraps to 1.
        /// </summary>
        private static int SetPlayer(int pPlayer)
            {
            int NextPlayer = pPlayer + 1;
            if (NextPlayer > 5)
                {
                NextPlayer = 1;
                }
            return NextPlayer;
            }
        /// <summary>
        /// Draws keys 1 to 32 until an unassigned card is found.
        /// </summary>
        private static int GetRandomNumber(Random pRandom)
            {
            int key = 0;
            bool found = false;

            while (!found)
                {
                // Next(1, 33) excludes its upper bound, so keys run 1 to 32. The loop ends only
                // when an undealt card is hit, so it is called only while some card has no holder.
                key = pRandom.Next(1, 33);

                if (GetDealtFlag(key) == 0)
                    {
                    found = true;
                    }
                }
            return key;
            }
        /// <summary>
        /// A PlayerNumber of 0 counts as undealt; any other value, hand owner 6 included, counts as
        /// dealt.
        /// </summary>
        private static int GetDealtFlag(int oCardKey)
            {
            if (Cards[oCardKey - 1].PlayerNumber != 0)
                {
                return 1;
                }
            else
                {
                return 0;
                }
            }
        /// <summary>
        /// Cards whose TrickNumber matches, in key order, which puts trumps first since keys 1 to
        /// 14 are the trumps in both deck tables.
        /// </summary>
        public static List<Card> GetTrickCards(int pTrickNumber)
            {
            List<Card> MyList = new List<Card>();

            foreach (Card c in Cards)
                {
                if (c.TrickNumber == pTrickNumber)
                    {
                    MyList.Add(c);
                    }
                }

            MyList.Sort(delegate(Card card1, Card card2)
                {
                return Comparer<int>.Default.Compare(card1.CardKey, card2.CardKey);
                });
            return MyList;
            }
        /// <summary>
        /// Everything except OutOfPlay cards, sorted by key.
        /// </summary>
        private static List<Card> GetActiveCards()
            {
            List<Card> MyList = new List<Card>();

            foreach (Card c in Cards)
                {
                if (c.Status != (int)SHEnums.CardStatus.OutOfPlay)
                    {
                    MyList.Add(c);
                    }
                }

            MyList.Sort(delegate(Card card1, Card card2)
                {
                return Comparer<int>.Default.Compare(card1.CardKey, card2.CardKey);
                });
            return MyList;
            }
        /// <summary>
        /// Only InPlay cards count here, a narrower set than ActiveCards.
        /// </summary>
        private static List<Card> GetPickerActiveCards()
            {
            List<Card> MyList = new List<Card>();

            foreach (Card c in Cards)
                {
                if (c.Status == (int)SHEnums.CardStatus.InPlay)
                    {
                    MyList.Add(c);
                    }
                }

            MyList.Sort(delegate(Card card1, Card card2)
                {
                return Comparer<int>.Default.Compare(card1.CardKey, card2.CardKey);
                });
            return MyList;
            }
        /// <summary>
        /// Only cards still held (InPlay) are returned, sorted by key; GetAllPlayerCards includes
        /// played ones.
        /// </summary>
        public static List<Card> GetPlayerCards(int pPlayerNumber)
            {
            List<Card> MyList = new List<Card>();

            foreach (Card c in Cards)
                {
                if (c.PlayerNumber == pPlayerNumber && c.Status == (int)SHEnums.CardStatus.InPlay)
                    {
                    MyList.Add(c);
                    }
                }

            MyList.Sort(delegate(Card card1, Card card2)
                {
                return Comparer<int>.Default.Compare(card1.CardKey, card2.CardKey);
                });
            return MyList;
            }
        /// <summary>
        /// Every card held by the player whatever its Status, sorted by key, so played cards are
        /// included.
        /// </summary>
        public static List<Card> GetAllPlayerCards(int pPlayerNumber)
            {
            List<Card> MyList = new List<Card>();

            foreach (Card c in Cards)
                {
                if (c.PlayerNumber == pPlayerNumber)
                    {
                    MyList.Add(c);
                    }
                }

            MyList.Sort(delegate(Card card1, Card card2)
                {
                return Comparer<int>.Default.Compare(card1.CardKey, card2.CardKey);
                });
            return MyList;
            }
        /// <summary>
        /// With cards from a previous hand of the same trump suit, the new deck is built by cutting
        /// the played pile rather than from fresh values; otherwise a fresh deck is built for the
        /// chosen trump suit.
        /// </summary>
        private static void AddCards(bool pClubsTrump)
            {
            // A pile holding the ace of clubs typed as Trump came from a clubs-trump deck; if that
            // does not match the trump asked for, the pile is dropped and the fixed tables are
            // used. An empty pile reads as not clubs trump, and clearing it then changes nothing.
            if (PlayedCards.Exists(c => c.DisplayName == "AC" && c.Type == (int)SHEnums.CardType.Trump) != pClubsTrump)
                {
                PlayedCards.Clear();
                }
            if (PlayedCards.Count > 0)
                {
                decimal Multiplier;
                // The current second picks the step used below: 0 to 9 gives 4, 10 to 19 gives 5,
                // 20 to 29 gives 6, 30 to 39 gives 7, 40 to 49 gives 8 and 50 to 59 gives 3.
                if (System.DateTime.Now.Second >= 0 && System.DateTime.Now.Second < 10)
                    {
                    Multiplier = 4;
                    }
                else if (System.DateTime.Now.Second >= 10 && System.DateTime.Now.Second < 20)
                    {
                    Multiplier = 5;
                    }
                else if (System.DateTime.Now.Second >= 20 && System.DateTime.Now.Second < 30)
                    {
                    Multiplier = 6;
                    }
                else if (System.DateTime.Now.Second >= 30 && System.DateTime.Now.Second < 40)
                    {
                    Multiplier = 7;
                    }
                else if (System.DateTime.Now.Second >= 40 && System.DateTime.Now.Second < 50)
                    {
                    Multiplier = 8;
                    }
                else
                    {
                    Multiplier = 3;
                    }
                // Counting down from 32 to 2, each pile position whose 1-based number divides
                // evenly by Multiplier is moved to Cards first; going downward means each Remove
                // only shifts entries above the positions still to visit. Example with Multiplier
                // 8: positions 32, 24, 16 and 8 move first. Indexing up to position 32 needs a
                // full 32-card pile.
                for (int i = 32; i > 1; i--)
                    {
                    decimal quotient = decimal.Remainder(i, Multiplier);
                    if (quotient == 0)
                        {
                        Card thisCard = PlayedCards[i - 1];
                        // A new Card is built from the played card's values rather than reusing
                        // that object.
                        Cards.Add(new Card(
                            thisCard.CardKey,
                            thisCard.Name,
                            thisCard.DisplayName,
                            thisCard.Type,
                            thisCard.Order,
                            thisCard.TrumpValue,
                            thisCard.PointValue,
                            thisCard.ImageKey));
                        PlayedCards.Remove(thisCard);
                        }
                    }

                // The remaining pile cards follow in pile order, then the pile is emptied so it
                // feeds only one deck.
                foreach (Card c in PlayedCards)
                    {
                    Cards.Add(new Card(c.CardKey, c.Name, c.DisplayName, c.Type, c.Order, c.TrumpValue, c.PointValue, c.ImageKey));
                    }
                PlayedCards.Clear();
                }
            else
                {
                // Diamonds trump: keys 1 to 14 are the trumps, queens, then jacks, then diamonds,
                // with Order 14 down to 1; hearts, clubs (typed Suit) and spades take keys 15 to
                // 32 with Order 6 down to 1 in each suit. Points are 11, 10, 4, 3 and 2 for ace,
                // ten, king, queen and jack, 120 over the deck.
                if (pClubsTrump == false)
                    {
                    Cards.Add(new Card(1, "Queen of Clubs", "QC", (int)SHEnums.CardType.Trump, 14, 10, 3, 1));
                    Cards.Add(new Card(2, "Queen of Spades", "QS", (int)SHEnums.CardType.Trump, 13, 9, 3, 2));
                    Cards.Add(new Card(3, "Queen of Hearts", "QH", (int)SHEnums.CardType.Trump, 12, 8, 3, 3));
                    Cards.Add(new Card(4, "Queen of Diamonds", "QD", (int)SHEnums.CardType.Trump, 11, 7, 3, 4));

                    Cards.Add(new Card(5, "Jack of Clubs", "JC", (int)SHEnums.CardType.Trump, 10, 6, 2, 5));
                    Cards.Add(new Card(6, "Jack of Spades", "JS", (int)SHEnums.CardType.Trump, 9, 5, 2, 6));
                    Cards.Add(new Card(7, "Jack of Hearts", "JH", (int)SHEnums.CardType.Trump, 8, 4, 2, 7));
                    Cards.Add(new Card(8, "Jack of Diamonds", "JD", (int)SHEnums.CardType.Trump, 7, 4, 2, 8));

                    Cards.Add(new Card(9, "Ace of Diamonds", "AD", (int)SHEnums.CardType.Trump, 6, 4, 11, 9));
                    Cards.Add(new Card(10, "10 of Diamonds", "10D", (int)SHEnums.CardType.Trump, 5, 4, 10, 10));
                    Cards.Add(new Card(11, "King of Diamonds", "KD", (int)SHEnums.CardType.Trump, 4, 2, 4, 11));

                    Cards.Add(new Card(15, "Ace of Hearts", "AH", (int)SHEnums.CardType.Hearts, 6, 0, 11, 15));
                    Cards.Add(new Card(16, "10 of Hearts", "10H", (int)SHEnums.CardType.Hearts, 5, 0, 10, 16));
                    Cards.Add(new Card(17, "King of Hearts", "KH", (int)SHEnums.CardType.Hearts, 4, 0, 4, 17));

                    Cards.Add(new Card(21, "Ace of Clubs", "AC", (int)SHEnums.CardType.Suit, 6, 0, 11, 21));
                    Cards.Add(new Card(22, "10 of Clubs", "10C", (int)SHEnums.CardType.Suit, 5, 0, 10, 22));
                    Cards.Add(new Card(23, "King of Clubs", "KC", (int)SHEnums.CardType.Suit, 4, 0, 4, 23));

                    Cards.Add(new Card(27, "Ace of Spades", "AS", (int)SHEnums.CardType.Spades, 6, 0, 11, 27));
                    Cards.Add(new Card(28, "10 of Spades", "10S", (int)SHEnums.CardType.Spades, 5, 0, 10, 28));
                    Cards.Add(new Card(29, "King of Spades", "KS", (int)SHEnums.CardType.Spades, 4, 0, 4, 29));

                    // These trumps are added after the side suits, so the final sort is what puts
                    // keys 12 to 14 in their places.
                    Cards.Add(new Card(12, "9 of Diamonds", "9D", (int)SHEnums.CardType.Trump, 3, 2, 0, 12));
                    Cards.Add(new Card(13, "8 of Diamonds", "8D", (int)SHEnums.CardType.Trump, 2, 2, 0, 13));
                    Cards.Add(new Card(14, "7 of Diamonds", "7D", (int)SHEnums.CardType.Trump, 1, 2, 0, 14));

                    Cards.Add(new Card(18, "9 of Hearts", "9H", (int)SHEnums.CardType.Hearts, 3, 0, 0, 18));
                    Cards.Add(new Card(19, "8 of Hearts", "8H", (int)SHEnums.CardType.Hearts, 2, 0, 0, 19));
                    Cards.Add(new Card(20, "7 of Hearts", "7H", (int)SHEnums.CardType.Hearts, 1, 0, 0, 20));

                    Cards.Add(new Card(24, "9 of Clubs", "9C", (int)SHEnums.CardType.Suit, 3, 0, 0, 24));
                    Cards.Add(new Card(25, "8 of Clubs", "8C", (int)SHEnums.CardType.Suit, 2, 0, 0, 25));
                    Cards.Add(new Card(26, "7 of Clubs", "7C", (int)SHEnums.CardType.Suit, 1, 0, 0, 26));

                    Cards.Add(new Card(30, "9 of Spades", "9S", (int)SHEnums.CardType.Spades, 3, 0, 0, 30));
                    Cards.Add(new Card(31, "8 of Spades", "8S", (int)SHEnums.CardType.Spades, 2, 0, 0, 31));
                    Cards.Add(new Card(32, "7 of Spades", "7S", (int)SHEnums.CardType.Spades, 1, 0, 0, 32));
                    }
                else
                    {

                    // Clubs trump: the same queens and jacks, but the clubs take trump keys 9 to
                    // 14 and the diamonds move to keys 21 to 26 as the Suit type. The last
                    // argument stays with the physical card, 21 for the ace of clubs in both
                    // tables, while CardKey follows its trump rank.
                    Cards.Add(new Card(1, "Queen of Clubs", "QC", (int)SHEnums.CardType.Trump, 14, 10, 3, 1));
                    Cards.Add(new Card(2, "Queen of Spades", "QS", (int)SHEnums.CardType.Trump, 13, 9, 3, 2));
                    Cards.Add(new Card(3, "Queen of Hearts", "QH", (int)SHEnums.CardType.Trump, 12, 8, 3, 3));
                    Cards.Add(new Card(4, "Queen of Diamonds", "QD", (int)SHEnums.CardType.Trump, 11, 7, 3, 4));

                    Cards.Add(new Card(5, "Jack of Clubs", "JC", (int)SHEnums.CardType.Trump, 10, 6, 2, 5));
                    Cards.Add(new Card(6, "Jack of Spades", "JS", (int)SHEnums.CardType.Trump, 9, 5, 2, 6));
                    Cards.Add(new Card(7, "Jack of Hearts", "JH", (int)SHEnums.CardType.Trump, 8, 4, 2, 7));
                    Cards.Add(new Card(8, "Jack of Diamonds", "JD", (int)SHEnums.CardType.Trump, 7, 4, 2, 8));

                    Cards.Add(new Card(9, "Ace of Clubs", "AC", (int)SHEnums.CardType.Trump, 6, 4, 11, 21));
                    Cards.Add(new Card(10, "10 of Clubs", "10C", (int)SHEnums.CardType.Trump, 5, 4, 10, 22));
                    Cards.Add(new Card(11, "King of Clubs", "KC", (int)SHEnums.CardType.Trump, 4, 2, 4, 23));

                    Cards.Add(new Card(12, "9 of Clubs", "9C", (int)SHEnums.CardType.Trump, 3, 2, 0, 24));
                    Cards.Add(new Card(13, "8 of Clubs", "8C", (int)SHEnums.CardType.Trump, 2, 2, 0, 25));
                    Cards.Add(new Card(14, "7 of Clubs", "7C", (int)SHEnums.CardType.Trump, 1, 2, 0, 26));

                    Cards.Add(new Card(15, "Ace of Hearts", "AH", (int)SHEnums.CardType.Hearts, 6, 0, 11, 15));
                    Cards.Add(new Card(16, "10 of Hearts", "10H", (int)SHEnums.CardType.Hearts, 5, 0, 10, 16));
                    Cards.Add(new Card(17, "King of Hearts", "KH", (int)SHEnums.CardType.Hearts, 4, 0, 4, 17));

                    Cards.Add(new Card(18, "9 of Hearts", "9H", (int)SHEnums.CardType.Hearts, 3, 0, 0, 18));
                    Cards.Add(new Card(19, "8 of Hearts", "8H", (int)SHEnums.CardType.Hearts, 2, 0, 0, 19));
                    Cards.Add(new Card(20, "7 of Hearts", "7H", (int)SHEnums.CardType.Hearts, 1, 0, 0, 20));


                    Cards.Add(new Card(21, "Ace of Diamonds", "AD", (int)SHEnums.CardType.Suit, 6, 0, 11, 9));
                    Cards.Add(new Card(22, "10 of Diamonds", "10D", (int)SHEnums.CardType.Suit, 5, 0, 10, 10));
                    Cards.Add(new Card(23, "King of Diamonds", "KD", (int)SHEnums.CardType.Suit, 4, 0, 4, 11));

                    Cards.Add(new Card(24, "9 of Diamonds", "9D", (int)SHEnums.CardType.Suit, 3, 0, 0, 12));
                    Cards.Add(new Card(25, "8 of Diamonds", "8D", (int)SHEnums.CardType.Suit, 2, 0, 0, 13));
                    Cards.Add(new Card(26, "7 of Diamonds", "7D", (int)SHEnums.CardType.Suit, 1, 0, 0, 14));

                    Cards.Add(new Card(27, "Ace of Spades", "AS", (int)SHEnums.CardType.Spades, 6, 0, 11, 27));
                    Cards.Add(new Card(28, "10 of Spades", "10S", (int)SHEnums.CardType.Spades, 5, 0, 10, 28));
                    Cards.Add(new Card(29, "King of Spades", "KS", (int)SHEnums.CardType.Spades, 4, 0, 4, 29));

                    Cards.Add(new Card(30, "9 of Spades", "9S", (int)SHEnums.CardType.Spades, 3, 0, 0, 30));
                    Cards.Add(new Card(31, "8 of Spades", "8S", (int)SHEnums.CardType.Spades, 2, 0, 0, 31));
                    Cards.Add(new Card(32, "7 of Spades", "7S", (int)SHEnums.CardType.Spades, 1, 0, 0, 32));

                    }
                }
            // Sorting by key makes list position key-1 hold card key, which GetDealtFlag and Deal
            // depend on.
            Cards.Sort(delegate(Card card1, Card card2)
                {
                return Comparer<int>.Default.Compare(card1.CardKey, card2.CardKey);
                });
            }
        /// <summary>
        /// After a blitz, raises the Order of every trump from the blitzed pair's second card to
        /// key 14, so the blitzed card outranks its partner; queen of clubs and the non-blitzed
        /// pair cards stay unchanged.
        /// </summary>
        public static void ChangeCardOrder(SHEnums.BlitzType pBlitzType)
            {
            // Set at the blitzed pair's second card; from then on every later trump except the
            // queen of clubs gets Order + 1.
            bool PastCard = false;
            // Sorting first makes the walk run from the highest trump rank down.
            Cards.Sort(delegate(Card card1, Card card2)
                {
                return Comparer<int>.Default.Compare(card1.CardKey, card2.CardKey);
                });
            foreach (Card c in Cards)
                {
                // Keys above 14 are not trump and are sorted after all lower keys, so the loop can
                // stop there.
                if (c.CardKey > 14)
                    {
                    return;
                    }
                if (c.CardKey == (int)SHEnums.Card.QC)
                    {
                    continue;
                    }
                if (PastCard == true)
                    {
                    c.Order = c.Order + 1;
                    continue;
                    }
                // Example BlackQueens: the queen of spades rises from 13 to 14, tying the queen of
                // clubs, and every lower trump gains one, so the queen of hearts becomes 13.
                if (pBlitzType == SHEnums.BlitzType.BlackQueens && c.CardKey == (int)SHEnums.Card.QS)
                    {
                    PastCard = true;
                    c.Order = c.Order + 1;
                    continue;
                    }
                if (c.CardKey == (int)SHEnums.Card.QH)
                    {
                    continue;
                    }
                // Example RedQueens: the spades and hearts queens stay at 13 and 12, the queen of
                // diamonds rises from 11 to 12 to tie the hearts queen, and each lower trump gains
                // one.
                if (pBlitzType == SHEnums.BlitzType.RedQueens && c.CardKey == (int)SHEnums.Card.QD)
                    {
                    PastCard = true;
                    c.Order = c.Order + 1;
                    continue;
                    }
                if (c.CardKey == (int)SHEnums.Card.JC)
                    {
                    continue;
                    }
                // Example BlackJacks: the queens keep their Order, the jack of spades rises from 9
                // to 10 to tie the jack of clubs, and the lower trumps each gain one.
                if (pBlitzType == SHEnums.BlitzType.BlackJacks && c.CardKey == (int)SHEnums.Card.JS)
                    {
                    PastCard = true;
                    c.Order = c.Order + 1;
                    continue;
                    }
                if (c.CardKey == (int)SHEnums.Card.JH)
                    {
                    continue;
                    }
                // Example RedJacks: the jack of diamonds rises from 7 to 8 to tie the jack of
                // hearts, and keys 9 to 14 each gain one.
                if (pBlitzType == SHEnums.BlitzType.RedJacks && c.CardKey == (int)SHEnums.Card.JD)
                    {
                    PastCard = true;
                    c.Order = c.Order + 1;
                    continue;
                    }
                }
            }
        /// <summary>
        /// Copies the fresh deal into new Card objects with holder and deal position, so later play
        /// on Cards leaves the snapshot as dealt.
        /// </summary>
        private static void LoadPriorHandCards()
            {
            PriorHandCards.Clear();
            foreach (Card c in Cards)
                {
                Card priorCard = new Card(c.CardKey, c.Name, c.DisplayName, c.Type, c.Order, c.TrumpValue, c.PointValue, c.ImageKey);
                priorCard.PlayerNumber = c.PlayerNumber;
                priorCard.Index = c.Index;
                PriorHandCards.Add(priorCard);
                }
            }
        /// <summary>
        /// Rebuilds Cards from the snapshot as new objects, so PriorHandCards stays intact for
        /// further replays; human hands are renumbered and PlayedCards is cleared.
        /// </summary>
        private static void GetPriorHandCards()
            {
            Cards.Clear();
            foreach (Card c in PriorHandCards)
                {
                Card priorCard = new Card(c.CardKey, c.Name, c.DisplayName, c.Type, c.Order, c.TrumpValue, c.PointValue, c.ImageKey);
                priorCard.PlayerNumber = c.PlayerNumber;
                priorCard.Index = c.Index;
                Cards.Add(priorCard);
                }
            foreach (Player p in Players.PlayerList)
                {
                if (p.State == (int)SHEnums.PlayerState.Human)
                    {
                    PositionPlayerCards(p.PlayerNumber);
                    }
                }

            PlayedCards.Clear();
            }
        /// <summary>
        /// Numbers the player's InPlay cards 1, 2, 3 and on in key order into Player3Position;
        /// cards no longer InPlay keep their old number.
        /// </summary>
        private static void PositionPlayerCards(int pPlayerNbr)
            {
            int i = 0;
            foreach (Card thisCard in GetPlayerCards(pPlayerNbr))
                {
                i = i + 1;
                thisCard.Player3Position = i;
                }

            }
        /// <summary>
        /// Linear search by key; returns null when no card has that key, as after Cards is cleared.
        /// </summary>
        public static Card GetCard(int pCardKey)
            {
            foreach (Card c in Cards)
                {
                if (c.CardKey == pCardKey)
                    {
                    return c;
                    }
                }
            return null;
            }
        }
    }
