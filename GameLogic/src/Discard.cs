/*
 * Chooses the two cards a picking player buries and the partner card it calls, and announces each
 * choice through events, leaving every change to the hand to the subscribers. DetermineDiscard is
 * the public entry for the whole decision. It gives unowned deck cards to a non-human picker, then
 * takes the called-ace or the jack-of-diamonds path, each of which dispatches on the off-suit
 * count (8 minus Player.TrumpCount) to a routine for that count. Those routines look up cards in
 * Player.Cards and the static Deck.Cards through CardUtility, and raise bury, in-the-hole, partner
 * or call-off events through small helpers. The hand is reread after every event, so repeated
 * lookups only reach new cards when the bury handler removes each buried card as it is announced.
 * The private GoingAlone flag is set by GoAlone, read by the caller that asked, and cleared by the
 * routine that acted on it. Both dispatchers finish with Player.SetOriginalTrumpCount.
 */
namespace GameLogic
{
    using System;

    /// <summary>
    /// Decides which two cards a computer player who has picked up the blind buries, and which card
    /// it calls as partner. It never removes cards itself. It raises events and leaves the hand
    /// changes to the handlers.
    /// </summary>
    public class Discard
    {
        // Events
        public event OnDeclaringBuryCard DeclaringBuryCard;

        /// <summary>
        /// Raised instead of a partner call when the picker goes alone and the partner method is no
        /// call or call up.
        /// </summary>
        public event OnDeclaringCallOffPartner DeclaringCallOffPartner;

        /// <summary>
        /// Carries the card held back for the called suit, together with that suit's type.
        /// </summary>
        public event OnDeclaringInTheHoleCard DeclaringInTheHoleCard;

        /// <summary>
        /// Carries the card the picker calls as partner. It is never raised while Player.State is
        /// 1.
        /// </summary>
        public event OnDeclaringPartner DeclaringPartner;

        // Fields
        private bool GoingAlone;

        // Methods
        public Discard(Player pPlayer, GameProperties pGameProperties)
        {
            // Both references are stored as given, with no null check. A null player only fails
            // later, at the first member access in DetermineDiscard, because every decision reads
            // Player and GameProperties afresh instead of keeping values from here.
            this.Player = pPlayer;
            this.GameProperties = pGameProperties;
        }

        /// <summary>
        /// Raises the bury event for one given card. A null card is passed on as it is.
        /// </summary>
        public void BuryThisCard(Card oRow)
        {
            // Every bury in the class is raised on this one event, whether from here or directly
            // from the other Bury helpers, so one subscriber sees the buries in the exact order
            // the strategy chose them. There is no human-state check here, unlike DeclarePartner
            // and SetSuitCard, so bury events still go out while Player.State is human.
            if (this.DeclaringBuryCard != null)
            {
                // A new CardEventArgs is built for each event, so a handler can keep the args
                // without a later bury overwriting them.
                this.DeclaringBuryCard(this, new CardEventArgs(oRow));
            }
        }

        /// <summary>
        /// Buries every non-trump card (trump is skipped) whose type differs from pCardType, in
        /// hand order. It enumerates Player.Cards while raising events, so a handler that removes
        /// the card from that collection during the loop would change the enumeration.
        /// </summary>
        private void BuryAllExcept(SHEnums.CardType pCardType)
        {
            // Trump is always kept. For example, with pCardType Hearts and a hand holding two
            // spades and one Suit card, all three are announced in hand order, one event each.
            foreach (Card card in this.Player.Cards)
            {
                // The event check sits inside the loop, so with no subscriber nothing is buried,
                // but the hand is still walked.
                if (((card.Type != (int)SHEnums.CardType.Trump) && (card.Type != (int)pCardType)) && (this.DeclaringBuryCard != null))
                {
                    this.DeclaringBuryCard(this, new CardEventArgs(card));
                }
            }
        }

        /// <summary>
        /// Buries the highest card of one type. Several calls in a row only pick different cards if
        /// the handler has already taken the previous card out of Player.Cards.
        /// </summary>
        private void BuryHighestCard(SHEnums.CardType pCardType)
        {
            // The rule for which card is highest lives in CardUtility. The result is not checked
            // here, so for a type the player does not hold, whatever GetHighestCard returns for a
            // void type goes straight to the handler. Other routines in this class test such
            // results against null.
            Card highestCard = CardUtility.GetHighestCard(pCardType, this.Player.Cards);
            if (this.DeclaringBuryCard != null)
            {
                this.DeclaringBuryCard(this, new CardEventArgs(highestCard));
            }
        }

        /// <summary>
        /// Buries the off-suit card (Hearts, Suit or Spades) with the most points, and returns it so
        /// callers can branch on its suit.
        /// </summary>
        private Card BuryHighestSuit()
        {
            // Starts at -1 so that even a zero-point card is chosen. With no off-suit card at all,
            // card stays null and null is both buried and returned.
            int highestPoints = -1;
            // card stays null until the first off-suit card is seen. With off-suit cards worth 0,
            // 4 and 10 in hand order, highestPoints moves from -1 to 0, then 4, then 10, and the
            // 10-point card is buried and returned.
            Card card = null;
            foreach (Card suitCard in this.Player.Cards)
            {
                // The three off-suit types are named one by one, so trump and any other Type value
                // are skipped and can never become the candidate.
                if ((suitCard.Type == (int)SHEnums.CardType.Spades) || ((suitCard.Type == (int)SHEnums.CardType.Suit) || (suitCard.Type == (int)SHEnums.CardType.Hearts)))
                {
                    // Strict greater-than means the first card in hand order wins a tie. For
                    // example, two 10-point cards: the earlier one is buried.
                    if (suitCard.PointValue > highestPoints)
                    {
                        highestPoints = suitCard.PointValue;
                        card = suitCard;
                    }
                }
            }
            if (this.DeclaringBuryCard != null)
            {
                this.DeclaringBuryCard(this, new CardEventArgs(card));
            }
            // Most callers ignore the return value. DetermineBury3Suit keeps it, so that after
            // rereading the counts it knows which suit to spare.
            return card;
        }

        /// <summary>
        /// Buries the lowest card of one type. The same handler caveat as BuryHighestCard applies
        /// when it is called twice in a row.
        /// </summary>
        private void BuryLowestCard(SHEnums.CardType pCardType)
        {
            // As in BuryHighestCard, the lookup result is sent on unchecked, so for a void type
            // the handler gets whatever GetLowestCard returns.
            Card lowestCard = CardUtility.GetLowestCard(pCardType, this.Player.Cards);
            if (this.DeclaringBuryCard != null)
            {
                this.DeclaringBuryCard(this, new CardEventArgs(lowestCard));
            }
        }

