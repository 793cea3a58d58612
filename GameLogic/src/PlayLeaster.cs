/*
 * Picks one card for a player and announces it. PlayCard refreshes the three HandHighCard fields,
 * chooses a card, and hands it to the private PlayCard overload, which stamps the player's
 * position on it and raises CardPlayed. For tricks 1 to 5, DetermineLeasterPlay reads the trick's
 * lead card from the shared Deck and follows the led type through PlayHearts, PlaySpades, PlaySuit
 * or PlayTrump. If it cannot follow, it considers trumping via PlayTrumpIn or PlayTrump, and
 * otherwise discards via PlayNoSuit. Only PlayTrump reads the HandHighCard fields, on trick 5, so
 * it depends on PlayCard having set them first.
 */
using System;
using System.Linq;

namespace GameLogic
{
    public class PlayLeaster
    {
        // delegate that defines the event signature
        public delegate void OnCardPlayed(object sender, CardEventArgs e);
        /// <summary>
        /// Raised once at the end of each public PlayCard call, carrying the chosen card; with no
        /// subscribers the card is still stamped with the position but the play goes unannounced.
        /// </summary>
        public event OnCardPlayed CardPlayed;

        /// <summary>
        /// Cards of ranks 1, 2 and 3 from Hand.GetCardByRank, refreshed at the start of each
        /// PlayCard; only PlayTrump's trick-5 branch reads them, comparing them with == to the
        /// player's own trump and to the trick's winning card.
        /// </summary>
        private Card HandHighCard1;
        private Card HandHighCard2;
        private Card HandHighCard3;

        /// private properties
        private Player Player { get; set; }
        private GameProperties GameProperties { get; set; }

        /// constructor
        public PlayLeaster(Player pPlayer, GameProperties pGameProperties)
        {           
            Player = pPlayer;
            GameProperties = pGameProperties;
        }

        /// public methods
        public void PlayCard()
        {
            // Refreshed before any decision so PlayTrump's trick-5 checks use this hand's current
            // ranking rather than one left from the previous call.
            HandHighCard1 = Player.Hand.GetCardByRank(1);
            HandHighCard2 = Player.Hand.GetCardByRank(2);
            HandHighCard3 = Player.Hand.GetCardByRank(3);

            Card pRow = null;

            // Tricks 1 through 5 all go through the same DetermineLeasterPlay call; the separate
            // tests only single out trick 6.
            if (Player.Hand.TrickNumber == 1)
            {
                pRow = DetermineLeasterPlay();
            }

            if (Player.Hand.TrickNumber == 2)
            {
                pRow = DetermineLeasterPlay();    
            }

            if (Player.Hand.TrickNumber == 3)
            {
                pRow = DetermineLeasterPlay();   
            }

            if (Player.Hand.TrickNumber == 4)
            {
                pRow = DetermineLeasterPlay();  
            }

            if (Player.Hand.TrickNumber == 5)
            {
                pRow = DetermineLeasterPlay();   
            }

            if (Player.Hand.TrickNumber == 6)
            {
                // Trick 6 takes the first card of Player.Cards with no decision logic.
                pRow = Player.Cards[0];
            }

            // The private overload records the position and raises CardPlayed.
            PlayCard(pRow);
        }

        /// <summary>
        /// Following the led type comes first, checked type by type against the player's counts;
        /// trump enters only when the led type cannot be followed. With an all-trump hand PlayTrump
        /// is used directly; otherwise PlayTrumpIn may return null to decline trumping, and that
        /// null sends the choice to PlayNoSuit.
        /// </summary>
        private Card DetermineLeasterPlay()
        {
            // Lead card of the current trick, looked up in the shared Deck.Cards by trick number;
            // its Type drives every branch below.
            Card cardLeadRow = CardUtility.GetCardLead(Player.Hand.TrickNumber, Deck.Cards);

            if (cardLeadRow.Type == (int)SHEnums.CardType.Hearts && Player.HeartCount > 0)
                return PlayHearts(cardLeadRow);

            if (cardLeadRow.Type == (int)SHEnums.CardType.Spades && Player.SpadeCount > 0)
                return PlaySpades(cardLeadRow);

            if (cardLeadRow.Type == (int)SHEnums.CardType.Suit && Player.SuitCount > 0)
                return PlaySuit(cardLeadRow);

            if (cardLeadRow.Type == (int)SHEnums.CardType.Trump && Player.TrumpCount > 0)
                return PlayTrump(cardLeadRow);

            // Reached only when the led type cannot be followed; after a trump lead TrumpCount is
            // 0 here, so this block runs only on a non-trump lead.
            if (Player.TrumpCount > 0)
            {
                /* check for all trump */
                if (Player.TrumpCount == Player.Cards.Count)
                    return PlayTrump(cardLeadRow);

                Card rowTrumpIn = PlayTrumpIn(cardLeadRow);
                if (rowTrumpIn == null)
                    return PlayNoSuit(cardLeadRow);

                return rowTrumpIn;
            }

            return PlayNoSuit(cardLeadRow);
        }

