/*
 * Picks the card a computer player leads to a trick and announces it through the CardPlayed event.
 * LeadCard first caches the player's rank-ordered high cards in the HighCard fields, then hands
 * off to one method per trick number, and those methods read the cached fields. Each per-trick
 * method works through its cases in order: a black-queen blitz lead, trump leads, then short-suit
 * leads. When the called-ace partner method is active, the short-suit leads use a variant that
 * avoids the called-ace suit. The chosen card, which can be null, goes straight to the event, so
 * listeners must take it from there.
 */
using System;

namespace GameLogic
{
    public class LeadPartner
    {
        public delegate void OnCardPlayed(Object sender, CardEventArgs e);
        /// <summary>
        /// Raised once for each LeadCard call. If nothing is subscribed, the chosen card is
        /// discarded.
        /// </summary>
        public event OnCardPlayed CardPlayed;

        /// <summary>
        /// Every decision reads this player's hand, counts and card list. GameProperties supplies
        /// PartnerMethod and ModeOfPlay.
        /// </summary>
        private Player Player { get; set; }
        private GameProperties GameProperties { get; set; }
        /// <summary>
        /// The HighCard fields hold GetCardByRank results for ranks 1 to 6 and are refreshed at the
        /// start of each LeadCard call. The LeadTrick methods read them rather than querying again,
        /// so calling one of those methods outside LeadCard would see values left over from the
        /// previous lead.
        /// </summary>
        private Card HighCard1;
        private Card HighCard2;
        private Card HighCard3;
        private Card HighCard4;
        private Card HighCard5;
        private Card HighCard6;

        /// <summary>
        /// Only stores the two references. Nothing is validated, so a null player fails on the
        /// first LeadCard call.
        /// </summary>
        public LeadPartner(Player pPlayer, GameProperties pGameProperties)
        {
            Player = pPlayer;
            GameProperties = pGameProperties;
        }

        /// <summary>
        /// The high-card lookups run before the trick branch because each per-trick method depends
        /// on them. Exactly one branch matches a TrickNumber from 1 to 6. Any other value leaves
        /// LeadCard null, and that null is still passed to PlayCard.
        /// </summary>
        public void LeadCard()
        {
            Card LeadCard = null;
            // GetCardByRank receives the player as well as the rank. A null result means the hand
            // holds no card of that rank, and the trick methods test for that before leading.
            HighCard1 = Player.Hand.GetCardByRank(1, Player);
            HighCard2 = Player.Hand.GetCardByRank(2, Player);
            HighCard3 = Player.Hand.GetCardByRank(3, Player);
            HighCard4 = Player.Hand.GetCardByRank(4, Player);
            HighCard5 = Player.Hand.GetCardByRank(5, Player);
            HighCard6 = Player.Hand.GetCardByRank(6, Player);
            if (Player.Hand.TrickNumber == 1)
            {
                LeadCard = LeadTrick1();
            }
            if (Player.Hand.TrickNumber == 2)
            {
                LeadCard = LeadTrick2();
            }
            if (Player.Hand.TrickNumber == 3)
            {
                LeadCard = LeadTrick3();
            }
            if (Player.Hand.TrickNumber == 4)
            {
                LeadCard = LeadTrick4();
            }
            if (Player.Hand.TrickNumber == 5)
            {
                LeadCard = LeadTrick5();
            }
            if (Player.Hand.TrickNumber == 6)
            {
                LeadCard = LeadTrick6();
            }
            // The event fires whatever the branch returned, including null when no rule produced a
            // card.
            PlayCard(LeadCard);
        }

        /// <summary>
        /// First-trick order: the rank-1 card, then the rank-2 card, then a blitz lead. After that
        /// comes the highest trump if the picker sits in the dealer position, otherwise the lowest
        /// trump. With no trump at all, the player's own LeadLowSuitCA choice is used.
        /// </summary>
        private Card LeadTrick1()
        {
            if (HighCard1 != null)
            {
                return HighCard1;
            }
            if (HighCard2 != null)
            {
                return HighCard2;
            }
            Card BQ = LeadBlackQueenBlitz();
            if (BQ != null)
            {
                return BQ;
            }
            // Picker is treated as a 1-based seat number. For example, a picker of 3 reads
            // PlayerList[2].
            if (Players.PlayerList[Player.Hand.Picker - 1].Position == (int)SHEnums.Position.Dealer)
            {
                Card HighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                if (HighTrump != null)
                {
                    return HighTrump;
                }
            }
            Card LowestTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
            if (LowestTrump == null)
            {
                return Player.LeadLowSuitCA(SHEnums.PlayType.Lead);
            }
            return LowestTrump;
        }

