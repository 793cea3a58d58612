/*
 * Picks the card that a computer-controlled player plays in a trick and announces it through the
 * CardPlayed event. The public PlayCard first fills the twelve ranked-card fields from the
 * player's hand, then dispatches on the trick number. Tricks 1 to 5 go through PlayTrick1, which
 * reads the lead card from Deck.Cards and hands off to a routine for the lead's card type:
 * following with Hearts, Spades, Suit or Trump, trumping in, or discarding. The helper routines
 * read the ranked-card fields, so they give meaningful answers only after PlayCard has refreshed
 * them for the current trick.
 */
using System;
using System.Linq;
using GameLogic;

namespace GameLogic
{
  public class PlayPartner
  {

    /// <summary>
    /// Subscribers receive the chosen card wrapped in a CardEventArgs; the private PlayCard
    /// overload raises this.
    /// </summary>
    public delegate void OnCardPlayed(object sender, CardEventArgs e);
    public event OnCardPlayed CardPlayed;


    /// <summary>
    /// Filled at the start of every PlayCard call with the First through Sixth ranks returned by
    /// GetCardByRank when the player is passed; any of them may be null, and the code tests
    /// HighCard1 and HighCard2 for that before use.
    /// </summary>
    Card HighCard1;
    Card HighCard2;
    Card HighCard3;
    Card HighCard4;
    Card HighCard5;
    Card HighCard6;
    /// <summary>
    /// Same six ranks, from the GetCardByRank overload without the player argument; HandHighCard1
    /// to HandHighCard4 are compared with chosen cards to keep or give up top trumps.
    /// </summary>
    Card HandHighCard1;
    Card HandHighCard2;
    Card HandHighCard3;
    Card HandHighCard4;
    Card HandHighCard5;
    Card HandHighCard6;

    /// <summary>
    /// Supplies the hand, the held cards and the per-type counts that every decision reads.
    /// </summary>
    private Player Player { get; set; }

    /// <summary>
    /// Carries PartnerMethod and ModeOfPlay, which switch whole branches between called-ace and
    /// external-partner play and between difficulty levels.
    /// </summary>
    private GameProperties GameProperties { get; set; }

    /// <summary>
    /// Both references are kept as given; nothing is computed until PlayCard is called.
    /// </summary>
    public PlayPartner(Player pPlayer, GameProperties pGameProperties)
    {
      this.Player = pPlayer;
      this.GameProperties = pGameProperties;
    }

