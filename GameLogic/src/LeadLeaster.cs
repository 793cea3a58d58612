
/*
 * Picks the card a player leads in leaster and announces it through the CardPlayed event. LeadCard
 * dispatches on Player.Hand.TrickNumber: tricks 1 to 5 go through DetermineLeasterLead, which
 * reads the player's cards and the shared static Deck, and trick 6 leads the one card left.
 * DetermineLeasterLead falls back to PlayLowSuit when the hand holds no trump. No card is played
 * directly; the chosen card reaches the game only through subscribers of CardPlayed.
 */
namespace GameLogic
{
    public class LeadLeaster
    {
        public delegate void OnCardPlayed(object sender, CardEventArgs e);

        private GameProperties GameProperties { get; set; }
        private Player Player { get; set; }

        public LeadLeaster(Player pPlayer, GameProperties pGameProperties)
        {
            Player = pPlayer;
            GameProperties = pGameProperties;
        }

        public event OnCardPlayed CardPlayed;

        public void LeadCard()
        {
            Card bCard = null;

            // A TrickNumber outside 1 to 6 leaves bCard null, and the event is then raised with a
            // null card.
            if (Player.Hand.TrickNumber == 1) bCard = DetermineLeasterLead();
            if (Player.Hand.TrickNumber == 2) bCard = DetermineLeasterLead();
            if (Player.Hand.TrickNumber == 3) bCard = DetermineLeasterLead();
            if (Player.Hand.TrickNumber == 4) bCard = DetermineLeasterLead();
            if (Player.Hand.TrickNumber == 5) bCard = DetermineLeasterLead();
            // At trick 6 only one card remains, so index 0 is the whole hand.
            if (Player.Hand.TrickNumber == 6) bCard = Player.Cards[0];

            PlayCard(bCard);
        }

        /// <summary>
        /// Builds up to three fail candidates (short, med and long) from the lowest hearts, spades
        /// and Suit cards, then returns the first match in a fixed priority list: short with Order
        /// under 4, med of a type held fewer than 5 times, long held fewer than 4 times, a
        /// high-Order low trump, then looser versions of those tests, and finally trump or suit
        /// fallbacks.
        /// </summary>
        private Card DetermineLeasterLead()
        {
            var lowestHeart = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            var lowestSpade = CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            var lowestSuit = CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            var lowestTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);

            var heartCount = CardUtility.GetTypeCount(SHEnums.CardType.Hearts, Player.Cards);
            var spadeCount = CardUtility.GetTypeCount(SHEnums.CardType.Spades, Player.Cards);
            var suitCount = CardUtility.GetTypeCount(SHEnums.CardType.Suit, Player.Cards);
            var trumpCount = CardUtility.GetTypeCount(SHEnums.CardType.Trump, Player.Cards);

            // GetLeadCount reads Deck.Cards, so a type with any counted lead can never become the
            // short, med or long candidate.
            var playedHeartCount = CardUtility.GetLeadCount(SHEnums.CardType.Hearts, Deck.Cards);
            var playedSpadeCount = CardUtility.GetLeadCount(SHEnums.CardType.Spades, Deck.Cards);
            var playedSuitCount = CardUtility.GetLeadCount(SHEnums.CardType.Suit, Deck.Cards);
            var playedTrumpCount = CardUtility.GetLeadCount(SHEnums.CardType.Trump, Deck.Cards);

            Card shortestCard = null;
            Card medCard = null;
            Card longestCard = null;

            // Both start at 7 so that any real Order passes the first "<" test; once a med card
            // has been set, medOrder is 1 and no long card is taken after it.
            var shortestOrder = 7;
            var medOrder = 7;

            // Hearts are checked first with no Order comparison, so a short heart is always taken
            // as the first short candidate; spades and Suit replace it only with a strictly lower
            // Order. Example: two hearts with lowest Order 3 set shortestOrder to 3, and a single
            // spade of Order 5 then fails 5 < 3, so the heart stays.
            if (lowestHeart != null)
            {
                if (heartCount < 3 && playedHeartCount == 0)
                {
                    shortestCard = lowestHeart;
                    shortestOrder = lowestHeart.Order;
                }

                if (heartCount > 2 && lowestHeart.Order == 1 && playedHeartCount == 0)
                {
                    medCard = lowestHeart;
                    medOrder = lowestHeart.Order;
                }

                if (heartCount > 2 && lowestHeart.Order == 2 && playedHeartCount == 0)
                {
                    longestCard = lowestHeart;
                }
            }

            if (lowestSpade != null)
            {
                if (spadeCount < 3 && playedSpadeCount == 0 && lowestSpade.Order < shortestOrder)
                {
                    shortestCard = lowestSpade;
                    shortestOrder = lowestSpade.Order;
                }

                // A spade med candidate also needs Order 1 to be below shortestOrder, so it is
                // skipped when an earlier short candidate already has Order 1.
                if (spadeCount > 2 && playedSpadeCount == 0 && lowestSpade.Order == 1 && lowestSpade.Order < shortestOrder)
                {
                    medCard = lowestSpade;
                    medOrder = lowestSpade.Order;
                }

                if (spadeCount > 2 && playedSpadeCount == 0 && lowestSpade.Order == 2 && lowestSpade.Order < medOrder)
                {
                    longestCard = lowestSpade;
                }
            }

