
/*
 * Chooses the card this player leads and announces it through the CardPlayed event. LeadCard
 * caches the hand's top five ranked cards in HighCard1 to HighCard5, applies a called-ace rule,
 * then dispatches by trick number to LeadTrick1 through LeadTrick6; at tricks 4 and 5 it may lead
 * the highest trump before reaching the helper. The helpers share one pattern: trump tests first,
 * then following a type that an earlier trick's leader played through PlaySameSuit, and finally
 * LeadShort, which picks a fail card by type count. State is read from Player, Player.Hand, the
 * static Deck and Players lists, and GameProperties.
 */
namespace GameLogic
{
    public class LeadOpponent
    {
        public delegate void OnCardPlayed(object sender, CardEventArgs e);

        private GameProperties GameProperties { get; set; }
        private Player Player { get; set; }

        /// <summary>
        /// Hold the results of Hand.GetCardByRank for ranks 1 to 5 and may be null. They are
        /// refilled on every LeadCard call and read by the trick 4 and 5 logic and LeadTrick5, so
        /// those must run only after LeadCard sets them.
        /// </summary>
        private Card HighCard1;
        private Card HighCard2;
        private Card HighCard3;
        private Card HighCard4;
        private Card HighCard5;

        public LeadOpponent(Player pPlayer, GameProperties pGameProperties)
        {
            Player = pPlayer;
            GameProperties = pGameProperties;
        }

        public event OnCardPlayed CardPlayed;

        public void LeadCard()
        {
            Card bCard = null;

            this.HighCard1 = this.Player.Hand.GetCardByRank(1, this.Player);
            this.HighCard2 = this.Player.Hand.GetCardByRank(2, this.Player);
            this.HighCard3 = this.Player.Hand.GetCardByRank(3, this.Player);
            this.HighCard4 = this.Player.Hand.GetCardByRank(4, this.Player);
            this.HighCard5 = this.Player.Hand.GetCardByRank(5, this.Player);

            // Under called ace with a called ace type set, the called suit is led first
            // while fewer than 14 trump have been played. This takes priority over every per-trick
            // rule.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Player.Hand.Picker != Player.Hand.InternalPartner && Player.Hand.Picker != Player.Hand.InternalPartner && (SHEnums.CardType)Player.Hand.CalledAceType != SHEnums.CardType.Trump &&
                CardUtility.GetPlayedCount(SHEnums.CardType.Trump, Deck.Cards) < 14)
            {
                // GetCalledAceSuitCard picks a card of CalledAceType from the hand; a null result
                // falls through to the per-trick rules.
                bCard = CardUtility.GetCalledAceSuitCard(Player.Hand.CalledAceType, Player.Cards);

                if (bCard != null)
                {
                    PlayCard(bCard);
                    return;
                }
            }

            // Tricks 1 to 3 and 6 go straight to their helper; a TrickNumber outside 1 to 6 leaves
            // bCard null, and the event carries a null card.
            if (Player.Hand.TrickNumber == 1) bCard = LeadTrick1();
            if (Player.Hand.TrickNumber == 2) bCard = LeadTrick2();
            if (Player.Hand.TrickNumber == 3) bCard = LeadTrick3();

            // Hand.TrumpCount is the hand-level count, not Player.TrumpCount. The highest trump is
            // led when it is 4 or 3 and ranks 1 and 2 are both cached, or when it is 2 and rank 1
            // is cached; otherwise LeadTrick4 decides.
            if (Player.Hand.TrickNumber == 4)
            {
                if (Player.Hand.TrumpCount == 4 && this.HighCard1 != null && this.HighCard2 != null)
                {
                    bCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                }
                else if (Player.Hand.TrumpCount == 3 && this.HighCard1 != null && this.HighCard2 != null)
                {
                    bCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                }
                else if (Player.Hand.TrumpCount == 2 && this.HighCard1 != null)
                {
                    bCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                }
                else
                {
                    bCard = LeadTrick4();
                }
            }

            // Same test as trick 4, with LeadTrick5 as the fallback.
            if (Player.Hand.TrickNumber == 5)
            {
                if (Player.Hand.TrumpCount == 4 && this.HighCard1 != null && this.HighCard2 != null)
                {
                    bCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                }
                else if (Player.Hand.TrumpCount == 3 && this.HighCard1 != null && this.HighCard2 != null)
                {
                    bCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                }
                else if (Player.Hand.TrumpCount == 2 && this.HighCard1 != null)
                {
                    bCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                }
                else
                {
                    bCard = LeadTrick5();
                }
            }

            if (Player.Hand.TrickNumber == 6) bCard = LeadTrick6();

            PlayCard(bCard);
        }

