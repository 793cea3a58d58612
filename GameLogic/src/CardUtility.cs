/*
 * Answers queries about cards with static methods, most of which make one pass over a card list
 * and return the first match, a count, a point total or a true/false flag. Most take the list from
 * the caller, but IsHighestCard, GetRemainingActiveTrump, HasNonSuitBeenPlayed, GetTrickLeader and
 * the blind, owner and discard helpers read the static Deck collections, so their results follow
 * the deck's current state. Cards are matched on integer fields (Type, CardKey, Status,
 * PlayerNumber, TrickNumber, PlayedPosition) compared against casts of SHEnums values. The
 * highest, lowest and next-card lookups rely on the caller passing the list in highest-first
 * order. No method here changes a card or the list it is given.
 */
#region using...
using System;
using System.Collections.Generic;
#endregion
namespace GameLogic {
    /// <summary>
    /// Stateless helpers over card lists. Lookups return null, or an empty string, when nothing
    /// matches.
    /// </summary>
    public class CardUtility {
        #region Declarations...
        #endregion

        #region Constructors...
        #endregion

        #region CardUtility Static Methods...
        /// <summary>
        /// Assumes the list is ordered highest first. An in-the-hole card of the type is only a
        /// fallback: the first ordinary card of that type wins, and if only in-the-hole cards
        /// match, the last of them is returned.
        /// </summary>
        public static Card GetHighestCard(SHEnums.CardType pCardType, List<Card> Cards){
            // Holds the latest in-the-hole match so the loop can keep looking for an ordinary card
            // of the same type after it.
            Card vHold = null;

            // Trace: [hole A, ordinary B] of the type returns B at the second step; [hole A, hole
            // C] sets vHold to A, then C, and C is returned after the loop; an empty list returns
            // null.
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Type == (int)pCardType && vTempCard.InTheHoleCard == true) {
                    vHold = vTempCard;
                }else if(vTempCard.Type == (int)pCardType) {
                    return vTempCard;
                }
            }

            if(vHold != null) {
                return vHold;
            }