            if (lowestSuit != null)
            {
                if (suitCount < 3 && playedSuitCount == 0 && lowestSuit.Order < shortestOrder)
                {
                    shortestCard = lowestSuit;
                    shortestOrder = lowestSuit.Order;
                }

                if (suitCount > 2 && playedSuitCount == 0 && lowestSuit.Order == 1 && lowestSuit.Order < shortestOrder)
                {
                    medCard = lowestSuit;
                    medOrder = lowestSuit.Order;
                }

                if (suitCount > 2 && playedSuitCount == 0 && lowestSuit.Order == 2 && lowestSuit.Order < medOrder)
                {
                    longestCard = lowestSuit;
                }
            }

            if (shortestCard != null && shortestCard.Order < 4)
            {
                return shortestCard;
            }

            // A med candidate needs more than 2 cards of its type, so this first pass takes 3 or 4
            // cards; a type of 5 waits for the < 6 test further down, after the trump and Order 4
            // checks.
            if (medCard != null && CardUtility.GetTypeCount((SHEnums.CardType) medCard.Type, Player.Cards) < 5)
            {
                return medCard;
            }

            if (longestCard != null && CardUtility.GetTypeCount((SHEnums.CardType)longestCard.Type, Player.Cards) < 4)
            {
                return longestCard;
            }

            if (lowestTrump != null) 
            {
                // The lowest trump is led this early only when no trump lead has been counted and
                // its Order is above 10.
                if (playedTrumpCount == 0 && lowestTrump.Order > 10) return lowestTrump;
            }

            if (shortestCard != null && shortestCard.Order < 4)
            {
                return shortestCard;
            }

            // A short candidate of Order 4 is returned only when the hand also holds the card
            // whose CardKey is two higher.
            if (shortestCard != null && shortestCard.Order == 4 && CardUtility.GetCard(shortestCard.CardKey + 2, Player.Cards) != null) 
            {
                return shortestCard;
            }
            
            if (medCard != null && CardUtility.GetTypeCount((SHEnums.CardType) medCard.Type, Player.Cards) < 6)
            {
                return medCard;
            }

            if (longestCard != null && CardUtility.GetTypeCount((SHEnums.CardType)longestCard.Type, Player.Cards) < 5)
            {
                return longestCard;
            }

            // With no trump in hand, the lead is the lowest-Order fail card across all three
            // types.
            if (trumpCount == 0)
            {
                return PlayLowSuit();
            }

            if (trumpCount == 1)
            {
                return lowestTrump;
            }
            
            // At trick 5 with two or more trump, the highest trump is led.
            if (Player.Hand.TrickNumber == 5)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
            }

            // If AT or TT is still among Deck.ActiveCards, the player leads its own AT, else its
            // own TT; holding neither falls through to the lowest trump.
            var aceTrumpCard = CardUtility.GetCard(SHEnums.Card.AT, Deck.ActiveCards);
            var tenTrumpCard = CardUtility.GetCard(SHEnums.Card.TT, Deck.ActiveCards);

            if (aceTrumpCard != null || tenTrumpCard != null)
            {
                var pCard = CardUtility.GetCard(SHEnums.Card.AT, Player.Cards);

                if (pCard != null) return pCard;

                pCard = CardUtility.GetCard(SHEnums.Card.TT, Player.Cards);

                if (pCard != null) return pCard;
            }

            if (lowestTrump != null)
            {
                return lowestTrump;
            }

            return CardUtility.GetLowestSuit(Player.Cards);
        }

        /// <summary>
        /// Returns the lowest-Order card among the lowest heart, spade and Suit card. Comparisons
        /// are strict, so on a tie hearts beat spades and spades beat Suit; with no fail cards the
        /// result is null. Example: heart Order 3, spade Order 2 and Suit Order 2 give the spade.
        /// </summary>
        private Card PlayLowSuit()
        {
            var lowestHeart = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            var lowestSpade = CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            var lowestSuit = CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);

            Card pCard = null;

            if (lowestHeart != null)
            {
                pCard = lowestHeart;
            
                if (lowestSpade != null && lowestSpade.Order < pCard.Order) pCard = lowestSpade;

                if (lowestSuit != null && lowestSuit.Order < pCard.Order) pCard = lowestSuit;
            }
            else if (lowestSpade != null)
            {
                pCard = lowestSpade;

                if (lowestSuit != null && lowestSuit.Order < pCard.Order) pCard = lowestSuit;
            }
            else
            {
                pCard = lowestSuit;
            }

            return pCard;
        }

        /// <summary>
        /// The event is raised only when a handler is attached; with none, the chosen card is
        /// dropped and LeadCard has no other effect.
        /// </summary>
        private void PlayCard(Card pRow)
        {
            if (CardPlayed != null)
            {
                CardPlayed(this, new CardEventArgs(pRow));
            }
        }
    }
}