        /// <summary>
        /// Leads QS alone under the conditions below and otherwise hands off to LeadShort. An
        /// all-trump hand is handled first because LeadShort returns null when no fail cards are
        /// held.
        /// </summary>
        private Card LeadTrick1()
        {
            Card pCard;

            // If you have all trump, play the lowest
            if (Player.TrumpCount == 6)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
            }

            // Check for Queen of Spades being lead
            pCard = CardUtility.GetCard(SHEnums.Card.QS, Player.Cards);

            // QS is led alone only with exactly one trump, a computer picker in position 1 to 3,
            // no partner, no blitz, a partner method other than called ace, and a subscribed CardPlayed. It
            // also sets QueenSpadesOnlyLed as a side effect.
            if (pCard != null && Player.TrumpCount == 1 && Player.Hand.PickerPosition < 4 && Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer && Player.Hand.Partner == 0 & Player.Hand.BlitzCount == 0 && GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce && CardPlayed != null)
            {
                Player.Hand.QueenSpadesOnlyLed = true;
                return pCard;
            }

            return LeadShort();
        }

        /// <summary>
        /// Five cards remain at trick 2, so a trump count of 5 means an all-trump hand. After that,
        /// if this player led trick 1 (per GetLeader(1, Deck.Cards)) and PickerPosition is below 5,
        /// it leads its highest card of that led type; PlaySameSuit returns null for a trump lead
        /// or an exhausted type, which falls through to LeadShort.
        /// </summary>
        private Card LeadTrick2()
        {
            // If you have all trump, play the lowest
            if (Player.TrumpCount == 5)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
            }

            var leaderCard = CardUtility.GetLeader(1, Deck.Cards);

            if (leaderCard.PlayerNumber == Player.PlayerNumber && Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(leaderCard);
                if (card != null) return card;
            }

            return LeadShort();
        }

        /// <summary>
        /// Tests run in this order: all four cards trump, then a sure trump winner, then this
        /// player's own trick 2 lead type, then trick 1's led type whoever led it, then LeadShort.
        /// </summary>
        private Card LeadTrick3()
        {
            Card pCard;

            // If you have all trump, play the lowest
            if (Player.TrumpCount == 4)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
            }

            // A sure winner is the hand's highest trump when it is also the highest in
            // Deck.ActiveCards and OpponentsHaveTrump reports false.
            if (!Player.Hand.OpponentsHaveTrump(Player))
            {
                var highestDeckTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.ActiveCards);
                var highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                if (highestTrump != null && highestDeckTrump != null && highestTrump == highestDeckTrump)
                    return highestTrump;
            }

            pCard = CardUtility.GetLeader(2, Deck.Cards);

            if (pCard.PlayerNumber == Player.PlayerNumber && Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            pCard = CardUtility.GetLeader(1, Deck.Cards);
            if (Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            return LeadShort();
        }

        /// <summary>
        /// Tries a top-trump lead when OpponentsHaveTrump is false, then a point-saving lead from
        /// an all-trump hand, then the leader-following cascade, then LeadShort.
        /// </summary>
        private Card LeadTrick4()
        {
            Card pCard = null;

            Card fNextDeckTrump = null;
            Card fNextHandTrump = null;

            var fHighestDeckTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.ActiveCards);

            if (fHighestDeckTrump != null)
            {
                // fNextDeckTrump is the next trump below the highest active trump, and fNextHandTrump
                // is the same for the hand. When they match, the hand holds the top two trump.
                fNextDeckTrump = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Deck.ActiveCards, fHighestDeckTrump.CardKey);
            }

            var fHighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

            if (fHighTrump != null)
            {
                fNextHandTrump = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, fHighTrump.CardKey);
            }

            if (!Player.Hand.OpponentsHaveTrump(Player))
            {
                // Under called ace, with the picker not the internal partner, the top trump is led
                // when the hand holds the top two active trump, or holds the top one while
                // Hand.TrumpCount is 3 and Player.TrumpCount is 2.
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.Picker != Player.Hand.InternalPartner)
                {
                    if (fHighestDeckTrump != null && fHighTrump != null && fHighTrump == fHighestDeckTrump && fNextDeckTrump != null && fNextHandTrump != null && fNextHandTrump == fNextDeckTrump) return fHighTrump;
                    if (fHighestDeckTrump != null && fHighTrump != null && fHighTrump == fHighestDeckTrump && Player.Hand.TrumpCount == 3 && Player.TrumpCount == 2) return fHighTrump;
                }
                else
                {
                    // With any other partner method, the top trump is led when a partner is known
                    // and the hand holds the highest active trump.
                    if (Player.Hand.Partner != 0 && fHighestDeckTrump != null && fHighTrump != null && fHighTrump == fHighestDeckTrump) return fHighTrump;
                }
            }

            // Three cards remain at trick 4, so this means an all-trump hand. The lowest trump is
            // led unless it is worth more points than the next one up. Example: lowest PointValue
            // 10 and next PointValue 0 lead the next; equal values lead the lowest.
            if (Player.TrumpCount == 3)
            {
                var lowTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                var medTrump = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lowTrump.CardKey);

                if (lowTrump.PointValue > medTrump.PointValue) return medTrump;

                return lowTrump;
            }

            // Leaders are tried in the order trick 3 (only if this player led it), trick 1
            // (anyone), then trick 2 (only if neither picker nor partner led it), each needing
            // PickerPosition below 5.
            pCard = CardUtility.GetLeader(3, Deck.Cards);

            if (pCard.PlayerNumber == Player.PlayerNumber && Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            pCard = CardUtility.GetLeader(1, Deck.Cards);
            if (Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            pCard = CardUtility.GetLeader(2, Deck.Cards);

            if (pCard.PlayerNumber != Player.Hand.Picker && pCard.PlayerNumber != Player.Hand.Partner && Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            return LeadShort();
        }

        /// <summary>
        /// Tries, in order: the called-ace top trump, a top fail card with no trump left, a high
        /// suit when trump is nearly gone, the two-trump rules, a one-trump rule, the leader
        /// cascade over tricks 4, 1, 2 and 3, and LeadShort.
        /// </summary>
        private Card LeadTrick5()
        {
            Card pCard = null;

            var fHighestDeckTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.ActiveCards);

            // Called ace: an opponent holding the highest active trump, with none of the
            // called suit and no known partner, leads that trump.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.HighCard1 == fHighestDeckTrump && Player.Hand.Picker != Player.Hand.InternalPartner && CardUtility.GetTypeCount((SHEnums.CardType)Player.Hand.CalledAceType, Player.Cards) == 0 && Player.Hand.Partner == 0 && this.HighCard1 != null) return this.HighCard1;
            
            var playedTrump = CardUtility.GetPlayedCount(SHEnums.CardType.Trump, Deck.Cards);

            // With Hand.RemainingTrumpCards at 0, the highest fail card is led only when
            // IsHighestCard reports it as top.
            if (Player.Hand.RemainingTrumpCards == 0)
            {
                var highestSuit = CardUtility.GetHighestSuit(Player.Cards);
                if (CardUtility.IsHighestCard(highestSuit)) return highestSuit;
            }

            // 14 is used as the full trump count. Example: 11 trump counted as played gives
            // trumpRemaining 3, which takes the under 4 branch for a two-trump hand.
            var trumpRemaining = 14 - playedTrump;

            // With fewer than 2 trump remaining, no trump in hand and a partner method other than
            // called ace, the choice is handed to Player.PlayHighSuit.
            if (trumpRemaining < 2 && GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce && Player.TrumpCount == 0) return Player.PlayHighSuit();

            if (Player.TrumpCount == 2)
            {
                // With two trump in hand, the rank 1 card is led when ranks 1 and 3 are cached and
                // the picker's player record shows exactly one trump.
                if (this.HighCard1 != null && this.HighCard3 != null && Players.PlayerList[Player.Hand.Picker - 1].TrumpCount == 1) return this.HighCard1;

                // Under 4 remaining, the rank 1 card is led if cached; otherwise the lower trump
                // is led unless it is worth more points than the higher one.
                if (trumpRemaining < 4)
                {
                    if (this.HighCard1 != null)
                        return this.HighCard1;

                    var lowTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                    var highTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                    if (lowTrump.PointValue > highTrump.PointValue) return highTrump;

                    return lowTrump;
                }

                if (trumpRemaining == 4)
                {
                    var lowTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                    var highTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                    if (lowTrump.PointValue > highTrump.PointValue) return highTrump;

                    return lowTrump;
                }

                // Over 4 remaining, the lowest trump is led; the points swap to the higher trump
                // applies only when HighCard2 and HighCard3 are exactly the hand's two trump.
                if (trumpRemaining > 4)
                {
                    var medTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                    var highTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                    if (this.HighCard2 == highTrump && this.HighCard3 == medTrump)
                    {
                        if (medTrump.PointValue > highTrump.PointValue) return highTrump;

                        return medTrump;
                    }

                    return medTrump;
                }
            }

            // With one trump, HighCard1 cached and fewer than 4 trump left, pCard2 is the other
            // card; if GetRankOfCard ranks it 1 among Deck.ActiveCards, HighCard1 is led.
            if (trumpRemaining < 4 && Player.TrumpCount == 1 && Player.Hand.TrickNumber == 5 && this.HighCard1 != null)
            {
                var pCard2 = CardUtility.GetCardNotEqualThisCard(this.HighCard1.CardKey, Player.Cards);
                if (Player.Hand.GetRankOfCard(pCard2, Deck.ActiveCards, SHEnums.RankCardType.Played) == 1) return this.HighCard1;
            }

            pCard = CardUtility.GetLeader(4, Deck.Cards);

            if (pCard.PlayerNumber == Player.PlayerNumber && Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            pCard = CardUtility.GetLeader(1, Deck.Cards);
            if (Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            pCard = CardUtility.GetLeader(2, Deck.Cards);

            // Leaders of tricks 2 and 3 are followed only when neither the picker nor the partner
            // led them.
            if (pCard.PlayerNumber != Player.Hand.Picker && pCard.PlayerNumber != Player.Hand.Partner && Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            pCard = CardUtility.GetLeader(3, Deck.Cards);

            if (pCard.PlayerNumber != Player.Hand.Picker && pCard.PlayerNumber != Player.Hand.Partner && Player.Hand.PickerPosition < 5)
            {
                var card = PlaySameSuit(pCard);
                if (card != null) return card;
            }

            return LeadShort();
        }

        /// <summary>
        /// One card is left at trick 6.
        /// </summary>
        private Card LeadTrick6()
        {
            return Player.Cards[0];
        }

        /// <summary>
        /// Prefers a singleton fail card not worth 10 or 11 points, then the lowest of a doubleton,
        /// then of a tripleton, checking Suit, hearts and spades in that order each time. Next
        /// comes any singleton regardless of points, and last the lowest card of whichever fail
        /// type remains.
        /// </summary>
        private Card LeadLong()
        {
            Card pCard = null;

            if (Player.SuitCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
                if (pCard.PointValue != 11 && pCard.PointValue != 10) return pCard;
            }

            if (Player.HeartCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
                if (pCard.PointValue != 11 && pCard.PointValue != 10) return pCard;
            }

            if (Player.SpadeCount == 1)
            {
                pCard = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
                if (pCard.PointValue != 11 && pCard.PointValue != 10) return pCard;
            }

            if (Player.SuitCount == 2)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 2)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 2)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            if (Player.SuitCount == 3)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 3)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 3)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            if (Player.SuitCount == 1)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 1)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 1)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            if (Player.SpadeCount == 0 && Player.HeartCount == 0)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.SpadeCount == 0 && Player.SuitCount == 0)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
        }

        /// <summary>
        /// Leads the highest card of the longest fail type from 6 cards down to 4, with Suit,
        /// hearts then spades breaking ties. At 3 cards the choice depends on the picker's
        /// position, and at 2 or 1 the lowest card is led. Example: two hearts and four spades give
        /// the highest spade.
        /// </summary>
        private Card LeadShort()
        {
            if (Player.SuitCount == 6)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 6)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 6)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            if (Player.SuitCount == 5)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 5)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 5)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            if (Player.SuitCount == 4)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 4)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 4)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            // Three Suit cards lead the highest when the picker's Position is below 4, else the
            // lowest; hearts and spades instead lead the lowest only when the picker is Fourth or
            // Dealer.
            if (Player.SuitCount == 3)
            {
                if (Players.PlayerList[Player.Hand.Picker - 1].Position < 4)
                {
                    return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
                }

                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 3)
            {
                if (Players.PlayerList[Player.Hand.Picker - 1].Position != (int)SHEnums.Position.Fourth && Players.PlayerList[Player.Hand.Picker - 1].Position != (int)SHEnums.Position.Dealer)
                {
                    return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
                }

                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 3)
            {
                if (Players.PlayerList[Player.Hand.Picker - 1].Position != (int)SHEnums.Position.Fourth && Players.PlayerList[Player.Hand.Picker - 1].Position != (int)SHEnums.Position.Dealer)
                {
                    return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
                }

                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            if (Player.SuitCount == 2)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 2)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 2)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            if (Player.SuitCount == 1)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            if (Player.HeartCount == 1)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (Player.SpadeCount == 1)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            // Reached only when the hand has no hearts, spades or Suit cards.
            return null;
        }

        /// <summary>
        /// Returns the highest card held of the leader card's type, or null when that type is trump
        /// or no longer held, so callers fall through to the next rule.
        /// </summary>
        private Card PlaySameSuit(Card pLeaderRow)
        {
            if (pLeaderRow.Type == (int)SHEnums.CardType.Hearts && Player.HeartCount > 0)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }

            if (pLeaderRow.Type == (int)SHEnums.CardType.Spades && Player.SpadeCount > 0)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }

            if (pLeaderRow.Type == (int)SHEnums.CardType.Suit && Player.SuitCount > 0)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }

            return null;
        }

        /// <summary>
        /// The event is raised only when a handler is attached; with none, the chosen card is
        /// dropped.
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
