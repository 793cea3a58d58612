/*
 * Chooses the card a computer player leads to open a trick and hands it out through the CardPlayed
 * event. LeadCard first fills the five HighCard fields with the player's trumps at ranks First to
 * Fifth, then picks one LeadTrickN method by the hand's trick number and passes its result to
 * PlayCard. The per-trick methods read the player's counts, the Hand, GameProperties and the
 * static Deck, and share the HighCard fields, so they are only correct after LeadCard has just
 * refreshed them. LeadShortSuit and LeadShortSuitCA choose non-trump leads; LeadShortSuitCA keeps
 * off the called-ace suit.
 */
using System;

namespace GameLogic
{
    public class LeadPicker
    {
        /// <summary>
        /// Filled by LeadCard from Hand.GetCardByRank for ranks First to Fifth; the lead methods
        /// check each one for null before leading it, so null stands for that rank not being
        /// available to this player.
        /// </summary>
        private Card HighCard1;
        private Card HighCard2;
        private Card HighCard3;
        private Card HighCard4;
        private Card HighCard5;
        
        /// <summary>
        /// The player whose hand is read; every count and play call (TrumpCount, PlayLowSuit,
        /// PlayHighBias and the rest) goes through it.
        /// </summary>
        private Player Player { get; set; }
        /// <summary>
        /// Supplies PartnerMethod, which picks the called-ace branches, and HandNumber, whose
        /// parity alternates leads in tricks 2 and 3.
        /// </summary>
        private GameProperties GameProperties { get; set; }
        public LeadPicker(Player pPlayer, GameProperties pGameProperties)
        { 
            this.Player = pPlayer;
            this.GameProperties = pGameProperties;
        }

        /// <summary>
        /// LeadCard returns void, so this event is the only way the chosen card leaves the class.
        /// </summary>
        public event OnCardPlayed CardPlayed;
        public delegate void OnCardPlayed(object sender, CardEventArgs e);