        /// <summary>
        /// Trick 2 leads a short suit unless the player holds exactly 5 trumps or PickerFirstPlay
        /// is something other than NoPlay. For example, 3 trumps with NoPlay goes straight to a
        /// short-suit lead. The called-ace variant is chosen only when that method is in use, the
        /// called ace is still unplayed and the picker is not the internal partner.
        /// </summary>
        private Card LeadTrick2()
        {
            if (Player.TrumpCount != 5 && Player.Hand.PickerFirstPlay == (int)SHEnums.PickerFirstPlay.NoPlay)
            {
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner)
                {
                    return LeadShortSuitCA();
                }
                return LeadShortSuit();
            }
            // Returns null when no blitz applies, so evaluation falls through to the trump rules.
            Card BQ = LeadBlackQueenBlitz();
            if (BQ != null)
            {
                return BQ;
            }
            // The highest trump is only dereferenced here when TrumpCount is 2, so both lookups
            // are expected to find a card. If the pair is exactly JD over TT, the higher one goes
            // first.
            if (Player.TrumpCount == 2)
            {
                Card HighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                Card LowestTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                if (HighTrump.CardKey == (int)SHEnums.Card.JD && LowestTrump.CardKey == (int)SHEnums.Card.TT)
                {
                    return HighTrump;
                }
            }
            // Holding any trump, this leads the rank-1 card, then the rank-2 card, then the
            // highest trump when the picker is dealer, and otherwise the lowest trump.
            if (Player.TrumpCount > 0)
            {
                if (HighCard1 != null)
                {
                    return HighCard1;
                }
                if (HighCard2 != null)
                {
                    return HighCard2;
                }
                if (Players.PlayerList[Player.Hand.Picker - 1].Position == (int)SHEnums.Position.Dealer)
                {
                    Card HighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                    if (HighTrump != null)
                    {
                        return HighTrump;
                    }
                }
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
            }
            else
            {
                // With no trump left, this uses the same short-suit choice as the opening check.
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner)
                {
                    return LeadShortSuitCA();
                }
                return LeadShortSuit();
            }
        }

        /// <summary>
        /// Same structure as trick 2, but the threshold is 4 trumps. With exactly four trumps the
        /// opening check fails, so trump play is always considered. With any other count, trump
        /// play is considered only once PickerFirstPlay is other than NoPlay.
        /// </summary>
        private Card LeadTrick3()
        {
            if (Player.TrumpCount != 4 && Player.Hand.PickerFirstPlay == (int)SHEnums.PickerFirstPlay.NoPlay)
            {
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner)
                {
                    return LeadShortSuitCA();
                }
                return LeadShortSuit();
            }
            Card BQ = LeadBlackQueenBlitz();
            if (BQ != null)
            {
                return BQ;
            }
            if (Player.TrumpCount == 2)
            {
                Card HighTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                Card LowestTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                if (HighTrump.CardKey == (int)SHEnums.Card.JD && LowestTrump.CardKey == (int)SHEnums.Card.TT)
                {
                    return HighTrump;
                }
            }
            // Both this branch and the general one below lead rank 1, then rank 2, and then
            // LeadLowTrump rather than the plain lowest trump, so a low trump that carries points
            // may be swapped for the next trump up.
            if (Player.TrumpCount == 4)
            {
                if (HighCard1 != null)
                {
                    return HighCard1;
                }
                if (HighCard2 != null)
                {
                    return HighCard2;
                }
                return LeadLowTrump();
            }
            if (Player.TrumpCount > 0)
            {
                if (HighCard1 != null)
                {
                    return HighCard1;
                }
                if (HighCard2 != null)
                {
                    return HighCard2;
                }
                return LeadLowTrump();
            }
            else
            {
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner)
                {
                    return LeadShortSuitCA();
                }
                return LeadShortSuit();
            }
        }

        /// <summary>
        /// Under the called-ace method the opening check never matches, so play always continues
        /// past it. Otherwise a short suit is led unless the player holds exactly 3 trumps or
        /// PickerFirstPlay is other than NoPlay.
        /// </summary>
        private Card LeadTrick4()
        {
            if (Player.TrumpCount != 3 && Player.Hand.PickerFirstPlay == (int)SHEnums.PickerFirstPlay.NoPlay &&
                GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
            {
                return LeadShortSuit();
            }
            Card BQ = LeadBlackQueenBlitz();
            if (BQ != null)
            {
                return BQ;
            }
            // GetLeadCount counts the tricks led with trump so far. Trump is led only while more
            // than four trumps remain in the hand and trump was led fewer than three times.
            int trumpLeadCount = CardUtility.GetLeadCount(SHEnums.CardType.Trump, Deck.Cards);
            // Example: holding trumps, with RemainingTrumpCards at 6 and trumpLeadCount at 1, the
            // rank-1 card is led if held, then the rank-2 card, then a low trump.
            if (Player.TrumpCount > 0 && Player.Hand.RemainingTrumpCards > 4 && trumpLeadCount < 3)
            {
                if (HighCard1 != null)
                {
                    return HighCard1;
                }
                if (HighCard2 != null)
                {
                    return HighCard2;
                }
                return LeadLowTrump();
            }
            // Exactly three trumps in hand always leads low trump here, ahead of any suit rule.
            if (Player.TrumpCount == 3)
            {
                return LeadLowTrump();
            }
            // When a called-ace picker is not the internal partner and only 3 or 4 trumps remain,
            // a player holding trump still leads it. Without trump, evaluation continues to the
            // suit rules.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                Player.Hand.Picker != Player.Hand.InternalPartner)
            {
                if (Player.Hand.RemainingTrumpCards == 3 || Player.Hand.RemainingTrumpCards == 4)
                {
                    if (Player.TrumpCount > 0)
                    {
                        if (HighCard1 != null)
                        {
                            return HighCard1;
                        }
                        if (HighCard2 != null)
                        {
                            return HighCard2;
                        }
                        return LeadLowTrump();
                    }
                }
            }
            // When trump was led three times and the called-ace method is not in use, an ace in
            // hand is led before any short suit.
            if (trumpLeadCount == 3 && GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
            {
                Card Ace = CardUtility.GetAce(Player.Cards);
                if (Ace != null)
                {
                    return Ace;
                }
                return LeadShortSuit();
            }
            // This is the default called-ace short-suit lead, which keeps the called suit back
            // while the ace is unplayed.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner)
            {
                return LeadShortSuitCA();
            }
            return LeadShortSuit();
        }

        /// <summary>
        /// Trick 5 follows the same opening pattern with a threshold of 2 trumps.
        /// </summary>
        private Card LeadTrick5()
        {
            if (Player.TrumpCount != 2 && Player.Hand.PickerFirstPlay == (int)SHEnums.PickerFirstPlay.NoPlay)
            {
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner)
                {
                    return LeadShortSuitCA();
                }
                return LeadShortSuit();
            }
            Card BQ = LeadBlackQueenBlitz();
            if (BQ != null)
            {
                return BQ;
            }
            // When RemainingTrumpCards is 0, the highest suit card is led only if IsHighestCard
            // confirms it is the top card. Otherwise the rules below decide.
            if (Player.Hand.RemainingTrumpCards == 0)
            {
                Card HighSuit = CardUtility.GetHighestSuit(Player.Cards);
                if (CardUtility.IsHighestCard(HighSuit))
                {
                    return HighSuit;
                }
            }
            // With two trumps, the rank-1 card is led if held, and otherwise a low trump.
            if (Player.TrumpCount == 2)
            {
                if (HighCard1 != null)
                {
                    return HighCard1;
                }
                return LeadLowTrump();
            }
            // With one trump, and two or three trumps still active in the deck, the trump is held
            // back. GetCardNotEqualThisCard returns a card whose key differs from that trump.
            if (Player.TrumpCount == 1 && CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards) == 2)
            {
                return CardUtility.GetCardNotEqualThisCard(CardUtility.GetHighestCard(SHEnums.CardType.Trump,
                                                           Player.Cards).CardKey, Player.Cards);
            }
            if (Player.TrumpCount == 1 && CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards) == 3)
            {
                return CardUtility.GetCardNotEqualThisCard(CardUtility.GetHighestCard(SHEnums.CardType.Trump,
                                                           Player.Cards).CardKey, Player.Cards);
            }
            // This reads Hand.TrumpCount rather than Player.TrumpCount, and leads the rank-1 card
            // when that count exceeds 3.
            if (Player.Hand.TrumpCount > 3 && HighCard1 != null)
            {
                return HighCard1;
            }
            // In five-player mode, with a hand trump count of 2 and a rank-1 card held, the rank-1
            // card is led only when the player's other card ranks 1 among cards played.
            if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.FivePlayer && Player.Hand.TrumpCount == 2 && HighCard1 != null)
            {
                Card RemNotPlayedTrump = CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                if (Player.Hand.GetRankOfCard(RemNotPlayedTrump, Deck.ActiveCards, SHEnums.RankCardType.Played) == 1)
                {
                    return HighCard1;
                }
            }
            // GetHighSuit can end in LeadShortSuitCA, whose fallback may return a trump. A trump
            // result is led as is.
            Card Suit = GetHighSuit();
            if (Suit.Type == (int)SHEnums.CardType.Trump)
            {
                return Suit;
            }
            // If the suit card is the top card but the called ace is still pending for a
            // non-partner picker, the called-ace short-suit lead is chosen instead.
            if (CardUtility.IsHighestCard(Suit))
            {
                if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner)
                {
                    return LeadShortSuitCA();
                }
                return Suit;
            }
            return Suit;
        }

        /// <summary>
        /// Assumes the last trick is led with whatever card sits first in the hand.
        /// </summary>
        private Card LeadTrick6()
        {
            return Player.Cards[0];
        }

        /// <summary>
        /// Applies only when the picker's BlitzBlackQueens flag is set, and stops applying once
        /// both QC and QS have been played. It leads QH if held, and otherwise defers to the
        /// player's PlayAceTen. A null result tells callers to continue.
        /// </summary>
        private Card LeadBlackQueenBlitz()
        {
            if (Players.PlayerList[Player.Hand.Picker - 1].BlitzBlackQueens == false)
            {
                return null;
            }
            if (CardUtility.HasCardBeenPlayed(SHEnums.Card.QC, Deck.Cards) &&
                CardUtility.HasCardBeenPlayed(SHEnums.Card.QS, Deck.Cards))
            {
                return null;
            }
            Card QueenOfHearts = CardUtility.GetCard(SHEnums.Card.QH, Player.Cards);
            if (QueenOfHearts != null)
            {
                return QueenOfHearts;
            }
            return Player.PlayAceTen();
        }

        /// <summary>
        /// Tries hand counts of 1, then 2, then 3, checking the types in the order Suit, Hearts,
        /// Spades. It leads the highest card of the first type the player holds in that count and
        /// that has not been led yet. For example, with SuitCount 2 and HeartCount 1 and no hearts
        /// led, the highest heart goes first, because count 1 is checked before count 2.
        /// </summary>
        private Card LeadShortSuit()
        {
            if (Player.SuitCount == 1 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Suit, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }
            if (Player.HeartCount == 1 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Hearts, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }
            if (Player.SpadeCount == 1 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Spades, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }
            if (Player.SuitCount == 2 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Suit, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }
            if (Player.HeartCount == 2 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Hearts, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }
            if (Player.SpadeCount == 2 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Spades, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }
            if (Player.SuitCount == 3 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Suit, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }
            if (Player.HeartCount == 3 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Hearts, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }
            if (Player.SpadeCount == 3 && CardUtility.HasSuitBeenLed(SHEnums.CardType.Spades, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }
            // Once counts of 1 to 3 give no result, if only one non-trump type remains in hand,
            // its lowest card is led. In any other case, GetNonTrumpCard picks the card.
            if (Player.SpadeCount == 0 && Player.HeartCount == 0)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            }
            if (Player.SpadeCount == 0 && Player.SuitCount == 0)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            }
            if (Player.HeartCount == 0 && Player.SuitCount == 0)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            }
            return CardUtility.GetNonTrumpCard(Player.Cards);
        }

        /// <summary>
        /// Mirrors LeadShortSuit but skips any type equal to the called-ace type at every step. If
        /// nothing qualifies, it tries the player's LeadLowSuitCA when a playable suit exists, then
        /// a low trump, and finally the highest card of the called-ace type.
        /// </summary>
        private Card LeadShortSuitCA()
        {
            if (Player.SuitCount == 1 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Suit, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }
            if (Player.HeartCount == 1 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Hearts, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }
            if (Player.SpadeCount == 1 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Spades, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }
            if (Player.SuitCount == 2 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Suit, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }
            if (Player.HeartCount == 2 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Hearts, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }
            if (Player.SpadeCount == 2 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Spades, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }
            if (Player.SuitCount == 3 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Suit, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
            }
            if (Player.HeartCount == 3 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Hearts, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
            }
            if (Player.SpadeCount == 3 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades &&
                CardUtility.HasSuitBeenLed(SHEnums.CardType.Spades, Deck.Cards) == false)
            {
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
            }
            if (Player.SpadeCount == 0 && Player.HeartCount == 0 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            }
            if (Player.SpadeCount == 0 && Player.SuitCount == 0 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            }
            if (Player.HeartCount == 0 && Player.SuitCount == 0 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            }
            if (Player.GetPlayableSuitCount(SHEnums.PlayType.Lead) > 0)
            {
                return Player.LeadLowSuitCA(SHEnums.PlayType.Lead);
            }
            // LeadLowTrump returns null only when no trump is held. In that case the called-ace
            // type is the last remaining option.
            Card LowestTrump = LeadLowTrump();
            if (LowestTrump == null)
            {
                return CardUtility.GetHighestCard(Player.Hand.CalledAceType, Player.Cards);
            }
            return LowestTrump;
        }

        /// <summary>
        /// Leads a lone card of a non-called type when its point value is 11, checking Suit,
        /// Hearts, then Spades. If no such card exists, it falls back to the matching short-suit
        /// lead.
        /// </summary>
        private Card GetHighSuit()
        {
            if (Player.SuitCount == 1 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit)
            {
                Card Suit1 = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
                // The highest card of a one-card type is that card itself, so this test checks the
                // lone card's point value.
                if (Suit1.PointValue == 11)
                {
                    return Suit1;
                }
            }
            if (Player.HeartCount == 1 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts)
            {
                Card Suit2 = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
                if (Suit2.PointValue == 11)
                {
                    return Suit2;
                }
            }
            if (Player.SpadeCount == 1 && Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades)
            {
                Card Suit3 = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
                if (Suit3.PointValue == 11)
                {
                    return Suit3;
                }
            }
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner)
            {
                return LeadShortSuitCA();
            }
            return LeadShortSuit();
        }

        /// <summary>
        /// Returns null when no trump is held. A lowest trump worth 0 points is led directly.
        /// Otherwise the next-higher trump is found, and the final choice goes to the player's
        /// PlayCard with Low and NotYetPlayed. When no higher trump exists, the pointed trump is
        /// led.
        /// </summary>
        private Card LeadLowTrump()
        {
            Card LowestTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
            if (LowestTrump == null)
            {
                return null;
            }
            if (LowestTrump.PointValue != 0)
            {
                Card NextHighestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards,
                                                                      LowestTrump.CardKey);
                if (NextHighestCard == null)
                {
                    return LowestTrump;
                }
                return Player.PlayCard(NextHighestCard, SHEnums.PointValue.Low, SHEnums.RankCardType.NotYetPlayed);
            }
            return LowestTrump;
        }

        /// <summary>
        /// Wraps the card in CardEventArgs and raises CardPlayed with this object as sender. If
        /// there are no subscribers, nothing happens.
        /// </summary>
        private void PlayCard(Card pRow)
        {
            if (CardPlayed != null)
            {
                CardPlayed(this, new CardEventArgs(pRow) );
            }
        }
    }
}
