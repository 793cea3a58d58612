/*
 * Chooses the card a computer-controlled seat plays into the current trick and reports it through
 * the CardPlayed event instead of returning it. PlayCard refills the twelve rank fields from the
 * hand, then sends tricks 1 to 5 to PlayTrick1. PlayTrick1 dispatches on the led card's type:
 * following a plain type, following trump, ruffing when void, or discarding when holding no trump
 * at all. PlayTrump and PlayTrumpIn each first ask a high-trump helper (TrumpWithHighTrump,
 * TrumpInWithHighTrump), where null means carry on, and hand off to TrumpBefore or TrumpInBefore
 * when the picker or partner is not seated after this player. Most branches end in
 * PlayLowTrumpCard or in Player helpers such as PlayAceTen, PlayLowSuit and PlayHighSuit, and the
 * private PlayCard overload stamps the seat on the chosen card before raising the event.
 */
using System;

namespace GameLogic
{
    /// <summary>
    /// Picks and reports the card a computer-controlled player plays on the current trick. The
    /// choice depends on trick number, what was led, who the picker and partner are, and what the
    /// hand holds. Throughout, a lower CardKey is the stronger card: "a.CardKey &lt; b.CardKey" is
    /// the test for a beating b.
    /// </summary>
    public class PlayOpponent
    {
        /// <summary>
        /// The seat this instance decides for. Its Hand answers every question about the trick
        /// (number, lead, winner, picker, partner, relative seats, points won), and its Cards list
        /// is what most lookups such as GetLowestCard and GetNextHighestCard search.
        /// </summary>
        private Player Player { get; set; }
        /// <summary>
        /// Rule settings read during each decision: PartnerMethod switches the called-ace rules on,
        /// ModeOfPlay gates the point-threshold rules, and AllowPickerAloneFlag enables the
        /// picker-alone branch in PlayTrump.
        /// </summary>
        private GameProperties GameProperties { get; set; }

        /// <summary>
        /// Ranks 1 to 6 of the cards this player can still see, from Hand.GetCardByRank with the
        /// player passed in. Refilled at the start of every PlayCard call, so values from an
        /// earlier trick never carry over.
        /// </summary>
        private Card HighCard1;
        private Card HighCard2;
        private Card HighCard3;
        private Card HighCard4;
        private Card HighCard5;
        private Card HighCard6;

        /// <summary>
        /// Ranks 1 to 6 from Hand.GetCardByRank without the player argument. The code compares
        /// these against HighCard1..6 and against cards in the hand, e.g. "HighCard1 ==
        /// HandHighCard1". Any of these can be null when fewer cards remain, so most reads guard
        /// with a null check first.
        /// </summary>
        private Card HandHighCard1;
        private Card HandHighCard2;
        private Card HandHighCard3;
        private Card HandHighCard4;
        private Card HandHighCard5;
        private Card HandHighCard6;

        /// <summary>
        /// Raised once per PlayCard call with the chosen card. The game advances the trick from
        /// this event, not from a return value.
        /// </summary>
        public delegate void OnCardPlayed(object sender, CardEventArgs e);
        /// <summary>
        /// Null while nothing is subscribed. The private PlayCard overload checks for that before
        /// raising, so with no listener a card is still chosen and stamped but never reported.
        /// </summary>
        public event OnCardPlayed CardPlayed;

        /// <summary>
        /// Keeps references, not copies, to the player and game settings, so later changes to the
        /// hand or rules show up in the next PlayCard call.
        /// </summary>
        public PlayOpponent(Player pPlayer, GameProperties pGameProperties)
        {
            Player = pPlayer;
            GameProperties = pGameProperties;
        }

        //----------------------------------------------------------
        public void PlayCard()
        {
            Card playedCard = null;

            // The GetCardByRank calls must stay ahead of the trick dispatch below. PlayTrump,
            // PlayTrumpIn and their helpers read these fields without fetching them again.
            HighCard1 = Player.Hand.GetCardByRank(1, Player);
            HighCard2 = Player.Hand.GetCardByRank(2, Player);
            HighCard3 = Player.Hand.GetCardByRank(3, Player);
            HighCard4 = Player.Hand.GetCardByRank(4, Player);
            HighCard5 = Player.Hand.GetCardByRank(5, Player);
            HighCard6 = Player.Hand.GetCardByRank(6, Player);

            //----------------
            HandHighCard1 = Player.Hand.GetCardByRank(1);
            HandHighCard2 = Player.Hand.GetCardByRank(2);
            HandHighCard3 = Player.Hand.GetCardByRank(3);
            HandHighCard4 = Player.Hand.GetCardByRank(4);
            HandHighCard5 = Player.Hand.GetCardByRank(5);
            HandHighCard6 = Player.Hand.GetCardByRank(6);

            // Every trick from 1 to 5 goes to the same method, so this chain is effectively
            // "TrickNumber in 1..5". If TrickNumber is outside 1..6, playedCard stays null and
            // PlayCard then throws on pRow.PlayedPosition.
            if (Player.Hand.TrickNumber == 1)
            {
                playedCard = PlayTrick1();
            }
            if (Player.Hand.TrickNumber == 2)
            {
                playedCard = PlayTrick1();
            }
            if (Player.Hand.TrickNumber == 3)
            {
                playedCard = PlayTrick1();
            }
            if (Player.Hand.TrickNumber == 4)
            {
                playedCard = PlayTrick1();
            }
            if (Player.Hand.TrickNumber == 5)
            {
                playedCard = PlayTrick1();
            }
            // Trick 6 bypasses PlayTrick1 entirely, so none of the strategy helpers, and none of
            // their reads of the rank fields, run on the last trick.
            if (Player.Hand.TrickNumber == 6)
            {
                // On the sixth and last trick the hand holds a single card, so there is no choice
                // to make.
                playedCard = Player.Cards[0];
            }
            // The overload below stamps the position onto the card and raises CardPlayed.
            PlayCard(playedCard);
        }

        //----------------------------------------------------------
        private Card PlayTrick1()
        {
            // The lead card of the current trick, looked up from the full deck by trick number.
            Card cardLeadRow = CardUtility.GetCardLead(Player.Hand.TrickNumber, Deck.Cards);

            // Lead types are tested in a fixed order and each match returns at once. A type counts
            // as followable only when Player's matching count is above zero. For example, a Hearts
            // lead with HeartCount 0 skips all four follow branches and reaches the trump checks
            // below.
            if (cardLeadRow.Type == (int)SHEnums.CardType.Hearts && Player.HeartCount > 0)
            {
                return PlayHearts(cardLeadRow);
            }

            if (cardLeadRow.Type == (int)SHEnums.CardType.Spades && Player.SpadeCount > 0)
            {
                return PlaySpades(cardLeadRow);
            }

            if (cardLeadRow.Type == (int)SHEnums.CardType.Suit && Player.SuitCount > 0)
            {
                return PlaySuit(cardLeadRow);
            }

            if (cardLeadRow.Type == (int)SHEnums.CardType.Trump && Player.TrumpCount > 0)
            {
                return PlayTrump(cardLeadRow);
            }

            // Reached only when the led type cannot be followed. Holding any trump means ruffing
            // is considered before a plain discard.
            if (Player.TrumpCount > 0)
            {
                return PlayTrumpIn(cardLeadRow);
            }

            // Reached only with no card of the led type and no trump at all, so PlayNoSuit never
            // has to weigh a ruff and only chooses which plain card to throw.
            return PlayNoSuit(cardLeadRow);
        }

        //----------------------------------------------------------
        private Card PlayTrump(Card pCardLeadRow)
        {
            // With one trump there is no choice: following suit forces that card.
            if (Player.TrumpCount == 1)
            {
                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
            }

            // Fifth trick, called-ace partner method, picker not playing with an internal
            // partner, called ace still out, and two trumps left. Of the two trumps, the code
            // returns whichever carries fewer points.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce
                    && Player.Hand.TrickNumber == 5 && Player.Hand.Picker != Player.Hand.InternalPartner
                        && !Player.Hand.CalledAceBeenPlayed && Player.TrumpCount == 2)
            {
                // try and make the picker. 
                Card lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                Card highestTrump1 = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                // lowestCard and highestTrump1 are the two trumps held. The one with the smaller
                // PointValue is played, the higher trump on a tie. Example: values 0 and 10 give
                // the 0-point card.
                if (lowestCard.PointValue < highestTrump1.PointValue)
                {
                    return lowestCard;
                }
                else
                {
                    return highestTrump1;
                }
            }

            // A non-null result from TrumpWithHighTrump ends the decision. It returns null when
            // the top trump held is not HandHighCard1, or when none of its cases apply.
            Card playedCard = TrumpWithHighTrump(pCardLeadRow);
            if (playedCard != null)
            {
                return playedCard;
            }

            // From its uses, a relative position greater than 0 means the picker (or partner,
            // below) plays after this player in the trick. A value of 0 or less sends play to
            // TrumpBefore.
            int pickerPosition = Player.Hand.GetRelativePositionPicker(Player.PlayerNumber);

            if (pickerPosition > 0)
            {
                // Asked only once the picker is known to play after this player. The partner's
                // relative seat then decides whether the long chain below runs or TrumpBefore
                // takes over.
                int partnerPosition = Player.Hand.GetRelativePositionPartner(Player.PlayerNumber);

                // Both picker and partner still play after this player. Each rule inside either
                // returns or falls through; anything that falls out of this block ends at the
                // low-trump fallback at the end of the method.
                if (partnerPosition > 0)
                {
                    // HighTrumpGuarded's result is read three ways throughout: negative (-1), 0,
                    // and positive. The positive case comes with protecting the top trump held,
                    // for example by playing the second-highest trump instead.
                    int highTrumpGuarded = Player.HighTrumpGuarded(pCardLeadRow);
                    // Card currently winning this trick for the led type. Its PlayerNumber is used
                    // 1-based to index Players.PlayerList.
                    Card trickOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);

                    // The called ace is still unseen, the picker is computer-controlled, this
                    // player is judged the most likely partner, and the trick is with a
                    // non-opponent. A player holding a card of the called-ace suit then overtakes
                    // with the cheapest trump that beats the trick.
                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                            Player.Hand.Picker != Player.Hand.InternalPartner &&
                                !Player.Hand.CalledAceBeenPlayed && Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer &&
                                    Player.Hand.HighestPartnerProbability && Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false)
                    {
                        // A null means no card of the called-ace type is held, and the overtake is
                        // skipped even though every other condition matched.
                        Card tCard = CardUtility.GetCalledAceSuitCard(Player.Hand.CalledAceType, Player.Cards);

                        if (tCard != null)
                        {
                            // tCard is reused. The called-suit card only proves the suit is held;
                            // the card actually played is the next trump above the trick owner.
                            tCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            // Null when no trump held beats the current owner. The player then
                            // moves on to the first-trump-lead rules rather than trying any other
                            // card here.
                            if (tCard != null)
                            {
                                return tCard;
                            }
                        }
                    }

                    // First trump lead of the hand.
                    if (Player.Hand.TrumpLeadCount == 1)
                    {
                        // Player numbers are 1-based, so the leader's Player object sits at index
                        // PlayerNumber - 1. The test needs the leader flagged InternalPartner,
                        // picker and internal partner different, and the trick not with an
                        // opponent.
                        if (Players.PlayerList[pCardLeadRow.PlayerNumber-1].InternalPartner && Player.Hand.Picker != Player.Hand.InternalPartner
                                && Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber-1]) == false)
                        {
                            // Partner led... but add this as a failsafe....
                            Card tCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                            // Without a trump that beats the owner nothing is overtaken here, and
                            // the following points rule is still checked.
                            if (tCard != null)
                            {
                                Card playerHighestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                                // Overtakes only when the single trump that beats the owner is
                                // also the top trump held and HighTrumpGuarded is negative.
                                // Otherwise play continues below.
                                if (tCard == playerHighestTrump && highTrumpGuarded < 1)
                                {
                                    return tCard;
                                }
                            }
                        }

                        // Partner is known and is not the picker, this player is not in position
                        // 5, and the trick is with an opponent. The player then throws points with
                        // PlayAceTen instead of trumping.
                        if (Player.Hand.Partner != Player.Hand.Picker
                            && Player.Hand.Partner != 0
                            && Player.Position != (int)SHEnums.Position.Dealer
                            && Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                        {
                            // An opposing winner with a known partner who is not the picker and
                            // this player not Dealer: the method returns here and no later rule is
                            // tried.
                            return Player.PlayAceTen();
                        }
                    }

                    // Picker is playing alone (picker equals internal partner and the
                    // AllowPickerAloneFlag rule is on), on the first trump lead.
                    if (Player.Hand.TrumpLeadCount == 1 && Player.Hand.Picker == Player.Hand.InternalPartner && GameProperties.AllowPickerAloneFlag)
                    {
                        // Every path inside the picker-alone branch returns, so nothing after it
                        // runs once it is entered. A friendly winner goes through the rules here;
                        // an opposing winner goes straight to PlayAceTen in the else.
                        if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false)
                        {
                            // From its uses, CheckEqualHandHighCard(x) is true when x is the top
                            // card still out. If the winner already holds it, a low trump is
                            // enough.
                            if (Player.CheckEqualHandHighCard(trickOwner))
                            {
                                return PlayLowTrumpCard(pCardLeadRow);
                            }

                            // Position 5 plays last, so the cheapest trump that beats the owner is
                            // certain to take the trick.
                            if (Player.Position == (int)SHEnums.Position.Dealer)
                            {
                                // Example: owner CardKey 6, trumps held with keys 2, 4 and 8: the
                                // 4 is returned, since it is the cheapest trump that still beats
                                // 6.
                                Card tCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                if (tCard != null)
                                {
                                    return tCard;
                                }
                            }

                            // Guard 0 and not last to play: no overtake is tried, and
                            // PlayLowTrumpCard picks the trump to give.
                            if (highTrumpGuarded == 0)
                            {
                                return PlayLowTrumpCard(pCardLeadRow);
                            }

                            // Both lookups run before the guard test. nextHighest serves the later
                            // branch when the second trump cannot win, and highestTrump2 anchors
                            // the second-highest lookup.
                            Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            Card highestTrump2 = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                            // tCard2 is the trump just below the top one held, played in place of
                            // the guarded top trump when it still beats the owner. This assumes at
                            // least two trumps, which holds because the TrumpCount == 1 case
                            // returned earlier.
                            Card tCard2 = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, highestTrump2.CardKey);

                            // Example: the top trump held has CardKey 3, the next one down 6, and
                            // the trick owner 8. With a positive guard, 6 < 8, so the 6 takes the
                            // trick and the 3 stays back.
                            if (highTrumpGuarded > 0 && tCard2.CardKey < trickOwner.CardKey)
                            {
                                return tCard2;
                            }

                            // Reached with a negative guard, or with a positive one whose second
                            // trump cannot beat the owner. nextHighest is played unless
                            // CheckEqualHandHighCard matches it, in which case a low trump goes
                            // instead.
                            if (nextHighest != null)
                            {
                                if (Player.CheckEqualHandHighCard(nextHighest))
                                {
                                    return PlayLowTrumpCard(pCardLeadRow);
                                }

                                // The PointValue.High and RankCardType.Played arguments pass how
                                // PlayCard should choose among equal options; the card itself is
                                // nextHighest.
                                return Player.PlayCard(nextHighest, SHEnums.PointValue.High, SHEnums.RankCardType.Played);
                            }