        #region card play methods
        /// <summary>
        /// Follows a hearts lead. A lone heart is forced, and if trump already holds the trick no
        /// heart can beat it, so the highest heart is shed. Otherwise the dealer may win with the
        /// next heart above the winning card. Failing that, the player ducks with the next heart
        /// below it, falling back to the next one above it.
        /// </summary>
        private Card PlayHearts(Card pCardLeadRow)
        {
            if (Player.HeartCount == 1)
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);

            // Card currently winning this trick for the led type; its CardKey anchors the
            // next-lower and next-higher searches.
            Card rowHighCard = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);
            if (rowHighCard.Type == (int)SHEnums.CardType.Trump)
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);

            /* if positions 5th or highest regaurdless of teams */
            if (Player.Position == (int)SHEnums.Position.Dealer)
            {
                // Next heart above the winning card, or null when none in hand beats it.
                Card rowHighCardMine = CardUtility.GetNextHighestCard(SHEnums.CardType.Hearts, Player.Cards, rowHighCard.CardKey);

                if (rowHighCardMine != null)
                {
                    /* play high if out cards < 16  */
                    if (CardUtility.GetPointValue(Deck.GetTrickCards(Player.Hand.TrickNumber)) + rowHighCardMine.PointValue < 16)
                    {
                        // Example: trick cards worth 10 plus this card's 3 make 13, below 16, so
                        // the dealer wins with it; at 11 + 5 = 16 the dealer ducks like everyone
                        // else.
                        return rowHighCardMine;
                    }
                }
            }

            /* first try next lowest card over trick card */
            Card rowLowestMine = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Hearts, Player.Cards, rowHighCard.CardKey);
            // Null means no heart sits below the winning card, so the next higher one is the
            // remaining way to follow.
            if (rowLowestMine != null)
                return rowLowestMine;

            return CardUtility.GetNextHighestCard(SHEnums.CardType.Hearts, Player.Cards, rowHighCard.CardKey);
        }

        /// <summary>
        /// Same decision order as PlayHearts, applied to the Suit type; PlayHearts, PlaySuit and
        /// PlaySpades share one pattern, so a change to one usually belongs in all three.
        /// </summary>
        private Card PlaySuit(Card pCardLeadRow)
        {
            if (Player.SuitCount == 1)
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);

            Card rowHighCard = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);
            if (rowHighCard.Type == (int)SHEnums.CardType.Trump)
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);

            /* if position 5th or highest, regaurdless of teammates */
            if (Player.Position == (int)SHEnums.Position.Dealer)
            {
                Card rowHighCardMine = CardUtility.GetNextHighestCard(SHEnums.CardType.Suit, Player.Cards, rowHighCard.CardKey);
                if (rowHighCardMine != null)
                {
                    /* play high if out card < 16  */
                    if (CardUtility.GetPointValue(Deck.GetTrickCards(Player.Hand.TrickNumber)) + rowHighCardMine.PointValue < 16)
                    {
                        return rowHighCardMine;
                    }
                }
            }

            /* first try next lowest card over trick card */
            Card rowLowestMine = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Suit, Player.Cards, rowHighCard.CardKey);
            if (rowLowestMine != null)
                return rowLowestMine;

            return CardUtility.GetNextHighestCard(SHEnums.CardType.Suit, Player.Cards, rowHighCard.CardKey);
        }

        /// <summary>
        /// Same decision order as PlayHearts, for spades, with the dealer's take-the-trick test
        /// written as one combined condition.
        /// </summary>
        private Card PlaySpades(Card pCardLeadRow)
        {
            if (Player.SpadeCount == 1)
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);

            Card rowHighCard = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);
            if (rowHighCard.Type == (int)SHEnums.CardType.Trump)
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);

            /* if position 5th or highest, regaurdless of teammates */
            if (Player.Position == (int)SHEnums.Position.Dealer)
            {
                Card rowHighCardMine = CardUtility.GetNextHighestCard(SHEnums.CardType.Spades, Player.Cards, rowHighCard.CardKey);
                // The null check comes first, so the point sum is evaluated only when a higher
                // spade was found.
                if (rowHighCardMine != null && rowHighCardMine != null &&
                    CardUtility.GetPointValue(Deck.GetTrickCards(Player.Hand.TrickNumber)) + CardUtility.GetNextHighestCard(SHEnums.CardType.Spades, Player.Cards, rowHighCard.CardKey).PointValue < 16)
                {
                    return rowHighCardMine;
                }
            }

            /* first try next lowest spade over trick card */
            Card rowLowestMine = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Spades, Player.Cards, rowHighCard.CardKey);
            if (rowLowestMine != null)
                return rowLowestMine;

            return CardUtility.GetNextHighestCard(SHEnums.CardType.Spades, Player.Cards, rowHighCard.CardKey);
        }

        /// <summary>
        /// Plays trump either to follow a trump lead or, when every held card is trump, on a
        /// non-trump lead. On a non-trump lead it plays the highest trump unless trump already
        /// holds the trick, in which case it ducks with the next-lower trump when it has one. On a
        /// trump lead it tries, in order, the dealer's point-limited win, the trick-5 rank logic,
        /// ducking under the winning trump, and finally the next-higher trump adjusted away from TT
        /// and AT.
        /// </summary>
        private Card PlayTrump(Card pCardLeadRow)
        {
            if (Player.TrumpCount == 1)
                return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

            // Winning card so far, the reference point for the next-lower and next-higher
            // searches.
            Card rowHighCard = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);

            if (pCardLeadRow.Type != (int)SHEnums.CardType.Trump)
            {
                // No trump holds the trick yet, so the highest trump goes on it.
                if (rowHighCard.Type != (int)SHEnums.CardType.Trump)
                    return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                // Trump is already winning: duck under it when a lower trump is held, otherwise
                // fall back to the highest.
                Card rowLowest = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey);
                if (rowLowest != null)
                    return rowLowest;

                return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
            }
            else
            {
                /* play highest card plus position check if player number five */
                if (Player.Position == (int)SHEnums.Position.Dealer && Player.TrickWon == 0 &&
                    CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey) != null &&
                    CardUtility.GetPointValue(Deck.GetTrickCards(Player.Hand.TrickNumber)) + CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey).PointValue < 16)
                {
                    // The dealer with TrickWon 0 wins with the next-higher trump when the trick's
                    // points plus that card stay below 16; for example, 9 + 4 = 13 qualifies,
                    // while having no higher trump skips this step entirely.
                    return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey);
                }

                // Trick 5 uses the ranking captured in HandHighCard1 to HandHighCard3 by PlayCard.
                if (Player.Hand.TrickNumber == 5)
                {
                    /* we hold the hand's first and third high cards and
                       the trick is held by the second high card
                    */
                    if (HandHighCard1 == CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards) &&
                        HandHighCard3 == CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).CardKey) &&
                        rowHighCard == HandHighCard2)
                    {
                        // Holding ranks 1 and 3 while rank 2 wins the trick, the trump just below
                        // our highest is rank 3; it goes under rank 2 and keeps rank 1 for trick
                        // 6.
                        return CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).CardKey);
                    }

                    Card rowHighest = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                    if (rowHighest == HandHighCard1)
                    {
                        /* we hold the hand's highest card */
                        return rowHighest;
                    }
                    else
                    {
                        // Not holding rank 1: duck under the winning trump, or play the highest
                        // trump if none is lower.
                        Card rowLowest = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey);
                        if (rowLowest == null)
                            return rowHighest;

                        return rowLowest;
                    }
                }

                int tempCount = CardUtility.GetLeadCount(SHEnums.CardType.Trump, Deck.Cards);

                // On tricks 1 to 4, ducking under the winning trump is preferred.
                Card playedCard = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey);
                if (playedCard != null)
                    return playedCard;

                /* no lower card, check card keys 10 and 9 before playing the next highest card */
                Card playCardHigh = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey);
                // With no lower trump, the card played will be above the winning one. If the
                // next-higher trump is TT, the search steps once above it. If the card is then AT,
                // or was AT from the start, the next trump below AT is played instead, and when
                // there is none the first next-higher trump above the winning card is returned.
                if (playCardHigh.CardKey == (int)SHEnums.Card.TT ||
                    playCardHigh.CardKey == (int)SHEnums.Card.AT)
                {
                    if (playCardHigh.CardKey == (int)SHEnums.Card.TT)
                        playCardHigh = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, playCardHigh.CardKey);

                    if (playCardHigh.CardKey == (int)SHEnums.Card.AT)
                    {
                        playCardHigh = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, playCardHigh.CardKey);
                        if (playCardHigh == null)
                            return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey);
                    }
                }

                // This is the next-higher trump when it is neither TT nor AT, otherwise the
                // replacement picked above.
                return playCardHigh;
            }
        }

        /// <summary>
        /// Decides whether to trump a non-trump lead the player cannot follow; null declines, and
        /// DetermineLeasterPlay then discards via PlayNoSuit. The dealer with TrickWon 0 and fewer
        /// than 16 points in the trick settles the question in the first block. Everyone else
        /// trumps only when trump already wins the trick and a lower trump can go under it.
        /// </summary>
        private Card PlayTrumpIn(Card pCardLeadRow)
        {
            Card rowHighCard = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);
            // Points already in this trick; only the dealer test reads it.
            int trickPoints = CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber));

            if (Player.TrickWon == 0 && Player.Position == (int)SHEnums.Position.Dealer && trickPoints < 16)
            {
                Card rowHighest = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                // Example: a highest trump with CardKey 5 is played at once; CardKey 8 goes on to
                // the test in the else branch.
                if (rowHighest.CardKey < 7)
                {
                    return rowHighest;
                }
                else
                {
                    // Because | binds tighter than &&, this reads TrumpCount == 1 && (CardKey < 9
                    // | CardKey > 10). A lone trump with CardKey 7, 8 or above 10 is played, while
                    // keys 9 and 10, or holding more than one trump, lead to null.
                    if (Player.TrumpCount == 1 && rowHighest.CardKey < 9 |
                        rowHighest.CardKey > 10)
                    {
                        return rowHighest;
                    }
                }

                // Returning here means a dealer who passes the entry test never reaches the
                // trump-holds-the-trick check below.
                return null;
            }

            // Trump is played only when it can go under the trump already winning; every other
            // case returns null.
            if (rowHighCard.Type == (int)SHEnums.CardType.Trump)
            {
                Card rowLowest = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, rowHighCard.CardKey);
                if (rowLowest != null)
                    return rowLowest;
            }
            return null;
        }

        /// <summary>
        /// Picks a discard when the player can neither follow nor trump. Candidates come in stages,
        /// and earlier stages win: first a lone card of a type with Order above 3, then a
        /// doubleton's top card, then the top card of a type held three or more deep. Last come the
        /// lowest cards held.
        /// </summary>
        private Card PlayNoSuit(Card pCardLeadRow)
        {
            // Per-type counts in Deck.ActiveCards, compared below with the player's own counts
            // and, for longer holdings, with 6.
            int activeHeartCount = CardUtility.GetTypeCount(SHEnums.CardType.Hearts, Deck.ActiveCards);
            int activeSpadeCount = CardUtility.GetTypeCount(SHEnums.CardType.Spades, Deck.ActiveCards);
            int activeSuitCount = CardUtility.GetTypeCount(SHEnums.CardType.Suit, Deck.ActiveCards);
            Card rowCardLow = null;

            /* check for single hearts card | low rank */
            if (Player.HeartCount == 1)
            {
                Card rowHeart = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
                if (rowHeart.Order > 3)
                {
                    rowCardLow = rowHeart;
                }
            }

            /* check for single spades card | low rank */
            if (Player.SpadeCount == 1)
            {
                // Each single-card check overwrites rowCardLow, so when several lone cards qualify
                // the last one wins: Suit over spades over hearts.
                Card rowSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
                if (rowSpade.Order > 3)
                {
                    rowCardLow = rowSpade;
                }
            }

            /* check for single suit card | low rank */
            if (Player.SuitCount == 1)
            {
                Card rowClub = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
                if (rowClub.Order > 3)
                {
                    rowCardLow = rowClub;
                }
            }

            /* play a single suit card first */
            if (rowCardLow != null)
                return rowCardLow;

            /* check doubles for a high card that is not the highest active card */
            Card rowCardLate = null;
            Card rowCardHigh = null;
            Card rowDouble = null;

            // For doubletons, the top card counts only when its Order is above 2 and the player's
            // count differs from the active count. If it is also the top active card of its type
            // it is returned at once, ahead of every later check. Otherwise the candidate with the
            // largest Order across the types is kept in rowCardLate.
            if (Player.HeartCount == 2)
            {
                /* check for highest card */
                Card rowHeart = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
                if (rowHeart.Order > 2 && Player.HeartCount != activeHeartCount)
                {
                    Card rowHeartHigh = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Deck.ActiveCards);
                    if (rowHeart != rowHeartHigh)
                    {
                        if (rowCardLate == null)
                        {
                            rowCardLate = rowHeart;
                        }
                        else if (rowHeart.Order > rowCardLate.Order)
                        {
                            rowCardLate = rowHeart;
                        }
                    }
                    else
                    {
                        return rowHeartHigh;
                    }
                }
            }

            if (Player.SpadeCount == 2)
            {
                /* check for highest card */
                Card rowSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
                if (rowSpade.Order > 2 && Player.SpadeCount != activeSpadeCount)
                {
                    Card rowSpadeHigh = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Deck.ActiveCards);
                    if (rowSpade != rowSpadeHigh)
                    {
                        if (rowCardLate == null)
                        {
                            rowCardLate = rowSpade;
                        }
                        else if (rowSpade.Order > rowCardLate.Order)
                        {
                            rowCardLate = rowSpade;
                        }
                    }
                    else
                    {
                        return rowSpadeHigh;
                    }
                }
            }

            if (Player.SuitCount == 2)
            {
                /* check for highest card */
                Card rowSuit = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
                if (rowSuit.Order > 2 && Player.SuitCount != activeSuitCount)
                {
                    Card rowSuitHigh = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Deck.ActiveCards);
                    if (rowSuit != rowSuitHigh)
                    {
                        if (rowCardLate == null)
                        {
                            rowCardLate = rowSuit;
                        }
                        else if (rowSuit.Order > rowCardLate.Order)
                        {
                            rowCardLate = rowSuit;
                        }
                    }
                    else
                    {
                        return rowSuitHigh;
                    }
                }
            }

            if (rowCardLow != null)
                return rowCardLow;

            /* check for pairs - highest card playable */
            if (Player.HeartCount > 2)
            {
                // For three or more of a type: with exactly 6 active cards of it, the top card
                // goes to rowCardLow. Otherwise it goes to rowCardHigh, but only when the counts
                // differ and it is not the top active card of the type. Each slot keeps the
                // largest Order seen.
                Card rowHeart = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
                if (rowHeart.Order > 2)
                {
                    if (activeHeartCount == 6)
                    {
                        if (rowCardLow == null)
                        {
                            rowCardLow = rowHeart;
                        }
                        else if (rowHeart.Order > rowCardLow.Order)
                        {
                            rowCardLow = rowHeart;
                        }
                    }
                    else
                    {
                        if (Player.HeartCount != activeHeartCount)
                        {
                            Card rowHeartHigh = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Deck.ActiveCards);
                            if (rowHeart != rowHeartHigh)
                            {
                                if (rowCardHigh == null)
                                {
                                    rowCardHigh = rowHeart;
                                }
                                else if (rowHeart.Order > rowCardHigh.Order)
                                {
                                    rowCardHigh = rowHeart;
                                }
                            }
                        }
                    }
                }
            }

            if (Player.SuitCount > 2)
            {
                Card rowClub = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
                if (rowClub.Order > 2)
                {
                    if (activeSuitCount == 6)
                    {
                        if (rowCardLow == null)
                        {
                            rowCardLow = rowClub;
                        }
                        else if (rowClub.Order > rowCardLow.Order)
                        {
                            rowCardLow = rowClub;
                        }
                    }
                    else
                    {
                        if (Player.SuitCount != activeSuitCount)
                        {
                            Card rowClubHigh = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Deck.ActiveCards);
                            if (rowClub != rowClubHigh)
                            {
                                if (rowCardHigh == null)
                                {
                                    rowCardHigh = rowClub;
                                }
                                else if (rowClub.Order > rowCardHigh.Order)
                                {
                                    rowCardHigh = rowClub;
                                }
                            }
                        }
                    }
                }
            }

            if (Player.SpadeCount > 2)
            {
                Card rowSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
                if (rowSpade.Order > 2)
                {
                    if (activeSpadeCount == 6)
                    {
                        if (rowCardLow == null)
                        {
                            rowCardLow = rowSpade;
                        }
                        else if (rowSpade.Order > rowCardLow.Order)
                        {
                            rowCardLow = rowSpade;
                        }
                    }
                    else
                    {
                        if (Player.SpadeCount != activeSpadeCount)
                        {
                            Card rowSpadeHigh = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Deck.ActiveCards);
                            if (rowSpade != rowSpadeHigh)
                            {
                                if (rowCardHigh == null)
                                {
                                    rowCardHigh = rowSpade;
                                }
                                else if (rowSpade.Order > rowCardHigh.Order)
                                {
                                    rowCardHigh = rowSpade;
                                }
                            }
                        }
                    }

                }
            }

            // Candidate priority is rowCardLow from the 6-active case, then the doubleton pick,
            // then the longer-holding pick.
            if (rowCardLow != null)
                return rowCardLow;

            if (rowDouble != null)
                return rowDouble;

            if (rowCardLate != null)
                return rowCardLate;

            if (rowCardHigh != null)
                return rowCardHigh;

            /* played lowest card */
            Card rowHeartLow = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
            Card rowSpadeLow = CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
            Card rowClubLow = CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
            /* get deck low card */
            Card deckHighHeart = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Deck.ActiveCards);
            Card deckHighSpade = CardUtility.GetLowestCard(SHEnums.CardType.Spades, Deck.ActiveCards);
            Card deckHighClub = CardUtility.GetLowestCard(SHEnums.CardType.Suit, Deck.ActiveCards);

            // Fallback: play the lowest held card of a type unless it equals the lowest active
            // card of that type (the deck variables hold GetLowestCard results), trying hearts,
            // spades, then Suit.
            if (rowHeartLow != null)
            {
                if (rowHeartLow != deckHighHeart)
                    return rowHeartLow;
            }

            if (rowSpadeLow != null)
            {
                if (rowSpadeLow != deckHighSpade)
                    return rowSpadeLow;
            }

            if (rowClubLow != null)
            {
                if (rowClubLow != deckHighClub)
                    return rowClubLow;
            }

            // If each lowest card matched the deck's lowest, the order reverses to Suit, spades,
            // then hearts; rowHeartLow comes last and is null when GetLowestCard found no heart.
            if (rowClubLow != null)
                return rowClubLow;

            if (rowSpadeLow != null)
                return rowSpadeLow;

            return rowHeartLow;
        }
        #endregion
        
        #region delegated methods      
        /// <summary>
        /// Sets PlayedPosition from the player's Position before raising CardPlayed, so handlers
        /// see who played the card; the null check skips raising when nothing is subscribed.
        /// </summary>
        private void PlayCard(Card pRow)
        {
            pRow.PlayedPosition = Player.Position;

            if (CardPlayed != null)
                CardPlayed(this, new CardEventArgs(pRow));
        }
        #endregion
    }
}