        /// <summary>
        /// Buries one trump, preferring AT, then TT, then KT, and otherwise the lowest trump. It
        /// falls through the list, so only the first card found is buried.
        /// </summary>
        private void BuryLowTrump()
        {
            // GetTrumpToBury walks the same four steps but returns the card instead.
            // DetermineBury2SuitCA uses this method, while the other called-ace routines use
            // GetTrumpToBury. Changing the order in only one of the two would make those routines
            // prefer different trumps.
            Card card = CardUtility.GetCard(SHEnums.Card.AT, this.Player.Cards);
            if (card != null)
            {
                this.BuryThisCard(card);
            }
            else
            {
                card = CardUtility.GetCard(SHEnums.Card.TT, this.Player.Cards);
                if (card != null)
                {
                    this.BuryThisCard(card);
                }
                else
                {
                    card = CardUtility.GetCard(SHEnums.Card.KT, this.Player.Cards);
                    if (card != null)
                    {
                        this.BuryThisCard(card);
                    }
                    else
                    {
                        // Reached only when none of AT, TT and KT is held. Its only caller,
                        // DetermineBury2SuitCA, runs with two off-suit cards, which means six
                        // trumps by the 8 minus TrumpCount rule.
                        this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards));
                    }
                }
            }
        }

        /// <summary>
        /// Suppressed while the player is human, the same state in which DetermineDiscard leaves the
        /// blind's PlayerNumber untouched.
        /// </summary>
        private void DeclarePartner(Card pCard)
        {
            // Both conditions must hold. A human player blocks the event even when a subscriber
            // exists, and with no subscriber the card is dropped, even a null one from a failed
            // lookup.
            if ((this.Player.State != (int)SHEnums.PlayerState.Human) && (this.DeclaringPartner != null))
            {
                // pCard is passed on as received. Several callers reach here with null when none
                // of their type checks match, and the handler then receives that null.
                this.DeclaringPartner(this, new CardEventArgs(pCard));
            }
        }

        /// <summary>
        /// Entry point after a pick. Hands the blind to the picker, then chooses the called-ace or
        /// the jack-of-diamonds strategy.
        /// </summary>
        public void DetermineDiscard()
        {
            // Cards with PlayerNumber 6 are the ones not yet owned by a seat. They are reassigned
            // to the picker before any counts are taken, so the trump and suit counts below
            // include them.
            if (this.Player.State != (int)SHEnums.PlayerState.Human)
            {
                // Deck.Cards is scanned in full, not just the player's hand. Only cards still
                // owned by Player6 change owner, and cards already held by any seat keep their
                // PlayerNumber.
                foreach (Card card in Deck.Cards)
                {
                    if (card.PlayerNumber == (int)SHEnums.HandOwner.Player6)
                    {
                        // For a human picker this loop is skipped and the cards keep their current
                        // owner, so the later counts see whatever ownership other code has set.
                        card.PlayerNumber = this.Player.PlayerNumber;
                    }
                }
            }
            // The called-ace path runs only when the partner method is called ace and the picker
            // is not also the internal partner. Every other case, including called ace with the
            // picker as internal partner, uses the jack-of-diamonds logic.
            if ((this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce) && (this.Player.Hand.Picker != this.Player.Hand.InternalPartner))
            {
                // Picker and InternalPartner are compared with !=. When the picker is the internal
                // partner, the hand goes to the jack-of-diamonds routines even under called ace.
                // Their own PartnerMethod checks still see CalledAce, so they skip
                // DetermineGoingAlone, and no computed partner is chosen at the end.
                this.DetermineCalledAceDiscard();
            }
            else
            {
                // Every partner method other than CalledAce lands here, including the call-up and
                // no-call variants tested in GoAlone and the computed method handled at the end of
                // DetermineJackOfDiamondDiscard.
                this.DetermineJackOfDiamondDiscard();
            }
        }

        /// <summary>
        /// All eight cards are trump. Buries exactly two trumps, preferring AT, then TT, then KT,
        /// then the lowest remaining trump.
        /// </summary>
        private void DetermineBury0Suit()
        {
            // buriedCount counts the bury events this routine has asked for, not cards the handler
            // has actually removed, so the later steps can top the total up to exactly two.
            int buriedCount = 0;
            Card card = CardUtility.GetCard(SHEnums.Card.AT, this.Player.Cards);
            if (card != null)
            {
                // AT is tried first. When it is held, one of the two buries is spent on it before
                // TT is looked up.
                this.BuryThisCard(card);
                buriedCount++;
            }
            // TT is tried even if AT was already buried, because two cards must go. KT is only
            // tried while fewer than two have gone.
            card = CardUtility.GetCard(SHEnums.Card.TT, this.Player.Cards);
            if (card != null)
            {
                // With both AT and TT held, buriedCount reaches 2 here and every later step is
                // skipped. With TT alone it stands at 1, and KT or a lowest trump fills the second
                // bury.
                this.BuryThisCard(card);
                buriedCount++;
            }
            if (buriedCount < 2)
            {
                // KT is only looked up when at most one of AT and TT was held. For example, a hand
                // with AT but not TT buries AT and then KT.
                card = CardUtility.GetCard(SHEnums.Card.KT, this.Player.Cards);
                if (card != null)
                {
                    this.BuryThisCard(card);
                    buriedCount++;
                }
            }
            // The two lowest-trump steps fill whatever is still short. For example, holding only
            // KT of the three named cards gives KT plus one lowest trump.
            if (buriedCount < 2)
            {
                // With none of the three named cards, both lowest-trump calls run. They announce
                // different cards only if the handler took the first out of Player.Cards before
                // the second lookup.
                this.BuryLowestCard(SHEnums.CardType.Trump);
                buriedCount++;
            }
            if (buriedCount < 2)
            {
                this.BuryLowestCard(SHEnums.CardType.Trump);
                buriedCount++;
            }
            // Under called ace the called-ace wrapper has already asked about going alone, so asking
            // again here would raise a second partner event.
            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
            {
                // If GoAlone is reached, it raises its own call-off or partner event after the two
                // buries. DetermineJackOfDiamondDiscard then finds GoingAlone set and skips the
                // computed partner.
                this.DetermineGoingAlone();
            }
        }

        /// <summary>
        /// Called-ace version for an all-trump hand. The going-alone check runs first, because the
        /// bury choice depends on it.
        /// </summary>
        private void DetermineBury0SuitCA()
        {
            Card pCard = null;
            // DetermineGoingAlone can raise a partner or call-off event through GoAlone before any
            // card is buried, so on the alone path the handler sees that event before the buries.
            this.DetermineGoingAlone();
            if (this.GoingAlone)
            {
                // When going alone, the plain routine does the burying. The flag is cleared here
                // because DetermineCalledAceDiscard does not reset it.
                this.DetermineBury0Suit();
                this.GoingAlone = false;
            }
            else
            {
                // With no off-suit card, the ace of hearts is called and the low trump from
                // GetLowTrump is held back for it. The ace is looked up in the whole deck, because
                // the picker cannot hold it here.
                pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                // The in-the-hole event goes out before either trump bury, so the handler learns
                // the held-back card while it is still in Player.Cards. GetLowTrump steps past AT
                // and TT, which GetTrumpToBury prefers for burying, so when a higher trump exists
                // the held-back card is not one of those two.
                this.SetSuitCard(pCard, this.GetLowTrump(), SHEnums.CardType.Hearts);
                // Two calls, two cards. The second call only differs from the first if the bury
                // handler has already removed the first card from Player.Cards.
                this.BuryThisCard(this.GetTrumpToBury());
                this.BuryThisCard(this.GetTrumpToBury());
                // The partner is declared last, after both buries, so a handler that tracks the
                // hand has the buries before it sees the call.
                this.DeclarePartner(pCard);
            }
        }

        /// <summary>
        /// One off-suit card. Buries one trump (AT, TT, KT or the lowest trump, in that order) and
        /// then the single off-suit card through BuryHighestSuit.
        /// </summary>
        private void DetermineBury1Suit()
        {
            int buriedCount = 0;
            Card card = CardUtility.GetCard(SHEnums.Card.AT, this.Player.Cards);
            if (card != null)
            {
                this.BuryThisCard(card);
                buriedCount++;
            }
            // buriedCount caps the trump bury at one, so only the first of AT, TT and KT found is buried.
            if (buriedCount < 1)
            {
                card = CardUtility.GetCard(SHEnums.Card.TT, this.Player.Cards);
                if (card != null)
                {
                    this.BuryThisCard(card);
                    buriedCount++;
                }
            }
            if (buriedCount < 1)
            {
                card = CardUtility.GetCard(SHEnums.Card.KT, this.Player.Cards);
                if (card != null)
                {
                    this.BuryThisCard(card);
                    buriedCount++;
                }
            }
            if (buriedCount < 1)
            {
                // Reached only when none of AT, TT and KT is held, so the single trump bury falls
                // to whatever GetLowestCard returns for trump.
                this.BuryLowestCard(SHEnums.CardType.Trump);
                buriedCount++;
            }
            // With one off-suit card, BuryHighestSuit has only one candidate and buries it
            // whatever its points, a 0-point card included. The returned card is not needed here.
            this.BuryHighestSuit();
            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
            {
                // Going alone is judged after the two buries. Whether the trump, queen and jack
                // counts it reads reflect those buries depends on the handler having removed the
                // cards.
                this.DetermineGoingAlone();
            }
        }

        /// <summary>
        /// Called-ace version with one off-suit card. Going alone falls back to DetermineBury1Suit,
        /// and the flag is cleared afterwards.
        /// </summary>
        private void DetermineBury1SuitCA()
        {
            // holeCard is only filled and announced in the one-ace branch below. pCard stays null
            // unless a type check matches.
            Card holeCard = null;
            Card pCard = null;
            this.DetermineGoingAlone();
            if (this.GoingAlone)
            {
                // On the alone path, DetermineBury1Suit does the burying. Under called ace it
                // skips its own going-alone check, so GoAlone is not reached a second time.
                this.DetermineBury1Suit();
                this.GoingAlone = false;
            }
            else
            {
                // One trump is always buried first. The second bury depends on how many aces are
                // held.
                this.BuryThisCard(this.GetTrumpToBury());
                // Holding one ace, the lone off-suit card is buried. The ace of that card's suit
                // is called, and a low trump is held back for it.
                if (CardUtility.GetAcesCount(this.Player.Cards) == 1)
                {
                    // The lone off-suit card is looked up once and kept in nonTrumpCard. It is
                    // both buried and tested below, so the call is based on it even after the
                    // handler removes it from the hand.
                    Card nonTrumpCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                    this.BuryThisCard(nonTrumpCard);
                    // GetLowTrump runs after the first trump bury and the off-suit bury, so the
                    // hole card comes from the hand as the handler has left it.
                    holeCard = this.GetLowTrump();
                    // A Suit card calls hearts, a hearts card spades and a spades card Suit here.
                    // This mapping differs from the one implied elsewhere, so it must not be
                    // copied between branches without checking.
                    if (nonTrumpCard.Type == (int)SHEnums.CardType.Suit)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                        // In each branch SetSuitCard is raised before DeclarePartner, so a handler
                        // sees the held-back trump and the suit it stands for before the called
                        // card.
                        this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Hearts);
                        this.DeclarePartner(pCard);
                    }
                    else if (nonTrumpCard.Type == (int)SHEnums.CardType.Hearts)
                    {
                        // A hearts card here leads to calling the AS card from the deck, with the
                        // hole card announced under the Spades type.
                        pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                        this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Spades);
                        this.DeclarePartner(pCard);
                    }
                    else if (nonTrumpCard.Type == (int)SHEnums.CardType.Spades)
                    {
                        // A spades card leads to the AX card with the Suit type. If the lone
                        // card's Type is none of the three, no call and no hole card follow the
                        // two buries.
                        pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                        this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Suit);
                        this.DeclarePartner(pCard);
                    }
                }
                else
                {
                    // With no ace, or more than one, a second trump is buried and the off-suit
                    // card is kept. The call is for the ace of the suit whose count is 1, checked
                    // as hearts, then Suit, then spades.
                    this.BuryThisCard(this.GetTrumpToBury());
                    // No hole card is announced on this path. If none of the three counts is 1,
                    // the routine ends after its two buries without declaring a partner.
                    if (this.Player.HeartCount == 1)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                    else if (this.Player.SuitCount == 1)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                    else if (this.Player.SpadeCount == 1)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                }
            }
        }

        /// <summary>
        /// Two off-suit cards. Both are buried as the highest-point off-suit cards.
        /// </summary>
        private void DetermineBury2Suit()
        {
            this.BuryHighestSuit();
            this.BuryHighestSuit();
            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
            {
                this.DetermineGoingAlone();
            }
        }

        /// <summary>
        /// Called-ace version with two off-suit cards. The ace references are taken from the hand
        /// before anything is buried, so later branches see the aces as originally dealt.
        /// </summary>
        private void DetermineBury2SuitCA()
        {
            Card holeCard = null;
            Card pCard = null;
            Card aceOfHearts = CardUtility.GetCard(SHEnums.Card.AH, this.Player.Cards);
            Card aceOfSuit = CardUtility.GetCard(SHEnums.Card.AX, this.Player.Cards);
            Card aceOfSpades = CardUtility.GetCard(SHEnums.Card.AS, this.Player.Cards);
            // The alone check runs after the ace references are taken but before any bury. On the
            // alone path DetermineBury2Suit buries both off-suit cards by points.
            this.DetermineGoingAlone();
            if (this.GoingAlone)
            {
                this.DetermineBury2Suit();
                this.GoingAlone = false;
            }
            else if (CardUtility.GetAcesCount(this.Player.Cards) == 2)
            {
                // Both off-suit cards are buried by points before the hole card is chosen.
                this.BuryHighestSuit();
                this.BuryHighestSuit();
                // GetLowTrump runs after both buries and steps up past AT and TT, so the held-back
                // card is a low trump other than those two when a higher one is available.
                holeCard = this.GetLowTrump();
                // The first ace missing from the hand wins, checked in the order hearts, spades,
                // Suit. If all three references are set, the routine ends after the two buries
                // with no hole card and no partner.
                if (aceOfHearts == null)
                {
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                    this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Hearts);
                    this.DeclarePartner(pCard);
                }
                else if (aceOfSpades == null)
                {
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Spades);
                    this.DeclarePartner(pCard);
                }
                else if (aceOfSuit == null)
                {
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Suit);
                    this.DeclarePartner(pCard);
                }
            }
            else if (CardUtility.GetAcesCount(this.Player.Cards) == 1)
            {
                // Two hearts leads to calling spades, two spades to calling Suit, and two Suit
                // cards to calling hearts.
                if (this.Player.HeartCount == 2)
                {
                    // Both off-suit cards are hearts here, so the two BuryHighestSuit calls take
                    // both of them and the picker ends void in hearts. The called spades ace is in
                    // a suit the picker does not hold either.
                    this.BuryHighestSuit();
                    this.BuryHighestSuit();
                    holeCard = this.GetLowTrump();
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Spades);
                    this.DeclarePartner(pCard);
                }
                else if (this.Player.SpadeCount == 2)
                {
                    this.BuryHighestSuit();
                    this.BuryHighestSuit();
                    holeCard = this.GetLowTrump();
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Suit);
                    this.DeclarePartner(pCard);
                }
                else if (this.Player.SuitCount == 2)
                {
                    this.BuryHighestSuit();
                    this.BuryHighestSuit();
                    holeCard = this.GetLowTrump();
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                    this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Hearts);
                    this.DeclarePartner(pCard);
                }
                else if (aceOfSuit != null)
                {
                    this.BuryThisCard(aceOfSuit);
                    this.BuryLowTrump();
                    // holeCard is looked up after both buries, so which off-suit card it names
                    // depends on the handler having taken aceOfSuit out of Player.Cards.
                    holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                    if (holeCard.Type == (int)SHEnums.CardType.Hearts)
                    {
                        // The card numbers 15, 21 and 27 select the called card by CardKey. They
                        // are chosen from the suit type of the card kept.
                        pCard = CardUtility.GetCard(15, Deck.Cards);
                    }
                    else
                    {
                        // A two-Suit hand is caught by the SuitCount check above, so the kept card
                        // here is hearts or spades, and this else covers spades.
                        pCard = CardUtility.GetCard(27, Deck.Cards);
                    }
                    this.DeclarePartner(pCard);
                }
                else if (aceOfHearts != null)
                {
                    this.BuryThisCard(aceOfHearts);
                    this.BuryLowTrump();
                    holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                    // Two hearts are caught above, so the kept card here is Suit or spades, and
                    // the else covers spades.
                    if (holeCard.Type == (int)SHEnums.CardType.Suit)
                    {
                        pCard = CardUtility.GetCard(21, Deck.Cards);
                    }
                    else
                    {
                        pCard = CardUtility.GetCard(27, Deck.Cards);
                    }
                    this.DeclarePartner(pCard);
                }
                else if (aceOfSpades != null)
                {
                    this.BuryThisCard(aceOfSpades);
                    this.BuryLowTrump();
                    holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                    // Two spades are caught above, so the kept card is hearts or Suit, and the
                    // else covers Suit.
                    if (holeCard.Type == (int)SHEnums.CardType.Hearts)
                    {
                        pCard = CardUtility.GetCard(15, Deck.Cards);
                    }
                    else
                    {
                        pCard = CardUtility.GetCard(21, Deck.Cards);
                    }
                    this.DeclarePartner(pCard);
                }
            }
            else if (this.Player.HeartCount == 2)
            {
                // Reached when GetAcesCount is neither 2 nor 1. Both off-suit cards are hearts, so
                // BuryHighestSuit takes the one with more points, a trump goes with it, and the
                // other heart is kept while AH is called. With hearts worth 10 and 0, the 10 is
                // buried and the 0 is kept.
                this.BuryHighestSuit();
                this.BuryLowTrump();
                holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                // None of these no-ace branches calls SetSuitCard, so only the partner event
                // follows the buries.
                pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                this.DeclarePartner(pCard);
            }
            else if (this.Player.SpadeCount == 2)
            {
                this.BuryHighestSuit();
                this.BuryLowTrump();
                holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                // The spades case is the same as the hearts one: the richer spade and a trump go,
                // the other spade stays, and AS is called from the deck.
                pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                this.DeclarePartner(pCard);
            }
            else if (this.Player.SuitCount == 2)
            {
                this.BuryHighestSuit();
                this.BuryLowTrump();
                holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                this.DeclarePartner(pCard);
            }
            else
            {
                // Left for two off-suit cards in different suits with no ace counted. The card
                // with more points goes and the other is kept. For a 10-point spade and a 4-point
                // heart, the spade and a trump are buried and the kept heart leads to 15.
                this.BuryHighestSuit();
                this.BuryLowTrump();
                holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                // These are separate ifs, not an else chain. If the kept card's Type is none of 1,
                // 2 or 3, pCard stays null and null is declared.
                if (holeCard.Type == (int)SHEnums.CardType.Hearts)
                {
                    pCard = CardUtility.GetCard(15, Deck.Cards);
                }
                if (holeCard.Type == (int)SHEnums.CardType.Spades)
                {
                    pCard = CardUtility.GetCard(27, Deck.Cards);
                }
                if (holeCard.Type == (int)SHEnums.CardType.Suit)
                {
                    pCard = CardUtility.GetCard(21, Deck.Cards);
                }
                this.DeclarePartner(pCard);
            }
        }

        /// <summary>
        /// Three off-suit cards. A held ace sets KeptAceUp and shapes which cards go. Without an
        /// ace, the bury falls through to suit length and points.
        /// </summary>
        private void DetermineBury3Suit()
        {
            // These counts are taken once from the full hand. Every branch below except the last
            // uses them as dealt, even after buries have been announced.
            int heartCount = CardUtility.GetTypeCount(SHEnums.CardType.Hearts, this.Player.Cards);
            int suitCount = CardUtility.GetTypeCount(SHEnums.CardType.Suit, this.Player.Cards);
            int spadeCount = CardUtility.GetTypeCount(SHEnums.CardType.Spades, this.Player.Cards);
            // HowManyAces is called again for each exact-count test. Every one of those calls runs
            // before this routine buries anything, so all of them see the same hand.
            if (CardUtility.HowManyAces(this.Player.Cards) > 0)
            {
                Card aceOfHearts = CardUtility.GetCard(SHEnums.Card.AH, this.Player.Cards);
                Card aceOfSpades = CardUtility.GetCard(SHEnums.Card.AS, this.Player.Cards);
                Card aceOfSuit = CardUtility.GetCard(SHEnums.Card.AX, this.Player.Cards);
                // KeptAceUp is set for any hand with at least one ace, before the branch on the
                // exact count.
                this.Player.KeptAceUp = true;
                if (CardUtility.HowManyAces(this.Player.Cards) == 1)
                {
                    // With one ace, every off-suit card not worth 11 points is buried. With three
                    // off-suit cards that is two cards, provided only the ace is worth 11.
                    foreach (Card card in this.Player.Cards)
                    {
                        // The loop raises events while it enumerates Player.Cards, so the same
                        // enumeration caution as BuryAllExcept applies. Example: an 11-point card,
                        // a 10-point card and a 0-point off-suit card. The last two are buried,
                        // and the 11-point card and all trump stay.
                        if ((card.Type != (int)SHEnums.CardType.Trump) && (card.PointValue != 11))
                        {
                            this.BuryThisCard(card);
                        }
                    }
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                    // With one, two or three aces each branch returns straight after its buries,
                    // so the no-ace logic further down is never reached for those hands.
                    return;
                }
                // With two aces, the two lowest cards of an ace suit are buried if that suit has
                // two or three cards. The first matching suit, in the order hearts, spades, Suit,
                // wins.
                if (CardUtility.HowManyAces(this.Player.Cards) == 2)
                {
                    if (aceOfHearts != null)
                    {
                        // With three hearts the two lowest go and the highest stays. With two
                        // hearts the two lowest-card lookups cover the whole suit, so if the
                        // handler removes the first card the second lookup finds the other heart,
                        // which can be the ace itself.
                        if (heartCount == 3)
                        {
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards));
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards));
                            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                            {
                                this.DetermineGoingAlone();
                            }
                            return;
                        }
                        if (heartCount == 2)
                        {
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards));
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards));
                            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                            {
                                this.DetermineGoingAlone();
                            }
                            return;
                        }
                    }
                    if (aceOfSpades != null)
                    {
                        if (spadeCount == 3)
                        {
                            // Spades are only tried when the hearts tests did not return. That
                            // happens when aceOfHearts is null or hearts has fewer than two cards,
                            // and the same two-lowest rule then applies to spades.
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards));
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards));
                            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                            {
                                this.DetermineGoingAlone();
                            }
                            return;
                        }
                        if (spadeCount == 2)
                        {
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards));
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards));
                            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                            {
                                this.DetermineGoingAlone();
                            }
                            return;
                        }
                    }
                    if (aceOfSuit != null)
                    {
                        if (suitCount == 3)
                        {
                            // Suit is tried last of the three. A two-ace hand whose ace suits all
                            // hold one card each falls past here to the independent blocks below.
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards));
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards));
                            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                            {
                                this.DetermineGoingAlone();
                            }
                            return;
                        }
                        if (suitCount == 2)
                        {
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards));
                            this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards));
                            if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                            {
                                this.DetermineGoingAlone();
                            }
                            return;
                        }
                    }
                    // Reached when no ace suit has two or more cards. These three ifs are
                    // independent, so more than one can fire and more than two bury events can be
                    // raised.
                    if (aceOfHearts == null)
                    {
                        this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards));
                        this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards));
                    }
                    if (aceOfSuit == null)
                    {
                        this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards));
                        this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards));
                    }
                    if (aceOfSpades == null)
                    {
                        this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards));
                        this.BuryThisCard(CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards));
                    }
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                    return;
                }
                // With three aces, hearts and spades are buried and the Suit ace is kept.
                if (CardUtility.HowManyAces(this.Player.Cards) == 3)
                {
                    // Both aces are passed by reference from the lookups at the top, so they are
                    // buried even if other cards have moved in the hand since.
                    this.BuryThisCard(aceOfHearts);
                    this.BuryThisCard(aceOfSpades);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                    return;
                }
            }
            // Singleton hearts and singleton spades, so the third card is Suit. The two
            // highest-point off-suit cards are buried.
            if ((heartCount == 1) && (spadeCount == 1))
            {
                this.BuryHighestSuit();
                this.BuryHighestSuit();
                if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                {
                    this.DetermineGoingAlone();
                }
            }
            else
            {
                // All three off-suit cards are of one suit. The two highest-point ones are buried.
                if (((heartCount == 3) || (spadeCount == 3)) || (suitCount == 3))
                {
                    this.BuryHighestSuit();
                    this.BuryHighestSuit();
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                    return;
                }
                // With no off-suit points, the singleton is buried first and then one card of the
                // two-card suit, leaving a single off-suit card.
                if (this.Player.SuitPointValue == 0)
                {
                    if (heartCount == 1)
                    {
                        // Example: hearts 1 and spades 2, with no Suit card. The heart and the
                        // lower spade are buried, leaving one spade.
                        this.BuryLowestCard(SHEnums.CardType.Hearts);
                        if (spadeCount == 2)
                        {
                            this.BuryLowestCard(SHEnums.CardType.Spades);
                        }
                        else
                        {
                            // The else assumes the pair is Suit. With one heart and no spade pair,
                            // the other two off-suit cards are Suit, since one card of each suit
                            // was handled above.
                            this.BuryLowestCard(SHEnums.CardType.Suit);
                        }
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                        return;
                    }
                    if (spadeCount == 1)
                    {
                        this.BuryLowestCard(SHEnums.CardType.Spades);
                        if (heartCount == 2)
                        {
                            this.BuryLowestCard(SHEnums.CardType.Hearts);
                        }
                        else
                        {
                            this.BuryLowestCard(SHEnums.CardType.Suit);
                        }
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                        return;
                    }
                    if (suitCount == 1)
                    {
                        this.BuryLowestCard(SHEnums.CardType.Suit);
                        if (heartCount == 2)
                        {
                            this.BuryLowestCard(SHEnums.CardType.Hearts);
                        }
                        else
                        {
                            this.BuryLowestCard(SHEnums.CardType.Spades);
                        }
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                        return;
                    }
                }
                // The counts are reread after the first bury. They only change if the handler
                // removed the buried card from Player.Cards.
                Card buriedCard = this.BuryHighestSuit();
                heartCount = CardUtility.GetTypeCount(SHEnums.CardType.Hearts, this.Player.Cards);
                suitCount = CardUtility.GetTypeCount(SHEnums.CardType.Suit, this.Player.Cards);
                spadeCount = CardUtility.GetTypeCount(SHEnums.CardType.Spades, this.Player.Cards);
                // Example: hearts 2 and one spade, where the spade has the most points. The spade
                // is buried, the reread counts show two hearts, and the higher heart goes, leaving
                // one heart. If a heart had the most points instead, hearts drop to 1 and no count
                // is 2, so the Hearts type of buriedCard sends the routine to
                // BuryAllExcept(Hearts), which buries the spade.
                if (heartCount == 2)
                {
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
                else if (spadeCount == 2)
                {
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
                else if (suitCount == 2)
                {
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
                else if (buriedCard.Type == (int)SHEnums.CardType.Hearts)
                {
                    // buriedCard is the card that BuryHighestSuit chose. Sparing its suit keeps
                    // the last card of that suit and buries every other off-suit card still
                    // listed.
                    this.BuryAllExcept(SHEnums.CardType.Hearts);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
                else if (buriedCard.Type == (int)SHEnums.CardType.Spades)
                {
                    this.BuryAllExcept(SHEnums.CardType.Spades);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
                else if (buriedCard.Type == (int)SHEnums.CardType.Suit)
                {
                    this.BuryAllExcept(SHEnums.CardType.Suit);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
            }
        }

        /// <summary>
        /// Called-ace version with three off-suit cards. pAce starts as 0 and is only set by
        /// matching type checks, so an unmatched type calls the card with key 0.
        /// </summary>
        private void DetermineBury3SuitCA()
        {
            Card holeCard = null;
            Card pCard = null;
            SHEnums.Card pAce = 0;
            // The check is made on the full hand before any ace lookup. On the alone path
            // DetermineBury3Suit may also set Player.KeptAceUp, which the non-alone path never
            // does.
            this.DetermineGoingAlone();
            if (this.GoingAlone)
            {
                this.DetermineBury3Suit();
                this.GoingAlone = false;
            }
            else
            {
                // These are taken before any bury in this branch, so the later null tests describe
                // the hand as it was when the branch began.
                Card aceOfHearts = CardUtility.GetCard(SHEnums.Card.AH, this.Player.Cards);
                Card aceOfSuit = CardUtility.GetCard(SHEnums.Card.AX, this.Player.Cards);
                Card aceOfSpades = CardUtility.GetCard(SHEnums.Card.AS, this.Player.Cards);
                // A void-free three-card suit, handled by DetermineHasSuitAce. It picks the call
                // and buries that suit's highest card, then one more of the same suit is buried.
                if (this.Player.HeartCount == 3)
                {
                    // Example: three hearts including AH. AS is called, the lowest heart is held
                    // back under the Spades type, and the top heart is buried here and again by
                    // the next line, so two hearts go if the handler removes the first.
                    this.DetermineHasSuitAce(SHEnums.CardType.Hearts, SHEnums.CardType.Spades, SHEnums.Card.AH, SHEnums.Card.AS);
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                }
                else if (this.Player.SpadeCount == 3)
                {
                    this.DetermineHasSuitAce(SHEnums.CardType.Spades, SHEnums.CardType.Suit, SHEnums.Card.AS, SHEnums.Card.AX);
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                }
                else if (this.Player.SuitCount == 3)
                {
                    this.DetermineHasSuitAce(SHEnums.CardType.Suit, SHEnums.CardType.Hearts, SHEnums.Card.AX, SHEnums.Card.AH);
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                }
                else if (CardUtility.GetAcesCount(this.Player.Cards) == 3)
                {
                    // Two of the three aces are buried by reference, aceOfSuit stays, and TX is
                    // called from the deck instead of an ace. No hole card is announced.
                    this.BuryThisCard(aceOfSpades);
                    this.BuryThisCard(aceOfHearts);
                    pCard = CardUtility.GetCard(SHEnums.Card.TX, Deck.Cards);
                    this.DeclarePartner(pCard);
                }
                else if (CardUtility.GetAcesCount(this.Player.Cards) == 2)
                {
                    // Two aces held. Both are buried and the missing ace is called. A hole card is
                    // declared only when the remaining off-suit card's type does not match the
                    // condition shown.
                    if (aceOfSuit == null)
                    {
                        this.BuryThisCard(aceOfSpades);
                        this.BuryThisCard(aceOfHearts);
                        // The missing ace is called from the deck while the two aces held are
                        // buried, which leaves one non-ace off-suit card as the candidate hole
                        // card.
                        pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                        holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                        if (holeCard.Type != (int)SHEnums.CardType.Suit)
                        {
                            this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Suit);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if (aceOfSpades == null)
                    {
                        // The same pattern with spades missing: the hearts and Suit aces go and AS
                        // is called.
                        this.BuryThisCard(aceOfHearts);
                        this.BuryThisCard(aceOfSuit);
                        pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                        holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                        if (holeCard.Type != (int)SHEnums.CardType.Spades)
                        {
                            this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Spades);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if (aceOfHearts == null)
                    {
                        // With hearts missing, the spades and Suit aces go and AH is called.
                        this.BuryThisCard(aceOfSpades);
                        this.BuryThisCard(aceOfSuit);
                        pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                        holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                        if (holeCard.Type != (int)SHEnums.CardType.Hearts)
                        {
                            this.SetSuitCard(pCard, holeCard, SHEnums.CardType.Hearts);
                        }
                        this.DeclarePartner(pCard);
                    }
                }
                else if (CardUtility.GetAcesCount(this.Player.Cards) == 1)
                {
                    // One ace with two hearts. If the ace is a heart, both hearts go and the ace
                    // of the remaining card's suit is called. Otherwise the ace and the top heart
                    // go, and hearts are called.
                    if (this.Player.HeartCount == 2)
                    {
                        // HasCard checks the hand as it stands. Nothing has been buried yet in
                        // this branch, so the answer reflects the starting hand.
                        if (CardUtility.HasCard(SHEnums.Card.AH, this.Player.Cards))
                        {
                            // There are two lowest-heart lookups. With AH and one other heart, the
                            // second lookup finds AH only after the handler removes the first
                            // heart, so both hearts go and the hand ends void in hearts.
                            this.BuryLowestCard(SHEnums.CardType.Hearts);
                            this.BuryLowestCard(SHEnums.CardType.Hearts);
                            holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                            // Separate type checks. A kept hearts card leaves pAce at 0.
                            if (holeCard.Type == (int)SHEnums.CardType.Spades)
                            {
                                pAce = SHEnums.Card.AS;
                            }
                            if (holeCard.Type == (int)SHEnums.CardType.Suit)
                            {
                                pAce = SHEnums.Card.AX;
                            }
                            pCard = CardUtility.GetCard(pAce, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (aceOfSuit != null)
                        {
                            // The held ace is aceOfSuit, buried by reference, and the higher heart
                            // goes with it, so the lower heart is left for the AH call.
                            this.BuryThisCard(aceOfSuit);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            holeCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (aceOfSpades != null)
                        {
                            this.BuryThisCard(aceOfSpades);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            holeCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if (this.Player.SuitCount == 2)
                    {
                        if (CardUtility.HasCard(SHEnums.Card.AX, this.Player.Cards))
                        {
                            // Two Suit cards with AX held: both go, and the ace called follows the
                            // remaining card's type, spades or hearts.
                            this.BuryLowestCard(SHEnums.CardType.Suit);
                            this.BuryLowestCard(SHEnums.CardType.Suit);
                            holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                            if (holeCard.Type == (int)SHEnums.CardType.Spades)
                            {
                                pAce = SHEnums.Card.AS;
                            }
                            if (holeCard.Type == (int)SHEnums.CardType.Hearts)
                            {
                                pAce = SHEnums.Card.AH;
                            }
                            pCard = CardUtility.GetCard(pAce, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (aceOfHearts != null)
                        {
                            this.BuryThisCard(aceOfHearts);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            holeCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (aceOfSpades != null)
                        {
                            this.BuryThisCard(aceOfSpades);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            holeCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if (this.Player.SpadeCount == 2)
                    {
                        if (CardUtility.HasCard(SHEnums.Card.AS, this.Player.Cards))
                        {
                            // Two spades with AS held: both go, and the remaining card's type
                            // picks AH or AX. A spades Type leaves pAce at 0.
                            this.BuryLowestCard(SHEnums.CardType.Spades);
                            this.BuryLowestCard(SHEnums.CardType.Spades);
                            holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                            if (holeCard.Type == (int)SHEnums.CardType.Hearts)
                            {
                                pAce = SHEnums.Card.AH;
                            }
                            if (holeCard.Type == (int)SHEnums.CardType.Suit)
                            {
                                pAce = SHEnums.Card.AX;
                            }
                            pCard = CardUtility.GetCard(pAce, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (aceOfSuit != null)
                        {
                            this.BuryThisCard(aceOfSuit);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            holeCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (aceOfHearts != null)
                        {
                            this.BuryThisCard(aceOfHearts);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            holeCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                    else
                    {
                        // Reached with one ace and one card of each off-suit type, since
                        // three-card and two-card suits are caught earlier. The two cards with the
                        // most points go, and the call follows the suit of the card left.
                        this.BuryHighestSuit();
                        this.BuryHighestSuit();
                        holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                        if (holeCard.Type == (int)SHEnums.CardType.Hearts)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                        }
                        if (holeCard.Type == (int)SHEnums.CardType.Spades)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                        }
                        if (holeCard.Type == (int)SHEnums.CardType.Suit)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                }
                else if (this.Player.SuitPointValue == 0)
                {
                    if (this.Player.HeartCount == 2)
                    {
                        // Both hearts are taken by two highest-card lookups, and the single card
                        // of another suit is kept. For two hearts and one spade, the kept spade
                        // makes AS the call.
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                    }
                    else if (this.Player.SpadeCount == 2)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                    }
                    else if (this.Player.SuitCount == 2)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                    }
                    else
                    {
                        // With no two-card suit there is one card of each. The Suit and heart
                        // cards go and the spade is kept, so the Spades check below calls AS.
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                    }
                    // holeCard is found after the buries, and only its Type is used, to pick the
                    // ace of the suit that was kept.
                    holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                    if (holeCard.Type == (int)SHEnums.CardType.Hearts)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                    }
                    if (holeCard.Type == (int)SHEnums.CardType.Spades)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    }
                    if (holeCard.Type == (int)SHEnums.CardType.Suit)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    }
                    this.DeclarePartner(pCard);
                }
                else
                {
                    // With no ace and some off-suit points, the two richest off-suit cards go and
                    // the suit of the survivor is called, so a low singleton in another suit is
                    // what leads the call.
                    this.BuryHighestSuit();
                    this.BuryHighestSuit();
                    holeCard = CardUtility.GetNonTrumpCard(this.Player.Cards);
                    if (holeCard.Type == (int)SHEnums.CardType.Hearts)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                    }
                    if (holeCard.Type == (int)SHEnums.CardType.Spades)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    }
                    if (holeCard.Type == (int)SHEnums.CardType.Suit)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    }
                    this.DeclarePartner(pCard);
                }
            }
        }

        /// <summary>
        /// Four off-suit cards. It prefers a void: a four-card suit loses its two highest, a
        /// three-card suit loses the fourth card and its highest, and two-two splits bury the suit
        /// with more points.
        /// </summary>
        private void DetermineBury4Suit()
        {
            int heartCount = CardUtility.GetTypeCount(SHEnums.CardType.Hearts, this.Player.Cards);
            int suitCount = CardUtility.GetTypeCount(SHEnums.CardType.Suit, this.Player.Cards);
            int spadeCount = CardUtility.GetTypeCount(SHEnums.CardType.Spades, this.Player.Cards);
            // The counts come from the full hand before any bury and are not reread in this
            // routine.
            if (((heartCount == 4) || (suitCount == 4)) || (spadeCount == 4))
            {
                // With all four off-suit cards in one suit, the two with the most points go and
                // two of that suit remain.
                this.BuryHighestSuit();
                this.BuryHighestSuit();
                if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                {
                    this.DetermineGoingAlone();
                }
            }
            else if (heartCount == 3)
            {
                // Three hearts plus one other card: BuryAllExcept buries the one non-heart, then
                // the highest heart goes, leaving two hearts and no other off-suit card.
                this.BuryAllExcept(SHEnums.CardType.Hearts);
                this.BuryHighestCard(SHEnums.CardType.Hearts);
                if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                {
                    this.DetermineGoingAlone();
                }
            }
            else if (suitCount == 3)
            {
                this.BuryAllExcept(SHEnums.CardType.Suit);
                this.BuryHighestCard(SHEnums.CardType.Suit);
                if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                {
                    this.DetermineGoingAlone();
                }
            }
            else if (spadeCount == 3)
            {
                this.BuryAllExcept(SHEnums.CardType.Spades);
                this.BuryHighestCard(SHEnums.CardType.Spades);
                if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                {
                    this.DetermineGoingAlone();
                }
            }
            else
            {
                // Per-suit point totals only decide the two-two splits. The single-pair branches
                // below do not use them.
                int heartPoints = CardUtility.GetTypePointValue(SHEnums.CardType.Hearts, this.Player.Cards);
                int suitPoints = CardUtility.GetTypePointValue(SHEnums.CardType.Suit, this.Player.Cards);
                int spadePoints = CardUtility.GetTypePointValue(SHEnums.CardType.Spades, this.Player.Cards);
                // Ties go to spades in the spade splits and to hearts in the heart-Suit split,
                // because the comparison is greater-or-equal.
                if ((spadeCount == 2) && (heartCount == 2))
                {
                    // Example: spades worth 14 and hearts worth 14 tie, so both spades go. With
                    // hearts at 15 and spades at 14, both hearts go instead.
                    if (spadePoints >= heartPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                    }
                }
                else if ((spadeCount == 2) && (suitCount == 2))
                {
                    if (spadePoints >= suitPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                    }
                }
                else if ((heartCount == 2) && (suitCount == 2))
                {
                    if (heartPoints >= suitPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                        {
                            this.DetermineGoingAlone();
                        }
                    }
                }
                else if (heartCount == 2)
                {
                    // Two hearts and two singletons of other suits: BuryAllExcept buries both
                    // singletons and keeps the heart pair.
                    this.BuryAllExcept(SHEnums.CardType.Hearts);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
                else if (spadeCount == 2)
                {
                    this.BuryAllExcept(SHEnums.CardType.Spades);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
                else if (suitCount == 2)
                {
                    this.BuryAllExcept(SHEnums.CardType.Suit);
                    if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
                    {
                        this.DetermineGoingAlone();
                    }
                }
            }
        }

        /// <summary>
        /// Called-ace version with four off-suit cards. The ace references are captured before any
        /// bury, and the going-alone check runs first.
        /// </summary>
        private void DetermineBury4SuitCA()
        {
            Card lowestCard = null;
            Card pCard = null;
            this.DetermineGoingAlone();
            if (this.GoingAlone)
            {
                this.DetermineBury4Suit();
                this.GoingAlone = false;
            }
            else
            {
                Card aceOfHearts = CardUtility.GetCard(SHEnums.Card.AH, this.Player.Cards);
                Card aceOfSuit = CardUtility.GetCard(SHEnums.Card.AX, this.Player.Cards);
                Card aceOfSpades = CardUtility.GetCard(SHEnums.Card.AS, this.Player.Cards);
                if (this.Player.HeartCount == 4)
                {
                    // Four hearts: DetermineHasSuitAce buries the top heart and makes the call,
                    // then one more heart goes, so two hearts remain when the handler removes each
                    // card.
                    this.DetermineHasSuitAce(SHEnums.CardType.Hearts, SHEnums.CardType.Spades, SHEnums.Card.AH, SHEnums.Card.AS);
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                }
                else if (this.Player.SpadeCount == 4)
                {
                    this.DetermineHasSuitAce(SHEnums.CardType.Spades, SHEnums.CardType.Suit, SHEnums.Card.AS, SHEnums.Card.AX);
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                }
                else if (this.Player.SuitCount == 4)
                {
                    this.DetermineHasSuitAce(SHEnums.CardType.Suit, SHEnums.CardType.Hearts, SHEnums.Card.AX, SHEnums.Card.AH);
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                }
                else if (CardUtility.GetAcesCount(this.Player.Cards) == 3)
                {
                    // Three aces: without TH in hand, the top Suit and top spade go and TH is
                    // called from the deck. With TH held, both hearts go and TX is called.
                    if (this.Player.HeartCount == 2)
                    {
                        if (CardUtility.GetCard(SHEnums.Card.TH, this.Player.Cards) == null)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.TH, Deck.Cards);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            pCard = CardUtility.GetCard(SHEnums.Card.TX, Deck.Cards);
                        }
                    }
                    // These are separate ifs. If no suit has exactly two cards, pCard stays null
                    // and null is declared.
                    if (this.Player.SpadeCount == 2)
                    {
                        // SpadeCount is read after the hearts block may already have announced two
                        // buries, so its value depends on whether the handler removed those cards.
                        if (CardUtility.GetCard(SHEnums.Card.TS, this.Player.Cards) == null)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            pCard = CardUtility.GetCard(SHEnums.Card.TS, Deck.Cards);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.TH, Deck.Cards);
                        }
                    }
                    if (this.Player.SuitCount == 2)
                    {
                        if (CardUtility.GetCard(SHEnums.Card.TX, this.Player.Cards) == null)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.TX, Deck.Cards);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            pCard = CardUtility.GetCard(SHEnums.Card.TS, Deck.Cards);
                        }
                    }
                    this.DeclarePartner(pCard);
                }
                else if (CardUtility.GetAcesCount(this.Player.Cards) == 2)
                {
                    // Two aces held: the call goes to the first ace missing from the hand, checked
                    // in the order hearts, spades, Suit.
                    if (aceOfHearts == null)
                    {
                        pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                        // Holding any heart, the lowest heart is noted and the top Suit and top
                        // spade go, but no hole-card event is raised. Within this block
                        // SetSuitCard only runs in the two void-in-hearts cases below.
                        if (this.Player.HeartCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else if (this.Player.SuitPoints > this.Player.SpadePoints)
                        {
                            // Void in hearts: the richer of Suit and spades loses its top card,
                            // then SuitCount is reread, and an emptied Suit sends the second bury
                            // to spades. Example: one Suit card and three spades, Suit richer. The
                            // Suit card goes, the count reads 0, the top spade goes, and the
                            // lowest remaining spade is held back for hearts.
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            if (this.Player.SuitCount == 0)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                            }
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Hearts);
                        }
                        else
                        {
                            // Ties come here, so equal Suit and spade points take the spades-first
                            // route.
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            if (this.Player.SpadeCount == 0)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                            }
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Hearts);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if (aceOfSpades == null)
                    {
                        // The spades-missing case mirrors the hearts one. A held spade is noted
                        // while hearts and Suit lose their top cards. Otherwise, the richer of
                        // Suit and hearts is cut and a card of the other side is held back.
                        pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                        if (this.Player.SpadeCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                        else if (this.Player.SuitPoints > this.Player.HeartPoints)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            if (this.Player.SuitCount == 0)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                            }
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Spades);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            if (this.Player.HeartCount == 0)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                            }
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Spades);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if (aceOfSuit == null)
                    {
                        // The Suit-missing case compares spades with hearts. Ties go to the
                        // hearts-first route, as the else branch shows.
                        pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                        if (this.Player.SuitCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else if (this.Player.SpadePoints > this.Player.HeartPoints)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            if (this.Player.SpadeCount == 0)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                            }
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Suit);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            if (this.Player.HeartCount == 0)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                            }
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Suit);
                        }
                        this.DeclarePartner(pCard);
                    }
                }
                else if ((CardUtility.GetAcesCount(this.Player.Cards) == 1) && (((aceOfHearts != null) || (aceOfSuit != null)) || (aceOfSpades != null)))
                {
                    // Branches are tried with the longest ace suit first (three cards, then two,
                    // then one), and within each length hearts before Suit before spades.
                    if ((aceOfHearts != null) && (this.Player.HeartCount == 3))
                    {
                        // Two of the three hearts go. The fourth off-suit card is a Suit or spades
                        // singleton, and its suit's ace is called.
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.Player.SuitCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if ((aceOfSuit != null) && (this.Player.SuitCount == 3))
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (this.Player.HeartCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if ((aceOfSpades != null) && (this.Player.SpadeCount == 3))
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.Player.SuitCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if ((aceOfHearts != null) && (this.Player.HeartCount == 2))
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        // The other two off-suit cards are either a pair or two singletons. A pair
                        // brings a second heart bury and a call in the pair's suit. Two singletons
                        // keep the second heart and bury the richer singleton instead. Example: a
                        // 10-point spade and a 0-point Suit card. The spade goes and AX is called.
                        if ((this.Player.SuitCount == 2) || (this.Player.SpadeCount == 2))
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            if (this.Player.SuitCount == 2)
                            {
                                pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            }
                            else
                            {
                                pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            }
                        }
                        else if (this.Player.SpadePoints > this.Player.SuitPoints)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if ((aceOfSuit != null) && (this.Player.SuitCount == 2))
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if ((this.Player.HeartCount == 2) || (this.Player.SpadeCount == 2))
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            if (this.Player.HeartCount == 2)
                            {
                                pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            }
                            else
                            {
                                pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            }
                        }
                        else if (this.Player.SpadePoints > this.Player.HeartPoints)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if ((aceOfSpades != null) && (this.Player.SpadeCount == 2))
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if ((this.Player.HeartCount == 2) || (this.Player.SuitCount == 2))
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            if (this.Player.HeartCount == 2)
                            {
                                pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            }
                            else
                            {
                                pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            }
                        }
                        else if (this.Player.SuitPoints > this.Player.HeartPoints)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if ((aceOfHearts != null) && (this.Player.HeartCount == 1))
                    {
                        // The only heart is the ace, buried first. The other three split 3-0 or
                        // 2-1 between Suit and spades. A three-card suit loses its top card and is
                        // called. A 2-1 split buries the singleton and calls the pair's suit.
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.Player.SuitCount == 3)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SpadeCount == 3)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SuitCount == 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SpadeCount == 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if ((aceOfSuit != null) && (this.Player.SuitCount == 1))
                    {
                        // The Suit-ace singleton case follows the same steps with hearts and
                        // spades as the other two suits, hearts tested first.
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (this.Player.HeartCount == 3)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SpadeCount == 3)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.HeartCount == 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SpadeCount == 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if ((aceOfSpades != null) && (this.Player.SpadeCount == 1))
                    {
                        // The spades-ace singleton case tests hearts before Suit. With a heart
                        // singleton the call is AX, and the card noted comes from spades.
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.Player.HeartCount == 3)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SuitCount == 3)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.HeartCount == 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SuitCount == 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                }
                else if (this.Player.HeartCount == 3)
                {
                    // Three hearts and one other card: BuryAllExcept buries the other card, the
                    // top heart follows, and AH is called while two hearts stay in hand.
                    this.BuryAllExcept(SHEnums.CardType.Hearts);
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                    lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                    this.DeclarePartner(pCard);
                }
                else if (this.Player.SuitCount == 3)
                {
                    this.BuryAllExcept(SHEnums.CardType.Suit);
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                    this.DeclarePartner(pCard);
                }
                else if (this.Player.SpadeCount == 3)
                {
                    this.BuryAllExcept(SHEnums.CardType.Spades);
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                    this.DeclarePartner(pCard);
                }
                else if ((this.Player.SpadeCount == 2) && (this.Player.HeartCount == 2))
                {
                    // Ties bury the spades. Equal points therefore keep the hearts and lead to the
                    // AS call only when hearts are the richer suit.
                    if (this.Player.SpadePoints >= this.Player.HeartPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        this.DeclarePartner(pCard);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        this.DeclarePartner(pCard);
                    }
                }
                else if ((this.Player.SpadeCount == 2) && (this.Player.SuitCount == 2))
                {
                    if (this.Player.SpadePoints >= this.Player.SuitPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        this.DeclarePartner(pCard);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        this.DeclarePartner(pCard);
                    }
                }
                else if ((this.Player.HeartCount == 2) && (this.Player.SuitCount == 2))
                {
                    if (this.Player.HeartPoints >= this.Player.SuitPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        this.DeclarePartner(pCard);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        this.DeclarePartner(pCard);
                    }
                }
                else if (this.Player.HeartCount == 2)
                {
                    // Two hearts and two singletons: both singletons go through BuryAllExcept and
                    // AH is called, with the picker still holding two hearts.
                    this.BuryAllExcept(SHEnums.CardType.Hearts);
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                    lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                    this.DeclarePartner(pCard);
                }
                else if (this.Player.SpadeCount == 2)
                {
                    this.BuryAllExcept(SHEnums.CardType.Spades);
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                    this.DeclarePartner(pCard);
                }
                else if (this.Player.SuitCount == 2)
                {
                    this.BuryAllExcept(SHEnums.CardType.Suit);
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                    this.DeclarePartner(pCard);
                }
            }
        }

        /// <summary>
        /// Five off-suit cards, jack-of-diamonds path. Long suits are kept and the rest buried.
        /// Note that BuryAllExcept can bury more than two cards when the kept suit is short.
        /// </summary>
        private void DetermineBury5Suit()
        {
            int heartCount = CardUtility.GetTypeCount(SHEnums.CardType.Hearts, this.Player.Cards);
            int suitCount = CardUtility.GetTypeCount(SHEnums.CardType.Suit, this.Player.Cards);
            int spadeCount = CardUtility.GetTypeCount(SHEnums.CardType.Spades, this.Player.Cards);
            // Five off-suit cards means three trump. The counts come from the full hand once and
            // are not reread.
            if (((heartCount == 5) || (suitCount == 5)) || (spadeCount == 5))
            {
                // A five-card suit loses its two richest cards and keeps three.
                this.BuryHighestSuit();
                this.BuryHighestSuit();
            }
            else if (heartCount == 4)
            {
                // Four hearts and one other card: BuryAllExcept buries the single non-heart, then
                // BuryHighestSuit takes the richest off-suit card still listed, which is a heart
                // once the handler has removed the first card.
                this.BuryAllExcept(SHEnums.CardType.Hearts);
                this.BuryHighestSuit();
            }
            else if (suitCount == 4)
            {
                this.BuryAllExcept(SHEnums.CardType.Suit);
                this.BuryHighestSuit();
            }
            else if (spadeCount == 4)
            {
                this.BuryAllExcept(SHEnums.CardType.Spades);
                this.BuryHighestSuit();
            }
            else if (heartCount == 3)
            {
                // Three hearts and two others: BuryAllExcept buries both non-hearts, whether they
                // form a pair or two singletons.
                this.BuryAllExcept(SHEnums.CardType.Hearts);
            }
            else if (suitCount == 3)
            {
                this.BuryAllExcept(SHEnums.CardType.Suit);
            }
            else if (spadeCount == 3)
            {
                this.BuryAllExcept(SHEnums.CardType.Spades);
            }
            else
            {
                // A 2-2-1 split. The singleton goes first, then the highest card of the pair whose
                // top card outweighs the other's.
                int heartPoints = CardUtility.GetTypePointValue(SHEnums.CardType.Hearts, this.Player.Cards);
                if (suitCount == 1)
                {
                    // Example: the top spade is worth 10 and the hearts are worth 10 and 4, a
                    // total of 14. Since 10 is below 14, the top heart goes instead of the spade.
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                    Card highestSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
                    Card highestHeart = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                    // For singleton Suit, the top spade is compared against the total heart
                    // points, not the top heart's points.
                    if (highestSpade.PointValue >= heartPoints)
                    {
                        this.BuryThisCard(highestSpade);
                    }
                    else
                    {
                        this.BuryThisCard(highestHeart);
                    }
                }
                // These singleton tests are separate ifs. After the 5, 4 and 3 cases, five
                // off-suit cards can only split 2-2-1, so exactly one count is 1 and only one
                // block runs.
                if (heartCount == 1)
                {
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                    Card highestSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
                    Card highestSuit = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
                    // Ties bury the Suit card here. In the spadeCount 1 block, ties bury the
                    // heart.
                    if (highestSuit.PointValue >= highestSpade.PointValue)
                    {
                        this.BuryThisCard(highestSuit);
                    }
                    else
                    {
                        this.BuryThisCard(highestSpade);
                    }
                }
                if (spadeCount == 1)
                {
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                    Card highestHeart = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                    Card highestSuit = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
                    if (highestHeart.PointValue >= highestSuit.PointValue)
                    {
                        this.BuryThisCard(highestHeart);
                    }
                    else
                    {
                        this.BuryThisCard(highestSuit);
                    }
                }
            }
        }

        /// <summary>
        /// Called-ace version with five off-suit cards. Unlike the other called-ace routines it has
        /// no going-alone check.
        /// </summary>
        private void DetermineBury5SuitCA()
        {
            Card lowestCard = null;
            Card pCard = null;
            // Captured from the full hand before any bury. This routine reads no GoingAlone value
            // and sets none, so the five-card jack-of-diamonds routine is never reached from the
            // called-ace path.
            Card aceOfHearts = CardUtility.GetCard(SHEnums.Card.AH, this.Player.Cards);
            Card aceOfSpades = CardUtility.GetCard(SHEnums.Card.AS, this.Player.Cards);
            Card aceOfSuit = CardUtility.GetCard(SHEnums.Card.AX, this.Player.Cards);
            if (this.Player.HeartCount == 5)
            {
                // Five hearts: DetermineHasSuitAce buries the top heart and makes the call, then
                // the next heart goes, leaving three.
                this.DetermineHasSuitAce(SHEnums.CardType.Hearts, SHEnums.CardType.Spades, SHEnums.Card.AH, SHEnums.Card.AS);
                this.BuryHighestCard(SHEnums.CardType.Hearts);
            }
            else if (this.Player.SpadeCount == 5)
            {
                this.DetermineHasSuitAce(SHEnums.CardType.Spades, SHEnums.CardType.Suit, SHEnums.Card.AS, SHEnums.Card.AX);
                this.BuryHighestCard(SHEnums.CardType.Spades);
            }
            else if (this.Player.SuitCount == 5)
            {
                this.DetermineHasSuitAce(SHEnums.CardType.Suit, SHEnums.CardType.Hearts, SHEnums.Card.AX, SHEnums.Card.AH);
                this.BuryHighestCard(SHEnums.CardType.Suit);
            }
            else if (CardUtility.GetAcesCount(this.Player.Cards) == 3)
            {
                // Three aces: a three-card suit is checked first, then a singleton. Each case
                // picks which two cards go and which of TH, TS or TX is called.
                if (this.Player.HeartCount == 3)
                {
                    if (CardUtility.GetCard(SHEnums.Card.TH, this.Player.Cards) == null)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        pCard = CardUtility.GetCard(SHEnums.Card.TH, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        pCard = CardUtility.GetCard(SHEnums.Card.TX, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                }
                else if (this.Player.SpadeCount == 3)
                {
                    if (CardUtility.GetCard(SHEnums.Card.TS, this.Player.Cards) == null)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        pCard = CardUtility.GetCard(SHEnums.Card.TS, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        pCard = CardUtility.GetCard(SHEnums.Card.TH, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                }
                else if (this.Player.SuitCount == 3)
                {
                    if (CardUtility.GetCard(SHEnums.Card.TX, this.Player.Cards) == null)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        pCard = CardUtility.GetCard(SHEnums.Card.TX, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        pCard = CardUtility.GetCard(SHEnums.Card.TS, Deck.Cards);
                        this.DeclarePartner(pCard);
                    }
                }
                else if (this.Player.SuitCount == 1)
                {
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                    pCard = CardUtility.GetCard(SHEnums.Card.TX, Deck.Cards);
                    this.DeclarePartner(pCard);
                }
                else if (this.Player.SpadeCount == 1)
                {
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                    pCard = CardUtility.GetCard(SHEnums.Card.TS, Deck.Cards);
                    this.DeclarePartner(pCard);
                }
                else if (this.Player.HeartCount == 1)
                {
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                    pCard = CardUtility.GetCard(SHEnums.Card.TH, Deck.Cards);
                    this.DeclarePartner(pCard);
                }
            }
            else if (CardUtility.GetAcesCount(this.Player.Cards) == 2)
            {
                // Two aces: the call goes to the first missing ace in the order hearts, spades,
                // Suit. Here the second bury reads SuitCount greater than 1 instead of testing for
                // 0 as DetermineBury4SuitCA does.
                if (aceOfHearts == null)
                {
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                    // Holding a heart, the lowest heart is noted and the top Suit and spade go,
                    // with no hole card announced. Void in hearts, the hole card is announced
                    // through SetSuitCard with the Hearts type.
                    if (this.Player.HeartCount > 0)
                    {
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                    }
                    else if (this.Player.SuitPoints > this.Player.SpadePoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        // SuitCount is reread after the first bury. Example: two Suit cards and
                        // three spades, Suit richer. The top Suit card goes and the count reads 1,
                        // so the top spade goes next. Since Suit still has a card, the lowest Suit
                        // card is held back.
                        if (this.Player.SuitCount > 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        if (this.Player.SuitCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        else
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Hearts);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.Player.SpadeCount > 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                        if (this.Player.SpadeCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        else
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Hearts);
                    }
                    this.DeclarePartner(pCard);
                }
                else if (aceOfSpades == null)
                {
                    // The spades-missing case mirrors the hearts one, with Suit compared against
                    // hearts to decide which side loses cards.
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                    if (this.Player.SpadeCount > 0)
                    {
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                    }
                    else if (this.Player.SuitPoints > this.Player.HeartPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (this.Player.SuitCount > 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        if (this.Player.SuitCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        else
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Spades);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.Player.HeartCount > 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                        if (this.Player.HeartCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        else
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Spades);
                    }
                    this.DeclarePartner(pCard);
                }
                else if (aceOfSuit == null)
                {
                    // With Suit missing, hearts and spades are compared. Ties take the
                    // spades-first else branch.
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                    if (this.Player.SuitCount > 0)
                    {
                        lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                    }
                    else if (this.Player.HeartPoints > this.Player.SpadePoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.Player.HeartCount > 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        if (this.Player.HeartCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        else
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Suit);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.Player.SpadeCount > 1)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        if (this.Player.SpadeCount > 0)
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        else
                        {
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        this.SetSuitCard(pCard, lowestCard, SHEnums.CardType.Suit);
                    }
                    this.DeclarePartner(pCard);
                }
            }
            else if ((CardUtility.GetAcesCount(this.Player.Cards) == 1) && (((aceOfHearts != null) || (aceOfSpades != null)) || (aceOfSuit != null)))
            {
                // One ace held: the length of the ace suit picks the plan, and each case buries
                // cards so that the call falls in a suit other than the ace's.
                if (aceOfHearts != null)
                {
                    // Four hearts and one other card: two hearts go and the singleton's ace is
                    // called, AS when the singleton is a spade and AX otherwise.
                    if (this.Player.HeartCount == 4)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.Player.SpadeCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if (this.Player.HeartCount == 3)
                    {
                        // Three hearts with a spade pair: one heart goes first, then spade and
                        // heart points decide whether the second bury is a spade or another heart.
                        // AS is called either way, and ties take a second heart.
                        if (this.Player.SpadeCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            if (this.Player.SpadePoints > this.Player.HeartPoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                            }
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SuitCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            if (this.Player.SuitPoints > this.Player.HeartPoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                            }
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            // Three hearts with one spade and one Suit card: after the top heart,
                            // the richer singleton goes and the other singleton's ace is called.
                            // Ties bury the Suit card and call AS.
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            if (this.Player.SpadePoints > this.Player.SuitPoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                                pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                                pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            }
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if (this.Player.HeartCount == 2)
                    {
                        // Both hearts go, and the call is in the longer of spades and Suit, with a
                        // tie going to Suit. For example, two spades and one Suit card lead to AS.
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.Player.SpadeCount > this.Player.SuitCount)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if (this.Player.HeartCount == 1)
                    {
                        // The only heart is the ace and it goes first. The richer of spades and
                        // Suit then loses its top card, and the reread counts choose the call. A
                        // void in one suit points to the other, then a Suit count of 1 calls AX,
                        // and anything else calls AS.
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (this.Player.SpadePoints > this.Player.SuitPoints)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                        if (this.Player.SpadeCount == 0)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SuitCount == 0)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.SuitCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                }
                else if (aceOfSpades != null)
                {
                    // The spades-ace branch follows the heart-ace branch with spades as the ace
                    // suit, testing the Suit side before hearts at each step.
                    if (this.Player.SpadeCount == 4)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.Player.SuitCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if (this.Player.SpadeCount == 3)
                    {
                        if (this.Player.SuitCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            if (this.Player.SuitPoints > this.Player.SpadePoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                            }
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.HeartCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            if (this.Player.HeartPoints > this.Player.SpadePoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                            }
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            if (this.Player.HeartPoints > this.Player.SuitPoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                                pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                                pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            }
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if (this.Player.SpadeCount == 2)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.Player.SuitCount > this.Player.HeartCount)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if (this.Player.SpadeCount == 1)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (this.Player.SuitPoints > this.Player.HeartPoints)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        if (this.Player.SuitCount == 0)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.HeartCount == 0)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.HeartCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                }
                else if (aceOfSuit != null)
                {
                    // The Suit-ace branch follows the same pattern with Suit as the ace suit,
                    // testing spades before hearts at each step.
                    if (this.Player.SuitCount == 4)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (this.Player.SpadeCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                        }
                        this.DeclarePartner(pCard);
                    }
                    else if (this.Player.SuitCount == 3)
                    {
                        if (this.Player.SpadeCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            if (this.Player.SpadePoints > this.Player.SuitPoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                            }
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.HeartCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            if (this.Player.HeartPoints > this.Player.SuitPoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Suit);
                            }
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            if (this.Player.HeartPoints > this.Player.SpadePoints)
                            {
                                this.BuryHighestCard(SHEnums.CardType.Hearts);
                                pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            }
                            else
                            {
                                this.BuryHighestCard(SHEnums.CardType.Spades);
                                pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            }
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if (this.Player.SuitCount == 2)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (this.Player.SpadeCount > this.Player.HeartCount)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                    else if (this.Player.SuitCount == 1)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (this.Player.SpadePoints > this.Player.HeartPoints)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        if (this.Player.SpadeCount == 0)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.HeartCount == 0)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else if (this.Player.HeartCount == 1)
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                        else
                        {
                            pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                            lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                            this.DeclarePartner(pCard);
                        }
                    }
                }
            }
            else if (this.Player.HeartCount == 4)
            {
                // Reached with no counted ace, or a count of one that matched no named ace. Four
                // hearts: the one non-heart goes through BuryAllExcept, then the richest remaining
                // off-suit card, and AH is called.
                this.BuryAllExcept(SHEnums.CardType.Hearts);
                this.BuryHighestSuit();
                pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                this.DeclarePartner(pCard);
            }
            else if (this.Player.SuitCount == 4)
            {
                this.BuryAllExcept(SHEnums.CardType.Suit);
                this.BuryHighestSuit();
                pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                this.DeclarePartner(pCard);
            }
            else if (this.Player.SpadeCount == 4)
            {
                this.BuryAllExcept(SHEnums.CardType.Spades);
                this.BuryHighestSuit();
                pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                this.DeclarePartner(pCard);
            }
            else if (this.Player.HeartCount == 3)
            {
                // Three hearts: the top heart goes, then the other two cards, a pair or two
                // singletons, decide the second bury.
                this.BuryHighestCard(SHEnums.CardType.Hearts);
                Card highestSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
                Card highestSuit = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
                // A null highest card means that suit is void. Its partner suit's top card is
                // buried, and the void suit's ace is called where noted.
                if (highestSpade == null)
                {
                    this.BuryThisCard(highestSuit);
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                }
                else if (highestSuit == null)
                {
                    this.BuryThisCard(highestSpade);
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                }
                else if (highestSuit.PointValue > highestSpade.PointValue)
                {
                    // Both other suits are present: the one with the richer top card loses it and
                    // the other's ace is called. Ties bury the spade and call AX.
                    this.BuryThisCard(highestSuit);
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                }
                else
                {
                    this.BuryThisCard(highestSpade);
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                }
                this.DeclarePartner(pCard);
            }
            else if (this.Player.SuitCount == 3)
            {
                this.BuryHighestCard(SHEnums.CardType.Suit);
                Card highestSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
                Card highestHeart = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                if (highestSpade == null)
                {
                    this.BuryThisCard(highestHeart);
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                }
                else if (highestHeart == null)
                {
                    this.BuryThisCard(highestSpade);
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                }
                else if (highestHeart.PointValue > highestSpade.PointValue)
                {
                    // In the Suit-three case, ties bury the spade and call AH.
                    this.BuryThisCard(highestHeart);
                    pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                }
                else
                {
                    this.BuryThisCard(highestSpade);
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                }
                this.DeclarePartner(pCard);
            }
            else if (this.Player.SpadeCount == 3)
            {
                this.BuryHighestCard(SHEnums.CardType.Spades);
                Card highestSuit = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
                Card highestHeart = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                if (highestSuit == null)
                {
                    this.BuryThisCard(highestHeart);
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                }
                else if (highestHeart == null)
                {
                    this.BuryThisCard(highestSuit);
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                }
                else if (highestHeart.PointValue > highestSuit.PointValue)
                {
                    // In the spades-three case, ties bury the Suit card and call AH.
                    this.BuryThisCard(highestHeart);
                    pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                }
                else
                {
                    this.BuryThisCard(highestSuit);
                    pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                }
                this.DeclarePartner(pCard);
            }
            else if (this.Player.SuitCount == 1)
            {
                // A singleton Suit card in a 2-2-1 split: the top spade is weighed against all
                // heart points, one card goes, then SpadeCount is reread to pick the second.
                // Example: spades worth 10 and 0, hearts worth 4 and 3. Since 10 is at least 7,
                // the 10-point spade goes, the count reads 1, the other spade follows, and AX is
                // called for the kept Suit card.
                Card highestSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
                Card highestHeart = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                if (highestSpade.PointValue >= this.Player.HeartPoints)
                {
                    this.BuryThisCard(highestSpade);
                }
                else
                {
                    this.BuryThisCard(highestHeart);
                }
                if (this.Player.SpadeCount == 1)
                {
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                }
                else
                {
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                }
                pCard = CardUtility.GetCard(SHEnums.Card.AX, Deck.Cards);
                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
                this.DeclarePartner(pCard);
            }
            else if (this.Player.HeartCount == 1)
            {
                // A heart singleton follows the same steps, with the top spade weighed against all
                // Suit points and AH called for the kept heart.
                Card highestSpade = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
                Card highestSuit = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
                if (highestSpade.PointValue >= this.Player.SuitPoints)
                {
                    this.BuryThisCard(highestSpade);
                }
                else
                {
                    this.BuryThisCard(highestSuit);
                }
                if (this.Player.SpadeCount == 1)
                {
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                }
                else
                {
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                }
                pCard = CardUtility.GetCard(SHEnums.Card.AH, Deck.Cards);
                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                this.DeclarePartner(pCard);
            }
            else if (this.Player.SpadeCount == 1)
            {
                Card highestSuit = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
                Card highestHeart = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
                if (highestSuit.PointValue >= this.Player.HeartPoints)
                {
                    this.BuryThisCard(highestSuit);
                }
                else
                {
                    this.BuryThisCard(highestHeart);
                }
                if (this.Player.SuitCount == 1)
                {
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                }
                else
                {
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                }
                pCard = CardUtility.GetCard(SHEnums.Card.AS, Deck.Cards);
                lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
                this.DeclarePartner(pCard);
            }
        }

        /// <summary>
        /// Six off-suit cards, used by both strategies. Ties go by greater-or-equal to the first
        /// suit compared.
        /// </summary>
        private void DetermineBury6Suit()
        {
            // Six off-suit cards leave two trump. The counts are read once from the full hand.
            int heartCount = CardUtility.GetTypeCount(SHEnums.CardType.Hearts, this.Player.Cards);
            int suitCount = CardUtility.GetTypeCount(SHEnums.CardType.Suit, this.Player.Cards);
            int spadeCount = CardUtility.GetTypeCount(SHEnums.CardType.Spades, this.Player.Cards);
            if (((heartCount == 6) || (suitCount == 6)) || (spadeCount == 6))
            {
                this.BuryHighestSuit();
                this.BuryHighestSuit();
            }
            else if (heartCount == 5)
            {
                // Five hearts and one other card: the other card goes, then the richest off-suit
                // card still listed.
                this.BuryAllExcept(SHEnums.CardType.Hearts);
                this.BuryHighestSuit();
            }
            else if (suitCount == 5)
            {
                this.BuryAllExcept(SHEnums.CardType.Suit);
                this.BuryHighestSuit();
            }
            else if (spadeCount == 5)
            {
                this.BuryAllExcept(SHEnums.CardType.Spades);
                this.BuryHighestSuit();
            }
            else if (heartCount == 4)
            {
                // Four hearts and two others: BuryAllExcept buries both non-hearts, whether pair
                // or singletons.
                this.BuryAllExcept(SHEnums.CardType.Hearts);
            }
            else if (suitCount == 4)
            {
                this.BuryAllExcept(SHEnums.CardType.Suit);
            }
            else if (spadeCount == 4)
            {
                this.BuryAllExcept(SHEnums.CardType.Spades);
            }
            else
            {
                int heartPoints = CardUtility.GetTypePointValue(SHEnums.CardType.Hearts, this.Player.Cards);
                int suitPoints = CardUtility.GetTypePointValue(SHEnums.CardType.Suit, this.Player.Cards);
                int spadePoints = CardUtility.GetTypePointValue(SHEnums.CardType.Spades, this.Player.Cards);
                // In the three-three splits, ties bury spades against hearts, Suit against spades,
                // and hearts against Suit.
                if ((spadeCount == 3) && (heartCount == 3))
                {
                    if (spadePoints >= heartPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                    }
                }
                else if ((spadeCount == 3) && (suitCount == 3))
                {
                    if (suitPoints >= spadePoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                    }
                }
                else if ((heartCount == 3) && (suitCount == 3))
                {
                    if (heartPoints >= suitPoints)
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                    }
                }
                else if (heartCount == 1)
                {
                    // A singleton worth 11 points is kept, and both cards of a two-card suit are
                    // buried instead.
                    if (heartPoints == 11)
                    {
                        // Example: a single 11-point heart with two spades and three Suit cards.
                        // Both spades go and the heart is kept. A heart not worth 11 goes instead,
                        // together with the top card of the two-card suit.
                        if (spadeCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Hearts);
                        if (spadeCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                    }
                }
                else if (spadeCount == 1)
                {
                    // The spades singleton follows the same rule: an 11-point spade stays and the
                    // two-card suit is emptied, otherwise the spade and the pair's top card go.
                    if (spadePoints == 11)
                    {
                        if (heartCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Spades);
                        if (heartCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Suit);
                        }
                    }
                }
                else if (suitCount == 1)
                {
                    if (suitPoints == 11)
                    {
                        if (spadeCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                    }
                    else
                    {
                        this.BuryHighestCard(SHEnums.CardType.Suit);
                        if (heartCount == 2)
                        {
                            this.BuryHighestCard(SHEnums.CardType.Hearts);
                        }
                        else
                        {
                            this.BuryHighestCard(SHEnums.CardType.Spades);
                        }
                    }
                }
                else if ((this.Player.HeartPoints >= this.Player.SpadePoints) && (this.Player.HeartPoints >= this.Player.SuitPoints))
                {
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                    this.BuryHighestCard(SHEnums.CardType.Hearts);
                }
                else if ((this.Player.SpadePoints >= this.Player.HeartPoints) && (this.Player.SpadePoints >= this.Player.SuitPoints))
                {
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                    this.BuryHighestCard(SHEnums.CardType.Spades);
                }
                else if ((this.Player.SuitPoints >= this.Player.HeartPoints) && (this.Player.SuitPoints >= this.Player.SpadePoints))
                {
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                    this.BuryHighestCard(SHEnums.CardType.Suit);
                }
            }
        }

        /// <summary>
        /// Dispatches on the count of off-suit cards (8 minus TrumpCount). Counts outside 0–6 bury
        /// nothing. Six off-suit cards reuse the shared DetermineBury6Suit, and the original trump
        /// count is recorded last.
        /// </summary>
        private void DetermineCalledAceDiscard()
        {
            // For example, TrumpCount 5 gives 3, which routes to DetermineBury3SuitCA.
            int suitCount = 8 - this.Player.TrumpCount;
            // The tests are separate ifs, but suitCount is one value, so at most one routine runs.
            if (suitCount == 0)
            {
                this.DetermineBury0SuitCA();
            }
            if (suitCount == 1)
            {
                this.DetermineBury1SuitCA();
            }
            if (suitCount == 2)
            {
                this.DetermineBury2SuitCA();
            }
            if (suitCount == 3)
            {
                this.DetermineBury3SuitCA();
            }
            if (suitCount == 4)
            {
                this.DetermineBury4SuitCA();
            }
            if (suitCount == 5)
            {
                this.DetermineBury5SuitCA();
            }
            if (suitCount == 6)
            {
                // There is no called-ace routine for six off-suit cards, so this count buries by
                // the shared rules and declares no partner and no hole card.
                this.DetermineBury6Suit();
            }
            // This runs after every bury and partner event, so SetOriginalTrumpCount sees the hand
            // as the handlers left it.
            this.Player.SetOriginalTrumpCount();
        }

        /// <summary>
        /// Sets GoingAlone only when the table allows the picker to go alone. The checks run in
        /// order and the first match wins.
        /// </summary>
        private void DetermineGoingAlone()
        {
            // With AllowPickerAloneFlag false nothing is set, so GoingAlone keeps its current
            // value. Callers clear it after acting on it.
            if (this.GameProperties.AllowPickerAloneFlag)
            {
                // All four queens is always enough.
                if (CardUtility.HowManyQueens(this.Player.Cards) == 4)
                {
                    this.GoAlone();
                }
                else if (this.Player.TrumpCount == 5)
                {
                    if ((CardUtility.HowManyQueens(this.Player.Cards) == 3) && (CardUtility.GetAcesCount(this.Player.Cards) > 0))
                    {
                        this.GoAlone();
                    }
                    else if ((CardUtility.HasBlackQueens(this.Player.Cards) && (CardUtility.HowManyJacks(this.Player.Cards) == 3)) && (CardUtility.GetAcesCount(this.Player.Cards) > 0))
                    {
                        this.GoAlone();
                    }
                }
                else if (((CardUtility.HasBlackQueens(this.Player.Cards) && CardUtility.HasBlackJacks(this.Player.Cards)) && (this.Player.TrumpCount > 5)) || ((CardUtility.HasBlackQueens(this.Player.Cards) && (CardUtility.HowManyJacks(this.Player.Cards) > 2)) && (this.Player.TrumpCount > 5)))
                {
                    // Needs more than five trump, both black queens, and either both black jacks
                    // or more than two jacks.
                    this.GoAlone();
                }
                else if ((CardUtility.HowManyQueens(this.Player.Cards) == 3) && (CardUtility.HowManyJacks(this.Player.Cards) > 0) && (this.Player.TrumpCount > 5))
                {
                    // Three queens with any jack also needs more than five trump. Three queens
                    // with exactly five trump was already judged by the five-trump branch.
                    this.GoAlone();
                }
            }
        }

        /// <summary>
        /// Chooses the call for a hand long in one suit. Holding that suit's ace, it calls pNewAce
        /// and holds back the lowest card of the long suit. Otherwise it calls the long suit's own
        /// ace. Either way it buries the long suit's highest card.
        /// </summary>
        private void DetermineHasSuitAce(SHEnums.CardType pOriginalCardType, SHEnums.CardType pNewCardType, SHEnums.Card pOriginalAce, SHEnums.Card pNewAce)
        {
            Card pCard = null;
            Card lowestCard = null;
            // Example: four spades with AS held and pNewAce AX. AX is called, the lowest spade is
            // held back under the Suit type, and the top spade is buried. Without AS, AS itself is
            // called and no hole card is announced.
            if (CardUtility.HasCard(pOriginalAce, this.Player.Cards))
            {
                pCard = CardUtility.GetCard(pNewAce, Deck.Cards);
                lowestCard = CardUtility.GetLowestCard(pOriginalCardType, this.Player.Cards);
                this.SetSuitCard(pCard, lowestCard, pNewCardType);
                // The hole card is announced before the bury, so the handler sees it while the top
                // card is still in hand.
                this.BuryThisCard(CardUtility.GetHighestCard(pOriginalCardType, this.Player.Cards));
                this.DeclarePartner(pCard);
            }
            else
            {
                pCard = CardUtility.GetCard(pOriginalAce, Deck.Cards);
                lowestCard = CardUtility.GetLowestCard(pOriginalCardType, this.Player.Cards);
                this.BuryThisCard(CardUtility.GetHighestCard(pOriginalCardType, this.Player.Cards));
                this.DeclarePartner(pCard);
            }
        }

        /// <summary>
        /// Like DetermineHasSuitAce, but if the already-buried card is the ace that would be
        /// called, the alternate ace is called instead.
        /// </summary>
        private void DetermineHasSuitAceOneCard(SHEnums.CardType pOriginalCardType, SHEnums.CardType pNewCardType, SHEnums.CardType pAlternateCardType, SHEnums.Card pOriginalAce, SHEnums.Card pNewAce, SHEnums.Card pAlternateAce)
        {
            Card pCard = null;
            if (CardUtility.HasCard(pOriginalAce, this.Player.Cards))
            {
                SHEnums.Card pAce;
                // GetBuryCard scans Deck.Cards for a card with Blind status, so this decision
                // looks at the blind rather than the hand.
                Card buryCard = this.GetBuryCard();
                // GetBuryCard may return null when no card has Blind status. The null case takes the
                // pNewAce path.
                if ((buryCard != null) && (buryCard.PointValue == 11))
                {
                    // Example: a Blind card worth 11 whose CardKey equals pNewAce leads to the
                    // pAlternateAce call. Any other 11-point Blind card, or a Blind card of
                    // another value, leads to pNewAce.
                    if (buryCard.CardKey == (int)pNewAce)
                    {
                        pAce = pAlternateAce;
                    }
                    else
                    {
                        pAce = pNewAce;
                    }
                }
                else
                {
                    pAce = pNewAce;
                }
                pCard = CardUtility.GetCard(pAce, Deck.Cards);
                // These lookups' results are discarded. Only the call itself is declared.
                CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
                this.DeclarePartner(pCard);
            }
            else
            {
                pCard = CardUtility.GetCard(pOriginalAce, Deck.Cards);
                CardUtility.GetLowestCard(pOriginalCardType, this.Player.Cards);
                this.DeclarePartner(pCard);
            }
        }

        /// <summary>
        /// Jack-of-diamonds path. After burying, a partner is computed only when the picker is not
        /// going alone and the partner method is jack of diamonds computed.
        /// </summary>
        private void DetermineJackOfDiamondDiscard()
        {
            // suitCount is the off-suit count. For example, TrumpCount 3 gives 5, which routes to
            // DetermineBury5Suit.
            int suitCount = 8 - this.Player.TrumpCount;
            if (suitCount == 0)
            {
                this.DetermineBury0Suit();
            }
            if (suitCount == 1)
            {
                this.DetermineBury1Suit();
            }
            if (suitCount == 2)
            {
                this.DetermineBury2Suit();
            }
            if (suitCount == 3)
            {
                this.DetermineBury3Suit();
            }
            if (suitCount == 4)
            {
                this.DetermineBury4Suit();
            }
            if (suitCount == 5)
            {
                this.DetermineBury5Suit();
            }
            if (suitCount == 6)
            {
                // DetermineBury6Suit never checks going alone, so with six off-suit cards
                // GoingAlone is not set by that routine and the computed partner can still be
                // chosen.
                this.DetermineBury6Suit();
            }
            // Going alone already raised its own partner or call-off event in GoAlone, so the flag
            // is only cleared here.
            if (this.GoingAlone)
            {
                this.GoingAlone = false;
            }
            else if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsComputed)
            {
                // A Partner built on this player chooses the card after the buries, so
                // ChoosePartnerCompute sees the reduced hand if the handler removed the buried
                // cards. Other partner methods raise nothing here.
                Partner partner = new Partner(this.Player);
                Card pCard = partner.ChoosePartnerCompute();
                this.DeclarePartner(pCard);
            }
            this.Player.SetOriginalTrumpCount();
        }

        /// <summary>
        /// Returns the first deck card with Blind status, or null if there is none.
        /// </summary>
        private Card GetBuryCard()
        {
            foreach (Card card in Deck.Cards)
            {
                // The first match in deck order is returned, so with more than one Blind card only
                // the first is ever seen.
                if (card.Status == (int)SHEnums.CardStatus.Blind)
                {
                    return card;
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the lowest trump, stepping past CardKeys 9 and 10 to the next higher trump. It
        /// assumes at least one trump is held and that a next-higher trump exists when stepping.
        /// </summary>
        private Card GetLowTrump()
        {
            Card lowestCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
            if ((lowestCard.CardKey == (int)SHEnums.Card.AT) || (lowestCard.CardKey == (int)SHEnums.Card.TT))
            {
                // Keys 9 and 10 can be adjacent, so a second step is taken when the first lands on
                // 9.
                lowestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, lowestCard.CardKey);
                if (lowestCard.CardKey == (int)SHEnums.Card.AT)
                {
                    lowestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, lowestCard.CardKey);
                }
            }
            // The card is only returned, never buried here. Callers announce it through
            // SetSuitCard as the held-back card.
            return lowestCard;
        }

        /// <summary>
        /// The same order as BuryLowTrump (AT, TT, KT, then the lowest trump), but it returns the
        /// card instead of burying it, so a caller can bury it at a chosen point.
        /// </summary>
        private Card GetTrumpToBury()
        {
            Card card = null;
            // Each step searches the current hand and the first hit returns at once, so KT is only
            // returned when neither AT nor TT is held.
            card = CardUtility.GetCard(SHEnums.Card.AT, this.Player.Cards);
            if (card != null)
            {
                return card;
            }
            card = CardUtility.GetCard(SHEnums.Card.TT, this.Player.Cards);
            if (card != null)
            {
                return card;
            }
            card = CardUtility.GetCard(SHEnums.Card.KT, this.Player.Cards);
            if (card != null)
            {
                return card;
            }
            return CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
        }

        /// <summary>
        /// Marks the hand as alone. Partner methods 1 and 2 announce a call-off. Any other method
        /// declares SS as the partner card.
        /// </summary>
        private void GoAlone()
        {
            this.GoingAlone = true;
            // The call-up and no-call methods announce a call-off with plain EventArgs. Any other
            // method, CalledAce and JackOfDiamondsComputed included, goes to the else branch.
            if ((this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsCallUp) || (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsNoCall))
            {
                if (this.DeclaringCallOffPartner != null)
                {
                    this.DeclaringCallOffPartner(this, new EventArgs());
                }
            }
            else if (this.DeclaringPartner != null)
            {
                // SS is looked up in Deck.Cards and passed through DeclarePartner, which also
                // holds it back for a human player. With a human picker, going alone still sets
                // GoingAlone but no partner event goes out.
                this.DeclarePartner(CardUtility.GetCard(SHEnums.Card.SS, Deck.Cards));
            }
        }

        /// <summary>
        /// pAceCard is not used. Only the held-back card and its suit are announced, and nothing is
        /// raised while the player is human.
        /// </summary>
        private void SetSuitCard(Card pAceCard, Card pSuitCard, SHEnums.CardType pCardType)
        {
            if ((this.Player.State != (int)SHEnums.PlayerState.Human) && (this.DeclaringInTheHoleCard != null))
            {
                // pSuitCard is sent as the held-back card together with pCardType. In every call
                // shown here, that type is the suit of the ace passed as pAceCard.
                this.DeclaringInTheHoleCard(this, new InTheHoleCardEventArgs(pSuitCard, pCardType));
            }
        }

        // Properties
        private GameProperties GameProperties { get; set; }

        private Player Player { get; set; }

        // Nested Types
        public delegate void OnDeclaringBuryCard(object sender, CardEventArgs e);

        /// <summary>
        /// Every raise in this class passes this as the sender. Only the call-off event carries
        /// plain EventArgs with no card.
        /// </summary>
        public delegate void OnDeclaringCallOffPartner(object sender, EventArgs e);

        public delegate void OnDeclaringInTheHoleCard(object sender, InTheHoleCardEventArgs e);

        public delegate void OnDeclaringPartner(object sender, CardEventArgs e);
    }
}