    /// <summary>
    /// Produces exactly one CardPlayed notification per call, after the ranked-card fields have
    /// been refreshed for the hand as it stands now.
    /// </summary>
    public void PlayCard()
    {
      Card oCard = null;

      // These lookups must run before any helper below, because PlayTrump, PlayTrumpIn, PlayNoSuit
      // and PlayLowTrumpCard compare candidates against these fields; stale values from an earlier
      // trick would skew those comparisons.
      HighCard1 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.First, this.Player);
      HighCard2 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Second, this.Player);
      HighCard3 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Third, this.Player);
      HighCard4 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Fourth, this.Player);
      HighCard5 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Fifth, this.Player);
      HighCard6 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Sixth, this.Player);

      HandHighCard1 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.First);
      HandHighCard2 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Second);
      HandHighCard3 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Third);
      HandHighCard4 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Fourth);
      HandHighCard5 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Fifth);
      HandHighCard6 = this.Player.Hand.GetCardByRank((int)SHEnums.CardRank.Sixth);

      // Tricks 1 through 5 all share the same lead-driven logic in PlayTrick1; only the sixth
      // trick differs.
      if (this.Player.Hand.TrickNumber == 1)
      {
        oCard = PlayTrick1();
      }
      if (this.Player.Hand.TrickNumber == 2)
      {
        oCard = PlayTrick1();
      }
      if (this.Player.Hand.TrickNumber == 3)
      {
        oCard = PlayTrick1();
      }
      if (this.Player.Hand.TrickNumber == 4)
      {
        oCard = PlayTrick1();
      }
      if (this.Player.Hand.TrickNumber == 5)
      {
        oCard = PlayTrick1();
      }
      if (this.Player.Hand.TrickNumber == 6)
      {
        // On the sixth trick no choice is made: the first entry of Player.Cards is played.
        oCard = this.Player.Cards[0];
      }

      // The chosen card is passed to the private overload, which raises CardPlayed.
      PlayCard(oCard);
    }

    /// <summary>
    /// Follows the lead type when the player holds at least one card of it; otherwise trumps in
    /// when any trump is held, else discards through PlayNoSuit. Example: Spades led, SpadeCount 0
    /// and TrumpCount 2 skip the Spades branch and reach PlayTrumpIn.
    /// </summary>
    private Card PlayTrick1()
    {

      // The lead card of the current trick is looked up in Deck.Cards, the deck-wide record of
      // played cards, not in the player's own hand.
      Card oCardLeadRow = CardUtility.GetCardLead(this.Player.Hand.TrickNumber, Deck.Cards);

      if (oCardLeadRow.Type == (int)SHEnums.CardType.Hearts && this.Player.HeartCount > 0)
      {
        return PlayHearts();
      }
      else if (oCardLeadRow.Type == (int)SHEnums.CardType.Spades && this.Player.SpadeCount > 0)
      {
        return PlaySpades();
      }
      else if (oCardLeadRow.Type == (int)SHEnums.CardType.Suit && this.Player.SuitCount > 0)
      {
        return PlaySuit();
      }
      else if (oCardLeadRow.Type == (int)SHEnums.CardType.Trump && this.Player.TrumpCount > 0)
      {
        return PlayTrump(oCardLeadRow);
      }
      else
      {
        // Reached both when the lead type is absent from the hand and when the lead itself matched
        // no branch above.
        if (this.Player.TrumpCount > 0)
        {
          return PlayTrumpIn(oCardLeadRow);
        }
        else
        {
          return PlayNoSuit(oCardLeadRow);
        }
      }
    }

    /// <summary>
    /// Handles following a trump lead while holding trump. In these comparisons a smaller CardKey
    /// is treated as the stronger card, so heldCard.CardKey &lt; oTrickTopCard.CardKey means the
    /// held card would take the trick. The choice then depends on whether the player sits after the
    /// picker and whether the picker is currently winning.
    /// </summary>
    private Card PlayTrump(Card pCardLeadRow)
    {
      //Trump lead
      if (this.Player.TrumpCount == 1)
      {
        //play low trump
        return CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
      }

      // oTrickTopCard is the card currently winning this trick; every later test measures against
      // it.
      Card oTrickTopCard = this.Player.Hand.GetTrickOwner(this.Player.Hand.TrickNumber, pCardLeadRow.Type);

      // Special opening: a QS or QH led first on trick 1 by someone other than the picker, with
      // this player placed before the picker (negative relative position), is answered with the
      // next trump above it when one is held.
      if (oTrickTopCard.CardKey == (int)SHEnums.Card.QS || oTrickTopCard.CardKey == (int)SHEnums.Card.QH)
      {
        //The lead opens with one of these cards, dont play a high card but only when its the first trick
        if (oTrickTopCard.PlayedPosition == (int)SHEnums.Position.First && this.Player.Hand.TrickNumber == 1 && oTrickTopCard.PlayerNumber != this.Player.Hand.Picker && this.Player.Hand.GetRelativePositionPicker(this.Player.PlayerNumber) < 0)
        {
          Card oCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oTrickTopCard.CardKey);

          // A null result means no held trump beats the lead. In a called-ace game where the
          // picker is not the internal partner a low trump is given; otherwise the card matching
          // ExternalPartnerCardKey is looked up in the hand.
          if (oCard == null)
          {
            if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
            {
              return PlayLowTrumpCard();
            }
            else
            {
              return CardUtility.GetCard(this.Player.Hand.ExternalPartnerCardKey, this.Player.Cards);
            }
          }
          else
          {
            return oCard;
          } 
        }
      }

      // A positive relative position means the player plays after the picker in this trick.
      if (this.Player.Hand.GetRelativePositionPicker(this.Player.PlayerNumber) > 0)
      {
        if (this.Player.Hand.Picker == oTrickTopCard.PlayerNumber)
        {
          if (this.Player.Position == (int)SHEnums.Position.Dealer)
          {
            //As Last player in a trick, if the Picker is winning the play the Ace or 10 if possible 
            return this.Player.PlayAceTen();
          }
          else
          {
            // When the picker's winning card matches the player's top-ranked card (per
            // CheckEqualHandHighCard), points are added with PlayAceTen; when it matches
            // HandHighCard2, a low trump is given instead.
            if (this.Player.CheckEqualHandHighCard(oTrickTopCard) == true)
            {
              return this.Player.PlayAceTen();
            }
            else if (oTrickTopCard.CardKey == HandHighCard2.CardKey)
            {
              return PlayLowTrumpCard();
            }

            //Check if its very likely the trick will be won by the Picker
            Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);

            // When the player's best trump would beat the picker's card, it is still held back if
            // the two are neighbours by played rank (difference of 1 either way) or if it is AT or
            // TT; otherwise it is played. If it cannot beat the picker's card, a low trump goes.
            if (oHighestCard.CardKey < oTrickTopCard.CardKey)
            {
              if (Math.Abs(this.Player.Hand.CompareRankOfCards(oTrickTopCard, oHighestCard, SHEnums.RankCardType.Played)) == 1)
              {
                //The HighestCard is right next to the Top Trick card, so play the lowest card
                return PlayLowTrumpCard();
              }
              else
              {
                if(oHighestCard.CardKey == (int)SHEnums.Card.AT || oHighestCard.CardKey == (int)SHEnums.Card.TT)
                {
                  return PlayLowTrumpCard();
                }
                else
                {
                  return oHighestCard;
                }
                
              }

            }
            else
            {
              return PlayLowTrumpCard();              
            }

            
          }
        }
        else
        {
          //Trump card type is not with the Picker is winning

          //Only as last play in the Trick, execute this
          if (this.Player.Position == (int)SHEnums.Position.Dealer)
          {
            // Last in the trick with someone other than the picker winning: the cheapest trump
            // that beats the top card is played via Player.PlayCard with a High point value; if
            // none exists, control falls through to the checks below.
            Card oNextHighestCard;

            //Play the next Card higher then the highestCard. Hopefully the trick will be won
            oNextHighestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oTrickTopCard.CardKey);

            if (oNextHighestCard != null)
            {
              return this.Player.PlayCard(oNextHighestCard, SHEnums.PointValue.High, SHEnums.RankCardType.Played);
            }
          }

          //Execute in every position
          Card oHighestCard2;
          // In any position, the best trump is played if it beats the current winner; otherwise
          // PlayLowTrumpCard picks what to give up.
          oHighestCard2 = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);

          if (oHighestCard2.CardKey < oTrickTopCard.CardKey)
          {
            return oHighestCard2;
          }
          else
          {

            //Play the lowest card
            return PlayLowTrumpCard();
          }
        }
      }
      else
      {

        // Player is before the picker or is the picker. Holding the overall top trump
        // (HandHighCard1) means leading it out directly.
        Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);

        if (oHighestCard == HandHighCard1)
        {
          //If I have the Highest card, just play it
          return oHighestCard;
        }

        // The cheapest trump that beats the winner is the default answer; null means nothing in
        // hand beats it, so a low trump is given.
        Card oNextHighestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oTrickTopCard.CardKey);

        if (oNextHighestCard == null)
        {
          //Play the lowest card
          return PlayLowTrumpCard();
        }
        else
        {
          if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce)
          {
            return oNextHighestCard;
          }
          else
          {
            // Outside called-ace play, when the winning card's key is larger than
            // ExternalPartnerCardKey (so the external partner card would beat it) and the player
            // holds that card, it is played in place of the cheaper winner.
            if (oTrickTopCard.CardKey > this.Player.Hand.ExternalPartnerCardKey)
            {
              Card oCard = CardUtility.GetCard(this.Player.Hand.ExternalPartnerCardKey, this.Player.Cards);

              if (oCard == null)
              {
                return oNextHighestCard;
              }
              else
              {
                return oCard;
              }
            }
            else
            {
              return oNextHighestCard;
            }
          }

          

        }
      }
    }

    /// <summary>
    /// Handles the case where the lead type is not held but trump is. The positive-position branch
    /// (player after the picker) returns on every path the code can reach; the code after it covers
    /// a zero or negative relative position.
    /// </summary>
    private Card PlayTrumpIn(Card pCardLeadRow)
    {

      Card oTrickTopCard = this.Player.Hand.GetTrickOwner(this.Player.Hand.TrickNumber, pCardLeadRow.Type);

      if (this.Player.Hand.GetRelativePositionPicker(this.Player.PlayerNumber) > 0)
      {

        // The picker currently owns the trick. Last in the trick, the player simply adds a high
        // card through PlayHighSuit.
        if (oTrickTopCard.PlayerNumber == this.Player.Hand.Picker)
        {
          if (this.Player.Position == (int)SHEnums.Position.Dealer)
          {
            
            return PlayHighSuit();
          }

          if (oTrickTopCard.Type == (int)SHEnums.CardType.Trump)
          {
            // In Amateur or Professional mode this cooperative line runs only when the picker is
            // player 3; Beginner mode always uses it.
            if (this.GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||

              ((this.GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur || this.GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && this.Player.Hand.Picker == (int)SHEnums.HandOwner.Player3))
            {

              //In position three or four, if no Trump was lead yet and I have 2 Jacks, then play the highest Trump
              if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce && this.Player.Hand.TrumpLeadCount == 0)
              {
                if ((this.Player.TrumpCount == 2 && CardUtility.HowManyJacks(this.Player.Cards) == 2) ||
                  (this.Player.TrumpCount == 3 && CardUtility.HowManyJacks(this.Player.Cards) == 2 && CardUtility.HowManyQueens(this.Player.Cards) == 0))
                {
                  if (this.Player.Position == (int)SHEnums.Position.Third || this.Player.Position == (int)SHEnums.Position.Fourth)
                  {
                    //Play high trump to get the trick if possible
                    Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);

                    if (oHighestCard.CardKey < oTrickTopCard.CardKey)
                    {
                      return oHighestCard;
                    }
                  }
                }
              }

              // On the first lead of this suit, or when the picker already holds the top card
              // (HandHighCard1), a high card is added for the picker.
              if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) == 0)
              {
                return PlayHighSuit();
              }

              if (oTrickTopCard == HandHighCard1)
              {
                return PlayHighSuit();
              }

              // Otherwise a low card is chosen; if that is AT or TT it is swapped for
              // PlayLowTrumpCard so those cards are not given up here.
              Card oLowCard = PlayLowSuit(oTrickTopCard.CardKey);

              if (oLowCard.CardKey == (int)SHEnums.Card.AT || oLowCard.CardKey == (int)SHEnums.Card.TT)
              {
                return PlayLowTrumpCard();
              }

              // If the low card is a trump and the best trump beats the winner, the rank gap
              // decides: fewer than 3 places apart plays the low card, a wider gap plays the best
              // trump. Example: a gap of 4 plays oHighestCard.
              if (oLowCard.Type == (int)SHEnums.CardType.Trump)
              {
                Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);

                if (oHighestCard.CardKey < oTrickTopCard.CardKey)
                {

                  if (Math.Abs(this.Player.Hand.CompareRankOfCards(oHighestCard, oTrickTopCard, SHEnums.RankCardType.Played)) < 3)
                  {
                    return oLowCard;
                  }

                  return oHighestCard;
                }
              }

              return oLowCard;
            }
            else
            {
              return PlayHighSuit();
            }


          }
          else
          {
            // Picker winning with a non-trump. TimesSuitLead of 0 means this is the first time the
            // lead type has been led.
            if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) == 0)
            {
              // A winning card worth 11 points is taken to be an ace on the first lead of its
              // suit, so more points are added, though the ace may still be trumped.
              if (oTrickTopCard.PointValue == 11)
              {
                //Not a fail-safe
                return PlayHighSuit();
              }
              else
              {
                // On trick 5 the highest trump is played. Otherwise, when both HighCard1 and
                // HighCard2 exist, the second-ranked card is played; failing that, PlayLowBias
                // decides.
                if (this.Player.Hand.TrickNumber == 5)
                {
                  return CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                }

                if (HighCard1 != null && HighCard2 != null)
                {
                  return HighCard2;
                }

                //default case
                return this.Player.PlayLowBias(SHEnums.PlayType.Play);

              }
            }
            else if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) > 0)
            {

              // When the suit has been led before and opponents still hold trump, the best trump
              // goes; if the hand-wide Hand.TrumpCount (not the player's own count) is 1, the card
              // other than the best trump is chosen instead.
              if (this.Player.Hand.OpponentsHaveTrump(this.Player))
              {

                if (this.Player.Hand.TrumpCount == 1)
                {
                  return CardUtility.GetCardNotEqualThisCard(CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards).CardKey, this.Player.Cards);
                }

                return CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);                
              }

              // With no trump left among opponents, a picker card that matches the hand's top card
              // is trusted to win, so a high card is added; otherwise the player trumps with the
              // best trump.
              if (IsHighestCard(oTrickTopCard))
              {
                //Not a fail-safe
                return PlayHighSuit();
              }

              return CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards); 
            }
          }
        }
        else
        {
          //Picker isnt trickTopCardOwner

          if (oTrickTopCard.Type != (int)SHEnums.CardType.Trump)
          {
            // The picker is not winning and the winning card is not trump: last in the trick,
            // PlayAceTen adds points; earlier, PlayLowBias is used on the first lead of the suit
            // and PlayHighBias once it has been led before.
            if (this.Player.Position == (int)SHEnums.Position.Dealer)
            {
              return this.Player.PlayAceTen();
            }

            //default case
            if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) == 0)
            {
              return this.Player.PlayLowBias(SHEnums.PlayType.Play);
            }

            //default case
            return this.Player.PlayHighBias(SHEnums.PlayType.Play);
          }
          else
          {
            if (oTrickTopCard.Type == (int)SHEnums.CardType.Trump)
            {
              // The winning card is a trump: the cheapest trump that beats it is the starting
              // candidate, and the last player in the trick plays it at once.
              Card oNextHighestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oTrickTopCard.CardKey);


              if (oNextHighestCard != null)
              {
                if (this.Player.Position == (int)SHEnums.Position.Dealer)
                {
                  return oNextHighestCard;
                }

                // On trick 5, a second, stronger trump is used in place of the first only when one
                // exists and it does not match the hand's top card per CheckEqualHandHighCard.
                if (this.Player.Hand.TrickNumber == 5)
                {
                  Card oNextHighestCard2 = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oNextHighestCard.CardKey);

                  if (oNextHighestCard2 == null)
                  {
                    return oNextHighestCard;
                  }						
                  else
                  {
                    if (this.Player.CheckEqualHandHighCard(oNextHighestCard2))
                    {
                      return oNextHighestCard;
                    }
                    else
                    {
                      return oNextHighestCard2;
                    }
                  }
                }

                // When the cheapest beating trump is the external partner card, the next trump
                // above it is preferred, except when none exists, when it matches the hand's top
                // card or HandHighCard2, or when this is the suit's first lead; in those cases the
                // partner card is played.
                if (oNextHighestCard.CardKey == this.Player.Hand.ExternalPartnerCardKey)
                {
                  //The next highest card is the external partners card, so play the next highestCard in this case, if possible
                  Card oNextHighestCard2 = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oNextHighestCard.CardKey);

                  if (oNextHighestCard2 == null)
                  {
                    return oNextHighestCard;
                  }

                  if (HandHighCard1 != null && this.Player.CheckEqualHandHighCard(oNextHighestCard2))
                  {
                    return oNextHighestCard;
                  }

                  if (HandHighCard2 != null && HandHighCard2.CardKey == oNextHighestCard2.CardKey)
                  {
                    return oNextHighestCard;
                  }

                  if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) == 0)
                  {
                    return oNextHighestCard;
                  }
                  else
                  {
                    return oNextHighestCard2;
                  }
                }
                else
                {
                  return oNextHighestCard;
                }
              }

              // Nothing beats the winner on trick 5. If the best trump is the hand's top card, the
              // player's other card is weighed by points against it: with fewer points it is
              // played (or PlayLowTrumpCard when two trumps are held), otherwise the best trump
              // goes.
              if (this.Player.Hand.TrickNumber == 5)
              {
                if (CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards) == HandHighCard1)
                {
                  if (CardUtility.GetCardNotEqualThisCard(CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards).CardKey, this.Player.Cards).PointValue < CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards).PointValue)
                  {
                    if (this.Player.TrumpCount == 2)
                    {
                      return PlayLowTrumpCard();
                    }
                    else
                    {
                      return CardUtility.GetCardNotEqualThisCard(CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards).CardKey, this.Player.Cards);
                    }
                  }
                  else
                  {
                    return CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                  }
                }

                Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
                Card oOtherCard = CardUtility.GetCardNotEqualThisCard(oHighestCard.CardKey, this.Player.Cards);

                // Ranks are taken among Deck.ActiveCards that are not yet played; a difference of
                // -1 means the two held cards are neighbours, so the one with fewer points is
                // played. Example: highest worth 2 and other worth 10 plays the highest; equal
                // points play the other card.
                int iTrumpRankOfHighest = this.Player.Hand.GetRankOfCard(oHighestCard, Deck.ActiveCards, SHEnums.RankCardType.NotYetPlayed);

                int iTrumpRankOfOther = this.Player.Hand.GetRankOfCard(oOtherCard, Deck.ActiveCards, SHEnums.RankCardType.NotYetPlayed);

                if ((iTrumpRankOfHighest - iTrumpRankOfOther) == -1)
                {
                  //Play the card with the lower points
                  if (oHighestCard.PointValue < oOtherCard.PointValue)
                  {
                    return oHighestCard;
                  }
                  else
                  {
                    return oOtherCard;
                  }
                }
              }

              // The fallback gives up a low card, swapping an AT or TT for PlayLowTrumpCard.
              Card oLowCard = PlayLowSuit(oTrickTopCard.CardKey);

              if (oLowCard.CardKey == (int)SHEnums.Card.AT || oLowCard.CardKey == (int)SHEnums.Card.TT)
              {
                return PlayLowTrumpCard();
              }
              return oLowCard;
            }
          }
        }
      }

      //Picker isnt following next

      if (oTrickTopCard.Type != (int)SHEnums.CardType.Trump)
      {
        if (this.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.CalledAce)
        {
          Card oExternalPartnerCard = CardUtility.GetCard(this.Player.Hand.ExternalPartnerCardKey, this.Player.Cards);

          if (oExternalPartnerCard != null)
          {
            return oExternalPartnerCard;
          }
        }

        // Same difficulty gate as above. When the suit has been led before, fourth position adds
        // PlayAceTen; any other position trumps with the best trump. Otherwise the lowest trump is
        // used.
        if (this.GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Beginner ||
          ((this.GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Amateur || this.GameProperties.ModeOfPlay == (int)SHEnums.ModeOfPlay.Professional) && this.Player.Hand.Picker == (int)SHEnums.HandOwner.Player3))
        {

          if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards) > 0)
          {

            if (this.Player.Position == (int)SHEnums.Position.Fourth)
            {
              //Since someone else already played the same suit, best chance to win now, play Ace or Ten in 4th position
              return this.Player.PlayAceTen();
            }
            else
            {
              return CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);
            }


          }
        }

        return CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);
      }
      else if (oTrickTopCard.Type == (int)SHEnums.CardType.Trump)
      {
        // With a trump winning, the cheapest beating trump is played, unless its key is larger
        // than ExternalPartnerCardKey and the partner card is held, in which case the partner card
        // goes.
        Card oNextHighestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oTrickTopCard.CardKey);

        if (oNextHighestCard != null)
        {
          if (oNextHighestCard.CardKey > this.Player.Hand.ExternalPartnerCardKey)
          {
            //If the external Partner card is within the higher Trump cards, then play the external Partner card
            Card oExternalPartnerCard = CardUtility.GetCard(this.Player.Hand.ExternalPartnerCardKey, this.Player.Cards);

            if (oExternalPartnerCard != null)
            {
              return oExternalPartnerCard;
            }
            else
            {
              return oNextHighestCard;
            }
          }
          else
          {
            return oNextHighestCard;
          }
        }
      }

      // No beating trump: a low card is given, again keeping AT and TT back through
      // PlayLowTrumpCard.
      Card oLowCard2 = PlayLowSuit(oTrickTopCard.CardKey);

      if (oLowCard2.CardKey == (int)SHEnums.Card.AT || oLowCard2.CardKey == (int)SHEnums.Card.TT)
      {
        return PlayLowTrumpCard();
      }

      return oLowCard2;

    }

    /// <summary>
    /// Follows a Hearts lead while holding hearts. A lone heart is forced. In a called-ace game
    /// where Hearts is the called type and the picker is not the internal partner, the called ace
    /// is played if held.
    /// </summary>
    private Card PlayHearts()
    {
      //Hearts lead
      if (this.Player.HeartCount == 1)
      {
        //play heart As or Ten
        return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
      }

      if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce)
      {
        if (this.Player.Hand.CalledAceType == (int)SHEnums.CardType.Hearts)
        {
          if (this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
          {
            Card oCalledAceCard = CardUtility.GetCalledAceAce(this.Player.Hand.CalledAce, this.Player.Cards);

            if (oCalledAceCard != null)
            {
              return oCalledAceCard;
            }
          }
        }
      }

      //Returns the relative position from the Picker to the current Player,  means > -1 Player follows after Picker
      int iRelativePositionPicker = this.Player.Hand.GetRelativePositionPicker(this.Player.PlayerNumber);

      // The current trick winner is looked up with Hearts as the lead type; its Type tells whether
      // someone has trumped in.
      Card oTrickTopCard = this.Player.Hand.GetTrickOwner(this.Player.Hand.TrickNumber, (int)SHEnums.CardType.Hearts);

      if (iRelativePositionPicker > 0)
      {
        //Player is following AFTER the Picker was leading, Player is behind picker
        if (oTrickTopCard.Type == (int)SHEnums.CardType.Trump)
        {
          // The picker has trumped and is winning: the last player adds the best heart. Earlier
          // players add the best heart too, unless HasNonSuitBeenPlayed reports that a non-heart
          // has already fallen in this trick, in which case the lowest heart goes.
          if (oTrickTopCard.PlayerNumber == this.Player.Hand.Picker)
          {
            //Picker is leading
            if (this.Player.Position == (int)SHEnums.Position.Dealer)
            {
              //Player is in Position 5 (at the end)
              return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            }

            if (CardUtility.HasNonSuitBeenPlayed(this.Player.Hand.TrickNumber, (int)SHEnums.CardType.Hearts))
            {
              return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            }
            else
            {
              return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);
            }
          }
          else
          {
            //Player is not trickowner but also not the picker
            return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
          }
        }
        else
        {

          // No trump has been played: the last player overtakes with the best heart when it beats
          // the winner, judged by the smaller-key rule.
          if (this.Player.Position == (int)SHEnums.Position.Dealer)
          {
            //Player is in Position 5 (at the end)
            Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);

            if (oHighestCard.CardKey < oTrickTopCard.CardKey)
            {
              return oHighestCard;
            }
          }

          Card oHighestCard2 = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);

          // A best heart worth 11 points is played once more than one trump lead has happened
          // (Hand.TrumpLeadCount > 1).
          if (oHighestCard2.PointValue == 11 && this.Player.Hand.TrumpLeadCount > 1)
          {
            return oHighestCard2;
          }

          // While opponents still hold trump and the hand count of trump is above zero, the lowest
          // heart is given; otherwise the best heart is played.
          if (this.Player.Hand.OpponentsHaveTrump(this.Player) && this.Player.Hand.TrumpCount > 0)
          {
            return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
          }
          else
          {
            return oHighestCard2;
          }
        }
      }
      else
      {
        //Picker is not leading and does not follow after player
        if (this.Player.Hand.TrickNumber == 5 || this.Player.Hand.Partner == 0)
        {
          //we are the Picker partner, lets place a card in favour, Points 11
          Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Hearts, this.Player.Cards);

          if (oHighestCard.PointValue == 11)
          {
            return oHighestCard;
          }
        }

        return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, this.Player.Cards);
      }
    }

    /// <summary>
    /// Runs the same decision sequence as PlayHearts with Spades as the card type, including the
    /// called-ace check and the position branches.
    /// </summary>
    private Card PlaySpades()
    {
      //Spades lead
      if (this.Player.SpadeCount == 1)
      {
        //Play Spade As or Ten
        return CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
      }

      if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce)
      {
        if (this.Player.Hand.CalledAceType == (int)SHEnums.CardType.Spades)
        {
          if (this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
          {
            Card oCalledAceCard = CardUtility.GetCalledAceAce(this.Player.Hand.CalledAce, this.Player.Cards);

            if (oCalledAceCard != null)
            {
              return oCalledAceCard;
            }
          }
        }
      }

      //Returns the relative position from the Picker to the current Player,  means > -1 Player follows after Picker
      int iRelativePositionPicker = this.Player.Hand.GetRelativePositionPicker(this.Player.PlayerNumber);

      // The winner is looked up with Spades as the lead type, so trumping and overtaking are
      // judged against the Spades trick.
      Card oTrickTopCard = this.Player.Hand.GetTrickOwner(this.Player.Hand.TrickNumber, (int)SHEnums.CardType.Spades);

      if (iRelativePositionPicker > 0)
      {
        //Player is following AFTER the Picker was leading, Player is behind picker
        if (oTrickTopCard.Type == (int)SHEnums.CardType.Trump)
        {
          if (oTrickTopCard.PlayerNumber == this.Player.Hand.Picker)
          {
            //Picker is leading
            if (this.Player.Position == (int)SHEnums.Position.Dealer)
            {
              //Player is in Position 5 (at the end)
              return CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
            }

            // HasNonSuitBeenPlayed is queried for Spades; a true result lowers the card given to
            // the winning picker.
            if (CardUtility.HasNonSuitBeenPlayed(this.Player.Hand.TrickNumber, (int)SHEnums.CardType.Spades))
            {
              return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
            }
            else
            {          
              return CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);
            }
          }
          else
          {
            //Player is not trickowner but also not the picker
            return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
          }
        }
        else
        {
          if (this.Player.Position == (int)SHEnums.Position.Dealer)
          {
            //Player is in Position 5 (at the end)
            Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);

            if (oHighestCard.CardKey < oTrickTopCard.CardKey)
            {
              return oHighestCard;
            }
          }

          Card oHighestCard2 = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);

          if (oHighestCard2.PointValue == 11 && this.Player.Hand.TrumpLeadCount > 1)
          {
            return oHighestCard2;
          }

          if (this.Player.Hand.OpponentsHaveTrump(this.Player) && this.Player.Hand.TrumpCount > 0)
          {
            return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
          }
          else
          {
            return oHighestCard2;
          }
        }
      }
      else
      {
        //Picker is not leading and does not follow after player
        if (this.Player.Hand.TrickNumber == 5 || this.Player.Hand.Partner == 0)
        {
          //we are the Picker partner, lets place a card in favour, Points 11
          Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Spades, this.Player.Cards);

          if (oHighestCard.PointValue == 11)
          {
            return oHighestCard;
          }
        }

        return CardUtility.GetLowestCard(SHEnums.CardType.Spades, this.Player.Cards);
      }
    }

    /// <summary>
    /// Runs the same decision sequence as PlayHearts with Suit as the card type.
    /// </summary>
    private Card PlaySuit()
    {
      //Suit lead
      if (this.Player.SuitCount == 1)
      {
        //Play Suit As or Ten
        return CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
      }

      if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce)
      {
        if (this.Player.Hand.CalledAceType == (int)SHEnums.CardType.Suit)
        {
          if (this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
          {
            Card oCalledAceCard = CardUtility.GetCalledAceAce(this.Player.Hand.CalledAce, this.Player.Cards);

            if (oCalledAceCard != null)
            {
              return oCalledAceCard;
            }
          }
        }
      }

      //Returns the relative position from the Picker to the current Player,  means > -1 Player follows after Picker
      int iRelativePositionPicker = this.Player.Hand.GetRelativePositionPicker(this.Player.PlayerNumber);

      // The winner is looked up with Suit as the lead type.
      Card oTrickTopCard = this.Player.Hand.GetTrickOwner(this.Player.Hand.TrickNumber, (int)SHEnums.CardType.Suit);

      if (iRelativePositionPicker > 0)
      {
        //Player is following AFTER the Picker was leading, Player is behind picker
        if (oTrickTopCard.Type == (int)SHEnums.CardType.Trump)
        {
          if (oTrickTopCard.PlayerNumber == this.Player.Hand.Picker)
          {
            //Picker is leading
            if (this.Player.Position == (int)SHEnums.Position.Dealer)
            {
              //Player is in Position 5 (at the end)
              return CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
            }

            if (CardUtility.HasNonSuitBeenPlayed(this.Player.Hand.TrickNumber, (int)SHEnums.CardType.Suit))
            {
              return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
            }
            else
            {
              return CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);
            }
          }
          else
          {
            //Player is not trickowner but also not the picker
            return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
          }
        }
        else
        {
          if (this.Player.Position == (int)SHEnums.Position.Dealer)
          {
            //Player is in Position 5 (at the end)
            Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);

            if (oHighestCard.CardKey < oTrickTopCard.CardKey)
            {
              return oHighestCard;
            }
          }

          Card oHighestCard2 = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);

          // Both the 11-point value and more than one trump lead are required before the best Suit
          // card is played unconditionally.
          if (oHighestCard2.PointValue == 11 && this.Player.Hand.TrumpLeadCount > 1)
          {
            return oHighestCard2;
          }

          if (this.Player.Hand.OpponentsHaveTrump(this.Player) && this.Player.Hand.TrumpCount > 0)
          {
            return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
          }
          else
          {
            return oHighestCard2;
          }
        }
      }
      else
      {
        //Picker is not leading and does not follow after player
        if (this.Player.Hand.TrickNumber == 5 || this.Player.Hand.Partner == 0)
        {
          //we are the Picker partner, lets place a card in favour, Points 11
          Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Suit, this.Player.Cards);

          if (oHighestCard.PointValue == 11)
          {
            return oHighestCard;
          }
        }

        return CardUtility.GetLowestCard(SHEnums.CardType.Suit, this.Player.Cards);
      }
    }

    /// <summary>
    /// Discards when the player holds neither the lead type nor trump, so only the choice between a
    /// high and a low card remains. PlayHighSuit and PlayLowSuit route that choice through the
    /// called-ace variants when they apply.
    /// </summary>
    private Card PlayNoSuit(Card pCardLeadRow)
    {

      Card oTrickTopCard = this.Player.Hand.GetTrickOwner(this.Player.Hand.TrickNumber, pCardLeadRow.Type);

      if (this.Player.Hand.GetRelativePositionPicker(this.Player.PlayerNumber) > 0)
      {
        //Picker is leading
        if (oTrickTopCard.PlayerNumber == this.Player.Hand.Picker)
        {
          // With the picker winning, a high card is added when the player is last or the picker's
          // card matches the hand's top card, and also when no opponent holds trump and
          // IsHighestCard confirms the winner.
          if (this.Player.Position == (int)SHEnums.Position.Dealer || this.Player.CheckEqualHandHighCard(oTrickTopCard))
          {
            return PlayHighSuit();
          }


          if (this.Player.Hand.OpponentsHaveTrump(this.Player) == false && IsHighestCard(oTrickTopCard))
          {	//trickownerPlayer has the highest card and there is no Trump anymore
            return PlayHighSuit();
          }
          else
          {
            return PlayLowSuit(oTrickTopCard.CardKey);
          }
        }
        else
        {
          return PlayLowSuit(oTrickTopCard.CardKey);
        }
      }
      else
      {

        // On trick 5, a winning card that matches the hand's top card gets a low discard.
        if (this.Player.Hand.TrickNumber == 5)
        {
          if (HandHighCard1 != null && this.Player.CheckEqualHandHighCard(oTrickTopCard))
          {
            //Play Lowestcard
            return PlayLowSuit(oTrickTopCard.CardKey);
          }

          if (CardUtility.GetTrickPoints(Deck.GetTrickCards(5)) > 9 && HandHighCard1 != null && this.Player.CheckEqualHandHighCard(oTrickTopCard))
          {
            return PlayHighSuit();
          }
        }

        // With HandHighCard1 present, a winner matching the top card still gets a low card;
        // otherwise a high card is added only when the picker has played a non-trump to this
        // trick's lead and sits in Dealer position.
        if (HandHighCard1 != null)
        {
          if (this.Player.CheckEqualHandHighCard(oTrickTopCard))
          {	//Play Lowestcard
            return PlayLowSuit(oTrickTopCard.CardKey);
          }

          if (CardUtility.HasPlayerPlayedNonTrump(this.Player.Hand.Picker, Deck.Cards, CardUtility.GetCardLead(this.Player.Hand.TrickNumber, Deck.Cards)) == true)
          {
            // PlayerList is indexed with Picker - 1, so picker numbers are counted from 1.
            if (Players.PlayerList[this.Player.Hand.Picker - 1].Position == (int)SHEnums.Position.Dealer)
            {
              return PlayHighSuit();
            }
            else
            {
              return PlayLowSuit(oTrickTopCard.CardKey);
            }
          }
          else
          {
            return PlayLowSuit(oTrickTopCard.CardKey);
          }
        }
        else
        {
          return PlayLowSuit(oTrickTopCard.CardKey);
        }
      }
    }

    /// <summary>
    /// Gives up the lowest trump unless it is AT or TT, which are kept back when the hand offers
    /// another choice. With one trump there is none, so it is played regardless.
    /// </summary>
    private Card PlayLowTrumpCard()
    {

      Card oLowCard = CardUtility.GetLowestCard(SHEnums.CardType.Trump, this.Player.Cards);

      if (oLowCard.CardKey != (int)SHEnums.Card.AT && oLowCard.CardKey != (int)SHEnums.Card.TT)
      {
        return oLowCard;
      }

      if (this.Player.TrumpCount == 1)
      {
        return oLowCard;
      }

      if (this.Player.TrumpCount == 2)
      {
        // With two trumps that are neighbours in not-yet-played rank, the one with fewer points is
        // played; equal points play the highest.
        Card oHighestCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, this.Player.Cards);

        if (Math.Abs(this.Player.Hand.CompareRankOfCards(oHighestCard, oLowCard, SHEnums.RankCardType.NotYetPlayed)) == 1)
        {
          if (oHighestCard.PointValue > oLowCard.PointValue)
          {
            return oLowCard;
          }
          else
          {
            return oHighestCard;
          }
          
        }
        else
        {
          // With a gap between them, the low card is played when the highest is HandHighCard1 or
          // HandHighCard2; otherwise the highest is played to keep the AT or TT.
          if (oHighestCard == HandHighCard1 || oHighestCard == HandHighCard2)
          {
            return oLowCard;
          }


          if (Math.Abs(this.Player.Hand.CompareRankOfCards(oHighestCard, oLowCard, SHEnums.RankCardType.NotYetPlayed)) > 1)
          {	//high card is far away from low card
            if (oLowCard.CardKey == (int)SHEnums.Card.AT || oLowCard.CardKey == (int)SHEnums.Card.TT)
            {
              //Dont lose the high points well in advance
              return oHighestCard;
            }
            else
            {
              return oLowCard;
            }
          }
          else
          {
            return oHighestCard;
          }
        }
      }


      //Equal to the default case
      Card oMyHighestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oLowCard.CardKey);

      if (oMyHighestCard.CardKey == (int)SHEnums.Card.AT)
      {
        //Dont play empty, not a perfect test, just a protection to not play the empty first
        oMyHighestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oMyHighestCard.CardKey);
      }

      // If the candidate is one of the four top-ranked hand cards, the lowest trump is played to
      // keep the strong ones.
      if (oMyHighestCard == HandHighCard1 || oMyHighestCard == HandHighCard2 || oMyHighestCard == HandHighCard3 || oMyHighestCard == HandHighCard4)
      {
        //Play the outstanding low card and safe the trump engine for myself
        return oLowCard;
      }

      // When the next trump above the candidate among Deck.ActiveCards is the same card the player
      // holds next, that higher card is played; otherwise the candidate goes.
      Card oNextHighestCard2 = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Deck.ActiveCards, oMyHighestCard.CardKey);
      Card oNextHighestCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, this.Player.Cards, oMyHighestCard.CardKey);

      if (oNextHighestCard2 == oNextHighestCard && oNextHighestCard != null)
      {
        return oNextHighestCard;
      }

      return oMyHighestCard;

    }

    /// <summary>
    /// In a called-ace game whose called ace has not been played, a picker without the internal
    /// partner routes through PlayHighSuitCA; every other case uses Player.PlayHighSuit.
    /// </summary>
    private Card PlayHighSuit()
    {
      if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.Player.Hand.CalledAceBeenPlayed == false)
      {
        if (this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
        {
          return this.Player.PlayHighSuitCA(SHEnums.PlayType.Play);
        }
        else
        {
          return this.Player.PlayHighSuit();
        }
      }
      else
      {
        return this.Player.PlayHighSuit();
      }
    }

    /// <summary>
    /// Same routing as PlayHighSuit; pCardKey reaches only the called-ace variant, and the plain
    /// PlayLowSuit ignores the winning card.
    /// </summary>
    private Card PlayLowSuit(int pCardKey)
    {
      if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && this.Player.Hand.CalledAceBeenPlayed == false)
      {
        if (this.Player.Hand.Picker != this.Player.Hand.InternalPartner)
        {
          return this.Player.PlayLowSuitCA(SHEnums.PlayType.Play, pCardKey);
        }
        else
        {
          return this.Player.PlayLowSuit();
        }
      }
      else
      {
        return this.Player.PlayLowSuit();
      }
    }

    /// <summary>
    /// Returns exactly the result of CheckEqualHandHighCard for the given card.
    /// </summary>
    private bool IsHighestCard(Card oCard)
    {
      if (this.Player.CheckEqualHandHighCard(oCard))
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Raises CardPlayed synchronously with the chosen card; the null check keeps a call with no
    /// subscribers from throwing, in which case the card is chosen but nobody is notified.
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