        /// <summary>
        /// Builds the HighCard cache before dispatching, because every LeadTrickN reads it; running
        /// a lead method without this step would use the ranks from an earlier trick.
        /// </summary>
        public void LeadCard()
        {
            Card card = null;
             
            HighCard1 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.First, this.Player); 
            HighCard2 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Second, this.Player);
            HighCard3 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Third, this.Player);
            HighCard4 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Fourth, this.Player);
            HighCard5 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Fifth, this.Player);
             
            // The six checks are separate ifs, but at most one can match; a trick number outside 1
            // to 6 leaves card null, and PlayCard then raises CardPlayed with null.
            if (this.Player.Hand.TrickNumber == 1)
                card = LeadTrick1();
            if (this.Player.Hand.TrickNumber == 2)
                card = LeadTrick2();
            if (this.Player.Hand.TrickNumber == 3)
                card = LeadTrick3();
            if (this.Player.Hand.TrickNumber == 4)
                card = LeadTrick4();
            if (this.Player.Hand.TrickNumber == 5)
                card = LeadTrick5();
            if (this.Player.Hand.TrickNumber == 6)
                card = LeadTrick6();
            
            // Any exception thrown by a lead method (LeadTrick4 throws when a helper returns null)
            // escapes before this call, so no event is raised for that lead.
            PlayCard (card);
        }

        /// <summary>
        /// Players with fewer than four original trumps lead a short suit. Everyone else leads the
        /// top trump if it is held, or the second-ranked trump when the second and third are both
        /// held. Otherwise they fall back to PlayNoAceTen or PlayHighBias.
        /// </summary>
        private Card LeadTrick1()
        {
            if (this.Player.OriginalTrumpCount < 4)
            {
                // In called-ace play, when the picker is not the internal partner, the called-ace
                // helper is used with a Trump preference so that the called suit is not led.
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {
                    return LeadShortSuitCA(SHEnums.TypeOfCardToPlay.Trump);
                }
                return LeadShortSuit();
            }

            if (HighCard1 != null)
                return HighCard1;
            // Worked case: a player holding ranks 2 and 3 but not rank 1 leads the rank-2 card;
            // holding rank 2 alone falls through to the checks below.
            if (HighCard2 != null && HighCard3 != null)
                return HighCard2;

            Card highestCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
            Card card = CardUtility.GetNextLowestCard((int)SHEnums.CardType.Trump, this.Player.Cards, highestCard.CardKey);

            // Only the pair QH on top with QD directly below it sends the lead to PlayNoAceTen;
            // every other top pair uses PlayHighBias.
            if (highestCard.CardKey == (int)SHEnums.Card.QH && card.CardKey == (int)SHEnums.Card.QD)
            {
                return this.Player.PlayNoAceTen();
            }
            
            return this.Player.PlayHighBias(SHEnums.PlayType.Lead);
        }

        /// <summary>
        /// Shares its short-suit opening with trick 1. It then reacts to a single earlier trump
        /// lead made by the picker, and handles exactly three trumps with a lowest-trump rule that
        /// avoids TT and TH. Otherwise it leads ranked trumps, alternating by hand number.
        /// </summary>
        private Card LeadTrick2()
        {
            // Parity of the hand number: 0 for even hands and 1 for odd ones. Hand 7 gives 1, so
            // the alternation below leads HighCard2.
            decimal rem = Decimal.Remainder(Convert.ToDecimal(this.GameProperties.HandNumber), 2);

            if (this.Player.OriginalTrumpCount < 4)
            {
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {
                    return LeadShortSuitCA(SHEnums.TypeOfCardToPlay.Trump);
                }
                return LeadShortSuit();
            }                        
            
            // After exactly one trump lead, this checks who led trick 1. If the picker led it, the
            // card was not JH, and the first card in Deck.Cards is not the picker's, the player
            // answers with PlayAceTen when that lead was AH and with PlayNoAceTen otherwise.
            if (this.Player.Hand.TrumpLeadCount == 1)
            {
                Card card = CardUtility.GetTrickLeader(1);
                if (card.PlayerNumber == this.Player.Hand.Picker && card.CardKey != (int)SHEnums.Card.JH && Deck.Cards[0].PlayerNumber != this.Player.Hand.Picker)
                {
                    if (card.CardKey == (int)SHEnums.Card.AH)
                        return this.Player.PlayAceTen();                        
                    else
                        return this.Player.PlayNoAceTen();
                }
            }

            // With exactly three trumps, HighCard1 is led only when it is the highest trump among
            // the picker's active cards. Outside the called-ace non-partner case, that also needs
            // either no trump lead yet, or one trump lead with five cards in trick 1.
            if (this.Player.TrumpCount == 3)
            {
                // in 5p mode we want partner and above to lead with highcard1
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && 
                    this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {
                    if (HighCard1 == CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.PickerActiveCards))
                    {
                        return HighCard1;
                    }
                }
                else
                {
                    if (this.Player.Hand.TrumpLeadCount == 0 && HighCard1 == CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.PickerActiveCards))
                    {
                        return HighCard1;
                    }
                    if (this.Player.Hand.TrumpLeadCount == 1 && Deck.GetTrickCards(1).Count == 5 && HighCard1 == CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.PickerActiveCards))
                    {
                        return HighCard1;
                    }
                }
                
                // When the lowest trump is TT or TH, PlayLowBias is tried instead. If that also
                // returns TT or TH, PlayHighBias is used, so a ten is not led low when another
                // choice exists.
                Card card = CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
                if (card.CardKey == (int)SHEnums.Card.TT || card.CardKey == (int)SHEnums.Card.TH)
                {
                    card = this.Player.PlayLowBias(SHEnums.PlayType.Lead);
                    if (card.CardKey == (int)SHEnums.Card.TT || card.CardKey == (int)SHEnums.Card.TH)
                    {
                        return this.Player.PlayHighBias(SHEnums.PlayType.Lead);
                    }
                    return card;
                }                 
                else
                {
                    // Outside called-ace play, a Partner-type player whose lowest trump is the
                    // external partner card leads the next higher trump and keeps that card back.
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce &&
                        this.Player.Type == (int)SHEnums.PlayerType.Partner && card.CardKey == this.Player.Hand.ExternalPartnerCardKey)
                    {                        
                        return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, card.CardKey); 
                    }
                    return card;
                }
            }
            
            // When both of the top two ranks are held, non-called-ace players and called-ace
            // Partner types alternate by hand parity: even hands lead HighCard1, odd hands lead
            // HighCard2. Other called-ace players always lead HighCard1.
            if (HighCard1 != null && HighCard2 != null)
            {
                if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce ||
                    (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.Player.Type == (int)SHEnums.PlayerType.Partner))
                {
                    if (rem == 0)
                        return HighCard1;
                    else
                        return HighCard2;
                }
                else
                {
                    return HighCard1;
                }
            }
            if (HighCard1 != null)
                return HighCard1;
            if (HighCard2 != null && HighCard3 != null)
                return HighCard2;

            // Reached when no ranked trump rule applies, for example when only HighCard2 is held
            // without HighCard3.
            return this.Player.PlayHighBias(SHEnums.PlayType.Lead);
        }

        /// <summary>
        /// Trick 3 opens with the short-suit rules for light trump hands and a short-suit exit once
        /// the external partner card is out. It then handles the picker's earlier trump lead and
        /// weak four-trump or two-trump holdings before the parity-based ranked leads of trick 2.
        /// </summary>
        private Card LeadTrick3()
        {
            decimal rem = Decimal.Remainder(Convert.ToDecimal(this.GameProperties.HandNumber), 2);

            if (this.Player.OriginalTrumpCount < 4)
            {
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && 
                    this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {
                    // Counts how often trump has been led; fewer than two leads let a player
                    // with several trumps still lead trump through the called-ace variant.
                    if (CardUtility.TimesSuitLead((int)SHEnums.CardType.Trump, Deck.Cards) < 2)
                    {
                        if (this.Player.TrumpCount == 1)
                            return LeadShortSuitCA(SHEnums.TypeOfCardToPlay.Suit);
                        else
                            return LeadShortSuitCA(SHEnums.TypeOfCardToPlay.Trump);
                    } 
                    else
                    {
                        // Once trump has been led two or more times, the called-ace helper is
                        // always asked for a non-trump Suit lead.
                        return LeadShortSuitCA(SHEnums.TypeOfCardToPlay.Suit);
                    }
                }
                return LeadShortSuit();
            }

            // Outside called-ace play, this leads a short suit when the player has under four
            // trumps and did not keep an ace up. It also needs trump led exactly twice, the player
            // not being the internal partner, and the external partner card already out of play.
            if (this.Player.TrumpCount < 4 && this.Player.KeptAceUp == false && CardUtility.TimesSuitLead((int)SHEnums.CardType.Trump, Deck.Cards) == 2 &&
                this.Player.Hand.InternalPartner != this.Player.PlayerNumber && 
                CardUtility.GetCard(this.Player.Hand.ExternalPartnerCardKey, Deck.Cards).Status == (int)SHEnums.CardStatus.OutOfPlay &&
                this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
            {
                return LeadShortSuit();
            }

            // The same picker-led reply as in trick 2, but it inspects the leader of trick 2 and
            // only applies to players who started with four trumps.
            if (this.Player.OriginalTrumpCount == 4 && this.Player.Hand.TrumpLeadCount == 1)
            {
                Card card = CardUtility.GetTrickLeader(2);
                if (card.PlayerNumber == this.Player.Hand.Picker && card.CardKey != (int)SHEnums.Card.JH && Deck.Cards[0].PlayerNumber != this.Player.Hand.Picker)
                {
                    if (card.CardKey == (int)SHEnums.Card.AH)
                        return this.Player.PlayAceTen();
                    else
                        return this.Player.PlayNoAceTen();
                }
            }

            // This test reads the player's own TrumpLeadCount, while the one above reads the
            // Hand's. When the player's best trump is more than two ranks from the best active
            // trump, as measured among unplayed cards, the player leads low off-suit instead of
            // trump.
            if (this.Player.OriginalTrumpCount == 4 && this.Player.TrumpLeadCount == 2)
            {
                Card myHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                Card highestTrumpCard =  CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.ActiveCards);
                if (Math.Abs(this.Player.Hand.CompareRankOfCards(myHighestCard, highestTrumpCard, SHEnums.RankCardType.NotYetPlayed)) > 2)
                {
                    if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && 
                        this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                    {
                        return this.Player.LeadLowSuitCA(SHEnums.PlayType.Lead); 
                    }

                    return this.Player.PlayLowSuit();
                } 
            }

            // With two trumps while the hand's trump count is under six, the top trump is led only
            // if it is the highest still active; otherwise the lead is a low off-suit card.
            if (this.Player.TrumpCount == 2 && this.Player.Hand.TrumpCount < 6)
            {
                Card highestMyCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                Card highestTrumpCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.ActiveCards);
                if (highestMyCard == highestTrumpCard)
                {
                    return highestMyCard;
                }
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && 
                    this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {
                    return this.Player.LeadLowSuitCA(SHEnums.PlayType.Lead); 
                }

                return this.Player.PlayLowSuit();
            }

            // The remaining two-trump case. Called-ace non-partners lead HighCard1 if it is top
            // among the picker's active cards, or else a low trump that avoids tens. Others lead a
            // short suit after earlier trump leads, or else a low trump that avoids tens.
            if (this.Player.TrumpCount == 2)
            {
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && 
                    this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {                    
                    if (HighCard1 == CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.PickerActiveCards))
                    {
                        return HighCard1;
                    } 
                    
                    Card card = CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
                    if (card.CardKey == (int)SHEnums.Card.TT || card.CardKey == (int)SHEnums.Card.TH)
                    {
                        card = this.Player.PlayLowBias(SHEnums.PlayType.Lead);
                        if (card.CardKey == (int)SHEnums.Card.TT || card.CardKey == (int)SHEnums.Card.TH)
                        {
                            return this.Player.PlayHighBias(SHEnums.PlayType.Lead);
                        }
                        return card;
                    }                 
                    else
                    {
                        return card;
                    }
                }

                // Either two trump leads in the hand or one by this player is enough to switch to
                // a short suit.
                if (this.Player.Hand.TrumpLeadCount == 2)
                {
                    return LeadShortSuit();
                }         
                if (this.Player.TrumpLeadCount == 1)
                {
                    return LeadShortSuit();
                }
                Card lowTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
                if (lowTrump.CardKey == (int)SHEnums.Card.TT || lowTrump.CardKey == (int)SHEnums.Card.TH)
                {
                    lowTrump = this.Player.PlayLowBias(SHEnums.PlayType.Lead);
                    if (lowTrump.CardKey == (int)SHEnums.Card.TT || lowTrump.CardKey == (int)SHEnums.Card.TH)
                    {
                        return this.Player.PlayHighBias(SHEnums.PlayType.Lead);
                    }
                    return lowTrump;
                }
                return lowTrump;
            }
            
            if (HighCard1 != null && HighCard2 != null)
            {
                if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce || 
                    (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.Player.Type == (int)SHEnums.PlayerType.Partner))
                {
                    if (rem == 0)
                        return HighCard1;
                    else
                        return HighCard2;
                }
                else
                {
                    return HighCard1;
                }
            }
            
            if (HighCard1 != null)
                return HighCard1;
            // With ranks 2 and 3 held, the rank-2 card is led unless it is TT or TH, in which case
            // PlayNoAceTen chooses.
            if (HighCard2 != null && HighCard3 != null)
            {
                if (HighCard2.CardKey == (int)SHEnums.Card.TT || HighCard2.CardKey == (int)SHEnums.Card.TH)
                {
                    return this.Player.PlayNoAceTen();
                }
                return HighCard2;
            }
            // Four trumps holding ranks 3 and 4 lead low off-suit. The called-ace form is used
            // only while the called ace is unplayed and the picker is not the internal partner.
            if (this.Player.TrumpCount == 4 && HighCard3 != null && HighCard4 != null)
            {
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && !this.Player.Hand.CalledAceBeenPlayed &&
                    this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {
                    return this.Player.LeadLowSuitCA(SHEnums.PlayType.Lead);
                } 
                else
                {
                    return this.Player.PlayLowSuit();
                } 
            }
            return this.Player.PlayLowBias(SHEnums.PlayType.Lead); 
        }

        /// <summary>
        /// Trick 4 handles light trump hands with short-suit leads, treating a null from a helper
        /// as an error. It then leads by the current trump count (three, two or one) with finesse
        /// checks, and finally falls to suit leads.
        /// </summary>
        private Card LeadTrick4()
        {
            if (this.Player.OriginalTrumpCount < 4)
            {
                // A player holding only trumps skips this block and falls through to the trump
                // rules below.
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce)
                {
                    if (this.Player.Cards.Count != this.Player.TrumpCount)
                    {
                        // LeadShortSuitCA returns null when none of its rules match; that is
                        // turned into an exception here, so LeadCard stops without raising
                        // CardPlayed.
                        Card card = LeadShortSuitCA(SHEnums.TypeOfCardToPlay.Suit);
                        if (card == null)
                            throw new Exception("OriginalTrump1");
                        else
                            return card;
                    }
                }
                else if (this.Player.Cards.Count != this.Player.TrumpCount)
                {
                    Card shortSuitCard = LeadShortSuit();
                    if (shortSuitCard == null)
                        throw new Exception("OriginalTrump2");
                    else return shortSuitCard;
                }
            }

            // The trick 3 short-suit exit rule, here requiring fewer than three trumps and
            // applying only outside called-ace play.
            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce && this.Player.TrumpCount < 3 && this.Player.KeptAceUp == false && 
                CardUtility.TimesSuitLead((int)SHEnums.CardType.Trump, Deck.Cards) == 2 && this.Player.Hand.InternalPartner != this.Player.PlayerNumber && 
                CardUtility.GetCard(this.Player.Hand.ExternalPartnerCardKey, Deck.Cards).Status == (int)SHEnums.CardStatus.OutOfPlay)
            {
                return LeadShortSuit();
            } 

            if (this.Player.TrumpCount == 3)
            {
                if (HighCard1 != null)
                    return HighCard1;

                if (HighCard2 != null && HighCard3 != null)
                {
                    // With three trumps and ranks 2 and 3 held, a ten at rank 3 hands the choice
                    // to PlayNoAceTen; otherwise HighCard2 is led.
                    if (HighCard3.CardKey == (int)SHEnums.Card.TT || HighCard3.CardKey == (int)SHEnums.Card.TH)
                    {
                        return this.Player.PlayNoAceTen();
                    }
                    return HighCard2;
                }
                return this.Player.PlayHighBias(SHEnums.PlayType.Lead); 
            }

            if (this.Player.TrumpCount == 2)
            {
                if (HighCard1 != null)
                    return HighCard1;
                if (HighCard2 != null && HighCard3 != null)
                {
                    // The reverse of the three-trump rule: with two trumps, a ten at rank 3 makes
                    // HighCard2 the lead, and otherwise HighCard3 is led.
                    if (HighCard3.CardKey == (int)SHEnums.Card.TT || HighCard3.CardKey == (int)SHEnums.Card.TH)
                    {
                        return HighCard2;
                    }
                    return HighCard3;
                }
                
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce
                    && this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {                   
                    // Called-ace Partner types lead through PlayNoAceTen. Other players take a low
                    // off-suit card from LeadLowSuitCA and throw "Trump2" if it returns null.
                    if (this.Player.Type == (int)SHEnums.PlayerType.Partner)
                    {
                        return this.Player.PlayNoAceTen();
                    }
                    else
                    {
                        Card card = this.Player.LeadLowSuitCA(SHEnums.PlayType.Lead); 
                        if (card == null)
                            throw new Exception("Trump2");
                        else
                            return card;
                    }
                }

                return this.Player.PlayLowSuit();                 
            }

            if (this.Player.TrumpCount == 1)
            {
                // In called-ace play, while the hand's trump count is under three, a lone trump is
                // led only when it is the highest among the picker's active cards.
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.Player.Hand.TrumpCount < 3)
                {
                    if (CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards) == 
                        CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.PickerActiveCards))
                    {
                        return CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                    }
                }

                // For Hearts, Spades and then Suit in turn, holding two cards whose top card is
                // the highest active card of that type leads that top card.
                if (this.Player.HeartCount == 2)
                {
                    Card highestHeld = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                    Card highestActive = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Deck.PickerActiveCards);
                    if (highestHeld == highestActive)
                    {
                        return highestHeld;
                    }
                }

                if (this.Player.SpadeCount == 2)
                {
                    Card highestHeld = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
                    Card highestActive = CardUtility.GetHighestCard(SHEnums.CardType.Spades, Deck.PickerActiveCards);
                    if (highestHeld == highestActive)
                    {
                        return highestHeld;
                    }
                }

                if (this.Player.SuitCount == 2)
                {
                    Card highestHeld = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
                    Card highestActive = CardUtility.GetHighestCard(SHEnums.CardType.Suit, Deck.PickerActiveCards);
                    if (highestHeld == highestActive)
                    {
                        return highestHeld;
                    }
                }
            }

            // above is finesse, now play low suits lead
            if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
            {
                // Called-ace non-partners always leave through the called-ace helper here, so the
                // ace and ten check below only runs in other cases.
                return LeadShortSuitCA(SHEnums.TypeOfCardToPlay.Suit);
            }

            // After three trump leads, any ace in hand is led first. A ten is led only if it is
            // the highest active card of its own type.
            if (this.Player.Hand.TrumpLeadCount == 3)
            {
                Card card = CardUtility.GetAce(this.Player.Cards);
                if (card != null)
                    return card;

                card = CardUtility.GetTen(this.Player.Cards);
                if (card != null && CardUtility.GetHighestCard(card.Type, Deck.ActiveCards) == card)
                {
                    return card;
                }
            }

            return LeadShortSuit();             
        }

        /// <summary>
        /// Trick 5 leads mostly by how many trumps the player holds. With none, the choice is
        /// between suit cards based on remaining trump, and with one it weighs the lone trump
        /// against the other card. With two it leads HighCard1 or the lowest trump, and with more
        /// it leads the lowest trump.
        /// </summary>
        private Card LeadTrick5()
        {
            // Holding no trump in called-ace mode, a non-partner leads the called suit while the
            // called ace is still unplayed and a card of that suit is held.
            if (this.Player.TrumpCount == 0)
            {
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce
                    && !this.Player.Hand.CalledAceBeenPlayed && this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {
                    Card calledSuitCard = CardUtility.GetHighestCard((SHEnums.CardType)this.Player.Hand.CalledAceType, this.Player.Cards);
                    if (calledSuitCard != null)
                        return calledSuitCard;
                }

                // With no trump left in the hand, the highest suit card is led only if
                // IsHighestCard confirms it; otherwise the lowest suit card is led.
                if (this.Player.Hand.RemainingTrumpCards == 0)
                {
                    Card card = CardUtility.GetHighestSuit(this.Player.Cards);
                    if (CardUtility.IsHighestCard(card))
                    {
                        return card;
                    }
                    else
                    {
                        return CardUtility.GetLowestSuit(this.Player.Cards);
                    }
                }
                else
                {
                    // Outside called-ace play, with one trump still out and the external partner
                    // card unplayed, the same highest-card check is tried before falling back to
                    // the lowest suit card.
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce &&
                        this.Player.Hand.RemainingTrumpCards == 1 &&
                        !CardUtility.HasCardBeenPlayed(this.Player.Hand.ExternalPartnerCardKey, Deck.Cards))
                    {
                        Card card = CardUtility.GetHighestSuit(this.Player.Cards);
                        if (CardUtility.IsHighestCard(card))
                        {
                            return card;
                        }
                    } 
                    return CardUtility.GetLowestSuit(this.Player.Cards);                    
                }
            }

            if (this.Player.TrumpCount == 1)
            {
                if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                    this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                {
                    Card myTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                    Card trump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.PickerActiveCards);
                    // The lone trump is compared with the top trump among the picker's active
                    // cards by CardKey; a match means it is led, otherwise a called-ace short-suit
                    // lead follows.
                    if (myTrump.CardKey == trump.CardKey)
                    {
                        return myTrump;
                    }
                    if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce &&
                        this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
                    {
                        return LeadShortSuitCA(SHEnums.TypeOfCardToPlay.Suit);
                    }
                    else
                    {
                        return LeadShortSuit();
                    }
                }

                // When exactly two trumps are active in the deck, nextCard is a card in hand other
                // than the lone trump. If the trump is HighCard1 and Hand.Partner equals the
                // Opponent type, the trump is led when nextCard is already a highest card, and
                // nextCard is led otherwise.
                if (CardUtility.GetTypeCount(SHEnums.CardType.Trump, Deck.ActiveCards) == 2)
                {
                    Card card = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                    Card nextCard = CardUtility.GetCardNotEqualThisCard(card.CardKey, this.Player.Cards);
                    if (card == HighCard1 && this.Player.Hand.Partner == (int)SHEnums.PlayerType.Opponent)
                    {
                        if (CardUtility.IsHighestCard(nextCard))
                        {
                            return card;
                        }
                        else
                        {
                            return nextCard;
                        }
                    }
                }

                Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                Card otherTrump = CardUtility.GetCardNotEqualThisCard(highestTrump.CardKey, this.Player.Cards);
                // Without the ranked top trump, the other card is led instead of the trump.
                if (highestTrump == HighCard1)
                {
                    return highestTrump;
                }
                else
                {
                    return otherTrump;
                }
            }

            if (this.Player.TrumpCount == 2)
            {
                if (HighCard1 != null)
                    return HighCard1;

                Card lowestTrump = CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
                // When the lower of two trumps is TT or TH, the lower one is led only if the
                // higher is TT; in every other such case the higher trump is led.
                if (lowestTrump.CardKey == (int)SHEnums.Card.TT || lowestTrump.CardKey == (int)SHEnums.Card.TH)
                {
                    Card highestTrump = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                    if (highestTrump.CardKey == (int)SHEnums.Card.TT)
                    {
                        return lowestTrump;
                    }
                    else
                    {
                        return highestTrump;
                    }
                }
                return lowestTrump;
            }

            // Reached with three or more trumps, or when no branch above returned.
            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);            

        }

        private Card LeadTrick6()
        {
            // Leads whichever card is first in the hand, with no further choice.
            return this.Player.Cards[0];
        }

        /// <summary>
        /// Picks a non-trump lead by shortness across Suit, Hearts and Spades: singletons are led
        /// from the top, while doubletons and then triples are led from the bottom. The order Suit,
        /// Hearts, Spades breaks ties. Worked case: two Hearts and one Spade lead the Spade,
        /// because singletons are checked first.
        /// </summary>
        private Card LeadShortSuit()
        {
            if (this.Player.SuitCount == 1)
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
            if (this.Player.HeartCount == 1)
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            if (this.Player.SpadeCount == 1)
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
            if (this.Player.SuitCount == 2)
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
            if (this.Player.HeartCount == 2)
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            if (this.Player.SpadeCount == 2)
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
            if (this.Player.SuitCount == 3)
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
            if (this.Player.HeartCount == 3)
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            if (this.Player.SpadeCount == 3)
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
            // Reached when no non-trump type holds one to three cards. The type the player still
            // holds is chosen by elimination, and Spades is the last default.
            if (this.Player.SpadeCount == 0 && this.Player.HeartCount == 0)
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
            if (this.Player.SpadeCount == 0 && this.Player.SuitCount == 0)
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
        }

        /// <summary>
        /// Called-ace form of the short-suit lead. It first sets count to the number of cards held
        /// in the called suit. A hand of only that suit, or of only trump plus that suit, is
        /// handled specially. Otherwise the LeadShortSuit order applies while never leading the
        /// called suit, and triples widen to three or more. It returns null when no rule matches.
        /// </summary>
        private Card LeadShortSuitCA(SHEnums.TypeOfCardToPlay pTypeToPlay)
        {
            int count = 0;
            if (this.Player.Hand.CalledAceType == (int)SHEnums.CardType.Hearts)
            {
                count = this.Player.HeartCount;
            } 
            if (this.Player.Hand.CalledAceType == (int)SHEnums.CardType.Suit)
            {
                count = this.Player.SuitCount;
            } 
            if (this.Player.Hand.CalledAceType == (int)SHEnums.CardType.Spades)
            {
                count = this.Player.SpadeCount;
            }
            
            // A hand made up entirely of the called suit can only lead from it, so its lowest card
            // is led.
            if (this.Player.Cards.Count == count)
            {
                return CardUtility.GetLowestCard((SHEnums.CardType)this.Player.Hand.CalledAceType, this.Player.Cards);
            }
            
            // then they have short suit
            if (this.Player.TrumpCount + count == this.Player.Cards.Count)
            {
                // A Suit preference leads the top called-suit card when the called card's
                // PointValue is 10, and the bottom one otherwise.
                if (pTypeToPlay == SHEnums.TypeOfCardToPlay.Suit)
                {
                    if (this.Player.Hand.CalledAce.PointValue == 10)
                    {
                        return CardUtility.GetHighestCard((SHEnums.CardType)this.Player.Hand.CalledAceType, this.Player.Cards);
                    }
                    else
                    {
                        return CardUtility.GetLowestCard((SHEnums.CardType)this.Player.Hand.CalledAceType, this.Player.Cards);
                    }
                }
                
                // Every path in this block returns, because original trump counts above 3 and
                // below 4 cover all values. Heavy hands lead HighCard1 when it tops the picker's
                // active trumps, use PlayNoAceTen in tricks 1 and 2, and lead the lowest trump
                // after that.
                if (this.Player.OriginalTrumpCount > 3)
                {
                    if (HighCard1 == CardUtility.GetHighestCard(SHEnums.CardType.Trump, Deck.PickerActiveCards))
                    {
                        return HighCard1;
                    }

                    if (this.Player.Hand.TrickNumber == (int)SHEnums.TrickNumber.One ||
                        this.Player.Hand.TrickNumber == (int)SHEnums.TrickNumber.Two)
                    {
                        return this.Player.PlayNoAceTen();
                    }
                    
                    return CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
                }
                if (this.Player.OriginalTrumpCount < 4)
                {
                    // play high suit since you are playing for yourself and so your partner wont run out running suits
                    // and be trumped ..
                    if (this.Player.Hand.CalledAce.PointValue == 11)
                    {
                        return CardUtility.GetLowestCard((SHEnums.CardType)this.Player.Hand.CalledAceType, this.Player.Cards);
                    }
                    else
                    {
                        return CardUtility.GetHighestCard((SHEnums.CardType)this.Player.Hand.CalledAceType, this.Player.Cards);
                    }
                }                    
            }

            // if you only have 1 suit then always play it from top regardless of type                 
            if (this.Player.SuitCount == 1 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit)
                return CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
            if (this.Player.HeartCount == 1 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts)
                return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            if (this.Player.SpadeCount == 1 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades)
                return CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
            if (this.Player.SuitCount == 2 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit)
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
            if (this.Player.HeartCount == 2 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts)
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            if (this.Player.SpadeCount == 2 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades)
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
            if (this.Player.SuitCount >= 3 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit)
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
            if (this.Player.HeartCount >= 3 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts)
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            if (this.Player.SpadeCount >= 3 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades)
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
            if (this.Player.SpadeCount == 0 && this.Player.HeartCount == 0 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Suit)
                return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
            if (this.Player.SpadeCount == 0 && this.Player.SuitCount == 0 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Hearts)
                return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            if (this.Player.HeartCount == 0 && this.Player.SuitCount == 0 && this.Player.Hand.CalledAceType != (int)SHEnums.CardType.Spades)
                return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);

            return null;
        }
                
        /// <summary>
        /// Trump-strength lead. Before any trump lead, a held top trump is led when TrumpPower is
        /// 22 or more, and a low trump is led when it is 21 or less. Other combinations of
        /// HighCard2 to HighCard5 choose the rank-3 or rank-4 card. After trump has been led, three
        /// original trumps switch to a low suit.
        /// </summary>
        private Card LeadPower()
        {
            if (this.Player.Hand.TrumpLeadCount == 0)
            {
                if (HighCard1 != null && this.Player.TrumpPower > 21)
                    return HighCard1;
                if (HighCard1 != null && this.Player.TrumpPower < 22)
                    return LeadLowTrump();
                if (HighCard2 != null && HighCard3 != null)
                    return HighCard3;
                if (HighCard2 != null && HighCard4 != null && HighCard5 == null)
                    return HighCard4;
                // This test also returns HighCard4 when rank 4 is not held, in which case the
                // result is null.
                if (HighCard3 == null || HighCard4 == null || HighCard5 != null)
                    return HighCard4;
                return LeadLowTrump();
            }

            if (this.Player.OriginalTrumpCount == 3)
                return this.Player.PlayLowSuit();

            if (HighCard1 != null)
                return HighCard1;
            if (HighCard2 != null && HighCard3 != null)
                return HighCard3;            
            return LeadLowTrump();
        }
        
        /// <summary>
        /// Returns the lowest trump, except that a TT or TH at the bottom is replaced by the next
        /// trump above TT. If there is none, it is replaced by the next trump above AT.
        /// </summary>
        private Card LeadLowTrump()
        {
            Card lowestCard = null;

            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
            if (lowestCard.CardKey == (int)SHEnums.Card.TT || lowestCard.CardKey == (int)SHEnums.Card.TH)
            {
                // we don't want to play low trumps if we only have Q and 10 of trump left, play q first
                lowestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, (int)SHEnums.Card.TT);
                
                if (lowestCard == null)
                {
                    return CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, (int)SHEnums.Card.AT);
                }
                return lowestCard;
            }

            return lowestCard;
        }
            
         
        /// <summary>
        /// The null check skips raising the event when nothing is subscribed, so the card is then
        /// dropped; LeadPicker itself is passed as the sender.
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