            return null;
        }

        /// <summary>
        /// Same rule as the enum overload, but takes the type as a raw int.
        /// </summary>
        public static Card GetHighestCard(int pCardType, List<Card> Cards){
            // Same fallback slot as the enum overload; the only difference is that pCardType is
            // compared without a cast.
            Card vHold = null;

            foreach(Card vTempCard in Cards) {
                if(vTempCard.Type == pCardType && vTempCard.InTheHoleCard == true) {
                    vHold = vTempCard;
                }else if(vTempCard.Type == pCardType) {
                    return vTempCard;
                }
            }

            if(vHold != null) {
                return vHold;
            }

            return null;
        }


        /// <summary>
        /// Scans from the end of the list, so it assumes highest-first order and returns the last
        /// matching card.
        /// </summary>
        public static Card GetLowestCard(SHEnums.CardType pCardType, List<Card> Cards) {
            // Counts down from Count - 1 to 0, so an empty list skips the loop and returns null,
            // and the first hit is the card nearest the end.
            for(int j = (Cards.Count - 1); j > -1; j--) {
                Card vTempCard = Cards[j];

                if(vTempCard.Type == (int)pCardType) {
                    return vTempCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Sums PointValue over cards of the type only; an empty list or no match gives 0.
        /// </summary>
        public static int GetTypePointValue(SHEnums.CardType pCardType, List<Card> Cards) {
            int vPointValue = 0;
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Type == (int)pCardType) {
                    vPointValue += vTempCard.PointValue;
                }
            }
            return vPointValue;
        }

        /// <summary>
        /// Plain total over every card in the list; 0 for an empty list.
        /// </summary>
        public static int GetPointValue(List<Card> Cards) {
            int vPointValue = 0;
            foreach(Card vTempCard in Cards) {
                vPointValue += vTempCard.PointValue;
            }
            return vPointValue;
        }

        /// <summary>
        /// pStatus is never read, so this totals every card, exactly like GetPointValue(List).
        /// </summary>
        public static int GetPointValue(SHEnums.CardStatus pStatus, List<Card> Cards) {
            int vPointValue = 0;
            foreach(Card vTempCard in Cards) {
                vPointValue += vTempCard.PointValue;
            }
            return vPointValue;
        }

        /// <summary>
        /// Finds the top remaining card of pCard's type among active cards, skipping any with
        /// Blind status. An in-the-hole card always replaces the current candidate; otherwise the
        /// first match is kept.
        /// </summary>
        public static bool IsHighestCard(Card pCard) {
            // Reads the shared Deck.ActiveCards rather than a passed list, so the answer depends
            // on what the deck currently holds. Trace: [Y, hole X] of one type picks Y, then X
            // replaces it; [hole X, Y] keeps X because Y only fills an empty slot. With two
            // in-the-hole cards the later one wins.
            Card vHighestCard = null;

            foreach(Card vTempCard in Deck.ActiveCards) {
                if(vTempCard.Status != (int)SHEnums.CardStatus.Blind) {
                    if(pCard.Type == vTempCard.Type && vTempCard.InTheHoleCard == true) {
                        vHighestCard = vTempCard;
                    }else if((vTempCard.Type == pCard.Type) && (vHighestCard == null)) {
                        vHighestCard = vTempCard;
                    }
                }
            }

            // Matching is by CardKey, so another Card instance with the same key also counts as
            // highest; if no active non-Blind card shares pCard's type, the result is false.
            if(vHighestCard != null && pCard.CardKey == vHighestCard.CardKey) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts cards of the type; 0 for an empty list.
        /// </summary>
        public static int GetTypeCount(SHEnums.CardType pCardType, List<Card> Cards){
            int vCount = 0;
           
            foreach(Card vTempCard in Cards){
                if(vTempCard.Type == (int)pCardType){
                        vCount += 1;
                }
            }
            return vCount;
        }

        /// <summary>
        /// Matches on the Index field, not CardKey, and returns the first card with that Index in
        /// list order.
        /// </summary>
        public static Card GetCardByIndex(int pIndex, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Index == pIndex) {
                    return vTempCard;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first in-the-hole card in list order, or null if none is flagged.
        /// </summary>
        public static Card GetInTheHoleCard(List<Card> Cards){
            foreach(Card vTempCard in Cards) {
                if(vTempCard.InTheHoleCard == true) {
                    return vTempCard;
                }
            }
            return null;
        }

        public static bool HasCardType(SHEnums.CardType pCardType, List<Card> Cards){
            foreach(Card vTempCard in Cards){
                if(vTempCard.Type == (int)pCardType){
                    return true;
                }
            }
            return false;
        }
		
		 /// <summary>
		 /// Same key test as GetCard(SHEnums.Card, List), but answers only whether a match exists.
		 /// </summary>
		 public static bool HasCard(SHEnums.Card pCard, List<Card> Cards){
            foreach(Card vTempCard in Cards){
                if(vTempCard.CardKey == (int)pCard){
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares CardKey with the enum value cast to int and returns the first match;
        /// HasCardBeenPlayed and the black/red queen and jack checks build on this.
        /// </summary>
        public static Card GetCard(SHEnums.Card pCard, List<Card> Cards) {
            foreach(Card vTempCard in Cards){
                if(vTempCard.CardKey == (int)pCard){
                    return vTempCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Both PlayerNumber and TrickNumber must match; if several cards qualify, the first in
        /// list order is returned.
        /// </summary>
        public static Card GetCard(int pPlayerNumber, int pTrickNumber, List<Card> Cards) {
            foreach(Card vTempCard in Cards){
                if((vTempCard.PlayerNumber == pPlayerNumber) &&
                    (vTempCard.TrickNumber == pTrickNumber)) {
                    return vTempCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Integer-key form of the lookup above; GetCalledAceAce(int, List) follows the same rule.
        /// </summary>
        public static Card GetCard(int pCard, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.CardKey == pCard) {
                    return vTempCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a 1-based position that ignores cards whose Index is 16 or 17, or 0 if not
        /// found. Example: Indexes 3, 16, 7 give pIndex 7 the position 2.
        /// </summary>
        public static int GetIndexOfCard(int pIndex, List<Card> Cards) {
            int vIndex = 0;

            // Cards whose Index equals either blind key are neither counted nor compared, so if
            // pIndex is itself one of those keys the method falls through and returns 0.
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Index != SHGlobals.BLINDKEY1 && vTempCard.Index != SHGlobals.BLINDKEY2) {
                    vIndex += 1;
                    if(vTempCard.Index == pIndex) {
                        return vIndex;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The name "IN THE HOLE", in any case, matches the first in-the-hole card found; all other
        /// names are compared case-insensitively.
        /// </summary>
        public static Card GetCardByName(string pName, List<Card> Cards) {
            // pName.ToUpper() and vTempCard.Name.ToUpper() are called on each pass, so a null
            // pName throws, and so does a card with a null Name reached before a match. The checks
            // run per card, so a card literally named "IN THE HOLE" can also be returned through
            // the name branch.
            foreach(Card vTempCard in Cards) {
                if(pName.ToUpper() == "IN THE HOLE" && vTempCard.InTheHoleCard == true) {
                    return vTempCard;
                }else if(vTempCard.Name.ToUpper() == pName.ToUpper()) {
                    return vTempCard;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns string.Empty, not null, when no key matches, so callers should test for an empty
        /// string.
        /// </summary>
        public static string GetCardName(int pCardKey, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.CardKey == pCardKey) {
                    return vTempCard.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Cards held by player 6, the blind, count toward the player's total, so the four keys 5–8
        /// can be split between the hand and the blind.
        /// </summary>
        public static bool HasAll4Jacks(int pPlayer, List<Card> Cards) {
            // Only an exact count of 4 returns true. Trace: JC and JS held by pPlayer and JH and
            // JD held by player 6 give 4, so the result is true; if a jack belongs to any other
            // player, the count stays below 4 and the result is false.
            bool vHas4 = false;
            int vCount = 0;

            foreach(Card vTempCard in Cards) {
                if((vTempCard.CardKey == (int)SHEnums.Card.JC) || (vTempCard.CardKey == (int)SHEnums.Card.JS) || 
                    (vTempCard.CardKey == (int)SHEnums.Card.JH) || (vTempCard.CardKey == (int)SHEnums.Card.JD)) {
                    if(vTempCard.PlayerNumber == pPlayer ||
                        vTempCard.PlayerNumber == (int)SHEnums.HandOwner.Player6) { //6 = Blind
                        vCount += 1;
                    }
                }
            }

            if(vCount == 4) {
                vHas4 = true;
            }
            return vHas4;

        }

        /// <summary>
        /// Both QC and QS must be found through GetCard; an empty list returns false at the first
        /// check.
        /// </summary>
        public static bool HasBlackQueens(List<Card> Cards) {
            if(GetCard(SHEnums.Card.QC, Cards) == null) {
                return false;
            }

            if(GetCard(SHEnums.Card.QS, Cards) == null) {
                return false;
            }

            return true;

        }

        /// <summary>
        /// True only when both JC and JS are in the list; it stops at the first missing one.
        /// </summary>
        public static bool HasBlackJacks(List<Card> Cards) {
            if(GetCard(SHEnums.Card.JC, Cards) == null) {
                return false;
            }

            if(GetCard(SHEnums.Card.JS, Cards) == null) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when both JH and JD are present.
        /// </summary>
        public static bool HasRedJacks(List<Card> Cards) {
            if(GetCard(SHEnums.Card.JH, Cards) == null) {
                return false;
            }

            if(GetCard(SHEnums.Card.JD, Cards) == null) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when both QH and QD are present.
        /// </summary>
        public static bool HasRedQueens(List<Card> Cards) {
            if(GetCard(SHEnums.Card.QH, Cards) == null) {
                return false;
            }

            if(GetCard(SHEnums.Card.QD, Cards) == null) {
                return false;
            }

            return true;
        }

        public static int HowManyQueens(List<Card> Cards) {
            int vCount = 0;
            foreach(Card vTempCard in Cards) {
                // Keys 1–4 are the queens counted here; each occurrence is counted, including
                // duplicates.
                if((vTempCard.CardKey == (int)SHEnums.Card.QC) || (vTempCard.CardKey == (int)SHEnums.Card.QS) || 
                    (vTempCard.CardKey == (int)SHEnums.Card.QH) || (vTempCard.CardKey == (int)SHEnums.Card.QD)) {
                    vCount += 1;
                }
            }

            return vCount;
        }

        /// <summary>
        /// Counts every card whose key is one of three ace keys; GetAcesCount tests the same three
        /// keys.
        /// </summary>
        public static int HowManyAces(List<Card> Cards) {
            int vCount = 0;
            foreach(Card vTempCard in Cards) {
                // Only keys 15, 21 and 27 are counted.
                if(vTempCard.CardKey == (int)SHEnums.Card.AX || vTempCard.CardKey == (int)SHEnums.Card.AS || vTempCard.CardKey == (int)SHEnums.Card.AH) {              
                    vCount += 1;
                }
            }

            return vCount;
        }

        /// <summary>
        /// Every matching card adds 1, so the result is the number of such cards in the list, not
        /// their point value.
        /// </summary>
        public static int HowManyCounters(List<Card> Cards) {
            int vCount = 0;
            foreach(Card vTempCard in Cards) {
                // Adds the three tens' keys, 16, 22 and 28, to the three ace keys.
                if((vTempCard.CardKey == (int)SHEnums.Card.AX) || (vTempCard.CardKey == (int)SHEnums.Card.AS) || 
                    (vTempCard.CardKey == (int)SHEnums.Card.AH) || (vTempCard.CardKey == (int)SHEnums.Card.TX) || 
                    (vTempCard.CardKey == (int)SHEnums.Card.TS) || (vTempCard.CardKey == (int)SHEnums.Card.TH)) {
                    vCount += 1;
                }
            }
            return vCount;
        }

        /// <summary>
        /// Counts the four jack keys wherever they sit in the list, unlike HasAll4Jacks, which also
        /// filters by player.
        /// </summary>
        public static int HowManyJacks(List<Card> Cards) {
            int vCount = 0;
            foreach(Card vTempCard in Cards) {
                if((vTempCard.CardKey == (int)SHEnums.Card.JC) || (vTempCard.CardKey == (int)SHEnums.Card.JS) || 
                    (vTempCard.CardKey == (int)SHEnums.Card.JH) || (vTempCard.CardKey == (int)SHEnums.Card.JD)) {
                    vCount += 1;
                }
            }

            return vCount;
        }

        public static bool HasCardBeenPlayed(SHEnums.Card pCard, List<Card> Cards) {
            // A key that is not in the list counts as not played.
            Card vHoldCard = GetCard(pCard, Cards);
            if(vHoldCard == null) { return false; }

            // A card counts as played if its Status is OutOfPlay or it has been assigned to any trick.
            if(vHoldCard.Status == (int)SHEnums.CardStatus.OutOfPlay || vHoldCard.TrickNumber != 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Integer-key form of the check above, using GetCard(int, List).
        /// </summary>
        public static bool HasCardBeenPlayed(int pCardKey, List<Card> Cards) {
            Card vHoldCard = GetCard(pCardKey, Cards);
            if(vHoldCard == null) { return false; }

            if(vHoldCard.Status == (int)SHEnums.CardStatus.OutOfPlay || vHoldCard.TrickNumber != 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the card in the trick whose PlayedPosition is First; GetCardLead applies the
        /// same test, and GetTrickLeader does too but over Deck.GetTrickCards.
        /// </summary>
        public static Card GetLeader(int pTrickNumber, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if((vTempCard.TrickNumber == pTrickNumber) &&
                    (vTempCard.PlayedPosition == (int)SHEnums.Position.First)) {
                    return vTempCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts only cards with OutOfPlay status; the TrickNumber is not checked here.
        /// </summary>
        public static int GetPlayedCount(SHEnums.CardType pCardType, List<Card> Cards) {
            int vCount = 0;

            foreach(Card vTempCard in Cards) {
                if(vTempCard.Status == (int)SHEnums.CardStatus.OutOfPlay && vTempCard.Type == (int)pCardType) {
                    vCount += 1;
                }
            }

            return vCount;
        }

        /// <summary>
        /// Returns the first card of the type other than pHighestCard, so it relies on
        /// highest-first order. pHighestCard must not be null.
        /// </summary>
        public static Card GetSecondHighestCard(SHEnums.CardType pCardType, List<Card> Cards, Card pHighestCard) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.CardKey != pHighestCard.CardKey && vTempCard.Type == (int)pCardType) {
                    return vTempCard;
                }
            }

            return null;
        }

        /// <summary>
        /// A card counts only when all three hold: OutOfPlay, played in First position and of the
        /// type. TimesSuitLead applies the same test with an int type, and HasSuitBeenLed answers
        /// whether this count would be above 0.
        /// </summary>
        public static int GetLeadCount(SHEnums.CardType pCardType, List<Card> Cards) {
            int vCount = 0;
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Status == (int)SHEnums.CardStatus.OutOfPlay && vTempCard.PlayedPosition == (int)SHEnums.Position.First
                    && vTempCard.Type == (int)pCardType) {
                    vCount += 1;
                }
            }

            return vCount;
        }



        /// <summary>
        /// Trump is excluded, so only non-trump cards that don't follow the led type count as
        /// played off-suit.
        /// </summary>
        public static bool HasPlayerPlayedNonTrump(int pPlayerNumber, List<Card> Cards, Card pCardLed) {
            // pCardLed.Type is read only after the first three conditions hold, so a null pCardLed
            // throws only once a qualifying card has been reached.
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Status == (int)SHEnums.CardStatus.OutOfPlay && vTempCard.PlayerNumber == pPlayerNumber && 
                    vTempCard.Type != (int)SHEnums.CardType.Trump && vTempCard.Type != pCardLed.Type) {               
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first card in list order whose Type is not Trump, or null if every card is
        /// trump or the list is empty.
        /// </summary>
        public static Card GetNonTrumpCard(List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Type != (int)SHEnums.CardType.Trump) {               
                    return vTempCard;
                }
            }

            return null;
        }

        /// <summary>
        /// Stops at the first card that was led in that type, rather than counting like
        /// GetLeadCount.
        /// </summary>
        public static bool HasSuitBeenLed(SHEnums.CardType pCardType, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Status == (int)SHEnums.CardStatus.OutOfPlay && vTempCard.PlayedPosition == (int)SHEnums.Position.First
                        && vTempCard.Type == (int)pCardType) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks from the end of the list and returns the last card of the type whose key is below
        /// pCardKey.
        /// </summary>
        public static Card GetNextHighestCard(SHEnums.CardType pCardType, List<Card> Cards, int pCardKey) {
            // Trace: type cards with keys [10, 12, 14] and pCardKey 13 check 14 first (not below
            // 13) and then return 12; with pCardKey 10 nothing qualifies and the result is null.
            for(int j = (Cards.Count - 1); j > -1; j--) {
                if(Cards[j].Type == (int)pCardType && Cards[j].CardKey < pCardKey) {
                    return Cards[j];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first card of the type whose key is greater than pCardKey.
        /// </summary>
        public static Card GetNextLowestCard(int pCardType, List<Card> Cards, int pCardKey) {
            // Trace: keys [10, 12, 14] with pCardKey 11 return 12, the first key above 11 in list
            // order; with pCardKey 14 the result is null.
            foreach(Card vTempCard in Cards) {
                if(vTempCard.CardKey > pCardKey && vTempCard.Type == pCardType) {
                    return vTempCard;
                }
            }

            return null;
        }

        /// <summary>
        /// Same rule as GetLeader, only the order of the two tests differs.
        /// </summary>
        public static Card GetCardLead(int pTrickNumber, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.TrickNumber == pTrickNumber && vTempCard.PlayedPosition == (int)SHEnums.Position.First) {
                    return vTempCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Same count as GetLeadCount, taking the type as a raw int.
        /// </summary>
        public static int TimesSuitLead(int pCardType, List<Card> Cards) {
            int vTimes = 0;
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Status == (int)SHEnums.CardStatus.OutOfPlay && vTempCard.PlayedPosition == (int)SHEnums.Position.First 
                     && vTempCard.Type  == pCardType) {
                    vTimes += 1;
                }
            }

            return vTimes;
        }

        public static int GetBuryPointValue(List<Card> Cards) {
            int vTotalBuryValue = 0;

            foreach(Card vTempCard in Cards) {
                // Trick number 7 is the one whose cards are totalled as buried.
                if(vTempCard.TrickNumber == 7) {
                    vTotalBuryValue += vTempCard.PointValue;
                }
            }
            return vTotalBuryValue;            
        }

        /// <summary>
        /// Totals PointValue over the cards held by player 6 in the given list, whatever their
        /// Status.
        /// </summary>
        public static int GetBlindPointValue(List<Card> Cards) {
            int vTotalBlindValue = 0;

            foreach(Card vTempCard in Cards) {
                // Player number 6 is the blind.
                if(vTempCard.PlayerNumber == (int)SHEnums.HandOwner.Player6) {
                    vTotalBlindValue += vTempCard.PointValue;
                }
            }
            return vTotalBlindValue;            
        }

        /// <summary>
        /// Builds a new list on each call, but it holds the deck's own Card objects, since Card is
        /// a reference type, so changing an entry changes the deck's card.
        /// </summary>
        public static List<Card> GetBlindCards() {
            List<Card> vBlindCards = new List<Card>();
            foreach(Card vTempCard in Deck.Cards) {
                if(vTempCard.PlayerNumber == (int)SHEnums.HandOwner.Player6) {
                    vBlindCards.Add(vTempCard);
                }
            }

            return vBlindCards;
        }

        /// <summary>
        /// Filters on Owner, not PlayerNumber, so the result can differ from GetCard by player.
        /// </summary>
        public static List<Card> GetOwnerCards(int pPlayerNumber) {
            // Returns a new list, possibly empty, of deck cards whose Owner equals pPlayerNumber.
            List<Card> vBlindCards = new List<Card>();
            foreach(Card vTempCard in Deck.Cards) {
                if(vTempCard.Owner == pPlayerNumber) {
                    vBlindCards.Add(vTempCard);
                }
            }

            return vBlindCards;
        }

        /// <summary>
        /// Selects on Status, not PlayerNumber, so the result can differ from GetBlindCards.
        /// </summary>
        public static List<Card> GetDiscardCards() {
            List<Card> vDiscardCards = new List<Card>();

            foreach(Card vTempCard in Deck.Cards) {
                // Blind status marks discards, the same status IsHighestCard skips.
                if(vTempCard.Status == (int)SHEnums.CardStatus.Blind) {
                    vDiscardCards.Add(vTempCard);
                }
            }
            return vDiscardCards;
        }

        /// <summary>
        /// Equals the point total of the cards GetDiscardCards would return.
        /// </summary>
        public static int GetDiscardPoints() {
            int vTotalDiscardValue = 0;

            foreach(Card vTempCard in Deck.Cards) {
                if(vTempCard.Status == (int)SHEnums.CardStatus.Blind) {
                    vTotalDiscardValue += vTempCard.PointValue;
                }
            }
            return vTotalDiscardValue;
        }

        /// <summary>
        /// Sums every card passed in with no filter; 0 for an empty list.
        /// </summary>
        public static int GetTrickPoints(List<Card> Cards) {
            int vTrickPoints = 0;

            foreach(Card vTempCard in Cards) {
                vTrickPoints += vTempCard.PointValue;
            }
            return vTrickPoints;
        }

        /// <summary>
        /// Adds up every card in the list, just as GetTrickPoints does; the caller decides which
        /// cards are passed in.
        /// </summary>
        public static int GetRemainingTrickPoints(List<Card> Cards) {
            int vTrickPoints = 0;

            foreach(Card vTempCard in Cards) {
                vTrickPoints += vTempCard.PointValue;
            }
            return vTrickPoints;
        }

        /// <summary>
        /// Returns the first card in list order that has one of the three ace keys, which need not
        /// be the highest.
        /// </summary>
        public static Card GetAce(List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if((vTempCard.CardKey == (int)SHEnums.Card.AH) || (vTempCard.CardKey == (int)SHEnums.Card.AX) 
                        || (vTempCard.CardKey == (int)SHEnums.Card.AS)) {
                    return vTempCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first card in list order that has one of the three ten keys.
        /// </summary>
        public static Card GetTen(List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
				if((vTempCard.CardKey == (int)SHEnums.Card.TH) || (vTempCard.CardKey == (int)SHEnums.Card.TX)
                        || (vTempCard.CardKey == (int)SHEnums.Card.TS)) {
                    return vTempCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts the same three ace keys as HowManyAces.
        /// </summary>
        public static int GetAcesCount(List<Card> Cards) {
            int vCount = 0;
            foreach(Card vTempCard in Cards) {
                if((vTempCard.CardKey == (int)SHEnums.Card.AH) || (vTempCard.CardKey == (int)SHEnums.Card.AX) 
                        || (vTempCard.CardKey == (int)SHEnums.Card.AS)) {
                    vCount += 1;
                }
            }
            return vCount;
        }

        /// <summary>
        /// Starts at 12, so only cards worth less than 12 can be chosen. Ties keep the earlier
        /// card, and null is returned if none qualifies.
        /// </summary>
        public static Card GetLowestPointValue(int pCardType, List<Card> Cards) {
            int vPointValue = 12;
            Card vTheCard = null;

            // Trace: values 11, 3, 3 of the type pick 11 (below 12), then the first 3; the second
            // 3 is not below 3, so the earlier card stays chosen.
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Type == pCardType) {
                    if(vTempCard.PointValue < vPointValue) {
                        vPointValue = vTempCard.PointValue;
                        vTheCard = vTempCard;
                    }
                }
            }

            return vTheCard;
        }

        /// <summary>
        /// Only types 1–3 are considered. Starting at -1 means any such card is picked; ties keep
        /// the first one.
        /// </summary>
        public static Card GetHighestSuit(List<Card> Cards) {
            int vPointValue = -1;
            Card vTheCard = null;

            // Trace: values 0, 11, 11 pick the 0 card (above -1), then the first 11; the second 11
            // does not replace it.
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Type == (int)SHEnums.CardType.Hearts || vTempCard.Type == (int)SHEnums.CardType.Suit || vTempCard.Type == (int)SHEnums.CardType.Spades) {
                    if(vTempCard.PointValue > vPointValue) {
                        vPointValue = vTempCard.PointValue;
                        vTheCard = vTempCard;
                    }
                }
            }

            return vTheCard;
        }

        /// <summary>
        /// Same as GetLowestPointValue but restricted to types 1–3, with the same 12 ceiling.
        /// </summary>
        public static Card GetLowestSuit(List<Card> Cards) {
            int vPointValue = 12;
            Card vTheCard = null;

            // A list with only cards worth 12 or more in these types returns null.
            foreach(Card vTempCard in Cards) {
                if(vTempCard.Type == (int)SHEnums.CardType.Hearts || vTempCard.Type == (int)SHEnums.CardType.Suit || vTempCard.Type == (int)SHEnums.CardType.Spades) {
                    if(vTempCard.PointValue < vPointValue) {
                        vPointValue = vTempCard.PointValue;
                        vTheCard = vTempCard;
                    }
                }
            }
            return vTheCard;
        }

        /// <summary>
        /// Returns the first card whose key differs from pCardKey; null for an empty list or when
        /// every card has that key.
        /// </summary>
        public static Card GetCardNotEqualThisCard(int pCardKey, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.CardKey != pCardKey) {
                    return vTempCard;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts at -1, so any card of the type is picked, even one worth 0; the highest
        /// PointValue wins, and ties keep the first. Trace: values 4, 10, 10 return the first 10.
        /// </summary>
        public static Card GetCalledAceSuitCard(int pCardType, List<Card> Cards) {
            int vPointValue = -1;
            Card vTheCard = null;

            foreach(Card vTempCard in Cards) {
                if(vTempCard.Type == pCardType) {
                    if(vTempCard.PointValue > vPointValue) {
                        vPointValue = vTempCard.PointValue;
                        vTheCard = vTempCard;
                    }
                }
            }

            return vTheCard;
        }

        public static Card GetCalledAceAce(Card pCalledAce, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                // Compares references rather than keys, so it finds only the same instance.
                if(vTempCard == pCalledAce) {
                    return vTempCard;
                }
            }

            return null;
        }

        /// <summary>
        /// Key form of the lookup; unlike the Card overload, a different instance with the same key
        /// is found.
        /// </summary>
        public static Card GetCalledAceAce(int pCardKey, List<Card> Cards) {
            foreach(Card vTempCard in Cards) {
                if(vTempCard.CardKey == pCardKey) {
                    return vTempCard;
                }
            }

            return null;
        }

        /// <summary>
        /// Both cards are dereferenced, so neither may be null.
        /// </summary>
        public static Card GetHighestPointValue(Card pCard1, Card pCard2) {
            // On equal point values the second card is returned.
            if(pCard1.PointValue > pCard2.PointValue) {
                return pCard1;
            }
            return pCard2;
        }

        public static Card GetLowestPointValue(Card pCard1, Card pCard2) {
            // On equal point values the first card is returned.
            if(pCard1.PointValue > pCard2.PointValue) {
                return pCard2;
            }
            return pCard1;
        }

        /// <summary>
        /// Reads Deck.ActiveCards, so the count reflects the deck's current state rather than any
        /// list a caller holds.
        /// </summary>
        public static int GetRemainingActiveTrump() {
            int vCount = 0;
            foreach(Card vTempCard in Deck.ActiveCards) {
                // Counts type-0 cards that have not yet been put in any trick.
                if(vTempCard.TrickNumber == 0 && vTempCard.Type == (int)SHEnums.CardType.Trump) {
                    vCount += 1;
                }
            }
            return vCount;
        }

        /// <summary>
        /// Scans all of Deck.Cards and returns true as soon as a card in that trick is neither
        /// trump nor of pCardType.
        /// </summary>
        public static bool HasNonSuitBeenPlayed(int pTrickNumber, int pCardType) {
            foreach(Card vTempCard in Deck.Cards) {
                if(vTempCard.TrickNumber == pTrickNumber && vTempCard.Type != (int)SHEnums.CardType.Trump && vTempCard.Type != pCardType) {
                    return true;
                }
            }
            return false;
        }

        public static Card GetTrickLeader(int pTrickNumber) {

            // Only the cards Deck.GetTrickCards returns for this trick are searched; null if none
            // of them was played First.
            foreach(Card vTempCard in Deck.GetTrickCards(pTrickNumber)) {
                if(vTempCard.PlayedPosition == (int)SHEnums.Position.First) {
                    return vTempCard;
                }
            }
            return null;
        }
        #endregion
    }
}