                            // No trump held beats the friendly winner, so PlayAceTen chooses what
                            // to add to the trick.
                            return Player.PlayAceTen();
                        }
                        else
                        {
                            // Opposing winner while the picker plays alone: PlayAceTen decides,
                            // and no trump is chosen here.
                            return Player.PlayAceTen();
                        }
                    }

                    // The picker led trump, the picker's player has BlitzBlackQueens set, this is
                    // the first time trump was led, the lead has CardKey above 2, and trump is
                    // winning. Once either black queen (QS or QC) has been seen, the player
                    // overtakes a trick held by the picker or partner.
                    if (pCardLeadRow.PlayerNumber == Player.Hand.Picker &&
                            Players.PlayerList[Player.Hand.Picker - 1].BlitzBlackQueens == true &&
                                CardUtility.TimesSuitLead((int)SHEnums.CardType.Trump, Deck.Cards) == 1 &&
                                    pCardLeadRow.CardKey > 2 && trickOwner.Type == (int)SHEnums.CardType.Trump)
                    {
                        if (CardUtility.HasCardBeenPlayed(SHEnums.Card.QS, Deck.Cards) || CardUtility.HasCardBeenPlayed(SHEnums.Card.QC, Deck.Cards))
                        {
                            // This test also passes when the result is 0, so only a negative guard
                            // result skips the overtake.
                            if (Player.HighTrumpGuarded(pCardLeadRow) >= 0)
                            {
                                // Only a trick held by the picker or the partner is overtaken.
                                // With any other owner, or when no held trump can beat it, play
                                // goes on to the next rule.
                                if (trickOwner.PlayerNumber == Player.Hand.Picker || trickOwner.PlayerNumber == Player.Hand.Partner)
                                {
                                    Card tCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                    if (tCard != null)
                                    {
                                        return tCard;
                                    }
                                }
                            }
                        }
                    }

                    // First trump lead with a negative guard result: the top trump held is played
                    // if it beats the current owner.
                    if (Player.Hand.TrumpLeadCount == 1 && highTrumpGuarded < 0)
                    {
                        Card highCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        // Example: top trump key 2 against an owner at key 5 takes the trick and
                        // is played. If it cannot win, play continues instead of spending it.
                        if (highCard != null && highCard.CardKey < trickOwner.CardKey)
                        {
                            return Player.PlayCard(highCard, SHEnums.PointValue.High, SHEnums.RankCardType.Played);
                        }
                    }

                    //----------------
                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                    {
                        // Every remaining rule in this block splits on the current winner. An
                        // opposing winner returns here at once through PlayAceTen; a friendly one
                        // goes through the long chain in the else.
                        return Player.PlayAceTen();
                    }
                    else
                    {
                        // NOT OPPONENT
                        if (Player.CheckEqualHandHighCard(trickOwner))
                        {
                            return PlayLowTrumpCard(pCardLeadRow);
                        }

                        // Last to play: take the trick with the cheapest trump that wins, or go
                        // low when none does.
                        if (Player.Position == (int)SHEnums.Position.Dealer)
                        {
                            // Last to play, so the cheapest winning trump settles the trick. It is
                            // passed to Player.PlayCard with a High point preference.
                            Card tCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (tCard != null)
                            {
                                return Player.PlayCard(tCard, SHEnums.PointValue.High, SHEnums.RankCardType.Played);
                            }

                            return PlayLowTrumpCard(pCardLeadRow);
                        }

                        // highestTrump serves both the guarded-top-trump test and the fifth-trick
                        // test just below.
                        Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                        if (highTrumpGuarded > 0)
                        {
                            // The top trump held is the best card left and the owner is not the
                            // second-best. Holding back the guarded top trump with a low card is
                            // then preferred.
                            if (HandHighCard1.CardKey == highestTrump.CardKey && HandHighCard2.CardKey != trickOwner.CardKey)
                            {
                                // Keeps the guarded top trump in hand; PlayLowTrumpCard picks the
                                // card to give instead.
                                return PlayLowTrumpCard(pCardLeadRow);
                            }
                        }

                        // On the fifth trick, when opponents have no trump left, the player's top
                        // trump wins the trick if it beats the owner, even when it is not the best
                        // card out.
                        if (Player.Hand.TrickNumber == 5 && HandHighCard1 != highestTrump &&
                            Player.Hand.OpponentsHaveTrump(Player) == false && highestTrump.CardKey < trickOwner.CardKey)
                        {
                            return highestTrump;
                        }

                        // Cheapest trump that beats the friendly winner. A null means nothing held
                        // can win, so a low trump is given at once and none of the guard rules
                        // below run.
                        Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (nextHighest == null)
                        {
                            return PlayLowTrumpCard(pCardLeadRow);
                        }

                        // Guard 0: each rule inside returns or falls through. A fall-through skips
                        // the positive-guard rules below and reaches the human-picker and
                        // nextTrump checks.
                        if (highTrumpGuarded == 0)
                        {
                            // While a crack is in effect (CrackCount > 0) and this player did not
                            // crack, the player overtakes with the cheapest winning trump.
                            if (Player.Hand.CrackCount > 0 && Player.Cracker == false)
                            {
                                // The same cheapest winning trump as nextHighest, passed to
                                // Player.PlayCard with a High point preference.
                                Card playedCrackCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                if (playedCrackCard != null)
                                {
                                    return Player.PlayCard(playedCrackCard, SHEnums.PointValue.High, SHEnums.RankCardType.Played);
                                }

                                return PlayLowTrumpCard(pCardLeadRow);
                            }

                            // Fifth trick, not last to play, and the owner ranks below the two
                            // best cards still in play (rank > 2). The player gives the lowest
                            // trump instead of climbing.
                            if (Player.Hand.TrickNumber == 5 && Player.Position < 5 &&
                                    Player.Hand.GetRankOfCard(trickOwner, Deck.ActiveCards, SHEnums.RankCardType.Played) > 2)
                            {
                                // Example: on trick 5, with this player Second and the owner
                                // ranked 3rd among played cards, the lowest trump goes instead of
                                // a climb.
                                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                            }

                            // tempCard is the same card as nextHighest, because both come from the
                            // same hand and owner key.
                            Card tempCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            // Overtakes unless the only overtaking card is HandHighCard2, which
                            // stays in hand.
                            if (HandHighCard2 != null && tempCard != HandHighCard2)
                            {
                                // Any cheapest winner other than HandHighCard2 overtakes at once.
                                // A null HandHighCard2 skips both tests and drops out of the
                                // guard-0 block.
                                return tempCard;
                            }

                            // Spending HandHighCard2 is allowed only when the picker led, this
                            // player is third or fourth, it is the first or second trump lead, and
                            // it is before trick 4.
                            if (HandHighCard2 != null && tempCard == HandHighCard2 && pCardLeadRow.PlayerNumber == Player.Hand.Picker)
                            {
                                if (Player.Position == (int)SHEnums.Position.Third || Player.Position == (int)SHEnums.Position.Fourth)
                                {
                                    if (Player.Hand.TrumpLeadCount == 1 || Player.Hand.TrumpLeadCount == 2)
                                    {
                                        // Example: the picker leads on trick 3, this player sits
                                        // Third and trump has been led twice: all tests pass and
                                        // HandHighCard2 is spent. The same lead on trick 4 keeps
                                        // it.
                                        if (Player.Hand.TrickNumber < 4)
                                        {
                                            return tempCard;
                                        }
                                    }
                                }
                            }
                        }

                        // Read again for the positive-guard rules; it names the same card as
                        // highestTrump above.
                        Card tCardHighestInHand = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        // Second-highest trump held. Non-null because at least two trumps are held
                        // at this point.
                        Card tCardNextLowestInHand = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, Player.Cards, tCardHighestInHand.CardKey);

                        // With the top trump guarded, the second-highest is played whenever it
                        // still beats the trick owner.
                        if (highTrumpGuarded > 0 && tCardNextLowestInHand.CardKey < trickOwner.CardKey)
                        {
                            return tCardNextLowestInHand;
                        }

                        // Positive guard, and the second-highest trump cannot beat the owner. Only
                        // a top-card overtake under a picker lead is allowed; every other case
                        // gives the lowest trump, so this block always returns.
                        if (highTrumpGuarded > 0)
                        {
                            // Cheapest winning trump. It is returned only when
                            // CheckEqualHandHighCard matches it, the picker led, and this player
                            // sits Third or Fourth on the first or second trump lead.
                            Card tCardTemp = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (tCardTemp != null && HandHighCard1 != null && 
                                Player.CheckEqualHandHighCard(tCardTemp) && 
                                    pCardLeadRow.PlayerNumber == Player.Hand.Picker)
                            {
                                if (Player.Position == (int)SHEnums.Position.Third || Player.Position == (int)SHEnums.Position.Fourth)
                                {
                                    if (Player.Hand.TrumpLeadCount == 1 || Player.Hand.TrumpLeadCount == 2)
                                    {
                                        return tCardTemp;
                                    }
                                }
                            }

                            // Guarded top trump and no other overtake chosen: give the lowest
                            // trump.
                            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                        }

                        // HandHighCard2 is read without a null check here. It relies on
                        // nextHighest being non-null (checked above), which implies a card at that
                        // rank exists.
                        if (Player.Hand.TrumpLeadCount == 1 && HandHighCard2.CardKey == nextHighest.CardKey && highTrumpGuarded > 1)
                        {
                            return PlayLowTrumpCard(pCardLeadRow);
                        }

                        // A human picker: the player plays points rather than spending trump to
                        // overtake.
                        if (Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Human)
                        {
                            // Reached only with a guard of 0 or below, since every positive guard
                            // returned above. A human picker's friendly trick gets PlayAceTen
                            // rather than a trump.
                            return Player.PlayAceTen();
                        }

                        // nextTrump is found the same way as nextHighest, so the card tested is
                        // the card played. When it equals HandHighCard2, or HandHighCard2 is null,
                        // the block ends and the final low-trump fallback runs.
                        Card nextTrump = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (HandHighCard2 != null && nextTrump != HandHighCard2)
                        {
                            return Player.PlayCard(nextHighest, SHEnums.PointValue.High, SHEnums.RankCardType.Played);
                        }
                    }
                }
                else
                {
                    // dont have a partner. below picker.
                    return TrumpBefore(pCardLeadRow);
                }
            }
            else
            {
                // dont have a partner. above picker.
                return TrumpBefore(pCardLeadRow);
            }

            // Fallback when no branch above returned a card.
            return PlayLowTrumpCard(pCardLeadRow);
        }

        //----------------------------------------------------------
        private Card PlayTrumpIn(Card pCardLeadRow)
        {
            // TrumpIn with High Trump... Check mode of play along with 5th trick, position etc...
            Card trumpInWithHighTrump = TrumpInWithHighTrump(pCardLeadRow);
            // TrumpInWithHighTrump acts only when the top trump held is HandHighCard1. Its
            // non-null answer is final; null lets every rule below run.
            if (trumpInWithHighTrump != null)
            {
                return trumpInWithHighTrump;
            }

            // Winner so far, computed for the led type. It may be a trump if someone already
            // ruffed.
            Card trickOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);

            // Positive means the picker plays after this player. Any other value sends the whole
            // decision to TrumpInBefore at the end.
            int pickerPosition = Player.Hand.GetRelativePositionPicker(Player.PlayerNumber);
            if (pickerPosition > 0)
            {
                // partnerPosition is read again by the first-trick ruff rule further down, so it
                // stays in scope for the whole branch.
                int partnerPosition = Player.Hand.GetRelativePositionPartner(Player.PlayerNumber);
                // Unlike PlayTrump, position 5 also enters this branch even when the partner is
                // not after this player.
                if (partnerPosition > 0 || Player.Position == (int)SHEnums.Position.Dealer)
                {
                    // The called-ace suit was led and this player is void in it.
                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                            pCardLeadRow.Type == Player.Hand.CalledAceType && Player.Hand.Picker != Player.Hand.InternalPartner)
                    {
                        // The first two conditions repeat the outer test. The remaining ones
                        // require an unseen called ace, a computer picker, and a card of the
                        // called-ace suit in hand.
                        if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                                    Player.Hand.Picker != Player.Hand.InternalPartner && !Player.Hand.CalledAceBeenPlayed &&
                                        Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer &&
                                            CardUtility.GetCalledAceSuitCard(Player.Hand.CalledAceType, Player.Cards) != null)
                        {
                            // Cheapest trump that beats the current owner, possibly over a trump
                            // already in the trick. A null lets the lead-count rules below decide.
                            Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (playCard != null)
                            {
                                return playCard;
                            }
                        }

                        // Called-ace suit on its first lead with no ruff yet: the player plays
                        // points (PlayAceTen), as the suit's ace is expected to win.
                        if (trickOwner.Type != (int)SHEnums.CardType.Trump)
                        {
                            // CalledAceLeadCount 1 marks the first lead of that type. On later
                            // leads nothing here returns and play moves on to the general rules.
                            if (Player.Hand.CalledAceLeadCount == 1)
                            {
                                return Player.PlayAceTen();
                            }
                        }
                        else
                        {
                            if (Player.Hand.CalledAceLeadCount == 1)
                            {
                                // The trick is already ruffed on the first called-ace lead. The
                                // player discards the highest off-suit card, unless points are
                                // better given via PlayAceTen.
                                Card playCard = Player.PlayHighSuit();
                                // A null from PlayHighSuit skips the point comparison; PlayAceTen
                                // then picks the card.
                                if (playCard != null)
                                {
                                    // Example: PlayHighSuit offers a 3-point card while the top
                                    // trump has Order 5 and three trumps are held. The weak-trump
                                    // test passes and PlayAceTen's card is weighed against it.
                                    if (playCard.PointValue < 10)
                                    {
                                        // Order < 7 on the top trump and fewer than 4 trumps mark
                                        // a weak trump holding. The player then considers dropping
                                        // points from PlayAceTen instead.
                                        if (CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).Order < 7 && Player.TrumpCount < 4)
                                        {
                                            Card aceCard = Player.PlayAceTen();
                                            
                                            // A PlayAceTen card worth more than 4 points is taken
                                            // outright. At exactly 4, the high-suit card is
                                            // preferred when it is also worth 4.
                                            if (aceCard.PointValue > 4)
                                            {
                                                return aceCard;
                                            }
                                            else
                                            {
                                                // Example: aceCard worth 3 and playCard worth 4
                                                // gives playCard; aceCard worth 4 and playCard worth
                                                // 2 gives aceCard; both below 4 gives playCard.
                                                if (playCard.PointValue == 4)
                                                {
                                                    return playCard;
                                                }
                                                
                                                if (aceCard.PointValue == 4)
                                                {
                                                    return aceCard;
                                                }

                                                return playCard;
                                            }

                                        }

                                        // Strong trump holding: the sub-10-point card from
                                        // PlayHighSuit is discarded as it is.
                                        return playCard;
                                    }
                                    else
                                    {
                                        // A card worth 10 or more from PlayHighSuit is discarded
                                        // without consulting PlayAceTen.
                                        return playCard;
                                    }

                                }

                                return Player.PlayAceTen();
                            }
                        }
                    }

                    //------------------------
                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                            Player.Hand.Picker != Player.Hand.InternalPartner && Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer &&
                                Player.Hand.CalledAceLeadCount == 0 && Player.Hand.TrickNumber == 5 && Player.Hand.TrumpCount == 2 &&
                                    Player.TrumpCount == 1 && HighCard1 != HandHighCard1)
                    {
                        // give to make
                        return CardUtility.GetCardNotEqualThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards).CardKey, Player.Cards);
                    }


                    //----------------------------------------------------------
                    if (GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce &&
                            CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) > 0 &&
                                Player.Position < (int)SHEnums.Position.Dealer && Player.Hand.TrickNumber < 5 &&
                                    Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false)
                    {
                        // Outside the called-ace method, with the led type led before, this player
                        // not Dealer, a trick before the fifth, and a friendly winner. A friendly
                        // ruff is overtaken cheaply, or a low card goes when no trump can beat it.
                        if (trickOwner.Type == (int)SHEnums.CardType.Trump)
                        {
                            Card tCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (tCard != null)
                            {
                                return tCard;
                            }
                            else
                            {
                                return Player.PlayLowSuit();
                            }
                        }
                        else
                        {
                            // Friendly winner with the led type: PlayAceTen picks the card. A null
                            // from it lets the later rules run.
                            Card tCard = Player.PlayAceTen();
                            if (tCard != null)
                            {
                                return tCard;
                            }
                        }
                    }

                    // The trick is with an opponent.
                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                    {
                        // over-ruff:
                        if (Player.Hand.TrickNumber == 5)
                        {
                            // On trick 5 the hand holds two cards, so GetCardNotEqualThisCard
                            // names the single other card. Every path in this branch returns.
                            Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                            // The top trump is HandHighCard1, which wins anyway. The player keeps
                            // it for the last trick and plays the other card.
                            if (highestTrump == HandHighCard1)
                            {
                                return CardUtility.GetCardNotEqualThisCard(highestTrump.CardKey, Player.Cards);
                            }
                            else
                            {
                                Card tCard = CardUtility.GetCardNotEqualThisCard(highestTrump.CardKey, Player.Cards);
                                // The top trump is the best card not yet played, so the other card
                                // goes now.
                                if (Player.Hand.GetRankOfCard(highestTrump, Deck.ActiveCards, SHEnums.RankCardType.NotYetPlayed) == 1)
                                {
                                    return tCard;
                                }

                                // Otherwise whichever of the two carries more points is played.
                                if (highestTrump.PointValue > tCard.PointValue)
                                {
                                    // Example: a top trump worth 11 and another card worth 0: the
                                    // trump goes. At equal values the other card goes.
                                    return highestTrump;
                                }
                                else
                                {
                                    return tCard;
                                }
                            }
                        }

                        //----------------
                        if (trickOwner.Type == (int)SHEnums.CardType.Trump)
                        {
                            // First trick with the picker and internal partner different. Later
                            // tricks, or a picker who is also the internal partner, skip this and
                            // reach the high discard at the end of the opponent branch.
                            if (Player.Hand.TrickNumber == 1 && Player.Hand.Picker != Player.Hand.InternalPartner)
                            {
                                // With the picker and partner both after and the partner known, a
                                // high off-suit card is thrown rather than a ruff.
                                if (pickerPosition > 0 && partnerPosition > 0 && Player.Hand.Partner != 0 &&
                                    Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                                {
                                    return Player.PlayHighSuit();
                                }

                                // Otherwise a low card from PlayLowSuit goes, checked against AT
                                // and TT just below.
                                Card tCard = Player.PlayLowSuit();
                                // Keys 9 and 10 are never discarded here; a low trump goes
                                // instead.
                                if (tCard.CardKey == (int)SHEnums.Card.AT || tCard.CardKey == (int)SHEnums.Card.TT)
                                {
                                    return PlayLowTrumpCard(pCardLeadRow);
                                }

                                return tCard;

                            }
                        }
                        else
                        {
                            // Unruffed opposing winner. Only the first trick has its own rules;
                            // later tricks take the high discard just after this block.
                            if (Player.Hand.TrickNumber == 1)
                            {
                                // tGuarded is computed before the position checks because both
                                // paths below read it.
                                int tGuarded = Player.HighTrumpGuarded(pCardLeadRow);

                                // The leader still holds the trick, unruffed.
                                if (trickOwner.PlayedPosition == (int)SHEnums.Position.First)
                                {
                                    // This recomputes the same relative picker position as line
                                    // 443. The result cannot differ, because nothing in between
                                    // changes the hand.
                                    pickerPosition = Player.Hand.GetRelativePositionPicker(Player.PlayerNumber);

                                    // Picker after: a high off-suit card goes when PlayHighSuit
                                    // finds one; a null drops to the negative-guard check.
                                    if (pickerPosition > 0)
                                    {
                                        Card playedCard = Player.PlayHighSuit();
                                        if (playedCard != null)
                                        {
                                            return playedCard;
                                        }
                                    }

                                    if (tGuarded < 0)
                                    {
                                        return Player.PlayAceTen();
                                    }
                                }

                                // Reached when the trick has moved off the leader, or when the
                                // leader case found nothing. A negative guard gives PlayAceTen's
                                // card; otherwise a high discard.
                                if (tGuarded < 0)
                                {
                                    return Player.PlayAceTen();
                                }

                                return Player.PlayHighSuit();
                            }
                        }

                        // An opposing winner past the first trick, or a first-trick ruff the rules
                        // above skipped, ends here with a high off-suit discard.
                        return Player.PlayHighSuit();
                    }

                    // Fifth trick under called ace: the player has no called-suit card, the
                    // partner is unknown, and the player holds the best card out. That card is
                    // played.
                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                            HighCard1 == HandHighCard1 && Player.Hand.TrickNumber == 5 && Player.Hand.Picker != Player.Hand.InternalPartner &&
                                CardUtility.GetTypeCount((SHEnums.CardType)Player.Hand.CalledAceType, Player.Cards) == 0 &&
                                    Player.Hand.Partner == 0)
                    {
                        // Reached only with a friendly winner, because every opposing case
                        // returned in the block above.
                        return HighCard1;
                    }

                    // From trick 2 on, when the player lacks HighCard1, a low card is discarded.
                    // If PlayLowSuit returns a trump, it is replaced by the cheapest trump that
                    // over-ruffs, or by a non-point card when none does.
                    if (Player.Hand.TrickNumber != 1 && HighCard1 != HandHighCard1 && HighCard1 != null)
                    {
                        // Example: PlayLowSuit hands back a trump; with the owner at key 7 and
                        // trumps at keys 4 and 12 held, the 4 beats the owner and goes. With only
                        // key 12 held, PlayNoAceTen chooses instead.
                        Card playCard = Player.PlayLowSuit();

                        if (playCard.Type == (int)SHEnums.CardType.Trump)
                        {
                            playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (playCard == null)
                            {
                                return Player.PlayNoAceTen();
                            }
                            else
                            {
                                return playCard;
                            }
                        }

                        return playCard;
                    }

                    //----------------
                    if (trickOwner.Type != (int)SHEnums.CardType.Trump)
                    {
                        // The trick is unruffed and the owner's Order is below 4. It is past the
                        // first trick, the player is not last, and the suit has not been led
                        // before. The trump count must also differ from 7 - TrickNumber, which is
                        // the player's full remaining card count on tricks 1-5. The player then
                        // discards high instead of ruffing.
                        if (trickOwner.Order < 4 && Player.Hand.TrickNumber != 1 
                                && Player.Position != (int)SHEnums.Position.Dealer && CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) == 0 &&
                                    Player.TrumpCount != (7 - Player.Hand.TrickNumber))
                        {
                            // Example: trick 2, this player Second, the first lead of that type
                            // won by an Order 2 card, and three trumps among five cards held (7 -
                            // 2 = 5): a high off-suit card goes.
                            return Player.PlayHighSuit();
                        }

                        // Unruffed friendly winner that the high-discard rule skipped:
                        // PlayAceTen's card goes unless it is HandHighCard1, in which case the
                        // ruff rules below run.
                        Card playCard = Player.PlayAceTen();
                        // Points are thrown unless PlayAceTen picked HandHighCard1.
                        if (playCard != HandHighCard1)
                        {
                            return playCard;
                        }
                    }

                    // JD
                    if (trickOwner.Type == (int)SHEnums.CardType.Trump && Player.Hand.TrumpLeadCount == 1 &&
                            GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                                Player.Hand.Picker != Player.Hand.InternalPartner)
                    {
                        // make
                        Card tempCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                        // HandHighCard1 is held back even when it is the only trump that wins; the
                        // next block then looks again without the called-ace conditions.
                        if (tempCard != null && tempCard != HandHighCard1)
                        {
                            return tempCard;
                        }
                    }

                    // NOT-JD
                    if (trickOwner.Type == (int)SHEnums.CardType.Trump)
                    {
                        // Same cheap overtake for every partner method. A null or HandHighCard1
                        // result leads on to the fifth-trick rules.
                        Card tempCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                        if (tempCard != null && tempCard != HandHighCard1)
                        {
                            return tempCard;
                        }

                        // over-ruff:
                        if (Player.Hand.TrickNumber == 5 && HighCard1 != HandHighCard1)
                        {
                            // Count of trumps still among the deck's active cards; the
                            // three-remaining rule below uses it.
                            int trumpRemaining = CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards);

                            // This mode filter recurs throughout: Beginner always qualifies,
                            // while Professional and Amateur qualify only when Picker is not
                            // player 3.
                            if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                                ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional ||
                                GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
                            {
                                // At Dealer the cheapest winner is played when one exists;
                                // otherwise the top trump and the other card are weighed against
                                // each other.
                                if (Player.Position == (int)SHEnums.Position.Dealer)
                                {
                                    Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                    // The second test is redundant: GetNextHighestCard already
                                    // returns a card that beats the owner.
                                    if (playCard != null && playCard.CardKey < trickOwner.CardKey)
                                    {
                                        return playCard;
                                    }

                                    playCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                                    // With two cards on trick 5, otherCard is the only card
                                    // besides the top trump.
                                    Card otherCard = CardUtility.GetCardNotEqualThisCard(playCard.CardKey, Player.Cards);
                                    // When the top trump held is not the best card out, the player
                                    // plays whichever of the two cards is worth less.
                                    if (Player.Hand.GetRankOfCard(playCard, Deck.ActiveCards, SHEnums.RankCardType.NotYetPlayed) != 1)
                                    {
                                        // Example: a top trump worth 0 and an other card worth 10:
                                        // the 0-point trump goes. Equal values give otherCard.
                                        if (playCard.PointValue < otherCard.PointValue)
                                        {
                                            return playCard;
                                        }
                                        else
                                        {
                                            return otherCard;
                                        }
                                    }
                                }

                                // Three trumps still active and two held: a held AT card, or
                                // failing that TT, decides between playing the lowest and the
                                // highest trump.
                                if (trumpRemaining == 3 && Player.TrumpCount == 2)
                                {
                                    // holeCard only records whether AT or TT is held; the card
                                    // actually returned below is the lowest or the highest trump,
                                    // never holeCard itself.
                                    Card holeCard = CardUtility.GetCard(SHEnums.Card.AT, Player.Cards);
                                    if (holeCard == null)
                                    {
                                        holeCard = CardUtility.GetCard(SHEnums.Card.TT, Player.Cards);
                                    }

                                    if (holeCard != null)
                                    {
                                        // Compares only the first card in Player.Cards against key
                                        // 9.
                                        if (Player.Cards[0].CardKey == (int)SHEnums.Card.AT)
                                        {
                                            // The first entry of Player.Cards decides: AT there
                                            // gives the lowest trump, anything else the highest.
                                            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                                        }
                                        else
                                        {
                                            return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                                        }
                                    }
                                }

                            }
                        }
                    }

                    // Default discard: a low off-suit card. A trump goes instead when nothing
                    // off-suit is held or the card is keys 9 or 10.
                    Card lowSuitCard = Player.PlayLowSuit();
                    // With no card from PlayLowSuit, PlayLowTrumpCard chooses a trump.
                    if (lowSuitCard == null)
                    {
                        return PlayLowTrumpCard(pCardLeadRow);
                    }

                    if (lowSuitCard.CardKey == (int)SHEnums.Card.AT || lowSuitCard.CardKey == (int)SHEnums.Card.TT)
                    {
                        return PlayLowTrumpCard(pCardLeadRow);
                    }

                    return lowSuitCard;
                }

                // The picker, or the partner, is not after this player; TrumpInBefore decides.
                return TrumpInBefore(pCardLeadRow);
            }

            return TrumpInBefore(pCardLeadRow);
        }

        //----------------------------------------------------------
        private Card PlayHearts(Card pCardLeadRow)
        {
            // Hearts, Spades and Suit all share PlayFollowSuit. Each wrapper passes its own type
            // and held count, so a rule changed there affects all three.
            return PlayFollowSuit(pCardLeadRow, SHEnums.CardType.Hearts, Player.HeartCount);
        }

        //----------------------------------------------------------
        private Card PlaySpades(Card pCardLeadRow)
        {
            return PlayFollowSuit(pCardLeadRow, SHEnums.CardType.Spades, Player.SpadeCount);
        }

        //----------------------------------------------------------
        private Card PlaySuit(Card pCardLeadRow)
        {
            return PlayFollowSuit(pCardLeadRow, SHEnums.CardType.Suit, Player.SuitCount);
        }

        //----------------------------------------------------------
        private Card PlayFollowSuit(Card pCardLeadRow, SHEnums.CardType pSuit, int pSuitCount)
        {
            // With one card of the suit, following is forced.
            if (pSuitCount == 1)
            {
                // With a single card, highest and lowest are the same card.
                return CardUtility.GetHighestCard(pSuit, Player.Cards);
            }

            // Winner for the led type. The picker-after branch also looks up the winner for pSuit
            // itself and compares against that.
            Card trickOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);

            // First lead of the called-ace suit: points go high unless this
            // player is dealer and nobody ruffed.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    pCardLeadRow.Type == Player.Hand.CalledAceType && Player.Hand.Picker != Player.Hand.InternalPartner &&
                        Player.Hand.CalledAceLeadCount == 1)
            {
                // Already ruffed: the highest card of the suit goes. Unruffed, only the Dealer
                // plays low.
                if (trickOwner.Type == (int)SHEnums.CardType.Trump)
                {
                    return CardUtility.GetHighestCard(pSuit, Player.Cards);
                }

                if (Player.Position == (int)SHEnums.Position.Dealer)
                {
                    return CardUtility.GetLowestCard(pSuit, Player.Cards);
                }

                return CardUtility.GetHighestCard(pSuit, Player.Cards);
            }

            // Fifth trick with a human picker on a non-trump lead: the player plays high in the
            // suit.
            if (Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Human &&
                    Player.Hand.TrickNumber == 5 && pCardLeadRow.Type != (int)SHEnums.CardType.Trump)
            {
                return CardUtility.GetHighestCard(pSuit, Player.Cards);
            }

            // Picker after: rules compare against the suit winner, except the friendly-ruff test,
            // which reads trickOwner.
            if (Player.Hand.GetRelativePositionPicker(Player.PlayerNumber) > 0)
            {
                // The winner is looked up again for the followed suit itself. It may be a trump if
                // the trick was ruffed.
                Card suitOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, (int)pSuit);

                // Ruffed: a low card goes to a friendly ruffer and a high card to an opponent,
                // since the trick is lost either way.
                if (suitOwner.Type == (int)SHEnums.CardType.Trump)
                {
                    // This test reads trickOwner, the led-type winner, while the ruff test above
                    // used suitOwner.
                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false)
                    {
                        return CardUtility.GetLowestCard(pSuit, Player.Cards);
                    }

                    return CardUtility.GetHighestCard(pSuit, Player.Cards);
                }

                // Partner after too: the top card held overtakes when it beats the suit winner;
                // otherwise the picker and partner tests below run.
                if (Player.Hand.GetRelativePositionPartner(Player.PlayerNumber) > 0)
                {
                    Card highCard = CardUtility.GetHighestCard(pSuit, Player.Cards);
                    // Partner still to play: the player takes the suit when the top card held
                    // beats the current suit winner.
                    if (highCard.CardKey < suitOwner.CardKey)
                    {
                        // Example: the top card held at key 4 against a suit winner at key 7 wins
                        // and goes.
                        return highCard;
                    }
                }

                // Top card held, compared by Order when the picker or partner holds the suit.
                Card highestInSuit = CardUtility.GetHighestCard(pSuit, Player.Cards);

                // Order is compared the other way from CardKey here: a larger Order on the
                // picker's or partner's card means it already outranks the best card held.
                // Spending a high card is then pointless.
                if (suitOwner.PlayerNumber == Player.Hand.Picker && suitOwner.Order > highestInSuit.Order)
                {
                    return CardUtility.GetLowestCard(pSuit, Player.Cards);
                }

                // Player numbers index PlayerList as PlayerNumber - 1, so they start at 1 and a
                // Partner of 0 matches no owner, leaving this test false.
                if (suitOwner.PlayerNumber == Player.Hand.Partner && suitOwner.Order > highestInSuit.Order)
                {
                    return CardUtility.GetLowestCard(pSuit, Player.Cards);
                }

                // An opponent holds the suit, or a friendly card the top card still outranks: the
                // highest card goes.
                return CardUtility.GetHighestCard(pSuit, Player.Cards);
            }

            // Fourth seat with the partner winning: the player overtakes only when able to beat
            // the partner's card.
            if (Player.Position == (int)SHEnums.Position.Fourth && trickOwner.PlayerNumber == Player.Hand.Partner)
            {
                // Fourth seat behind a winning partner: the top card overtakes only when it beats
                // the partner's card; otherwise the opponent test below runs.
                Card highCard = CardUtility.GetHighestCard(pSuit, Player.Cards);
                if (highCard.CardKey < trickOwner.CardKey)
                {
                    return highCard;
                }
            }

            // High card into an opponent's winning card only when that card is HandHighCard1. No
            // higher card is left to lose to.
            if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) && trickOwner == HandHighCard1)
            {
                return CardUtility.GetHighestCard(pSuit, Player.Cards);
            }

            // Picker not after, and no overtake or high-card case applied: the lowest card of the
            // suit is the follow.
            return CardUtility.GetLowestCard(pSuit, Player.Cards);
        }

        //----------------------------------------------------------
        private Card PlayNoSuit(Card pCardLeadRow)
        {
            // The player holds neither the led type nor any trump here, so every rule below only
            // chooses between PlayHighSuit and PlayLowSuit.
            Card trickOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);
            // Read once; both the called-ace Third-seat rule and the main split further down use
            // it.
            int pickerPosition = Player.Hand.GetRelativePositionPicker(Player.PlayerNumber);

            // First lead of the called-ace suit. Seats are considered from
            // the dealer backwards, and each seat decides whether the called ace will stand.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    pCardLeadRow.Type == Player.Hand.CalledAceType && Player.Hand.Picker != Player.Hand.InternalPartner &&
                        Player.Hand.CalledAceLeadCount == 1)
            {
                // Ruffed on the first called-ace lead: the Dealer gives high to an opposing ruffer
                // and low to a friendly one, and other seats give high.
                if (trickOwner.Type == (int)SHEnums.CardType.Trump)
                {
                    if (Player.Position == (int)SHEnums.Position.Dealer)
                    {
                        if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                        {
                            return Player.PlayHighSuit();
                        }

                        return Player.PlayLowSuit();
                    }

                    return Player.PlayHighSuit();
                }

                // Unruffed on that lead: the Dealer plays low, while Fourth and Third follow their
                // own tests below.
                if (Player.Position == (int)SHEnums.Position.Dealer)
                {
                    return Player.PlayLowSuit();
                }

                if (Player.Position == (int)SHEnums.Position.Fourth)
                {
                    // Card references are compared, so this checks whether the trick owner is the
                    // exact called-ace card object.
                    if (trickOwner != Player.Hand.CalledAce)
                    {
                        return Player.PlayLowSuit();
                    }

                    // The called ace holds the trick: low when the picker's seat is Dealer,
                    // otherwise high.
                    if (Players.PlayerList[Player.Hand.Picker - 1].Position == (int)SHEnums.Position.Dealer)
                    {
                        return Player.PlayLowSuit();
                    }

                    return Player.PlayHighSuit();
                }

                if (Player.Position == (int)SHEnums.Position.Third)
                {
                    // Third seat: low only when the picker is not after and the called ace is not
                    // winning; otherwise high.
                    if (pickerPosition < 1 && trickOwner != Player.Hand.CalledAce)
                    {
                        return Player.PlayLowSuit();
                    }

                    return Player.PlayHighSuit();
                }

                // Any seat other than Dealer, Fourth and Third discards high on this first
                // called-ace lead.
                return Player.PlayHighSuit();
            }

            // Same human-picker rule as in PlayFollowSuit: on trick 5 with a non-trump lead, a
            // high discard goes before any seat rules.
            if (Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Human &&
                    Player.Hand.TrickNumber == 5 && pCardLeadRow.Type != (int)SHEnums.CardType.Trump)
            {
                return Player.PlayHighSuit();
            }

            if (pickerPosition > 0)
            {
                int partnerPosition = Player.Hand.GetRelativePositionPartner(Player.PlayerNumber);

                // Partner after too: the split is first on whether the trick was ruffed, then on
                // whether the winner is friendly.
                if (partnerPosition > 0)
                {
                    if (trickOwner.Type == (int)SHEnums.CardType.Trump)
                    {
                        if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false)
                        {
                            // Last to play behind a friendly ruffer: a low discard.
                            if (Player.Position == (int)SHEnums.Position.Dealer)
                            {
                                return Player.PlayLowSuit();
                            }

                            // Trump lead, a winner that CheckEqualHandHighCard does not match, and
                            // opponents still holding trump: a high discard.
                            if (HandHighCard1 != null && !Player.CheckEqualHandHighCard(trickOwner) &&
                                    Player.Hand.OpponentsHaveTrump(Player) && pCardLeadRow.Type == (int)SHEnums.CardType.Trump)
                            {
                                return Player.PlayHighSuit();
                            }

                            if (HandHighCard1 != null)
                            {
                                // Under the mode filter, a non-trump type that has been led
                                // before, a winner CheckEqualHandHighCard does not match, and
                                // opponents holding trump also draw a high discard.
                                if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                                        GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
                                {
                                    if (!Player.CheckEqualHandHighCard(trickOwner) && Player.Hand.OpponentsHaveTrump(Player) &&
                                            pCardLeadRow.Type != (int)SHEnums.CardType.Trump &&
                                                CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) > 0 &&
                                                    Player.Hand.OpponentsHaveTrump(Player))
                                    {
                                        return Player.PlayHighSuit();
                                    }
                                }
                            }

                            return Player.PlayLowSuit();
                        }

                        // Opposing ruffer: a high discard.
                        return Player.PlayHighSuit();
                    }

                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false)
                    {
                        // PointValue 11 on the friendly winner: the player discards low.
                        if (trickOwner.PointValue == 11)
                        {
                            return Player.PlayLowSuit();
                        }

                        // Friendly unruffed winner: any seat but Dealer discards high, the Dealer
                        // low.
                        if (Player.Position < 5)
                        {
                            return Player.PlayHighSuit();
                        }

                        return Player.PlayLowSuit();
                    }

                    // On the first trick, a winner who ruffed in after the lead gets a low
                    // discard.
                    if (Player.Hand.TrickNumber == 1 && trickOwner.PlayedPosition != (int)SHEnums.Position.First)
                    {
                        return Player.PlayLowSuit();
                    }

                    // Opposing unruffed winner: high on later tricks, or on the first trick when
                    // the leader still wins.
                    return Player.PlayHighSuit();
                }

                // Partner not after this player: ruffed tricks are handled first.
                if (trickOwner.Type == (int)SHEnums.CardType.Trump)
                {
                    // Opposing ruffer: high unless CheckEqualHandHighCard does not match it and
                    // the partner still holds trump, which gives low. A null HandHighCard1 goes
                    // straight to high.
                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        if (HandHighCard1 != null)
                        {
                            if (Player.CheckEqualHandHighCard(trickOwner))
                            {
                                return Player.PlayHighSuit();
                            }

                            if (Player.Hand.PartnerHasTrump(Player))
                            {
                                return Player.PlayLowSuit();
                            }

                            return Player.PlayHighSuit();
                        }

                        return Player.PlayHighSuit();
                    }

                    // Friendly ruffer: Fourth and Dealer discard low; other seats go through the
                    // tests below.
                    if (Player.Position == (int)SHEnums.Position.Fourth || Player.Position == (int)SHEnums.Position.Dealer)
                    {
                        return Player.PlayLowSuit();
                    }

                    // Trump lead with HandHighCard1 and HandHighCard2 both known, a winner
                    // CheckEqualHandHighCard does not match, and opponents holding trump: a high
                    // discard.
                    if (pCardLeadRow.Type == (int)SHEnums.CardType.Trump && HandHighCard2 != null && HandHighCard1 != null &&
                            !Player.CheckEqualHandHighCard(trickOwner) && Player.Hand.OpponentsHaveTrump(Player))
                    {
                        return Player.PlayHighSuit();
                    }

                    if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                       ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                            GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
                    {
                        // A non-trump type led more than once, a winner CheckEqualHandHighCard
                        // matches, and opponents holding trump: a high discard.
                        if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) > 1 && pCardLeadRow.Type != (int)SHEnums.CardType.Trump &&
                                HandHighCard1 != null && Player.CheckEqualHandHighCard(trickOwner) && Player.Hand.OpponentsHaveTrump(Player))
                        {
                            return Player.PlayHighSuit();
                        }
                    }

                    return Player.PlayLowSuit();
                }

                // An opponent winning with a PointValue-11 card gets a high discard.
                if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) && trickOwner.PointValue == 11)
                {
                    return Player.PlayHighSuit();
                }

                // Unruffed trick with the picker after and the partner not after: low, unless the
                // opponent rule for an 11-point winner applied.
                return Player.PlayLowSuit();
            }

            // Picker not after: an opposing winner that CheckEqualHandHighCard matches draws a
            // high discard.
            if (HandHighCard1 != null && Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) &&
                    Player.CheckEqualHandHighCard(trickOwner))
            {
                return Player.PlayHighSuit();
            }

            // This flag is consumed on first use. Clearing it makes the high discard happen only
            // once per time it is set.
            if (trickOwner.Type == (int)SHEnums.CardType.Trump && Player.Hand.PickingTeamLedTrumpTwiceAndThenFailSuit)
            {
                Player.Hand.PickingTeamLedTrumpTwiceAndThenFailSuit = false;
                return Player.PlayHighSuit();
            }

            return Player.PlayLowSuit();
        }

        //----------------------------------------------------------
        private Card TrumpBefore(Card pCardLeadRow)
        {
            // The shared inputs are read once at the top: guard, winner, relative seats, and the
            // coin flip rVal, which stays fixed for the whole call.
            int tHighTrumpGuarded = Player.HighTrumpGuarded(pCardLeadRow);

            Card trickOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);

            // below me in CW order:
            int pickerPosition = Player.Hand.GetRelativePositionPicker(Player.PlayerNumber);

            // Used by the first-trump-lead rule and by the Fourth and Third seat rules further
            // down.
            int partnerPosition = Player.Hand.GetRelativePositionPartner(Player.PlayerNumber);

            // Coin flip from the wall clock: the parity of the current second gives 0 or 1. Two
            // calls within the same second get the same value.
            decimal rVal = Convert.ToDecimal(DateTime.Now.Second % 2); // 0 or 1 - used for randomness.

            //----------------
            if (tHighTrumpGuarded == 0 && pickerPosition > 0)
            {
                // Cheapest trump beating the owner. Only its match with HandHighCard2 is tested,
                // so any other result falls through to the rules below.
                Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                // With the guard at 0, HandHighCard2 is used to overtake only when in third or
                // fourth seat on the second trump lead before trick 4. This happens always once
                // the called ace has been seen, otherwise on the coin flip.
                if (HandHighCard2 != null && playCard == HandHighCard2)
                {
                    // Example: Fourth seat, second trump lead, trick 2, called ace still unseen:
                    // the card goes only when rVal is 0, that is, on an even second.
                    if (Player.Position == (int)SHEnums.Position.Fourth || Player.Position == (int)SHEnums.Position.Third)
                    {
                        if (Player.Hand.TrumpLeadCount == 2 && Player.Hand.TrickNumber < 4)
                        {
                            if (Player.Hand.CalledAceBeenPlayed)
                            {
                                return playCard;
                            }

                            if (rVal == 0)
                            {
                                return playCard;
                            }
                        }
                    }
                }
            }

            //----------------
            if (tHighTrumpGuarded > 0 && pickerPosition > 0)
            {
                // picker after me.
                Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                // The same rule for HandHighCard1 when the guard is positive, without the
                // trick-number limit.
                if (HandHighCard1 != null && playCard == HandHighCard1)
                {
                    // Example: Third seat on the second trump lead, trick 4, called ace already
                    // seen: HandHighCard1 goes here, where the guard-0 rule above would refuse on
                    // trick 4.
                    if (Player.Position == (int)SHEnums.Position.Fourth || Player.Position == (int)SHEnums.Position.Third)
                    {
                        if (Player.Hand.TrumpLeadCount == 2)
                        {
                            if (Player.Hand.CalledAceBeenPlayed)
                            {
                                return playCard;
                            }

                            if (rVal == 0)
                            {
                                return playCard;
                            }
                        }
                    }
                }
            }

            // Fifth trick under JackOfDiamonds holding the best trump: the player wins with it if
            // it beats the owner, else gives the lowest trump.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    HighCard1 == HandHighCard1 && Player.Hand.TrickNumber == 5 && Player.Hand.Picker != Player.Hand.InternalPartner &&
                        CardUtility.GetTypeCount((SHEnums.CardType)Player.Hand.CalledAceType, Player.Cards) == 0 &&
                            Player.Hand.Partner == 0)
            {
                // Top trump held. It goes when it wins; otherwise the lowest trump is given.
                Card playCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                // Example: top trump key 3 against an owner at key 6 wins and is played; against
                // an owner at key 2 the lowest trump goes.
                if (playCard.CardKey < trickOwner.CardKey)
                {
                    return playCard;
                }
                else
                {
                    return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                }
            }

            //--------------------------------
            if (partnerPosition > 0 && Player.Hand.TrumpLeadCount == 1 &&
                    Players.PlayerList[Player.Hand.Picker - 1].Position < 5)
            {
                // Partner after, first trump lead, picker seated below Position 5: PlayAceTen's
                // card goes when CheckEqualHandHighCard matches the winner.
                if (Player.CheckEqualHandHighCard(trickOwner))
                {
                    return Player.PlayAceTen();
                }

                // The card from PlayNoAceTen is weighed only by its Order; the choice is between
                // it and the lowest trump.
                Card tCard = Player.PlayNoAceTen();
                // Order below 13 on the non-point card makes the player prefer the lowest trump
                // instead.
                if (tCard.Order < 13)
                {
                    // Example: PlayNoAceTen offers an Order 8 card: 8 < 13, so the lowest trump
                    // goes; an Order 13 card would itself be played.
                    return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                }
                else
                {
                    return tCard;
                }
            }

            // Opposing winner: three strength tests for a low-Order winner come first, then the
            // points-or-low-trump rules.
            if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
            {
                // An opposing winner with Order below 13.
                if (trickOwner.Order < 13)
                {
                    // Negative guard: the top trump goes only when it beats the owner by more than
                    // one rank.
                    if (tHighTrumpGuarded == -1)
                    {
                        Card tTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                        // The top trump must beat the owner, and the two must be more than one
                        // rank apart among unplayed cards.
                        if (tTrump != null && tTrump.CardKey < trickOwner.CardKey
                                && Math.Abs(Player.Hand.CompareRankOfCards(tTrump, trickOwner, SHEnums.RankCardType.NotYetPlayed)) > 1)
                        {
                            // Example: a rank difference of 2 between top trump and owner among
                            // unplayed cards passes, 1 fails. The card goes to Player.PlayCard
                            // with a Low point preference.
                            return Player.PlayCard(tTrump, SHEnums.PointValue.Low, SHEnums.RankCardType.Played);
                        }
                    }

                    // Positive guard with at least three trumps: the second-highest trump is
                    // thrown when its Order is above 6.
                    if (tHighTrumpGuarded > 0 && Player.TrumpCount > 2)
                    {
                        Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        Card secondHighestTrump = CardUtility.GetSecondHighestCard(SHEnums.CardType.Trump, Player.Cards, highestTrump);

                        // give up high 
                        if (secondHighestTrump.Order > 6)
                        {
                            return secondHighestTrump;
                        }
                    }

                    // Fourth seat, partnerPosition exactly 0, and a winner with Order below 7: the
                    // top trump goes when its Order is above 6.
                    if (Player.Position == (int)SHEnums.Position.Fourth && partnerPosition == 0 &&
                            trickOwner.Order < 7)
                    {
                        Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        if (highestTrump.Order > 6)
                        {
                            return highestTrump;
                        }
                    }
                }

                if (pickerPosition > 0 && Player.Hand.Partner != 0)
                {
                    // The partner still plays after this player, but has no trump left to help.
                    if (Players.PlayerList[Player.Hand.Partner - 1].HasTrump == false)
                    {
                        return Player.PlayAceTen();
                    }
                }

                // Opposing winner that CheckEqualHandHighCard matches: PlayAceTen's card goes.
                if (Player.CheckEqualHandHighCard(trickOwner) == true)
                {
                    return Player.PlayAceTen();
                }

                // The picker led: PlayAceTen's card goes; any other leader leaves a low trump as
                // the answer.
                if (pCardLeadRow.PlayerNumber == Player.Hand.Picker)
                {
                    return Player.PlayAceTen();
                }

                return PlayLowTrumpCard(pCardLeadRow);
            }
            else
            {
                if (pickerPosition > 0 && Player.Hand.Partner != 0)
                {
                    // This mode filter is written differently from the others: Regular always
                    // qualifies here, and only InternalPartner checks Picker.
                    if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                        GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                            (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
                    {
                        // Known partner out of trump, under the mode filter: the cheapest winning
                        // trump other than HandHighCard1 goes, with a Low point preference.
                        if (Players.PlayerList[Player.Hand.Partner - 1].HasTrump == false)
                        {
                            Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                            if (nextHighest != null && nextHighest != HandHighCard1)
                            {
                                return Player.PlayCard(nextHighest, SHEnums.PointValue.Low, SHEnums.RankCardType.Played);
                            }
                        }
                    }
                }

                //----------------
                if (Player.Hand.TrumpLed == true && Player.Hand.TrumpLeadCount == 1 && trickOwner.PlayedPosition == (int)SHEnums.Position.First)
                {
                    // Leader holds the first trump lead with keys 3, 4 or 5: the player overtakes
                    // when able.
                    if (trickOwner.CardKey == (int)SHEnums.Card.QH ||
                            trickOwner.CardKey == (int)SHEnums.Card.QD ||
                            trickOwner.CardKey == (int)SHEnums.Card.JC)
                    {
                        // Cheapest trump beating the leader's card; a null lets play continue.
                        Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (nextHighest != null)
                        {
                            return nextHighest;
                        }
                    }
                }

                //----------------
                if (tHighTrumpGuarded > 0)
                {
                    // Second-highest trump. Holding back the guarded top trump, it is played if it
                    // wins, else a low trump goes.
                    Card tTrump = CardUtility.GetSecondHighestCard(SHEnums.CardType.Trump, Player.Cards,
                                    CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards));

                    // Example: a second trump at key 5 against an owner at key 8 is played;
                    // against an owner at key 4 a low trump goes.
                    if (tTrump.CardKey < trickOwner.CardKey)
                    {
                        return Player.PlayCard(tTrump, SHEnums.PointValue.Low, SHEnums.RankCardType.Played);
                    }
                    else
                    {
                        return PlayLowTrumpCard(pCardLeadRow);
                    }
                }
                else
                {
                    // Guard 0 matters only on trick 5 here; every other case drops past this block
                    // to the seat rules.
                    if (tHighTrumpGuarded == 0)
                    {
                        // Fifth trick with an unguarded top trump: the player overtakes with the
                        // cheapest winner. The RankCardType argument depends on whether another
                        // trump is held.
                        if (Player.Hand.TrickNumber == 5)
                        {
                            Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                            if (playCard != null)
                            {
                                // With more than one trump held, NotYetPlayed is passed to
                                // Player.PlayCard; with one trump, Played.
                                if (Player.TrumpCount > 1)
                                {
                                    return Player.PlayCard(playCard, SHEnums.PointValue.Low, SHEnums.RankCardType.NotYetPlayed);
                                }
                                else
                                {
                                    return Player.PlayCard(playCard, SHEnums.PointValue.Low, SHEnums.RankCardType.Played);
                                }
                            }
                        }
                    }
                }

                // Fourth seat with the partner before or the picker not after: the cheapest
                // winning trump that is not HandHighCard1.
                if (Player.Position == (int)SHEnums.Position.Fourth)
                {
                    if (partnerPosition < 0 || pickerPosition < 1)
                    {
                        Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (playCard != null && playCard != HandHighCard1)
                        {
                            return playCard;
                        }
                    }
                }

                // Third seat with a known partner at Dealer, opponents holding trump, and the
                // partner before or the picker not after: the same cheap overtake.
                if (Player.Position == (int)SHEnums.Position.Third && Player.Hand.Partner != 0)
                {
                    if (partnerPosition < 0 || pickerPosition < 1)
                    {
                        if (Player.Hand.OpponentsHaveTrump(Player) == true && Players.PlayerList[Player.Hand.Partner - 1].Position == (int)SHEnums.Position.Dealer)
                        {
                            Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (playCard != null && playCard != HandHighCard1)
                            {
                                return playCard;
                            }
                        }
                    }
                }

                // Opponents already have 30 or more points (> 29): the player spends high trump to
                // win instead of conceding more.
                if ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                        GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3)) &&
                            (tHighTrumpGuarded == 0 && Player.Hand.OpponentPointsWon > 29))
                {
                    // When HighCard1 equals HandHighCard1, HighCard1 goes at once.
                    if (HighCard1 == HandHighCard1)
                    {
                        return HighCard1;
                    }

                    Card secondHighest = CardUtility.GetSecondHighestCard(SHEnums.CardType.Trump, Player.Cards,
                                                CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards));

                    // Example: a second trump at key 5 against an owner at key 7 is played;
                    // against an owner at key 4 the top trump is tried, and if that cannot win
                    // either, a low trump goes.
                    if (secondHighest.CardKey < trickOwner.CardKey)
                    {
                        return Player.PlayCard(secondHighest, SHEnums.PointValue.Low, SHEnums.RankCardType.Played);
                    }
                    else
                    {
                        Card highestHeld = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                        if (highestHeld.CardKey < trickOwner.CardKey)
                        {
                            return highestHeld;
                        }
                        else
                        {
                            return PlayLowTrumpCard(pCardLeadRow);
                        }
                    }
                }

                // Under the mode filter, with HighCard1 equal to HandHighCard1 and more than 13
                // points in the trick, HighCard1 goes. Example: 14 points qualify, 13 do not.
                if ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                        GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3)) &&
                            (HandHighCard1 == HighCard1 &&  CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 13))
                {
                    return HighCard1;
                }

                // Opponents under 30 with the guard at 0: the player conserves with a low trump.
                if ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                        GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional)
                            && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3)) && (tHighTrumpGuarded == 0 && Player.Hand.OpponentPointsWon < 30))
                {
                    // Guard 0 with opponents under 30 gives a low trump; guard 0 past 29 already
                    // returned above under the same filter.
                    return PlayLowTrumpCard(pCardLeadRow);
                }

                //----------------
                if (tHighTrumpGuarded == -1)
                {
                    // A picker seat below 5 on the first trump lead means a low trump goes.
                    if(Players.PlayerList[Player.Hand.Picker-1].Position < 5 && Player.Hand.TrumpLeadCount == 1)
                    {
                        // Negative guard with the picker seated below Position 5 on the first
                        // trump lead: a low trump.
                        return PlayLowTrumpCard(pCardLeadRow);
                    }

                    Card tCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                    // Otherwise the top trump goes when it beats the owner, else a low trump.
                    if (tCard.CardKey < trickOwner.CardKey)
                    {
                        return tCard;
                    }
                    else
                    {
                        return PlayLowTrumpCard(pCardLeadRow);
                    }
                }
                else
                {
                    // Reached with guard 0 when the mode filter failed, or with a negative guard
                    // other than -1.
                    return PlayLowTrumpCard(pCardLeadRow);
                }
            }
        }

        //----------------------------------------------------------
        private Card TrumpInBefore(Card pCardLeadRow)
        {
            // Called when the picker or partner is not after this player, who cannot follow but
            // holds trump; it chooses between ruffing and discarding.
            int tHighTrumpGuarded = Player.HighTrumpGuarded(pCardLeadRow);

            Card trickOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);

            // Splits most rules below between a picker seated after this player and one that is
            // not.
            int pickerPosition = Player.Hand.GetRelativePositionPicker(Player.PlayerNumber);

            // Fifth trick under called ace: the partner is unknown and the player is void in
            // the called suit.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Player.Hand.TrickNumber == 5 &&
                    Player.Hand.Picker != Player.Hand.InternalPartner && pCardLeadRow.Type != Player.Hand.CalledAceType && 
                        CardUtility.GetTypeCount((SHEnums.CardType)Player.Hand.CalledAceType, Player.Cards) == 0 && 
                            Player.Hand.Partner == 0)
            {
                // Fifth trick, partner unknown, void in the called suit: opposing and friendly
                // winners each get their own ruff test, and every path here returns.
                if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                {
                    if (Player.Position == (int)SHEnums.Position.Dealer)
                    {
                        return Player.PlayHighSuit();
                    }
                    else
                    {
                        // The top trump held ranks exactly one step from the owner among played
                        // cards. The code then discards high instead of trumping.
                        if (Math.Abs(Player.Hand.CompareRankOfCards(CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards), trickOwner, 
                                SHEnums.RankCardType.Played)) == 1)
                        {
                            return Player.PlayHighSuit();
                        }
                        else
                        {
                            return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        }
                    }
                }
                else
                {
                    // Friendly winner: the Dealer overtakes with the cheapest winner; other seats
                    // play the top trump only when it wins, else a low discard.
                    if (Player.Position == (int)SHEnums.Position.Dealer)
                    {
                        Card highLowTrump = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (highLowTrump != null)
                        {
                            return highLowTrump;
                        }
                    }

                    Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                    if (highestTrump.CardKey < trickOwner.CardKey)
                    {
                        return highestTrump;
                    }
                    else
                    {
                        return Player.PlayLowSuit();
                    }
                }
            }

            // An unseen called ace, a computer picker, and a called-suit card held: the player
            // ruffs with the top trump when it wins.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.Picker != Player.Hand.InternalPartner && pCardLeadRow.Type != Player.Hand.CalledAceType && 
                        !Player.Hand.CalledAceBeenPlayed && Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer)
            {
                // Any card of the called-ace type held: the top trump ruffs when it wins; if not,
                // play continues.
                if (CardUtility.GetCalledAceSuitCard(Player.Hand.CalledAceType, Player.Cards) != null)
                {
                    Card playHighest = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                    if (playHighest.CardKey < trickOwner.CardKey)
                    {
                        return playHighest;
                    }
                }
            }

            // Called-ace type led: points on the first unruffed lead, and on a ruffed first lead
            // the weak-trump discard test as in PlayTrumpIn. Later leads fall through.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                     pCardLeadRow.Type == Player.Hand.CalledAceType && Player.Hand.Picker != Player.Hand.InternalPartner)
            {
                if (trickOwner.Type != (int)SHEnums.CardType.Trump)
                {
                    if (Player.Hand.CalledAceLeadCount == 1)
                    {
                        return Player.PlayAceTen();
                    }
                }
                else
                {
                    if (Player.Hand.CalledAceLeadCount == 1)
                    {
                        Card playHighest = Player.PlayHighSuit();
                        if (playHighest != null)
                        {
                            if (playHighest.PointValue < 10)
                            {
                                // Same weak-trump test as in PlayTrumpIn, but with a looser Order
                                // limit of 9.
                                if(CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).Order < 9 && Player.TrumpCount < 4)
                                {
                                    // Example: PlayAceTen offers 10 points, more than 4, so it
                                    // goes. Offering 4 while PlayHighSuit's card is worth 2
                                    // returns the 4-point card.
                                    Card playFace = Player.PlayAceTen();
                                    if (playFace.PointValue > 4)
                                    {
                                        return playFace;
                                    }
                                    else
                                    {
                                        if (playHighest.PointValue == 4)
                                        {
                                            return playHighest;
                                        }

                                        if (playFace.PointValue == 4)
                                        {
                                            return playFace;
                                        }

                                        return playHighest;
                                    }
                                }
                                else
                                {
                                    return playHighest;
                                }
                            }
                            else
                            {
                                return playHighest;
                            }
                        }

                        return Player.PlayAceTen();
                    }
                }
            }

            // Opposing winner: split on ruffed or not; the friendly case is the else at the
            // bottom.
            if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
            {
                if (trickOwner.Type == (int)SHEnums.CardType.Trump)
                {
                    // Picker after: the choice depends on whether the partner still holds trump.
                    if (pickerPosition > 0)
                    {
                        // we are playing each other, so, do not upped on others trump in.
                        if (Player.Hand.PartnerHasTrump(Player) == true)
                        {
                            // Under the mode filter, a type never led before draws a high discard
                            // even though the partner holds trump.
                            if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                                ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                                    GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
                            {
                                if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) == 0)
                                {
                                    return Player.PlayHighSuit();
                                }
                            }
                            
                            Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                            // A top trump whose CardKey is larger cannot beat the ruff, so a low
                            // discard goes.
                            if (highestTrump.CardKey > trickOwner.CardKey)
                            {
                                return Player.PlayLowSuit();
                            }
                            else
                            {
                                if (highestTrump != HandHighCard1)
                                {
                                    // Over-ruffing with the top trump requires it to be more than
                                    // two ranks above the owner and the trick to hold over 9
                                    // points.
                                    if (Math.Abs(Player.Hand.CompareRankOfCards(trickOwner, highestTrump, SHEnums.RankCardType.Played)) > 2)
                                    {
                                        // Example: the top trump three ranks above the owner with
                                        // 11 trick points over-ruffs; with 9 points, or ranks only
                                        // two apart, a low discard goes.
                                        if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 9)
                                        {
                                            return highestTrump;
                                        }
                                    }
                                }

                                return Player.PlayLowSuit();
                            }
                        }
                        else
                        {
                            // Partner out of trump: a high discard.
                            return Player.PlayHighSuit();
                        }
                    }
                    else
                    {
                        // Picker not after: an opposing ruff with HandHighCard1 draws a high
                        // discard.
                        if (trickOwner == HandHighCard1)
                        {
                            return Player.PlayHighSuit();
                        }

                        // keys 9 and 10 are not discarded; a low trump goes instead.
                        Card notHigh = Player.PlayLowSuit();
                        if (notHigh.CardKey == (int)SHEnums.Card.AT || notHigh.CardKey == (int)SHEnums.Card.TT)
                        {
                            return PlayLowTrumpCard(pCardLeadRow);
                        }

                        return notHigh;
                    }
                }
                else
                {
                    // Opposing unruffed winner.
                    if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                        ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                            GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
                    {
                        // 60 is the winning threshold: if opponents' points plus this trick plus
                        // HighCard1 would pass 59, HighCard1 is played. Example: 40 won + 12 on
                        // the trick + 11 = 63.
                        if (HighCard1 != null && Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + HighCard1.PointValue > 59)
                        {
                            return HighCard1;
                        }

                        // Hand.TrumpCount counts trump for the whole hand, not the player's own
                        // count.
                        if (Player.Hand.TrickNumber == 5 && Player.Hand.TrumpCount == 2)
                        {
                            // Picker after on trick 5 with Hand.TrumpCount 2: the top trump goes
                            // unless it is HandHighCard1, which is then weighed against the other
                            // card.
                            if (pickerPosition > 0)
                            {
                                Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                                if (highestTrump != HandHighCard1)
                                {
                                    return highestTrump;
                                }

                                // With the top trump the best card out, the player plays the other
                                // card only when it is worth at least as much.
                                Card otherCard = CardUtility.GetCardNotEqualThisCard(highestTrump.CardKey, Player.Cards);
                                // Example: a top trump worth 11 and another card worth 10: the
                                // trump goes; 3 against 10 gives the other card.
                                if (highestTrump.PointValue > otherCard.PointValue)
                                {
                                    return highestTrump;
                                }

                                return otherCard;
                            }

                            // Picker not after and an 11-point winner: the card other than the top
                            // trump goes.
                            if (trickOwner.PointValue == 11)
                            {
                                return CardUtility.GetCardNotEqualThisCard(CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).CardKey, Player.Cards);
                            }
                        }
                    }

                    // Positive guard: the second-highest trump is the candidate, swapped for the
                    // lowest trump if it is AT or TT, or for the cheapest winner at Dealer.
                    if (tHighTrumpGuarded > 0)
                    {
                        // Second-highest trump, chosen through Player.PlayCard with a low point
                        // preference.
                        Card opponentNextHighest = Player.PlayCard(CardUtility.GetSecondHighestCard(SHEnums.CardType.Trump, Player.Cards,
                                                            CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards)),
                                                            SHEnums.PointValue.Low, SHEnums.RankCardType.Played);

                        // If that card is key 9 or 10, the lowest trump goes instead.
                        if (opponentNextHighest.CardKey == (int)SHEnums.Card.AT || opponentNextHighest.CardKey == (int)SHEnums.Card.TT)
                        {
                            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                        }

                        // The Dealer plays last, so the cheapest winning trump is preferred when
                        // one exists.
                        if (Player.Position == (int)SHEnums.Position.Dealer)
                        {
                            Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (nextHighest != null)
                            {
                                return nextHighest;
                            }
                        }

                        // The candidate cannot beat the owner: a low discard, through
                        // PlayLowSuitCA under called ace with picker and internal partner
                        // different, else PlayLowSuit.
                        if (opponentNextHighest.CardKey > trickOwner.CardKey)
                        {
                            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Player.Hand.Picker != Player.Hand.InternalPartner)
                            {
                                return Player.PlayLowSuitCA(SHEnums.PlayType.Play, trickOwner.CardKey);
                            }
                            else
                            {
                                return Player.PlayLowSuit();
                            }
                        }
                        else
                        {
                            return opponentNextHighest;
                        }
                    }

                    // Guard 0: a low discard, except on the fifth trick with the picker still to
                    // play.
                    if (tHighTrumpGuarded == 0)
                    {
                        // Guard 0: lowSuit is taken up front and is the default on every path here
                        // except the top-trump case on trick 5.
                        Card lowSuit = Player.PlayLowSuit();

                        if (Player.Hand.TrickNumber == 5)
                        {
                            if (pickerPosition > 0)
                            {
                                if (lowSuit.CardKey == (int)SHEnums.Card.AT || lowSuit.CardKey == (int)SHEnums.Card.TT)
                                {
                                    return PlayLowTrumpCard(pCardLeadRow);
                                }

                                return lowSuit;
                            }

                            // Picker not after on trick 5: the top trump goes unless it is AT or
                            // TT, in which case lowSuit goes.
                            Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                            if (highestTrump.CardKey == (int)SHEnums.Card.AT || highestTrump.CardKey == (int)SHEnums.Card.TT)
                            {
                                return lowSuit;
                            }

                            return highestTrump;
                        }

                        if (lowSuit.CardKey == (int)SHEnums.Card.AT || lowSuit.CardKey == (int)SHEnums.Card.TT)
                        {
                            return PlayLowTrumpCard(pCardLeadRow);
                        }

                        return lowSuit;
                    }

                    // Negative guard.
                    if (tHighTrumpGuarded == -1)
                    {
                        if (Player.Hand.TrickNumber == 5 && Player.TrumpCount == 2)
                        {
                            Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                            Card lowestTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);

                            // Fifth trick with two adjacent trumps: the higher-point one goes.
                            if (Math.Abs(Player.Hand.CompareRankOfCards(highestTrump, lowestTrump, SHEnums.RankCardType.NotYetPlayed)) == 1)
                            {
                                // Example: adjacent trumps where the lower is worth 10 and the
                                // higher 3: the lower goes. Any other pair, or equal values, gives
                                // the higher.
                                if (lowestTrump.PointValue > highestTrump.PointValue)
                                {
                                    return lowestTrump;
                                }

                                return highestTrump;
                            }

                            return highestTrump;
                        }

                        // Trick 5, pickerPosition below 0, Fourth seat: the card other than the
                        // top trump goes.
                        if (Player.Hand.TrickNumber == 5 && pickerPosition < 0 && Player.Position == (int)SHEnums.Position.Fourth)
                        {
                            return CardUtility.GetCardNotEqualThisCard(CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).CardKey, Player.Cards);
                        }

                        // A top trump that is not HighCard1 is spent. Holding HighCard1 leads to a
                        // high discard, through PlayHighSuitCA under called ace with a separate
                        // picker and internal partner.
                        if (CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards) != HighCard1)
                        {
                            return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        }

                        if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Player.Hand.Picker != Player.Hand.InternalPartner)
                        {
                            return Player.PlayHighSuitCA(SHEnums.PlayType.Play);
                        }

                        return Player.PlayHighSuit();
                    }
                }
            }
            else
            {
                // Friendly winner: unruffed first, the friendly ruff in the else.
                if (trickOwner.Type != (int)SHEnums.CardType.Trump)
                {
                    if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                            pCardLeadRow.Type == Player.Hand.CalledAceType && Player.Hand.Picker != Player.Hand.InternalPartner &&
                                Player.Hand.CalledAceLeadCount == 1)
                    {
                        return Player.PlayAceTen();
                    }

                    // Same 59-point test as in the opposing branch, with HighCard1 checked for
                    // null first.
                    if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                    ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                        GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
                    {
                        if (HighCard1 != null)
                        {
                            if (Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + HighCard1.PointValue > 59)
                            {
                                return HighCard1;
                            }
                        }
                    }

                    // Positive guard: the second-highest trump through PlayCard with a Low
                    // preference, unless trump has not been led, it is past trick 1, and that
                    // card's Order is above 6, when a low discard goes instead.
                    if (tHighTrumpGuarded > 0)
                    {
                        Card notOpponentNextHighest = Player.PlayCard(CardUtility.GetSecondHighestCard(SHEnums.CardType.Trump, Player.Cards,
                                                            CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards)),
                                                            SHEnums.PointValue.Low, SHEnums.RankCardType.Played);

                        if (Player.Hand.TrumpLeadCount == 0 && Player.Hand.TrickNumber > 1 && notOpponentNextHighest.Order > 6)
                        {
                            return Player.PlayLowSuit();
                        }
                        else
                        {
                            // An AT or TT candidate gives way to the lowest trump.
                            if (notOpponentNextHighest.CardKey == (int)SHEnums.Card.AT || notOpponentNextHighest.CardKey == (int)SHEnums.Card.TT)
                            {
                                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                            }

                            return notOpponentNextHighest;
                        }
                    }

                    if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                       ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                        GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
                    {
                        // Trick 5 with guard 0 under the mode filter: a single trump is spent only
                        // when it would lift opponents past 29; with more trumps, the choice
                        // depends on whether the winner's type was led before.
                        if (Player.Hand.TrickNumber == 5 && tHighTrumpGuarded == 0)
                        {
                            if (Player.TrumpCount == 1)
                            {
                                // On the last trump the player crosses the 30-point line for
                                // opponents: from below 30 to above 29 counting this trick and
                                // HighCard1. The top trump then goes.
                                if (Player.Hand.OpponentPointsWon < 30 &&
                                        (Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + HighCard1.PointValue > 29))
                                {
                                    // Example: 25 points won, 3 in the trick and HighCard1 worth 3
                                    // give 31 > 29, so the top trump goes; at 30 won the first
                                    // test fails.
                                    return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                                }
                            }
                            else
                            {
                                // The winner's type led before: the top trump; otherwise the
                                // lowest.
                                if (CardUtility.TimesSuitLead(trickOwner.Type, Deck.Cards) > 0)
                                {
                                    return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                                }

                                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                            }
                        }
                    }

                    if (tHighTrumpGuarded == 0)
                    {
                        // Opponents past 29: the second-highest trump goes when more than one is
                        // held.
                        if (Player.Hand.OpponentPointsWon > 29)
                        {
                            // Opponents past 29 with one trump: a low discard, swapped for a low
                            // trump when it is AT or TT.
                            if (Player.TrumpCount == 1)
                            {
                                Card notOpponentLowPointValue = Player.PlayLowSuit();
                                if (notOpponentLowPointValue.CardKey == (int)SHEnums.Card.AT || notOpponentLowPointValue.CardKey == (int)SHEnums.Card.TT)
                                {
                                    return PlayLowTrumpCard(pCardLeadRow);
                                }
                                else
                                {
                                    return notOpponentLowPointValue;
                                }
                            }
                            else
                            {
                                // Several trumps: the second-highest goes through PlayCard with a
                                // High preference.
                                Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                                return Player.PlayCard(CardUtility.GetSecondHighestCard(SHEnums.CardType.Trump, Player.Cards, highestTrump),
                                                    SHEnums.PointValue.High, SHEnums.RankCardType.NotYetPlayed);
                            }
                        }
                        else
                        {
                            if (pickerPosition > 0)
                            {
                                // Trick over 9 points with the picker after: points are thrown if
                                // PlayAceTen's card beats the owner, otherwise the player ruffs.
                                if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 9)
                                {
                                    // More than 9 trick points with the picker after: PlayAceTen's
                                    // card if it beats the owner, else the cheapest winning trump.
                                    Card playCard = Player.PlayAceTen();
                                    // Example: PlayAceTen's card at key 6 against an owner at key
                                    // 8 takes the trick and goes.
                                    if (playCard.CardKey < trickOwner.CardKey)
                                    {
                                        return playCard;
                                    }

                                    playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                    if (playCard != null)
                                    {
                                        return playCard;
                                    }
                                }
                            }

                            // Default here: PlayLowSuit's card, swapped for a low trump when it is
                            // AT or TT.
                            Card lowPointValue = Player.PlayLowSuit();
                            if (lowPointValue.CardKey == (int)SHEnums.Card.AT || lowPointValue.CardKey == (int)SHEnums.Card.TT)
                            {
                                return PlayLowTrumpCard(pCardLeadRow);
                            }

                            return lowPointValue;
                        }
                    }

                    // Negative guard: the top trump goes without a check that it beats the owner.
                    if (tHighTrumpGuarded == -1)
                    {
                        return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                    }
                }
                else
                {
                    // Opponent Trump...
                    if (pickerPosition > 0 && Player.Hand.Partner != 0)
                    {
                        // Friendly ruff with the picker after and a known partner out of trump:
                        // the cheapest winner other than HandHighCard1, with a High preference.
                        if (Players.PlayerList[Player.Hand.Partner - 1].HasTrump == false)
                        {
                            Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                            if (nextHighest != null && nextHighest != HandHighCard1)
                            {
                                return Player.PlayCard(nextHighest, SHEnums.PointValue.High, SHEnums.RankCardType.Played);
                            }
                        }
                    }

                    // HighCard1 is checked for null before its PointValue joins the 59-point sum.
                    if (HighCard1 != null)
                    {
                        if (Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + HighCard1.PointValue > 59)
                        {
                            // At the dealer seat, the cheapest winning trump is enough to stop the
                            // 60.
                            if (Player.Position == (int)SHEnums.Position.Dealer)
                            {
                                return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            }
                            else
                            {
                                return HighCard1;
                            }
                        }
                    }

                    // The led type was seen before: the cheapest trump that beats the friendly
                    // ruff goes when there is one.
                    if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) > 0)
                    {
                        Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (nextHighest != null)
                        {
                            return nextHighest;
                        }
                    }

                    // Positive guard: Dealer first, then the second trump, then the top trump,
                    // then a low discard.
                    if (tHighTrumpGuarded > 0)
                    {
                        if (Player.Position == (int)SHEnums.Position.Dealer)
                        {
                            Card dealerCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (dealerCard != null)
                            {
                                return dealerCard;
                            }
                        }

                        Card secondHighest = CardUtility.GetSecondHighestCard(SHEnums.CardType.Trump, Player.Cards,
                                                            CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards));
                        // When the second trump wins, the cheapest winner is returned instead,
                        // which can be a lower trump than the second.
                        if (secondHighest != null && secondHighest.CardKey < trickOwner.CardKey)
                        {
                            return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        }

                        Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        // A winning top trump that is not HandHighCard1 goes with a Low preference
                        // and NotYetPlayed ranking.
                        if (highestTrump.CardKey < trickOwner.CardKey && HandHighCard1 != null && highestTrump.CardKey != HandHighCard1.CardKey)
                        {
                            return Player.PlayCard(highestTrump, SHEnums.PointValue.Low, SHEnums.RankCardType.NotYetPlayed);
                        }

                        Card notOpponentLowPointValue = Player.PlayLowSuit();
                        if (notOpponentLowPointValue.CardKey == (int)SHEnums.Card.AT || notOpponentLowPointValue.CardKey == (int)SHEnums.Card.TT)
                        {
                            return PlayLowTrumpCard(pCardLeadRow);
                        }

                        return notOpponentLowPointValue;
                    }

                    // Opponents under 30: the player over-ruffs with the second-highest or top
                    // trump when possible, otherwise discards low.
                    if (tHighTrumpGuarded == 0 && Player.Hand.OpponentPointsWon < 30)
                    {
                        // Guard 0 with opponents under 30: the second trump with High preference
                        // if it wins, then the top trump if it wins and is not HandHighCard1, else
                        // a low discard.
                        Card secondHighest = CardUtility.GetSecondHighestCard(SHEnums.CardType.Trump, Player.Cards,
                                                            CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards));
                        if (secondHighest != null && secondHighest.CardKey < trickOwner.CardKey)
                        {
                            return Player.PlayCard(secondHighest, SHEnums.PointValue.High, SHEnums.RankCardType.NotYetPlayed);
                        }

                        // The variable is reused to hold the top trump.
                        secondHighest = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        
                        if (secondHighest.CardKey < trickOwner.CardKey && HandHighCard1 != null && secondHighest.CardKey != HandHighCard1.CardKey)
                        {
                            return Player.PlayCard(secondHighest, SHEnums.PointValue.Low, SHEnums.RankCardType.Played);
                        }

                        Card tNotOpponentLowPoint = Player.PlayLowSuit();
                        if (tNotOpponentLowPoint.CardKey == (int)SHEnums.Card.AT || tNotOpponentLowPoint.CardKey == (int)SHEnums.Card.TT)
                        {
                            return PlayLowTrumpCard(pCardLeadRow);
                        }

                        return tNotOpponentLowPoint;
                    }

                    if (tHighTrumpGuarded == 0 && Player.Hand.OpponentPointsWon > 29)
                    {
                        // Opponents past 29 on trick 5 with two trumps held: the cheapest winner
                        // is tried first.
                        if (Player.Hand.TrickNumber == 5 && Player.TrumpCount == 2)
                        {
                            Card tNextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            if (tNextHighest != null)
                            {
                                return tNextHighest;
                            }
                        }

                        Card tCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

                        // A top trump equal to HandHighCard1 is kept and a low discard goes; any
                        // other top trump is played when it wins.
                        if (tCard == HandHighCard1)
                        {
                            return Player.PlayLowSuit();
                        }
                        else
                        {
                            if (tCard.CardKey < trickOwner.CardKey)
                            {
                                return tCard;
                            }
                            else
                            {
                                tCard = Player.PlayLowSuit();
                                if (tCard.CardKey == (int)SHEnums.Card.AT || tCard.CardKey == (int)SHEnums.Card.TT)
                                {
                                    return PlayLowTrumpCard(pCardLeadRow);
                                }
                                else
                                {
                                    return tCard;
                                }
                            }
                        }
                    }

                    if (tHighTrumpGuarded == -1)
                    {
                        // Negative guard: the top trump if it wins, else a low discard with the AT
                        // and TT swap.
                        Card tCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        if (tCard.CardKey < trickOwner.CardKey)
                        {
                            return tCard;
                        }
                        else
                        {
                            tCard = Player.PlayLowSuit();
                            if (tCard.CardKey == (int)SHEnums.Card.AT || tCard.CardKey == (int)SHEnums.Card.TT)
                            {
                                return PlayLowTrumpCard(pCardLeadRow);
                            }
                            else
                            {
                                return tCard;
                            }
                        }
                    }
                }
            }

            // Fallback discard, avoiding keys 9 and 10.
            Card tNotHigh = Player.PlayLowSuit();
            if (tNotHigh.CardKey == (int)SHEnums.Card.AT || tNotHigh.CardKey == (int)SHEnums.Card.TT)
            {
                return PlayLowTrumpCard(pCardLeadRow);
            }
            else
            {
                return tNotHigh;
            }
        }

        //----------------------------------------------------------
        private Card TrumpWithHighTrump(Card pCardLeadRow)
        {
            // Called only from PlayTrump. It runs a fixed sequence of rules that spend or keep the
            // top trump; a null return means none applied and PlayTrump continues its own chain.
            Card trickOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);
            Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

            // picker and partner are relative seats; values above 0 mean that seat plays after
            // this player.
            int picker = Player.Hand.GetRelativePositionPicker(Player.PlayerNumber);
            int partner = Player.Hand.GetRelativePositionPartner(Player.PlayerNumber);

            // Only applies when the top trump held is also HandHighCard1. Otherwise returns null.
            if (highestTrump.CardKey != HandHighCard1.CardKey)
            {
                // Returning null here skips every rule below.
                return null;
            }

            //----------------
            if(GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                Player.Hand.TrickNumber == 5 && Player.Hand.Picker != Player.Hand.InternalPartner &&
                    CardUtility.GetTypeCount((SHEnums.CardType)Player.Hand.CalledAceType, Player.Cards) == 0 &&
                        Player.Hand.Partner == 0)
            {
                // Fifth trick, partner unknown, void in the called suit. Opposing winner: a high
                // discard with the picker and partner after, or when HighCard1 is one rank from
                // the owner; otherwise HighCard1.
                if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                {
                    if (picker > 0 && partner > 0)
                    {
                        return Player.PlayHighSuit();
                    }
                    else
                    {
                        if (Math.Abs(Player.Hand.CompareRankOfCards(HighCard1, trickOwner, SHEnums.RankCardType.Played)) == 1)
                        {
                            return Player.PlayHighSuit();
                        }
                        else
                        {
                            return HighCard1;
                        }

                    }
                }
                else // same team
                {
                    // Friendly winner: the cheapest overtake with the picker and partner after,
                    // else HighCard1.
                    if (picker > 0 && partner > 0)
                    {
                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }
                    else
                    {
                        return HighCard1;
                    }
                }
            }

            // First trump lead, picker and internal partner different, computer picker.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Player.Hand.TrumpLeadCount == 1 &&
                    Player.Hand.Picker != Player.Hand.InternalPartner && Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer)
            {
                if (Player.Hand.Partner == 0 || Player.Hand.HighestPartnerProbability == false)
                {
                    // Dealer: PlayAceTen's card to an opposing winner, the cheapest winner over a
                    // friendly one.
                    if (Player.Position == (int)SHEnums.Position.Dealer)
                    {
                        if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                        {
                            return Player.PlayAceTen();
                        }
                        else
                        {
                            return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        }
                    }

                    if (picker > 0 && partner > 0)
                    {
                        if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                        {
                            return Player.PlayAceTen();
                        }
                        else
                        {
                            // Picker and partner after, friendly winner: a called-suit card held
                            // means the top trump goes; otherwise only when the winner is
                            // HandHighCard2 or HandHighCard3.
                            if (CardUtility.GetCalledAceSuitCard(Player.Hand.CalledAceType, Player.Cards) != null)
                            {
                                return highestTrump;
                            }
                            else
                            {
                                if (trickOwner == HandHighCard2 || trickOwner == HandHighCard3)
                                {
                                    return highestTrump;
                                }
                                else
                                {
                                    return Player.PlayAceTen();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Picker or partner not after: the top trump goes unless the lead was
                        // already beaten by one of the three listed cards.
                        if (pCardLeadRow != trickOwner)
                        {
                            // Keys 2, 3 or 4 overtaking the lead: points are thrown instead.
                            if (trickOwner.CardKey == (int)SHEnums.Card.QS || 
                                trickOwner.CardKey == (int)SHEnums.Card.QH || 
                                    trickOwner.CardKey == (int)SHEnums.Card.QD)
                            {
                                return Player.PlayAceTen();
                            }
                        }

                        return highestTrump;
                    }
                }
            }

            // Called ace unseen, computer picker, separate picker and internal partner.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce 
                && Player.Hand.Picker != Player.Hand.InternalPartner && 
                    Player.Hand.CalledAceBeenPlayed == false && Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer)
            {
                if (picker > 0 && partner > 0 && Player.Hand.HighestPartnerProbability == true &&
                        Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false)
                {
                    Card tCard = CardUtility.GetCalledAceSuitCard(Player.Hand.CalledAceType, Player.Cards);

                    if (tCard != null)
                    {
                        tCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (tCard != null)
                        {
                            return tCard;
                        }
                    }
                }

                // Any called-suit card held: the top trump goes, whatever else matched above.
                if (CardUtility.GetCalledAceSuitCard(Player.Hand.CalledAceType, Player.Cards) != null)
                {
                    return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                }
            }

            // First trump lead with the partner unknown: a QS or QH lead that is still winning
            // draws the top trump.
            if(Player.Hand.TrumpLeadCount == 1)
            {
                if(Player.Hand.Partner == 0)
                {
                    // return ace, nine if in hand. not blind hole.
                    if (((pCardLeadRow.CardKey == (int)SHEnums.Card.QS || pCardLeadRow.CardKey == (int)SHEnums.Card.QH) && trickOwner == pCardLeadRow) ||
                            (((trickOwner.PlayerNumber == Player.Hand.Picker || trickOwner.PlayerNumber == Player.Hand.Partner)) &&
                                    (trickOwner.CardKey == (int)SHEnums.Card.QS || trickOwner.CardKey == (int)SHEnums.Card.QH) &&
                                        pCardLeadRow.CardKey == trickOwner.CardKey))
                    {
                        return highestTrump;
                    }
                }
            }

            if(Player.Hand.TrumpLeadCount == 1)
            {
                if(Player.Hand.Partner != 0)
                {
                    // Partner known: the picker winning with QS or QH draws the top trump.
                    if (trickOwner.CardKey == (int)SHEnums.Card.QS || trickOwner.CardKey == (int)SHEnums.Card.QH)
                    {
                        if (trickOwner.PlayerNumber == Player.Hand.Picker)
                        {
                            return highestTrump;
                        }
                    }
                }
            }

            // The picker led key 2 on the first trump lead: if a key 9 or 10 was already dropped,
            // the top trump goes.
            if(Player.Hand.TrumpLeadCount == 1 && pCardLeadRow.PlayerNumber == Player.Hand.Picker && pCardLeadRow.CardKey == (int)SHEnums.Card.QS)
            {
                // Deck.GetTrickCards gives the cards in the current trick; one AT or TT among them
                // is enough.
                foreach (Card tCard in Deck.GetTrickCards(Player.Hand.TrickNumber))
                {
                    if (tCard.CardKey == (int)SHEnums.Card.AT || tCard.CardKey == (int)SHEnums.Card.TT)
                    {
                        return highestTrump;
                    }
                }
            }

            if(Player.Hand.TrumpLeadCount == 1 && Player.Position == (int)SHEnums.Position.Fourth)
            {
                if (picker < 1)
                {
                    // Picker not after on the first trump lead: only when the winner is the
                    // leader's card or its key is above 3.
                    if (trickOwner.PlayedPosition == (int)SHEnums.Position.First || trickOwner.CardKey > 3)
                    {
                        // Fourth seat with no picker after: the top trump goes if the trick holds
                        // over 12 points, or over 19 with the picker after.
                        if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 12)
                        {
                            // Example: 13 points in the trick qualify, 12 do not.
                            return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        }
                    }
                }
                else
                {
                    // Picker after: the bar is 19 points, and the cheapest winner goes instead of
                    // the top trump.
                    if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 19)
                    {
                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }
                }
            }

            //----------------
            if (Player.Hand.TrumpLeadCount == 1 && pCardLeadRow.PlayerNumber != Player.Hand.Picker)
            {
                // Most paths return on the first 10- or 11-point card. With a non-computer picker,
                // a winner other than the picker, and 18 points or fewer, the loop moves on to the
                // next card.
                foreach (Card CardPlayed in Deck.GetTrickCards(Player.Hand.TrickNumber))
                {
                    // PointValue 10 or 11 already in the trick on the first trump lead, not led by
                    // the picker.
                    if (CardPlayed.PointValue == 10 || CardPlayed.PointValue == 11)
                    {
                        if (Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer)
                        {
                            // Partner known, or this player the likeliest partner, with the picker
                            // and partner after: a cheap overtake of a picker or partner winner,
                            // else PlayAceTen's card.
                            if (Player.Hand.Partner != 0 || Player.Hand.HighestPartnerProbability == true)
                            {
                                if (partner > 0 && picker > 0)
                                {
                                    if (trickOwner.PlayerNumber == Player.Hand.Picker || trickOwner.PlayerNumber == Player.Hand.Partner)
                                    {
                                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                    }

                                    return Player.PlayAceTen();
                                }
                            }

                            // The winner's player flagged Cracker: the lowest trump.
                            if (Players.PlayerList[trickOwner.PlayerNumber - 1].Cracker == true)
                            {
                                return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                            }

                            // 18 points as the threshold: trick points plus the top trump's value
                            // over 18 at the dealer seat means overtaking.
                            if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + highestTrump.PointValue > 18 &&
                                    Player.Position == (int)SHEnums.Position.Dealer)
                            {
                                // Example: 8 points in the trick plus an 11-point top trump make
                                // 19 > 18, so the Dealer overtakes cheaply.
                                return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            }

                            // A winner at HandHighCard2 or HandHighCard3: the cheapest overtake;
                            // otherwise PlayAceTen's card.
                            if (trickOwner.CardKey == HandHighCard2.CardKey || 
                                trickOwner.CardKey == HandHighCard3.CardKey)
                            {
                                return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            }

                            return Player.PlayAceTen();
                        }
                        else
                        {
                            // Non-computer picker: the picker's trick is overtaken cheaply; other
                            // winners only by the Dealer past 18 points, and only when their
                            // PartnerProbability is not Low.
                            if (trickOwner.PlayerNumber == Player.Hand.Picker)
                            {
                                return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            }
                            else
                            {
                                if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + highestTrump.PointValue > 18)
                                {
                                    if (Players.PlayerList[trickOwner.PlayerNumber - 1].PartnerProbability != (int)SHEnums.PartnerProbability.Low
                                            && Player.Position == (int)SHEnums.Position.Dealer)
                                    {
                                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                    }

                                    return Player.PlayAceTen();
                                }
                            }
                        }
                    }
                }
            }

            // Mode filter, not trick 5, second trump lead.
            if ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                   GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3)) &&
                        Player.Hand.TrickNumber != 5 && Player.Hand.TrumpLeadCount == 2)
            {
                // An opponent winning with HandHighCard2 or HandHighCard3 returns null, so
                // PlayTrump decides.
                if ((HandHighCard2 != null && trickOwner == HandHighCard2) ||
                        (HandHighCard3 != null && trickOwner == HandHighCard3))
                {
                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        return null;
                    }
                }

                // The picker led.
                if (pCardLeadRow.PlayerNumber == Player.Hand.Picker)
                {
                    if (partner > 0 && Player.Hand.Partner != 0)
                    {
                        if (!Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                        {
                            if (Player.Position >= (int)SHEnums.Position.Fourth)
                            {
                                // Fourth seat or later with opponent trump left: HighCard1 within
                                // three ranks of the winner, else the lowest trump.
                                if (Player.Hand.OpponentsHaveTrump(Player))
                                {
                                    // Within 3 ranks of the owner, HighCard1 is played, else the
                                    // lowest trump.
                                    if (Math.Abs(Player.Hand.CompareRankOfCards(HighCard1, trickOwner, SHEnums.RankCardType.Played)) < 3)
                                    {
                                        return HighCard1;
                                    }
                                    else
                                    {
                                        return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                                    }
                                }

                                // Opponents out of trump: the Dealer overtakes cheaply, the Fourth
                                // seat plays HighCard1.
                                if (Player.Position == (int)SHEnums.Position.Dealer)
                                {
                                    return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                }

                                return HighCard1;
                            }
                            else
                            {
                                // An earlier seat uses the same three-rank test.
                                if (Math.Abs(Player.Hand.CompareRankOfCards(HighCard1, trickOwner, SHEnums.RankCardType.Played)) < 3)
                                {
                                    return HighCard1;
                                }
                                else
                                {
                                    return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                                }
                            }
                        }

                        // Picker led, partner after and known, opposing winner: PlayAceTen's card.
                        return Player.PlayAceTen();
                    }
                    else
                    {
                        // Partner not after or unknown: HighCard1 within three ranks, else fall
                        // through.
                        if (Math.Abs(Player.Hand.CompareRankOfCards(HighCard1, trickOwner, SHEnums.RankCardType.Played)) < 3)
                        {
                            return HighCard1;
                        }
                    }
                }
                else
                {
                    // Another leader who is not an opponent.
                    if (!Player.Hand.IsOpponent(Players.PlayerList[pCardLeadRow.PlayerNumber - 1]))
                    {
                        // Picker after: a friendly winner goes through the seat and three-rank
                        // tests; an opposing winner gets PlayAceTen's card.
                        if (picker > 0)
                        {
                            if (!Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                            {
                                if (Player.Position >= (int)SHEnums.Position.Fourth)
                                {
                                    if (Player.Hand.OpponentsHaveTrump(Player))
                                    {
                                        if (Math.Abs(Player.Hand.CompareRankOfCards(HighCard1, trickOwner, SHEnums.RankCardType.Played)) < 3)
                                        {
                                            return HighCard1;
                                        }
                                        else
                                        {
                                            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                                        }
                                    }
                                    else
                                    {
                                        // Opponents out of trump at Fourth or later: the cheapest
                                        // overtake.
                                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                    }
                                }
                                else
                                {
                                    if (Math.Abs(Player.Hand.CompareRankOfCards(HighCard1, trickOwner, SHEnums.RankCardType.Played)) < 3)
                                    {
                                        return HighCard1;
                                    }
                                    else
                                    {
                                        return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                                    }
                                }
                            }
                            else
                            {
                                return Player.PlayAceTen();
                            }
                        }
                        else
                        {
                            // Picker not after: HighCard1 within three ranks, else fall through.
                            if (Math.Abs(Player.Hand.CompareRankOfCards(HighCard1, trickOwner, SHEnums.RankCardType.Played)) < 3)
                            {
                                return HighCard1;
                            }
                        }
                    }
                }
            }

            if (Player.Position == (int)SHEnums.Position.Fourth)
            {
                if (picker < 1 && Player.Hand.TrumpLeadCount == 1)
                {
                    // A winner other than QS, or any winner that led: the top trump goes, except
                    // PlayNoAceTen against a winning QH on a trump lead.
                    if (trickOwner.CardKey != (int)SHEnums.Card.QS || trickOwner.PlayedPosition == (int)SHEnums.Position.First)
                    {
                        if (picker < 1 && pCardLeadRow.Type == (int)SHEnums.CardType.Trump)
                        {
                            if(trickOwner.CardKey == (int)SHEnums.Card.QH)
                            { 
                                return Player.PlayNoAceTen();
                            }
                        }

                        return highestTrump;
                    }
                }

                // go along the circle to the next player...
                int tPlayerPosition = Player.PlayerNumber + 1;
                // Seats wrap 5 -> 1 among five players.
                if (tPlayerPosition == 6)
                {
                    // PlayerNumber 5 wraps to 1, so tPlayerPosition is the next seat in numbering
                    // order.
                    tPlayerPosition = 1;
                }

                // Next player friendly with the picker after: low if that player has no trump,
                // else an overtake of a top-two winner.
                if (picker > 0 && !Player.Hand.IsOpponent(Players.PlayerList[tPlayerPosition - 1]))
                {
                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        if (Players.PlayerList[tPlayerPosition - 1].HasTrump == false)
                        {
                            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                        }

                        // The owner is among the top two unplayed: the player overtakes, else
                        // plays low.
                        if (Player.Hand.GetRankOfCard(trickOwner, Deck.ActiveCards, SHEnums.RankCardType.NotYetPlayed) < 3)
                        {
                            // Example: a winner ranked 2nd among unplayed cards gets the cheapest
                            // overtake; ranked 3rd, the lowest trump.
                            return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);

                        }
                        else
                        {
                            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                        }
                    }

                    // Friendly winner: the cheapest overtake.
                    return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                }
            }

            //----------------
            if(HighCard3 != null && HighCard1 != null)
            {
                // Both HighCard3 and HighCard1 known: a HandHighCard2 winner draws HighCard1 when
                // friendly, or when two trumps are held.
                if(trickOwner.CardKey == HandHighCard2.CardKey)
                {
                    if (!Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        return HighCard1;
                    }
                }

                if (trickOwner.CardKey == HandHighCard2.CardKey)
                {
                    if (Player.TrumpCount == 2)
                    {
                        return HighCard1;
                    }
                }
            }

            //----------------
            if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                   GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
            {
                // Same 59-point test as in TrumpInBefore, including the top trump's value.
                if (Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + highestTrump.PointValue > 59)
                {
                    // Picker and partner after, friendly winner: the cheapest overtake when one
                    // exists; otherwise the tests below.
                    if (partner > 0 && picker > 0 && !Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (nextHighest != null)
                        {
                            return nextHighest;
                        }
                    }

                    // An opponent winning with HandHighCard2 returns null so PlayTrump decides;
                    // any other case spends the top trump.
                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) && trickOwner.CardKey == HandHighCard2.CardKey)
                    {
                        return null;
                    }

                    return highestTrump;
                }

                // Trick points plus the top trump above 18 with a friendly winner: the Dealer or a
                // picker-after seat overtakes cheaply, others spend the top trump.
                if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + highestTrump.PointValue > 18 &&
                        !Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                {
                    if (Player.Position == (int)SHEnums.Position.Dealer)
                    {
                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }

                    if (picker > 0)
                    {
                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }

                    return highestTrump;
                }
            }

            //----------------
            if ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                   GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3)) && 
                        (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + highestTrump.PointValue > 18))
            {
                // Same 18-point bar for any winner: picker and partner after overtake a friendly
                // winner cheaply; otherwise PlayAceTen's card to a HandHighCard2 or HandHighCard3
                // winner, else the top trump.
                if(partner > 0 && picker > 0)
                {
                    if(!Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }
                }
                else
                {
                    // When either HandHighCard2 or HandHighCard3 is null, only HandHighCard2 is
                    // compared.
                    if (HandHighCard2 != null && HandHighCard3 != null)
                    {
                        if (trickOwner == HandHighCard2 || trickOwner == HandHighCard3)
                        {
                            return Player.PlayAceTen();
                        }
                    }
                    else
                    {
                        if (trickOwner == HandHighCard2)
                        {
                            return Player.PlayAceTen();
                        }
                    }


                    return highestTrump;
                }
            }

            //----------------
            if (Player.Hand.TrickNumber == 4 && Player.TrumpCount == 3)
            {
                // Fourth trick with three trumps: the cheapest winner unless it is the top trump;
                // a null here is returned as null.
                Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                // Fourth trick holding three trumps: the top trump is kept back.
                if (playCard != highestTrump)
                {
                    return playCard;
                }
            }

            // Adjacent ranks with a friendly owner and two trumps: HighCard1 goes.
            if(Math.Abs(Player.Hand.CompareRankOfCards(trickOwner, HighCard1, SHEnums.RankCardType.Played)) == 1 &&
                    !Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) && 
                        Player.TrumpCount == 2)
            {
                return HighCard1;
            }

            // No rule applied: PlayTrump continues with its own chain.
            return null;
        }

        //----------------------------------------------------------
        private Card TrumpInWithHighTrump(Card pCardLeadRow)
        {
            // Called from PlayTrumpIn when this player cannot follow the led type. It mirrors
            // TrumpWithHighTrump for a ruff with the top trump; null lets PlayTrumpIn continue.
            Card trickOwner = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);
            Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);

            int picker = Player.Hand.GetRelativePositionPicker(Player.PlayerNumber);
            int partner = Player.Hand.GetRelativePositionPartner(Player.PlayerNumber);

            // A null HandHighCard1, or a top trump that is not it, returns null before any rule.
            if (HandHighCard1 == null || highestTrump.CardKey != HandHighCard1.CardKey)
            {
                return null;
            }

            // Fifth trick under called ace, not a called-suit lead, void in that suit, partner
            // unknown, computer picker.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && Player.Hand.TrickNumber == 5
                        && Player.Hand.Picker != Player.Hand.InternalPartner && 
                            pCardLeadRow.Type != Player.Hand.CalledAceType && CardUtility.GetTypeCount((SHEnums.CardType)Player.Hand.CalledAceType, Player.Cards) == 0 &&
                                Player.Hand.Partner == 0 && Players.PlayerList[Player.Hand.Picker-1].State == (int)SHEnums.PlayerState.Computer)
            {
                // Opposing winner: a high discard with the picker and partner after, or when
                // HighCard1 is one rank from the winner; otherwise the top trump.
                if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                {
                    if (picker > 0 && partner > 0)
                    {
                        return Player.PlayHighSuit();
                    }

                    if (Math.Abs(Player.Hand.CompareRankOfCards(HighCard1, trickOwner, SHEnums.RankCardType.Played)) == 1)
                    {
                        return Player.PlayHighSuit();
                    }

                    return highestTrump;
                }
                else // same team...
                {
                    // Friendly winner: the cheapest overtake with the picker and partner after,
                    // else the top trump.
                    if (picker > 0 && partner > 0)
                    {
                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }

                    return highestTrump;
                }
            }

            // First called-ace lead: PlayAceTen's card when unruffed, a high discard when ruffed;
            // later leads fall through.
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && 
                    pCardLeadRow.Type == Player.Hand.CalledAceType && Player.Hand.Picker != Player.Hand.InternalPartner)
            {
                if (trickOwner.Type != (int)SHEnums.CardType.Trump)
                {
                    if (Player.Hand.CalledAceLeadCount == 1)
                    {
                        return Player.PlayAceTen();
                    }
                }
                else
                {
                    if (Player.Hand.CalledAceLeadCount == 1)
                    {
                        return Player.PlayHighSuit();
                    }
                }
            }

            //------------------------
            // TRUMP IN with trump...
            if (GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    Player.Hand.Picker != Player.Hand.InternalPartner && pCardLeadRow.Type != Player.Hand.CalledAceType && 
                        !Player.Hand.CalledAceBeenPlayed && Players.PlayerList[Player.Hand.Picker - 1].State == (int)SHEnums.PlayerState.Computer)
            {
                if (CardUtility.GetCalledAceSuitCard(Player.Hand.CalledAceType, Player.Cards) != null)
                {
                    // Dealer: a cheap overtake of a picker-held trick; otherwise a high discard
                    // when PickerPlayedType is trump, else a cheap overtake.
                    if (Player.Position == (int)SHEnums.Position.Dealer)
                    {
                        if (trickOwner.PlayerNumber == Player.Hand.Picker)
                        {
                            return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        }

                        if (Player.Hand.PickerPlayedType == (int)SHEnums.CardType.Trump)
                        {
                            return Player.PlayHighSuit();
                        }
                        else
                        {
                            return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        }
                    }
                    else
                    {
                        // Other seats: with the picker and partner after, a high discard to an
                        // opponent and a cheap overtake of a friend; otherwise the top trump.
                        if (picker > 0 && partner > 0)
                        {
                            if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                            {
                                return Player.PlayHighSuit();
                            }
                            else
                            {
                                return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                            }
                        }
                        else
                        {
                            return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
                        }
                    }
                }
            }

            // Picker and partner after with an opposing winner: past the first trick, a high
            // discard goes.
            if (picker > 0 && partner > 0)
            {
                if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                {
                    if (Player.Hand.TrickNumber == 1)
                    {
                        // An opponent holding the first trick returns null, so PlayTrumpIn
                        // continues.
                        return null;
                    }

                    return Player.PlayHighSuit();
                }
            }

            //----------------
            int tPossiblePoints = Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + highestTrump.PointValue;

            // tPossiblePoints adds opponents' points, the trick and the top trump. Example: 40 + 8
            // + 11 = 59 does not pass this test, while 40 + 9 + 11 = 60 does.
            if ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                   GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) 
                            && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3)) && (tPossiblePoints > 59))
            {
                // Opposing winner: a high discard when it holds HandHighCard2 or this player is
                // Dealer.
                if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                {
                    if (HandHighCard2 != null && trickOwner.CardKey == HandHighCard2.CardKey)
                    {
                        return Player.PlayHighSuit();
                    }
                    else
                    {
                        if (Player.Position == (int)SHEnums.Position.Dealer)
                        {
                            return Player.PlayHighSuit();
                        }
                    }
                }

                // Picker and partner after: the cheapest overtake; otherwise the top trump, except
                // the lowest trump in the late-hand case below.
                if (picker > 0 && partner > 0)
                {
                    return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                }
                else
                {
                    // Opponents past 59 already with three trumps active: the player gives the
                    // lowest.
                    if (Player.Hand.OpponentPointsWon > 59 && Player.TrumpCount == 2 && CardUtility.GetRemainingActiveTrump() == 3 && picker > 0)
                    {
                        return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
                    }

                    return highestTrump;
                }
            }

            //---------------- 
            if (Player.Hand.TrickNumber == 5)
            {
                // Fifth trick at Dealer.
                if (Player.Position == (int)SHEnums.Position.Dealer)
                {
                    // Opposing winner: the card other than HighCard1.
                    if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                    {
                        return CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                    }

                    if ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                       ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                       GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3)))
                    {
                        // One trump left active: HighCard1 goes once opponents pass 29.
                        if (CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards) == 1)
                        {
                            // Example: opponents at 30 means HighCard1 goes; at 20 with
                            // tPossiblePoints 31 it also goes.
                            if (Player.Hand.OpponentPointsWon > 29)
                            {
                                return HighCard1;
                            }

                            if (tPossiblePoints > 29)
                            {
                                return HighCard1;
                            }

                            // An other card worth 10 or 11 means HighCard1 is played and that card
                            // kept.
                            if (CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards).PointValue 
                                    == 10 || CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, 
                                        Player.Cards).PointValue == 11)
                            {
                                return HighCard1;
                            }

                            return CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                        }
                        else
                        {
                            // Two active trumps: HighCard1 when opponents are past 29 on a trump
                            // win, when tPossiblePoints passes 29, or when the other card is
                            // highest in its type on a trump win; else the other card.
                            if (CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards) == 2)
                            {
                                if (Player.Hand.OpponentPointsWon > 29 && trickOwner.Type == (int)SHEnums.CardType.Trump)
                                {
                                    return HighCard1;
                                }

                                if (tPossiblePoints > 29)
                                {
                                    return HighCard1;
                                }

                                Card otherCard = CardUtility.GetCardNotEqualThisCard(highestTrump.CardKey, Player.Cards);
                                // The other card is the highest left in its suit and trump owns
                                // the trick: HighCard1 is played.
                                if (CardUtility.GetHighestCard(otherCard.Type, Deck.ActiveCards) == otherCard && 
                                        trickOwner.Type == (int)SHEnums.CardType.Trump)
                                {
                                    return HighCard1;
                                }

                                return otherCard;
                            }
                            else
                            {
                                // More active trumps: the cheapest overtake above 19 trick points;
                                // otherwise fall through.
                                if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 19)
                                {
                                    return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                                }
                            }
                        }
                    }
                }

                // Example: opponents at 20, a trick worth 8 and a top trump worth 11 give 19 > 17
                // with a friendly winner, so HighCard1 goes.
                if (Player.Hand.OpponentPointsWon < 30 && Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false &&
                        CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + highestTrump.PointValue > 17)
                {
                    return HighCard1;
                }

                // Opposing winner: the card other than HighCard1.
                if (Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                {
                    return CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                }

                // One active trump: HighCard1.
                if (CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards) == 1)
                {
                    return HighCard1;
                }

                if (CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards) == 2)
                {
                    // Two active trumps with the picker and partner after: the card other than
                    // HighCard1.
                    if (picker > 0 && partner > 0)
                    {
                        return CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                    }

                    // Otherwise HighCard1 on a friendly trick above 9 points, or on any trump win;
                    // else the other card.
                    if ((CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 9 &&
                            Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == false) ||
                                trickOwner.Type == (int)SHEnums.CardType.Trump)
                    {
                        return HighCard1;
                    }

                    return CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                }

                // Three active trumps, two held, picker after: the cheapest winner goes.
                if (CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards) == 3 && Player.TrumpCount == 2 &&
                        Player.Hand.GetRelativePositionPicker(Player.PlayerNumber) > 0)
                {
                    return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                }
            }

            // HighCard1 and HighCard3 match HandHighCard1 and HandHighCard3 and a friendly
            // HandHighCard2 wins: HighCard1.
            if (HighCard3 != null && HighCard1.CardKey == HandHighCard1.CardKey &&
                    HighCard3.CardKey == HandHighCard3.CardKey && trickOwner.CardKey == HandHighCard2.CardKey && 
                        !Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber-1]))
            {
                return HighCard1;
            }

            //----------------
            if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                    GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3))
            {
                // Only Beginner mode reaches these rules, although the outer filter also admits
                // the other two modes.
                if (GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner)
                {
                    // try 59 first.
                    if (Player.Hand.TrickNumber == 5 && Player.Hand.OpponentPointsWon < 30 && tPossiblePoints > 29)
                    {
                        // Trick 5, opponents under 30 but able to pass 29: the other card is kept
                        // in play with the picker after on a non-trump or opposing trump win, or
                        // with pickerPosition below 0 on a non-trump win; else the cheapest
                        // overtake.
                        if (picker > 0 && trickOwner.Type != (int)SHEnums.CardType.Trump)
                        {
                            return CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                        }

                        if (picker > 0 && trickOwner.Type == (int)SHEnums.CardType.Trump &&
                                Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]) == true)
                        {
                            return CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                        }

                        if (picker < 0 && trickOwner.Type != (int)SHEnums.CardType.Trump)
                        {
                            return CardUtility.GetCardNotEqualThisCard(HighCard1.CardKey, Player.Cards);
                        }

                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }
                    else
                    {
                        // Before trick 5, above 9 trick points, picker not after: HighCard1.
                        if (Player.Hand.TrickNumber != 5 && CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) 
                                > 9 && picker < 1)
                        {
                            return HighCard1;
                        }
                    }
                }
            }

            //----------------
            if ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
                   ((GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur ||
                    GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && Player.Hand.Picker != (int)SHEnums.HandOwner.Player3)) && 
                        (Player.Hand.TrickNumber < 5 && 
                            (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + highestTrump.PointValue > 18)))
            {
                // Before trick 5 with the trick plus top trump above 18: picker and partner after
                // overtake a friend cheaply; otherwise a friendly winner gets the top trump when
                // pickerPosition is below 0, else the cheapest winner.
                if (picker > 0 && partner > 0)
                {
                    if (!Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        Card tempCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                        if (tempCard != null)
                        {
                            return tempCard;
                        }
                    }
                }
                else
                {
                    if (!Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        if (picker < 0)
                        {
                            return highestTrump;
                        }

                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }
                }
            }

            //---------------- 
            if (Player.Hand.TrickNumber == 4 && Player.TrumpCount == 3)
            {
                // Fourth trick with three trumps: the cheapest winner unless it is the top trump;
                // a null here returns null.
                Card playCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                if (playCard != highestTrump)
                {
                    return playCard;
                }
            }

            // Dealer on tricks 1 to 3 overtakes a friendly winner cheaply; every other case
            // returns null.
            if (Player.Position == (int)SHEnums.Position.Dealer)
            {
                // Dealer on tricks 1 to 3 overtakes a friendly winner cheaply.
                if (Player.Hand.TrickNumber == 1 || Player.Hand.TrickNumber == 2 || Player.Hand.TrickNumber == 3)
                {
                    if (!Player.Hand.IsOpponent(Players.PlayerList[trickOwner.PlayerNumber - 1]))
                    {
                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, trickOwner.CardKey);
                    }
                }
            }
            return null;
        }

        //----------------------------------------------------------
        private Card PlayLowTrumpCard(Card pCardLeadRow)
        {
            // The picker led something other than HandHighCard1: with the partner placed, points
            // go instead of trump.
            if(pCardLeadRow.PlayerNumber == Player.Hand.Picker && pCardLeadRow != HandHighCard1)
            {
                // Not Dealer: two rule sets, one for two trumps held and one for a lead other than
                // HandHighCard2. Each gives PlayAceTen's card when the partner is after, or before
                // with this player not at Fourth.
                if (Player.Position != (int)SHEnums.Position.Dealer)
                {
                    if (Player.TrumpCount == 2)
                    {
                        if (Player.Hand.GetRelativePositionPartner(Player.PlayerNumber) < 0 && Player.Position != (int)SHEnums.Position.Fourth)
                        {
                            return Player.PlayAceTen();
                        }

                        if (Player.Hand.GetRelativePositionPartner(Player.PlayerNumber) > 0)
                        {
                            return Player.PlayAceTen();
                        }
                    }

                    //----------------
                    if (pCardLeadRow != HandHighCard2)
                    {
                        if (Player.Hand.GetRelativePositionPartner(Player.PlayerNumber) < 0 && Player.Position != (int)SHEnums.Position.Fourth)
                        {
                            return Player.PlayAceTen();
                        }

                        if (Player.Hand.GetRelativePositionPartner(Player.PlayerNumber) > 0)
                        {
                            return Player.PlayAceTen();
                        }
                    }
                }
            }

            // Lowest trump held; AT and TT are stepped over upward below.
            Card lowestTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);

            // Any lowest trump other than key 9 or 10 is played directly.
            if (lowestTrump.CardKey != (int)SHEnums.Card.AT && lowestTrump.CardKey != (int)SHEnums.Card.TT)
            {
                return lowestTrump;
            }

            Card tCard = lowestTrump;
            // Next trump above the lowest; a null means the lowest is the only trump, and it goes.
            Card nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lowestTrump.CardKey);

            if (nextHighest == null)
            {
                return lowestTrump;
            }

            // If the next trump up is key 9, it is skipped as well.
            if(nextHighest.CardKey == (int)SHEnums.Card.AT)
            {
                // When the next trump is AT, tCard becomes that AT and nextHighest steps one
                // further up.
                tCard = nextHighest;
                nextHighest = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, nextHighest.CardKey);
            }

            if (nextHighest == null)
            {
                return lowestTrump;
            }

            // Ranks among unplayed active cards: tRank for the top trump, tLowerRank for tCard,
            // tHighRank for nextHighest.
            Card playerHighestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
            int tRank = Player.Hand.GetRankOfCard(playerHighestTrump, Deck.ActiveCards, SHEnums.RankCardType.NotYetPlayed);
            int tLowerRank = Player.Hand.GetRankOfCard(tCard, Deck.ActiveCards, SHEnums.RankCardType.NotYetPlayed);
            int tHighRank = Player.Hand.GetRankOfCard(nextHighest, Deck.ActiveCards, SHEnums.RankCardType.NotYetPlayed);

            // Adjacent ranks: the higher card costs nothing extra.
            if (tLowerRank - tHighRank == 1)
            {
                // Example: tCard ranked 6 and nextHighest ranked 5 differ by 1, so nextHighest
                // goes.
                return nextHighest;
            }

            int tHighTrumpGuarded = Player.HighTrumpGuarded(pCardLeadRow);
            // Negative guard: nextHighest goes when HandHighCard3 is known and is not nextHighest.
            if (tHighTrumpGuarded == -1 && HandHighCard3 != null && HandHighCard3 != nextHighest)
            {
                return nextHighest;
            }
            else
            {
                if (tHighTrumpGuarded > 0)
                {
                    // Positive guard with two trumps: the lowest trump goes.
                    if (Player.TrumpCount == 2)
                    {
                        return lowestTrump;
                    }

                    if (Player.TrumpCount == 3)
                    {
                        if (playerHighestTrump == nextHighest)
                        {
                            return lowestTrump;
                        }

                        // Example: top trump rank 1 and nextHighest rank 3 give 3 - 1 = 2, so the
                        // lowest goes; rank 4 gives nextHighest.
                        if (tHighRank - tRank <= 2)
                        {
                            return lowestTrump;
                        }

                        return nextHighest;
                    }

                    // Four or more trumps with a positive guard: nextHighest.
                    return nextHighest;
                }

                if (tHighTrumpGuarded == 0)
                {
                    if (Player.TrumpCount == 2)
                    {
                        return lowestTrump;
                    }

                    if (Player.TrumpCount == 3)
                    {
                        if (playerHighestTrump == nextHighest)
                        {
                            return lowestTrump;
                        }

                        // nextHighest below HandHighCard4's key means it is valuable, so the
                        // lowest is kept instead.
                        if (HandHighCard4 != null && nextHighest.CardKey < HandHighCard4.CardKey)
                        {
                            return lowestTrump;
                        }

                        return nextHighest;
                    }

                    // Four or more trumps with guard 0: the same HandHighCard4 test as for three.
                    if (Player.TrumpCount > 3)
                    {
                        if (HandHighCard4 != null && nextHighest.CardKey < HandHighCard4.CardKey)
                        {
                            return lowestTrump;
                        }

                        return nextHighest;
                    }
                }
            }

            // Any other guard value keeps the lowest trump, even when it is AT or TT.
            return lowestTrump;
        }

        //----------------------------------------------------------
        private void PlayCard(Card pRow)
        {
            // The seat is stamped before raising, so handlers see where the card was played.
            pRow.PlayedPosition = Player.Position;

            // With no subscriber the card is only stamped.
            if (CardPlayed != null)
            {
                // Handlers receive this PlayOpponent as sender and the chosen card wrapped in
                // CardEventArgs.
                CardPlayed(this, new CardEventArgs(pRow));
            }
        }
    }
}
