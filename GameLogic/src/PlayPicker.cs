/*
 * Chooses one card for the player to play into the current trick and hands it to listeners through
 * the CardPlayed event. The public PlayCard() first records the player's top five ranked cards
 * from two rankings into ten fields. It then picks a routine by Hand.TrickNumber: tricks 1 to 5
 * all go through the same lead-type dispatch, and trick 6 simply takes the first card held. That
 * dispatch sends play to a follow-suit routine for Hearts, Spades, Suit or Trump, to PlayTrumpIn
 * when the player cannot follow but holds trump, or to PlayNoSuit otherwise. The deeper helpers
 * read the ten rank fields as shared state, so they depend on PlayCard() having refreshed them at
 * the start of the same call.
 */
using System;

namespace GameLogic
{
	/// <summary>
	/// One instance decides for one Player under one GameProperties. Beyond those two references,
	/// it keeps only the rank snapshot fields between calls, and PlayCard() overwrites them every
	/// time.
	/// </summary>
	public class PlayPicker
	{
		private Player Player { get; set; }

		private GameProperties GameProperties { get; set; }

		/// <summary>
		/// Stores both references without checking them. A null player or properties object
		/// surfaces only later, as a NullReferenceException inside PlayCard().
		/// </summary>
		public PlayPicker (Player pPlayer, GameProperties pGameProperties)
		{
			this.Player = pPlayer;
			this.GameProperties = pGameProperties;
		}

		/// <summary>
		/// HighCard1 to HighCard5 come from Hand.GetCardByRank(n, Player), and HandHighCard1 to
		/// HandHighCard5 come from Hand.GetCardByRankPicker(n). The logic below compares them
		/// pairwise, for example HighCard1 == HandHighCard1, and tests them against null. Any of
		/// them can therefore be absent, and a match between the two lists drives many choices.
		/// </summary>
		private Card HighCard1;
		private Card HighCard2;
		private Card HighCard3;
		private Card HighCard4;
		private Card HighCard5;
		private Card HandHighCard1;
		private Card HandHighCard2;
		private Card HandHighCard3;
		private Card HandHighCard4;
		private Card HandHighCard5;

		/// <summary>
		/// Signature of the CardPlayed event. The sender is this PlayPicker and the CardEventArgs
		/// carry the chosen card.
		/// </summary>
		public delegate void OnCardPlayed(object sender, CardEventArgs e);

		/// <summary>
		/// Raised once at the end of each PlayCard() call. If nothing is subscribed, the chosen
		/// card goes nowhere.
		/// </summary>
		public event OnCardPlayed CardPlayed;

		/// <summary>
		/// THIS IS THE MAIN ROUTINE. HERE TO DETERMINE HAND AND STRATEGY
		/// </summary>
		public void  PlayCard()
		{
			// Stays null when TrickNumber is outside 1 to 6. In that case the event is raised with
			// a null card.
			Card lCard = null;

			// The snapshot must come before the trick routines run, because PlayTrump,
			// PlayTrumpIn, DetermineTakeOnEnd and CheckForPartnerWithTrump read these fields and
			// never recompute them. Their values reflect the hand as it is at this call.
			HighCard1 = Player.Hand.GetCardByRank(1, Player);
			HighCard2 = Player.Hand.GetCardByRank(2, Player);
			HighCard3 = Player.Hand.GetCardByRank(3, Player);
			HighCard4 = Player.Hand.GetCardByRank(4, Player);
			HighCard5 = Player.Hand.GetCardByRank(5, Player);
			HandHighCard1 = Player.Hand.GetCardByRankPicker(1);
			HandHighCard2 = Player.Hand.GetCardByRankPicker(2);
			HandHighCard3 = Player.Hand.GetCardByRankPicker(3);
			HandHighCard4 = Player.Hand.GetCardByRankPicker(4);
			HandHighCard5 = Player.Hand.GetCardByRankPicker(5);

			// Plain if statements rather than else-if. Only one branch matches, because none of
			// the trick routines changes TrickNumber.
			if (Player.Hand.TrickNumber == 1) {
				lCard = PlayTrick1();
			}
			if (Player.Hand.TrickNumber == 2) {
				lCard = PlayTrick2();
			}
			if (Player.Hand.TrickNumber == 3) {
				lCard = PlayTrick3();
			}
			if (Player.Hand.TrickNumber == 4) {
				lCard = PlayTrick4();
			}
			if (Player.Hand.TrickNumber == 5) {
				lCard = PlayTrick5();
			}
			if (Player.Hand.TrickNumber == 6) {
				// The sixth trick takes Player.Cards[0] directly, with no strategy applied.
				lCard = Player.Cards[0];
			}

			// Passes the choice to the private overload, which raises CardPlayed. The card is only
			// announced here; nothing in this class removes it from the hand.
			PlayCard(lCard);
		}

		/// <summary>
		/// Plays trick1.
		/// </summary>
		/// <returns>The trick1.</returns>
		private Card PlayTrick1() {

			// Get the card lead in the current trick
			Card lCardLead = CardUtility.GetCardLead(Player.Hand.TrickNumber, Deck.Cards);

			// if suit is hearts and there are hearts in the hand
			if (lCardLead.Type == SHEnums.CardType.Hearts.GetHashCode() && Player.HeartCount > 0) {
				// The order matters. Following the led type is tried first for Hearts, Spades,
				// Suit and Trump, each only when the player holds that type. Lead types compare as
				// ints through enum GetHashCode, which for these enums yields the underlying
				// value. Example: Hearts led with HeartCount 0 and TrumpCount 2 skips every follow
				// branch and reaches PlayTrumpIn.
				return PlayHearts();
			}
			// if suit is spades and there are spades in the hand
			else if (lCardLead.Type == SHEnums.CardType.Spades.GetHashCode() && Player.SpadeCount > 0) {
				return PlaySpades();
			}
			// if suit is suit and there is suit in the hand
			else if (lCardLead.Type == SHEnums.CardType.Suit.GetHashCode() && Player.SuitCount > 0) {
				return PlaySuit();
			}
			// if suit is trump
			else if (lCardLead.Type == SHEnums.CardType.Trump.GetHashCode() && Player.TrumpCount > 0) {

				return PlayTrump(lCardLead);
			}
			// if suit is no suit there is trump in hand and my position is picker
			else if (Player.TrumpCount > 0) {
				// Reached only when the player cannot follow the lead. A trump lead with trump in
				// hand was already taken by the branch above, so here the lead is something other
				// than trump and the player holds trump.
				return PlayTrumpIn(lCardLead);
			}
			// if suit is no suit and player does not have trump
			else {
				// No card of the led type and no trump, so the player can only discard.
				return PlayNoSuit(lCardLead);
			}
		}

		/// <summary>
		/// Plays trick2.
		/// </summary>
		/// <returns>The trick2.</returns>
		private Card PlayTrick2() {
			// Tricks 2 to 5 reuse the trick-1 dispatch. Any difference between tricks comes from
			// the helpers reading Hand.TrickNumber themselves.
			return PlayTrick1();
		}

		/// <summary>
		/// Plays trick3.
		/// </summary>
		/// <returns>The trick3.</returns>
		private Card PlayTrick3() {
			return PlayTrick1();
		}

		/// <summary>
		/// Plays trick4.
		/// </summary>
		/// <returns>The trick4.</returns>
		private Card PlayTrick4() {
			return PlayTrick1();
		}

		/// <summary>
		/// Plays trick5.
		/// </summary>
		/// <returns>The trick5.</returns>
		private Card PlayTrick5() {
			return PlayTrick1();
		}

		/// <summary>
		/// Plays trick6.
		/// </summary>
		/// <returns>The trick6.</returns>
		private Card PlayTrick6() {
			return Player.Cards[0];
		}

		/// <summary>
		/// Plays the trump. This method is only if the lead is trump
		/// </summary>
		/// <returns>The trump.</returns>
		/// <param name="pCardLeadRow">P card lead row.</param>
		private Card PlayTrump(Card pCardLeadRow) {

			// With a single trump the player is forced to follow with it, and GetHighestCard of
			// trump returns that card.
			if (Player.TrumpCount == 1) {
				return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
			}

			// lHighCard is the card currently winning the trick under the led type. Later it is
			// tested for owner and strength; a smaller CardKey counts as stronger, so
			// lCard.CardKey < lHighCard.CardKey means lCard would take over.
			Card lHighCard = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);

			// Narrow special case: trump was led, the current winner is not HandHighCard2, and the
			// partner method is not CalledAce. It also needs this to be the first trump lead, the
			// player sitting third, Cards[0] and Cards[1] being HandHighCard1 and HandHighCard3,
			// an even HandNumber, and fewer than 10 points in the trick. When all of these hold,
			// the player plays Cards[1], which is HandHighCard3.
			if (CardUtility.GetCardLead (Player.Hand.TrickNumber, Deck.Cards).Type == SHEnums.CardType.Trump.GetHashCode () 
				&& HandHighCard2 != lHighCard && GameProperties.PartnerMethod != SHEnums.PartnerMethod.CalledAce.GetHashCode () 
				&& Player.Hand.TrumpLeadCount == 1 && Player.Position == SHEnums.Position.Third.GetHashCode ()
				&& Player.Cards[0] == HandHighCard1 && Player.Cards[1] == HandHighCard3 && Convert.ToDecimal(GameProperties.HandNumber) % 2 == 0 
				&& CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) < 10) {
				return Player.Cards[1];
			}

			// Players.PlayerList is indexed with PlayerNumber - 1, so player numbers are 1-based.
			// This block runs when the current winner belongs to the player's own side.
			if (!Player.Hand.IsOpponent (Players.PlayerList [lHighCard.PlayerNumber - 1])) {

				// The player sits fourth and the own side is already winning, so nobody can play
				// after; the choice goes to Player.PlayAceTen.
				if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
					return Player.PlayAceTen ();
				}

				// When Hand.OpponentsHaveTrump reports false, the own side's card stays the
				// winner, so the same PlayAceTen choice applies.
				if (!Player.Hand.OpponentsHaveTrump (Player)) {
					return Player.PlayAceTen ();
				}

				// The player holds the top card of both rankings. Example: the winner's key equals
				// HandHighCard2's and InternalPartner is true, so the player overtakes with
				// HighCard1. If the player also holds ranks 2 and 3 and the winner is
				// HandHighCard4, PlayAceTen is used instead.
				if (HandHighCard1 == HighCard1) {
					if (lHighCard.CardKey == HandHighCard2.CardKey && Player.InternalPartner == true) {
						return HighCard1;
					}
					else if (HandHighCard2 == HighCard2 && HandHighCard3 == HighCard3 && lHighCard == HandHighCard4) {
						return Player.PlayAceTen ();
					}
					else if (HandHighCard2 == HighCard2 && lHighCard == HandHighCard3) {
						return Player.PlayAceTen ();
					}
					else if (Player.Hand.TrumpLeadCount == 1 && HighCard1.CardKey == SHEnums.Card.LittleJoker.GetHashCode () && lHighCard.CardKey == SHEnums.Card.BlackJackG.GetHashCode ()) {
						return Player.PlayNoAceTen ();
					}
					else if (lHighCard.CardKey == HandHighCard2.CardKey) {
						return Player.PlayAceTen ();
					}
					else if (Player.Hand.TrumpLeadCount == 1 && Player.OriginalTrumpCount < 4 && lHighCard.CardKey < 6) {
						return PlayLowTrumpCard ();
					}
					else {
						return HighCard1;
					}
				}
				else if (HighCard1 == null) {
					if (lHighCard.CardKey == HandHighCard1.CardKey) {
						return Player.PlayAceTen ();
					}
					else if (lHighCard.CardKey == HandHighCard2.CardKey) {
						return PlayLowTrumpCard ();
					}
					else if (lHighCard.CardKey == HandHighCard3.CardKey) {
						return PlayLowTrumpCard ();
					}
					else if (lHighCard.CardKey == HandHighCard4.CardKey) {
						return PlayLowTrumpCard ();
					}
					else { 
						return CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
					}
				}
			}

			// Seat four, trump led. GetNextHighestCard finds a trump in hand above the winner's
			// key, and null means nothing can beat it. The player then sheds a low trump instead
			// of wasting a high one.
			if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
				Card lCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
				if (lCard == null) {
					return PlayLowTrumpCard ();
				}
				else if (Player.Hand.TrickNumber == 5) {
					if (HighCard3 != null && HighCard1 != null && lHighCard.CardKey == HandHighCard2.CardKey) {
						return HighCard1;
					}
					else if (CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) + lCard.PointValue + Player.Hand.PickingTeamPointsWon + CardUtility.GetDiscardPoints () > 60) {
						return lCard;
					}
					else if (Player.CheckEqualHandHighCard (lHighCard)) {
						return lCard;
					}
					else if (HandHighCard1 == lCard) {
						return PlayLowTrumpCard ();
					}
					else {
						return lCard;
					}
				}
				else {
					return lCard;
				}
			}
			else if (!Player.Hand.OpponentsHaveTrump (Player)) {
				Card lCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
				if (lCard == null) {
					return PlayLowTrumpCard ();
				}
				else {
					return lCard;
				}
			}
			else if (Player.Hand.TrickNumber == 5) {
				if (HighCard3 != null && HighCard1 != null && lHighCard.CardKey == HandHighCard2.CardKey) {
					return HighCard1;
				}
				else {
					Card lCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
					Card lHighCardRow = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
					// The point test here uses the player's highest trump. Example: 15 in the
					// trick, 11 on that trump and 40 won makes 66 > 60, so the highest trump is
					// played.
					if (CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) + lHighCardRow.PointValue + Player.Hand.PickingTeamPointsWon > 60) {
						return lHighCardRow;
					}
					else if (Player.Hand.TrumpCount == 3) {
						if (lCard != null) {
							return lCard;
						}
						else {
							Card lLowCardRow = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
							if (lLowCardRow.PointValue < lHighCardRow.PointValue) {
								return lLowCardRow;
							}
							else {
								return lHighCardRow;
							}
						}
					}
					else {
						return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
					}
				}
			}
			else {
				// General fallback: play the highest trump only if its smaller CardKey beats the
				// winner; otherwise shed a low trump.
				Card lCard = CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards);
				if (lCard.CardKey < lHighCard.CardKey) {
					return lCard;
				}
				else {
					return PlayLowTrumpCard ();
				}
			}

		}

		/// <summary>
		/// Plays the trump in. This method is only used when the lead is anything but trump and the player holds trump
		/// </summary>
		/// <returns>The trump in.</returns>
		/// <param name="pCardLeadRow">P card lead row.</param>
		private Card PlayTrumpIn(Card pCardLeadRow) {

			// The led type cannot be followed and the player holds trump. lHighCard is the current
			// winner, and it may be a trump from an earlier trump-in.
			Card lHighCard = Player.Hand.GetTrickOwner(Player.Hand.TrickNumber, pCardLeadRow.Type);

			// Non-CalledAce games on trick 5. If the player's top trump is HandHighCard1, the next
			// lower active trump is the external partner card, and that card is still out (its
			// TrickNumber is not 5), the player plays the top trump.
			if (GameProperties.PartnerMethod != SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.TrickNumber == 5) {

				Card lHighestTrump = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);

				if (HandHighCard1 != null && lHighestTrump == HandHighCard1) {

					Card lNextLowestCard = CardUtility.GetNextLowestCard (SHEnums.CardType.Trump.GetHashCode(), Deck.ActiveCards, lHighestTrump.CardKey);

					if (lNextLowestCard != null && lNextLowestCard.TrickNumber != 5 && lNextLowestCard.CardKey == Player.Hand.ExternalPartnerCardKey) {
						return lHighestTrump;
					}
				}
			}

			// CalledAce games on trick 5 where the picker is not the internal partner, the called
			// ace has not been played and it is not a trump, play the highest trump.
			if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner && Player.Hand.Picker != Player.Hand.InternalPartner && Player.Hand.TrickNumber == 5 && Player.Hand.CalledAceBeenPlayed == false && Player.Hand.CalledAceType != SHEnums.CardType.Trump.GetHashCode ()) {
				return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
			}

			// Non-CalledAce games on trick 5 with either 2 active trump left, or 3 left and the
			// player holding 2. If an opponent is winning and the known partner card is still
			// active and would beat the winner, the player also beats it with the next higher
			// trump.
			if (GameProperties.PartnerMethod != SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.TrickNumber == 5) {
				int lRemainingActiveTrump = CardUtility.GetRemainingActiveTrump ();
				if (lRemainingActiveTrump == 2 || (lRemainingActiveTrump == 3 && Player.TrumpCount == 2)) {
					if (Player.Hand.IsOpponent(Players.PlayerList[lHighCard.PlayerNumber - 1]) && Player.Hand.ExternalPartnerCardKey != 0) {
						Card lPartnerCard = CardUtility.GetCard (Player.Hand.ExternalPartnerCardKey, Deck.ActiveCards);
						if (lPartnerCard != null && lPartnerCard.CardKey < lHighCard.CardKey && CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey) != null) {
							return CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
						}
					}
				}
			}

			// The winner is on the player's own side. The branches split on whether that winning
			// card is a trump or a card of another type.
			if (!Player.Hand.IsOpponent (Players.PlayerList [lHighCard.PlayerNumber - 1])) {

				if (lHighCard.Type == SHEnums.CardType.Trump.GetHashCode ()) {
					
					// if i own all the trump, play my best high suit
					if (Player.TrumpCount == Player.Cards.Count && Player.Hand.TrickNumber != 5) {
						if (lHighCard == HandHighCard1) {
							return Player.PlayAceTen ();
						}
						else if (HighCard1 == HandHighCard1) {
							if (HandHighCard2 == lHighCard || HandHighCard3 != null && HandHighCard3 == lHighCard) {
								return Player.PlayAceTen ();
							}
						}
						// In CalledAce games without a picker partnership, the player takes over
						// with the second-highest trump only if that card beats the winner and
						// this type has been led before. Otherwise PlayHighSuit decides.
						if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner) {
							if (CardUtility.TimesSuitLead (pCardLeadRow.Type, Deck.Cards) > 0) {
								Card lCard1 = CardUtility.GetSecondHighestCard (SHEnums.CardType.Trump, Player.Cards, CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards));
								if(lCard1 == null) {
									return PlayHighSuit (lHighCard);
								}
								else if (lCard1.CardKey < lHighCard.CardKey) {
									return lCard1;
								}
								else {
									return PlayHighSuit (lHighCard);
								}
							}
							else {
								return PlayHighSuit (lHighCard);
							}
						}
						else if (CardUtility.TimesSuitLead (pCardLeadRow.Type, Deck.Cards) > 0) {
							Card lCard = CardUtility.GetSecondHighestCard (SHEnums.CardType.Trump, Player.Cards, CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards));

							if (lCard == null) {
								return PlayHighSuit (lHighCard);
							}
							else if (Player.Hand.IsOpponent(Players.PlayerList[lHighCard.PlayerNumber - 1])) {
								if (lCard.PointValue != SHEnums.PointValue.High.GetHashCode () && lCard.PointValue != SHEnums.CardPoint.Ten.GetHashCode ()) {
									return lCard;
								}
								else {
									Card lLowCard = CardUtility.GetNextLowestCard (SHEnums.CardType.Trump.GetHashCode(), Player.Cards, lCard.CardKey);
									if (lLowCard == null) {
										return lCard;
									}
									else if (lLowCard.PointValue != SHEnums.PointValue.High.GetHashCode () && lLowCard.PointValue != SHEnums.CardPoint.Ten.GetHashCode ()) {
										return lLowCard;
									}
									else {
										Card lLowCard2 = CardUtility.GetNextLowestCard (SHEnums.CardType.Trump.GetHashCode(), Player.Cards, lLowCard.CardKey);
										if (lLowCard2 == null) {
											return lLowCard2;
										}
										else {
											return lLowCard;
										}
									}
								}
							}
							else {
								// PlayLowSuit picks a candidate. If it is a Suit-type card worth
								// more than PointValue.Low, the trump just above its key is
								// considered in its place. That trump is used only when it exists
								// and is not the player's top trump. If the candidate fails the
								// test, control leaves this chain and continues with the
								// trump-void checks below.
								Card lSuitCard = Player.PlayLowSuit ();
								if (lSuitCard.Type == SHEnums.CardType.Suit.GetHashCode () && lSuitCard.PointValue > SHEnums.PointValue.Low.GetHashCode ()) {
									Card lSuitTrumpCard = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lSuitCard.CardKey);
									if (lSuitTrumpCard == null) {
										return lSuitCard;
									}
									else if (lSuitTrumpCard == CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards)) {
										return lSuitCard;
									}
									else {
										return lSuitTrumpCard;
									}
								}
							}
						}
						else { 
							// In a game with a partner card, PlayHighSuit is used while that card
							// is still unplayed. Once it has been played, the player overtakes
							// with the next higher trump, unless that trump matches a hand-high
							// card.
							if (!CardUtility.HasCardBeenPlayed ((SHEnums.Card)Player.Hand.ExternalPartnerCardKey, Deck.ActiveCards)) {
								return PlayHighSuit (lHighCard);
							}
							else {
								Card lCard = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
								if (lCard == null) {
									return PlayHighSuit (lHighCard);
								}
								else if (Player.CheckEqualHandHighCard (lCard)) {
									return PlayHighSuit (lHighCard);
								}
								else {
									return lCard;
								}
							}
						}
					}
					// if opponets do not have any trump
					if (!Player.Hand.OpponentsHaveTrump (Player)) {
						// This is the end of hand, player has 2 trump
						if (Player.Hand.TrickNumber == 5) {
							Card lCard = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
							// If the highest trump equals a hand-high card, the player keeps it
							// and plays the other card. Otherwise the player gives the other card
							// when it carries more points or when the highest is HandHighCard2.
							if (Player.CheckEqualHandHighCard (lCard)) {
								return CardUtility.GetCardNotEqualThisCard (lCard.CardKey, Player.Cards);
							}
							else {
								Card lCard2 = CardUtility.GetCardNotEqualThisCard (lCard.CardKey, Player.Cards);
								if (HandHighCard2 != null && lCard == HandHighCard2) {
									return lCard2;
								}
								else if (lCard2.PointValue > lCard.PointValue) {
									return lCard2;
								}
								else {
									return lCard;
								}
							}
						}
						else {
							return PlayHighSuit (lHighCard);
						}
					}
					// if this is the end of the hand and i'm the last player, who do i play?
					else if (Player.Hand.TrickNumber == 5 && Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
						Card lCard = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
						if (Player.CheckEqualHandHighCard (lCard)) {
							return CardUtility.GetCardNotEqualThisCard (lCard.CardKey, Player.Cards);
						}
						else {
							Card lCard2 = CardUtility.GetCardNotEqualThisCard (lCard.CardKey, Player.Cards);
							return DetermineBestCardToPlay (lCard, lCard2, lHighCard, SHEnums.WhoOwnsTrick.PickingTeam);
						}
					}
					// see if my partner has played trump, if so i need to do something far diff then if he hasnt played trump
					else if (CardUtility.TimesSuitLead (pCardLeadRow.Type, Deck.Cards) > 0) {

						// do i play a suit card, or trump?
						if (Player.NonTrumpCount != 0) {
							// With one non-trump card in a non-CalledAce game, the player gives
							// its highest suit unless IsHighestCard reports it as the top card. In
							// that case the code falls through to the trump check below.
							if (Player.NonTrumpCount == 1) {
								if (GameProperties.PartnerMethod != SHEnums.PartnerMethod.CalledAce.GetHashCode ()) {
									Card lRow = CardUtility.GetHighestSuit (Player.Cards);
									if (!CardUtility.IsHighestCard (lRow)) {
										return lRow;
									}
								}
								else {
									return PlayHighSuit (lHighCard);
								}
							}
							if (Player.NonTrumpCount > 1) {
								return PlayLowSuit (lHighCard.CardKey);
							}
						}

						// The player takes over with the second-highest trump only if every test
						// holds. It must beat the winner, the winner's played-rank must exceed 4,
						// the two cards must be more than 1 apart in played rank, and
						// HowManyMissingCards must report more than 1.
						Card lCard1 = CardUtility.GetSecondHighestCard (SHEnums.CardType.Trump, Player.Cards, CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards));

						if (lCard1 != null && lCard1.CardKey < lHighCard.CardKey && Player.Hand.GetRankOfCard (lHighCard, Deck.ActiveCards, SHEnums.RankCardType.Played) > 4 && 
						    Player.Hand.CompareRankOfCards (lHighCard, lCard1, SHEnums.RankCardType.Played) > 1 && Player.Hand.HowManyMissingCards (lHighCard, lCard1, Player) > 1) {
							return lCard1;
						}
					}

					// Else play a low suit card, if its high trump
					Card lLowSuitCard = PlayLowSuit (lHighCard.CardKey);
					if (lLowSuitCard.CardKey == SHEnums.Card.TH.GetHashCode () || lLowSuitCard.CardKey == SHEnums.Card.QS.GetHashCode ()) {
						return PlayLowTrumpCard ();
					}
					else {
						return lLowSuitCard;
					}
				}
				else if (lHighCard.Type != SHEnums.CardType.Trump.GetHashCode ()) {

					// play trump immediately if last player
					if (Player.Position == SHEnums.Position.Fourth.GetHashCode () ) {
						// From the last seat the own-side lead is secure, so PlayHighSuit decides.
						return PlayHighSuit (lHighCard);
					}
					else if (!Player.Hand.OpponentsHaveTrump (Player)) {
						// When Hand.OpponentsHaveTrump reports false, the code asks whether the
						// winner is the highest of its type among Deck.PickerActiveCards. If it is
						// not, PlayAceTen is used; if it is, PlayHighSuit.
						if (CardUtility.GetHighestCard (lHighCard.Type, Deck.PickerActiveCards) != lHighCard) {
							return Player.PlayAceTen ();
						}
						else {
							return PlayHighSuit (lHighCard);
						}
					}
					else { 
						// On trick 5, while the hand still holds more than one trump overall, the
						// player's highest trump goes in when it is HandHighCard1 and
						// TrumpInBecauseOfPoints approves it.
						if (Player.Hand.TrickNumber == 5 && Player.Hand.TrumpCount > 1) {
							Card lCard = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
							if (lCard == HandHighCard1 && TrumpInBecauseOfPoints (lCard) != null) {
								return lCard;
							}
						}
						// On trick 5 with the player holding one trump, it is spent in a CalledAce
						// game without a picker partnership if the trick has more than 9 points.
						// Otherwise it is spent when CheckForPartnerWithTrump reports the partner
						// still holds HandHighCard2.
						if (Player.Hand.TrickNumber == 5 && Player.TrumpCount == 1 && Player.Hand.TrumpCount > 1) {
							if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner) {
								if (CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) > 9) {
									return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
								}
							}
							else if (CheckForPartnerWithTrump ()) {
								return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
							}
						}
						if (Player.Hand.TrickNumber == 5 && CardUtility.IsHighestCard (lHighCard) && Player.TrumpCount == 1 && lHighCard.PlayerNumber != Player.Hand.Partner && TrumpInBecauseOfPoints(CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards)) != null) {
							return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
						}
						// On trick 5 holding two trump behind a winner that IsHighestCard reports
						// as top, the choice is passed to Player.PlayLowBias.
						if (Player.Hand.TrickNumber == 5 && CardUtility.IsHighestCard (lHighCard) && Player.TrumpCount == 2) {
							return Player.PlayLowBias(SHEnums.PlayType.Play);
						}
						if (CardUtility.IsHighestCard (lHighCard) && GameProperties.PartnerMethod != SHEnums.PartnerMethod.CalledAce.GetHashCode ()) {
							return PlayHighSuit (lHighCard);
						}
						else if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner) {
							return PlayLowTrumpCard ();
						}
						else if (GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Beginner.GetHashCode () || ((GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Amateur.GetHashCode() || GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Professional.GetHashCode()) && Player.Hand.Partner == SHEnums.Position.Second.GetHashCode ())) {
							if (CardUtility.TimesSuitLead (pCardLeadRow.Type, Deck.Cards) == 0) {
								return Player.PlayLowBias (SHEnums.PlayType.Play);
							}
						}
						// A type led before gets PlayHighBias. Otherwise a low suit card is
						// played, again with TH and QS swapped for a low trump.
						if (CardUtility.TimesSuitLead(pCardLeadRow.Type, Deck.Cards)> 0) {
							return Player.PlayHighBias(SHEnums.PlayType.Play);
						}
						else {
							Card lLowSuitCard = PlayLowSuit (lHighCard.CardKey);
							if (lLowSuitCard.CardKey == SHEnums.Card.TH.GetHashCode () || lLowSuitCard.CardKey == SHEnums.Card.QS.GetHashCode ()) {
								return PlayLowTrumpCard ();
							}
							else {
								return lLowSuitCard;
							}
						}
					}
				}
			}
			else {
				// An opponent holds the winning card. This first branch covers a non-trump winner,
				// which any trump from the player would beat.
				if (lHighCard.Type != SHEnums.CardType.Trump.GetHashCode ()) {

					// Last player
					if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {

						// Trick 5 from the last seat with two trump. Without the top card
						// (HighCard1 != HandHighCard1), PlayAceTen is tried, and if it yields a
						// zero-point card the highest trump takes the trick. With the top card,
						// the player wins with the lowest trump when it beats the winner, and with
						// the highest trump otherwise.
						if (Player.Hand.TrickNumber == 5) {
							if (Player.TrumpCount == 2) {
								if (HighCard1 != HandHighCard1) {
									Card lCard = Player.PlayAceTen ();
									if (lCard.PointValue == 0) {
										return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
									}
									else {
										return lCard;
									}
								}
								else {
									Card lLowCard = CardUtility.GetLowestCard (SHEnums.CardType.Trump, Player.Cards);
									if (lLowCard.CardKey < lHighCard.CardKey) {
										return lLowCard;
									}
									else {
										return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
									}
								}
							}
							else {
								// With one trump and a second card lRow2, HighCard1 is played when
								// lRow2 is itself the top card and will win later, or when the
								// partner still holds HandHighCard2. Otherwise
								// TrumpInBecauseOfPoints decides between HighCard1 and lRow2.
								if (HighCard1 == null) { 
									return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
								}
								else {
									Card lRow2 = CardUtility.GetCardNotEqualThisCard (HighCard1.CardKey, Player.Cards);
									if (Player.TrumpCount == 1 && CardUtility.IsHighestCard (lRow2)) {
										return HighCard1;
									}
									else if (CheckForPartnerWithTrump ()) {
										return HighCard1;
									}
									else {
										Card lRow3 = TrumpInBecauseOfPoints (HighCard1);
										if (lRow3 != null) {
											return lRow3;
										}
										else {
											return lRow2;
										}
									}
								}
							}
						}
						else {
							// Before trick 5 in the last seat, more than one trump means
							// PlayAceTen. A single trump goes in only if the points justify it;
							// otherwise a low suit card is played.
							if (Player.TrumpCount > 1) {
								return Player.PlayAceTen();
							}
							else {
								if (TrumpInBecauseOfPoints (CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards)) != null) {
									return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
								}
								else if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner) {
									return Player.PlayLowSuitCA (SHEnums.PlayType.Play, lHighCard.CardKey);
								}
								else {
									return Player.PlayLowSuit ();
								}
							}
						}
					}
					else if (Player.Position == SHEnums.Position.Third.GetHashCode () && Player.Hand.GetRelativePositionPartner(Player.PlayerNumber) == 0 && Player.Hand.TrickNumber != 1 && lHighCard.Order < 4 && Player.TrumpCount != 7 - Player.Hand.TrickNumber && Player.Hand.PartnerHasTrump(Player)){
						return PlayHighSuit (lHighCard);
					}
					else if (Player.Hand.TrickNumber == 5) {
						if (Player.TrumpCount == 1) {
							Card lRow2 = CardUtility.GetCardNotEqualThisCard (CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards).CardKey, Player.Cards);
							if (HighCard1 != null && Player.TrumpCount == 1 && CardUtility.IsHighestCard (lRow2)) {
								return HighCard1;
							}
							else if (Player.TrumpCount == 1 && (
								Player.Position == SHEnums.Position.First.GetHashCode() ||
									(Player.Position == SHEnums.Position.Second.GetHashCode() && 
									 (lHighCard.PointValue == SHEnums.CardPoint.Eleven.GetHashCode() || CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 9)))) {
								// A lone trump is spent from the first seat. It is also spent from
								// the second seat when the winner's PointValue equals
								// CardPoint.Eleven's value or the trick already holds more than 9
								// points.
								return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
							}
							else if (HighCard1 == HandHighCard1) {
								if (CheckForPartnerWithTrump ()) {
									return HighCard1;
								}
								else {
									Card lRow3 = TrumpInBecauseOfPoints (HighCard1);
									if (lRow3 != null) {
										return lRow3;
									}
									else {
										Card lRow4 = CardUtility.GetCardNotEqualThisCard (HighCard1.CardKey, Player.Cards);
										if (CardUtility.IsHighestCard (lRow4)) {
											return HighCard1;
										}
										else {
											return lRow4;
										}
									}
								}
							}
							else {
								if (!Player.Hand.OpponentsHaveTrump (Player)) {
									return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
								}
								else {
									Card lRow = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
									if (lRow != null) {
										return lRow;
									}
									else {
										return CardUtility.GetCardNotEqualThisCard (CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards).CardKey, Player.Cards);
									}
								}
							}
						}
						else if (HandHighCard1 == HighCard1) { 
							if (!Player.Hand.OpponentsHaveTrump (Player)) {
								return CardUtility.GetCardNotEqualThisCard (HighCard1.CardKey, Player.Cards);
							}
							else {
								if (TrumpInBecauseOfPoints (HighCard1) != null) {
									return CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
								} else {
									return CardUtility.GetCardNotEqualThisCard (HighCard1.CardKey, Player.Cards);
								}
							}
						}
						else {
							if (!Player.Hand.OpponentsHaveTrump (Player)) {
								return CardUtility.GetLowestCard (SHEnums.CardType.Trump, Player.Cards);
							}
							else {
								Card lRow = TrumpInBecauseOfPoints (CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards));
								if (lRow != null) {
									return lRow;
								}
								else {
									return CardUtility.GetCardNotEqualThisCard (CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards).CardKey, Player.Cards);
								}
							}
						}
					}
					else {
						if (!Player.Hand.OpponentsHaveTrump (Player)) {
							return Player.PlayAceTen ();
						}
						else if (GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Beginner.GetHashCode () || ((GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Amateur.GetHashCode() || GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Professional.GetHashCode()) && Player.Hand.Partner == SHEnums.Position.Second.GetHashCode ())) {
							if (CardUtility.TimesSuitLead (pCardLeadRow.Type, Deck.Cards) == 0) {
								return Player.PlayLowBias (SHEnums.PlayType.Play);
							}
						}
						if (GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Beginner.GetHashCode () || ((GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Amateur.GetHashCode() || GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Professional.GetHashCode()) && Player.Hand.Partner == SHEnums.Position.Second.GetHashCode ())) {
							if (CardUtility.TimesSuitLead (pCardLeadRow.Type, Deck.Cards) > 0) {
								Card lRow = Player.PlayHighBias (SHEnums.PlayType.Play);
								// PlayHighBias never hands over TH or QS here. With only trump,
								// the lowest trump replaces them; in CalledAce games
								// PlayHighSuitCA does; otherwise they are kept only if
								// TrumpInBecauseOfPoints approves, and Player.PlayHighSuit is used
								// if not.
								if (lRow.CardKey == SHEnums.Card.TH.GetHashCode () || lRow.CardKey == SHEnums.Card.QS.GetHashCode ()) {
									if (Player.Cards.Count == Player.TrumpCount) {
										return CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);
									}
									else if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode ()) { 
										return Player.PlayHighSuitCA (SHEnums.PlayType.Play);
									}
									else if (TrumpInBecauseOfPoints(lRow) != null) {
										return lRow;
									}
									else {
										return Player.PlayHighSuit ();
									}
								}
								else {
									return lRow;
								}
							}
						}

						return Player.PlayLowBias (SHEnums.PlayType.Play);
					}
				}
				else if (lHighCard.Type == SHEnums.CardType.Trump.GetHashCode ()) {

					// if the picker, and holds the partner and hes the low it need to keep trump
					if (Player.Hand.Partner == 0) {
						if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
							return DetermineTakeOnEnd (lHighCard);
						}

						// The trick already holds two trump.
						if (CardUtility.GetTypeCount (SHEnums.CardType.Trump, Deck.GetTrickCards (Player.Hand.TrickNumber)) == 2) {
							if (!Player.Hand.IsOpponent (Players.PlayerList [lHighCard.PlayerNumber - 1])) {
								if (Player.TrumpCount == Player.Cards.Count) {
									Card lCard = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
									if (lCard != null) {
										return lCard;
									}
								}
								return PlayHighSuit (lHighCard);
							}
							else {
								if (Player.Hand.TrickNumber == 5) {
									Card lCard = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
									if (HandHighCard1 == lCard) {
										return CardUtility.GetCardNotEqualThisCard (lCard.CardKey, Player.Cards);
									}
									else if (lCard != null) {
										return lCard;
									}
								}
								else {
									return PlayLowSuit (lHighCard.CardKey);
								}
							}
						}
						else {
							// If the highest trump equals a hand-high card and fewer than 3 active
							// trump remain, the player plays it. Otherwise, for a type led before,
							// it overtakes with PlayHighBias's card when that card beats the
							// winner, or else with the next trump above the winner, going low if
							// there is none.
							Card lHighestTrumpCard = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
							if (Player.CheckEqualHandHighCard (lHighestTrumpCard) && CardUtility.GetRemainingActiveTrump() < 3) {
								return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
							}
							else {
								if (CardUtility.TimesSuitLead (pCardLeadRow.Type, Deck.Cards) > 0) {
									Card lCard = Player.PlayHighBias (SHEnums.PlayType.Play);
									if (lCard.CardKey < lHighCard.CardKey) {
										return lCard;
									}
									else {
										Card lCard2 = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
										if (lCard2 == null) {
											return PlayLowSuit (lHighCard.CardKey);
										}
										else {
											return lCard2;
										}
									}
								}
							}
						}
					}

					// Last seat facing an opposing trump: DetermineTakeOnEnd decides.
					if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
						return DetermineTakeOnEnd (lHighCard);
					}
					else if (HighCard3 != null && HighCard1 != null && HandHighCard2 != null && HighCard1.CardKey == HandHighCard1.CardKey && HighCard3.CardKey == HandHighCard3.CardKey && lHighCard.CardKey == HandHighCard2.CardKey && Player.Hand.IsOpponent (Players.PlayerList [lHighCard.PlayerNumber - 1])) {
						return HighCard1;
					}
					else if (CardUtility.TimesSuitLead (pCardLeadRow.Type, Deck.Cards) > 0) {
						
						// do i play a high suit card, or trump?
						Card lCard = Player.PlayHighBias(SHEnums.PlayType.Play);
						if (lCard.CardKey < lHighCard.CardKey) {
							return lCard;
						}
						else {
							// Trick 5 with two trump and none above the winner ends in
							// Player.PlayCard with the lowest trump, PointValue.High and
							// NotYetPlayed.
							if (Player.Hand.TrickNumber == 5) {
								if (Player.TrumpCount == 2) {
									Card lRow = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
									if (lRow != null) {
										return lRow;
									}
									else if (Player.TrumpCount == 3) {
										Card lLowCard = CardUtility.GetLowestCard (SHEnums.CardType.Trump, Player.Cards);
										Card lHighCard2 = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
										if (lLowCard.PointValue > lHighCard2.PointValue) {
											return lHighCard2;
										}
										else {
											return lLowCard;
										}
									}
									else {
										return Player.PlayCard(CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards), SHEnums.PointValue.High, SHEnums.RankCardType.NotYetPlayed);
									}
								}
								else {
									return PlayLowSuit (lHighCard.CardKey);
								}
							}
						
							Card lCard2 = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
							if (lCard2 == null) {
								return PlayLowSuit (lHighCard.CardKey);
							}
							else {
								return lCard2;
							}
						}
					}
					else {
						// First time this type is led. The smallest trump that beats the winner is
						// the default reply.
						Card lCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lHighCard.CardKey);
						if (lCard != null) {
							if (GameProperties.PartnerMethod != SHEnums.PartnerMethod.CalledAce.GetHashCode ()) {
								// If that trump is the external partner card, a higher trump is
								// used instead when it is fewer than 5 ranks away and the trick is
								// before 4. This keeps the partner card unplayed.
								if (lCard.CardKey == Player.Hand.ExternalPartnerCardKey) {
									Card lCard2 = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lCard.CardKey);
									if (lCard2 != null && Math.Abs (Player.Hand.CompareRankOfCards (lCard, lCard2, SHEnums.RankCardType.NotYetPlayed)) < 5 && Player.Hand.TrickNumber < 4) {
										return lCard2;
									}
								}
								// If the beating card is the top card and the hand is not all
								// trump, the top card is spent only on a points trigger; otherwise
								// a low suit card is played.
								if (lCard.CardKey == HandHighCard1.CardKey && Player.TrumpCount != 7 - Player.Hand.TrickNumber) {

									if (TrumpInBecauseOfPoints (lCard) != null) {
										return lCard;
									}
									else {
										return PlayLowSuit (lHighCard.CardKey);
									}
								}
							}
							return lCard;
						}
						else {
							// Nothing beats the winner on trick 5 with two trump. If the two are
							// not adjacent in played rank, the player gives the lowest. If they
							// are adjacent, it gives the lower-point card to an opponent's trick
							// and the higher-point card to its own side.
							if (Player.Hand.TrickNumber == 5 && Player.TrumpCount == 2) {
								
								Card lLowCard = CardUtility.GetLowestCard (SHEnums.CardType.Trump, Player.Cards);
								Card lHighCard2 = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);

								if(Math.Abs(Player.Hand.CompareRankOfCards(lHighCard2, lLowCard, SHEnums.RankCardType.Played)) != 1) {
									return lLowCard;
								}
								else if (Player.Hand.IsOpponent(Players.PlayerList[lHighCard.PlayerNumber - 1])) {
									if (lLowCard.PointValue < lHighCard2.PointValue) {
										return lLowCard;
									}
									else {
										return lHighCard2;
									}
								}
								else {
									if (lLowCard.PointValue < lHighCard2.PointValue) {
										return lHighCard2;
									}
									else {
										return lLowCard;
									}
								}
							}
						}
					}
				}
			}

			// Shared fallback for paths that return nothing above. It plays a low suit card, and a
			// low trump when that card is TH or QS.
			Card lLastSuitCard = PlayLowSuit (lHighCard.CardKey);
			if (lLastSuitCard.CardKey == SHEnums.Card.TH.GetHashCode () || lLastSuitCard.CardKey == SHEnums.Card.QS.GetHashCode ()) {
				return PlayLowTrumpCard ();
			}
			else {
				return lLastSuitCard;
			}
		}

		/// <summary>
		/// Plays the hearts. This method is only used when the lead is Hearts and the player holds hearts
		/// </summary>
		/// <returns>The hearts.</returns>
		private Card PlayHearts() {

			// A single heart is forced.
			if (Player.HeartCount == 1) {
				return CardUtility.GetHighestCard(SHEnums.CardType.Hearts, Player.Cards);
			}

			// In a CalledAce game where hearts were called, the called ace's PointValue equals
			// CardPoint.Ten's value, and the picker is not the internal partner, AH is played if
			// held and the lowest heart otherwise.
			if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.CalledAceType == SHEnums.CardType.Hearts.GetHashCode () && Player.Hand.CalledAce.PointValue == SHEnums.CardPoint.Ten.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner) {
				
				Card lCalledAce = CardUtility.GetCard ((int)SHEnums.Card.AH, Player.Cards);
				
				if (lCalledAce == null) {
					return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
				}
				else {
					return lCalledAce;
				}
			}

			Card lHighCard = Player.Hand.GetTrickOwner (Player.Hand.TrickNumber, SHEnums.CardType.Hearts.GetHashCode ());

			// When a trump is already winning the trick, the player gives its highest heart if
			// that trump belongs to the partner, and its lowest heart if not.
			if (lHighCard.Type == SHEnums.CardType.Trump.GetHashCode ()) {
				if (lHighCard.PlayerNumber == Player.Hand.Partner) {
					return CardUtility.GetHighestCard (SHEnums.CardType.Hearts, Player.Cards);
				}
				else {
					return CardUtility.GetLowestCard (SHEnums.CardType.Hearts, Player.Cards);
				}
			}

			// The last seat plays its highest heart when that heart's smaller key beats the
			// current winner.
			if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
				Card lPlayerHighCard = CardUtility.GetHighestCard (SHEnums.CardType.Hearts, Player.Cards);
				if (lPlayerHighCard.CardKey < lHighCard.CardKey) {
					return lPlayerHighCard;
				}
			}

			// After more than one trump lead, a top heart whose PointValue equals
			// CardPoint.Eleven's value is played. Everything else defaults to the lowest heart.
			if (Player.Hand.TrumpLeadCount > 1) {
				Card lPlayerHighCard = CardUtility.GetHighestCard (SHEnums.CardType.Hearts, Player.Cards);
				if (lPlayerHighCard.PointValue == SHEnums.CardPoint.Eleven.GetHashCode ()) {
					return lPlayerHighCard;
				}
			}
			return CardUtility.GetLowestCard(SHEnums.CardType.Hearts, Player.Cards);
		}

		/// <summary>
		/// Plays the spades. This method is only used when the lead is Spades and the player holds spades
		/// </summary>
		/// <returns>The spades.</returns>
		private Card PlaySpades() {

			// Same decision sequence as PlayHearts, applied to Spades: forced single card,
			// called-ace case with AS, trump already winning, last-seat overtake, then the
			// CardPoint.Eleven check after repeated trump leads.
			if (Player.SpadeCount == 1) {
				return CardUtility.GetHighestCard(SHEnums.CardType.Spades, Player.Cards);
			}

			if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.CalledAceType == (int)SHEnums.CardType.Spades && Player.Hand.CalledAce.PointValue == SHEnums.CardPoint.Ten.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner) {

				Card lCalledAce = CardUtility.GetCard ((int)SHEnums.Card.AS, Player.Cards);
				
				if (lCalledAce == null) {
					return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
				}
				else {
					return lCalledAce;
				}
			}

			Card lHighCard = Player.Hand.GetTrickOwner (Player.Hand.TrickNumber, SHEnums.CardType.Spades.GetHashCode ());

			if (lHighCard.Type == SHEnums.CardType.Trump.GetHashCode ()) {
				if (lHighCard.PlayerNumber == Player.Hand.Partner) {
					return CardUtility.GetHighestCard (SHEnums.CardType.Spades, Player.Cards);
				}
				else {
					return CardUtility.GetLowestCard (SHEnums.CardType.Spades, Player.Cards);
				}
			}

			if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
				Card lPlayerHighCard = CardUtility.GetHighestCard (SHEnums.CardType.Spades, Player.Cards);
				if (lPlayerHighCard.CardKey < lHighCard.CardKey) {
					return lPlayerHighCard;
				}
			}

			if (Player.Hand.TrumpLeadCount > 1) {
				Card lPlayerHighCard = CardUtility.GetHighestCard (SHEnums.CardType.Spades, Player.Cards);
				if (lPlayerHighCard.PointValue == SHEnums.CardPoint.Eleven.GetHashCode ()) {
					return lPlayerHighCard;
				}
			}

			return CardUtility.GetLowestCard(SHEnums.CardType.Spades, Player.Cards);
		}

		/// <summary>
		/// Plays the suit. This method is only used when the lead is Suit and the player holds suit
		/// </summary>
		/// <returns>The suit.</returns>
		private Card PlaySuit() {

			// Same decision sequence as PlayHearts for the Suit type, using AX as the called-ace
			// card.
			if (Player.SuitCount == 1) {
				return CardUtility.GetHighestCard(SHEnums.CardType.Suit, Player.Cards);
			}

			if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.CalledAceType == SHEnums.CardType.Suit.GetHashCode () && Player.Hand.CalledAce.PointValue == SHEnums.CardPoint.Ten.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner) {
				
				Card lCalledAce = CardUtility.GetCard ((int)SHEnums.Card.AX, Player.Cards);
				
				if (lCalledAce == null) {
					return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
				}
				else {
					return lCalledAce;
				}
			}

			Card lHighCard = Player.Hand.GetTrickOwner (Player.Hand.TrickNumber, SHEnums.CardType.Suit.GetHashCode ());

			if (lHighCard.Type == SHEnums.CardType.Trump.GetHashCode ()) {
				if (lHighCard.PlayerNumber == Player.Hand.Partner) {
					return CardUtility.GetHighestCard (SHEnums.CardType.Suit, Player.Cards);
				}
				else {
					return CardUtility.GetLowestCard (SHEnums.CardType.Suit, Player.Cards);
				}
			}

			if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
				Card lPlayerHighCard = CardUtility.GetHighestCard (SHEnums.CardType.Suit, Player.Cards);
				if (lPlayerHighCard.CardKey < lHighCard.CardKey) {
					return lPlayerHighCard;
				}
			}

			if (Player.Hand.TrumpLeadCount > 1) {
				Card lPlayerHighCard = CardUtility.GetHighestCard (SHEnums.CardType.Suit, Player.Cards);
				if (lPlayerHighCard.PointValue == SHEnums.CardPoint.Eleven.GetHashCode ()) {
					return lPlayerHighCard;
				}
			}
			return CardUtility.GetLowestCard(SHEnums.CardType.Suit, Player.Cards);
		}

		/// <summary>
		/// This method is only used when the lead is NoSuit and the player does not hold trump
		/// </summary>
		/// <returns>The no suit.</returns>
		private Card PlayNoSuit(Card pCardLeadRow) {

			Card lHighCard = Player.Hand.GetTrickOwner (Player.Hand.TrickNumber, pCardLeadRow.Type);

			// Only when the partner's relative position is above 0, the partner is winning, and
			// the player sits fourth does the player give a high suit card. Every other case
			// discards low.
			if (Player.Hand.GetRelativePositionPartner (Player.PlayerNumber) > 0) {
				if (lHighCard.PlayerNumber == Player.Hand.Partner) {
					if (Player.Position == SHEnums.Position.Fourth.GetHashCode ()) {
						return PlayHighSuit (lHighCard);
					} else {
						return PlayLowSuit (lHighCard.CardKey);
					}
				} else {
					return PlayLowSuit (lHighCard.CardKey);
				}
			} else { 
				return PlayLowSuit (lHighCard.CardKey);
			}
		}

		/// <summary>
		/// Decides how the last seat answers a trump that is winning the trick. It checks the
		/// two-card endgame first, then points thresholds, and then cheap discards.
		/// </summary>
		private Card DetermineTakeOnEnd(Card pRow) {

			if (Player.Hand.TrickNumber == 5) {
				// On trick 5 with a single trump, the player spends it from the first seat. It
				// also spends it from the second seat when pRow's PointValue equals
				// CardPoint.Eleven's value or the trick holds more than 9 points.
				if (Player.TrumpCount == 1 && (Player.Position == SHEnums.Position.First.GetHashCode () ||
					(Player.Position == SHEnums.Position.Second.GetHashCode () && 
					(pRow.PointValue == SHEnums.CardPoint.Eleven.GetHashCode () || CardUtility.GetTrickPoints(Deck.GetTrickCards(Player.Hand.TrickNumber)) > 9)))) {
					return CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
				}
			}

			if (HighCard3 != null && HighCard1 != null && HandHighCard2 != null && HighCard1.CardKey == HandHighCard1.CardKey && HighCard3.CardKey == HandHighCard3.CardKey && pRow.CardKey == HandHighCard2.CardKey && Player.Hand.IsOpponent (Players.PlayerList [pRow.PlayerNumber - 1])) {
				return HighCard1;
			}
			else if (Player.Hand.TrickNumber == 5) {
				// Two trump left and the top card held: overtake with the next trump above pRow if
				// the points justify it, otherwise save HighCard1. Without the top card,
				// DetermineBestCardToPlay weighs the pair for an opponents' trick.
				if (Player.TrumpCount == 2) {
					if (HighCard1 == HandHighCard1) {
						if (TrumpInBecauseOfPoints (HighCard1) != null) {
							return CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
						}
						else {
							return CardUtility.GetCardNotEqualThisCard (HighCard1.CardKey, Player.Cards);
						}
					}
					else {
						Card lLowCard = CardUtility.GetLowestCard (SHEnums.CardType.Trump, Player.Cards);
						Card lHighCard2 = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
						return DetermineBestCardToPlay (lHighCard2, lLowCard, pRow, SHEnums.WhoOwnsTrick.Opponents );
					}
				}
				else {
					// When the player holds the top card and HandHighCard2 is the external partner
					// card, the player takes the trick with HighCard1.
					if (HighCard1 == HandHighCard1 && GameProperties.PartnerMethod != SHEnums.PartnerMethod.CalledAce.GetHashCode () && HandHighCard2.CardKey == Player.Hand.ExternalPartnerCardKey) {
						return HighCard1;
					}
					else if (Player.TrumpCount == 1) {
						if (Player.Hand.TrumpCount == 2 && pRow.Type == SHEnums.CardType.Trump.GetHashCode ()) {
							Card lCard = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
							if (lCard != null) {
								return lCard;
							}
						}
						if (Player.Hand.Partner == 0) {
							// Deck.Cards is indexed with the key minus 1, so card keys are
							// 1-based. HighCard1 is played when exactly one card lies between it
							// and the partner card.
							if (HighCard1 != null && Player.Hand.ExternalPartnerCardKey != 0 && Player.Hand.HowManyMissingCards (Deck.Cards [Player.Hand.ExternalPartnerCardKey - 1], HighCard1, Player) == 1) {
								return HighCard1;
							}
						}
					}
					if (HighCard1 != null && CheckForPartnerWithTrump ()) {
						return HighCard1;
					}
					else if (TrumpInBecauseOfPoints (CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards)) != null ) {
						Card lCard = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
						if (lCard != null) {
							return lCard;
						}
					}
					if (HighCard1 != HandHighCard1) {
						Card lCard = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
						if (lCard != null) {
							return lCard;
						}
					}
					// When no trigger fires, the player keeps its highest trump and plays its
					// other card.
					return CardUtility.GetCardNotEqualThisCard (CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards).CardKey, Player.Cards);
				}
			}
			else if (Player.TrumpCount == Player.Cards.Count) {
				if (Player.Hand.TrickNumber == 1 || Player.Hand.TrickNumber == 2 || Player.Hand.TrickNumber == 3 || Player.Hand.TrickNumber == 4) {
					Card lRow = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
					if (lRow != null) {
						return lRow;
					}
					else {
						return PlayLowTrumpCard();
					}
				}
			}
			if (GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Beginner.GetHashCode () || ((GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Amateur.GetHashCode() || GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.Professional.GetHashCode()) && Player.Hand.Partner == SHEnums.Position.Second.GetHashCode ())) {
				if (Player.Hand.TrickNumber < 5) {
					Card lRow = CardUtility.GetHighestCard (SHEnums.CardType.Trump, Player.Cards);
					// Thresholds of 60 and 90 for the picking team, measured with the player's
					// highest trump's points. Example: 50 won + 8 in trick + 3 on the card = 61 >
					// 60, so the next trump above pRow is played.
					if (Player.Hand.PickTeamPointsWon < 61 && Player.Hand.PickTeamPointsWon + CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) + lRow.PointValue > 60) {
						Card lRow2 = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
						if (lRow2 != null) {
							return lRow2;
						}
					}
					if (Player.Hand.PickTeamPointsWon < 91 && Player.Hand.PickTeamPointsWon + CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) + lRow.PointValue > 90) {
						Card lRow2 = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
						if (lRow2 != null) {
							return lRow2;
						}
					}	
					// The opponent test adds the points of the card that does not share pRow's
					// key. Reaching 60 or more from below 60 triggers the overtake.
					int lOpponentTotal = Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) + CardUtility.GetCardNotEqualThisCard(pRow.CardKey, Player.Cards).PointValue;
					if (Player.Hand.OpponentPointsWon < 60 && lOpponentTotal > 59) {
						Card lRow2 = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
						if (lRow2 != null) {
							return lRow2;
						}
					}
				}
			}

			// Tricks under 10 points are given a low suit card, unless IsHighestCard reports that
			// card as the top card.
			if (Player.Cards.Count != Player.TrumpCount) {
				if (CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) < 10) {
					Card lRow = PlayLowSuit (pRow.CardKey);
					if (!CardUtility.IsHighestCard (lRow)) {
						return lRow;
					}
				}
			}

			// lNextCard is played when the player still holds a higher trump behind it, or when
			// the trick holds more than 12 points.
			Card lNextCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
			if (lNextCard != null) {
				if (CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, lNextCard.CardKey) != null) {
					return lNextCard;
				}
				else if (CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) > 12) {
					return lNextCard;
				}
			}

			Card lLowSuitCard = null;

			if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner) {
				lLowSuitCard = Player.PlayLowSuitCA (SHEnums.PlayType.Play, pRow.CardKey);
			}
			else {
				lLowSuitCard = Player.PlayLowSuit ();
			}

			// TH and QS are never discarded as a low suit card; a low trump replaces them.
			if (lLowSuitCard.CardKey == SHEnums.Card.TH.GetHashCode () || lLowSuitCard.CardKey == SHEnums.Card.QS.GetHashCode ()) {
				lLowSuitCard = PlayLowTrumpCard ();
			}

			// On trick 1, a discard with PointValue above 9 is replaced by a trump above pRow
			// where one exists.
			if (lLowSuitCard.PointValue > 9 && Player.Hand.TrickNumber == 1) {
				Card lTrumpCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
				if (lTrumpCard != null) {
					return lTrumpCard;
				}
			}

			// If the discard would push the opponents to 60 or more, the player overtakes when it
			// can. Otherwise the discard is played.
			if (Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) + lLowSuitCard.PointValue > 59) {
				Card lRow = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pRow.CardKey);
				if (lRow != null) {
					return lRow;
				}
				else {
					return lLowSuitCard;
				}
			}

			return lLowSuitCard;
		}


		/// <summary>
		/// Returns pCard when playing it reaches a points target, and null otherwise. Callers only
		/// test the result against null. Example: 55 won + 4 in trick + 3 on the card = 62, which
		/// crosses 60 from below 61, so pCard is returned.
		/// </summary>
		private Card TrumpInBecauseOfPoints(Card pCard) {

			// FinesseWithAI mode disables every points trigger.
			if (GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.FinesseWithAI.GetHashCode ()) {
				return null;
			}

			int lPickingTeamTotal = Player.Hand.PickTeamPointsWon + CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) + pCard.PointValue;

			if (Player.Hand.PickTeamPointsWon > 90) {
				return pCard;
			}
			else if (Player.Hand.PickTeamPointsWon < 91 && lPickingTeamTotal > 90) {
				return pCard;
			}
			else if (Player.Hand.PickTeamPointsWon < 61 && lPickingTeamTotal > 60) {
				return pCard;
			}

			// Opponent check: points already won, plus the trick, plus the player's other card.
			// Reaching 60 from below 60 returns pCard.
			int lOpponentTotal = Player.Hand.OpponentPointsWon + CardUtility.GetTrickPoints (Deck.GetTrickCards (Player.Hand.TrickNumber)) + CardUtility.GetCardNotEqualThisCard(pCard.CardKey, Player.Cards).PointValue;
			if (Player.Hand.OpponentPointsWon < 60 && lOpponentTotal > 59) {
				return pCard;
			}

			CardUtility.GetPointValue (Deck.ActiveCards);

			// With under 31 won, a total above 9 is enough. Example: 0 won + 10 in the trick + 0
			// on pCard = 10, so pCard is returned.
			if( Player.Hand.PickTeamPointsWon < 31 && lPickingTeamTotal > 9){
				return pCard;
			} 

			// Also approves pCard when Deck.PickerActiveCards holds one trump and the player's
			// other card is the top card.
			if (CardUtility.GetTypeCount (SHEnums.CardType.Trump, Deck.PickerActiveCards) == 1 && CardUtility.IsHighestCard (CardUtility.GetCardNotEqualThisCard (pCard.CardKey, Player.Cards))) {
				return pCard;
			}
			return null;
		}

		/// <summary>
		/// Plays the low trump card.
		/// </summary>
		/// <returns>The low trump card.</returns>
		private Card PlayLowTrumpCard() {

			// lCardLow is the player's lowest trump by the ordering CardUtility uses.
			Card lCardLow = CardUtility.GetLowestCard(SHEnums.CardType.Trump, Player.Cards);

			// The lowest trump is returned as is unless it is TH or QS. For those two,
			// the next trump up is weighed as an alternative, because every other path in this
			// class also refuses to shed them cheaply.
			if (lCardLow.CardKey != SHEnums.Card.TH.GetHashCode () && lCardLow.CardKey != SHEnums.Card.QS.GetHashCode ()) {
				return lCardLow;
			}
			else {
				Card lCardHigh = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lCardLow.CardKey);
				if (lCardHigh == null) {
					return lCardLow;
				}

				// TH can be the next trump above QS, so one more step up is taken. If
				// nothing lies above it, the original low card is kept.
				if (lCardHigh.CardKey == SHEnums.Card.TH.GetHashCode ()) {
					lCardHigh = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Player.Cards, lCardHigh.CardKey);
					if (lCardHigh == null) {
						return lCardLow;
					}
				}

				// The search starts from the first trump above lCardLow in Deck.PickerActiveCards
				// and then climbs through Deck.ActiveCards. It skips cards that have a nonzero
				// TrickNumber and the external partner card, so it stops at the first unplayed,
				// non-partner trump or at the top.
				Card lCurrentPickerTrumpCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Deck.PickerActiveCards, lCardLow.CardKey);
				if (lCurrentPickerTrumpCard == null) {
					return lCardLow;
				}

				Card lLastCard = null;

				while(lCurrentPickerTrumpCard != null && (lCurrentPickerTrumpCard.TrickNumber != 0 || lCurrentPickerTrumpCard.CardKey == Player.Hand.ExternalPartnerCardKey))  {
					lLastCard = CardUtility.GetNextHighestCard(SHEnums.CardType.Trump, Deck.ActiveCards, lCurrentPickerTrumpCard.CardKey);
					if (lLastCard == null) {
						break;
					} 
					else { 
						lCurrentPickerTrumpCard = lLastCard;
					}
				}

				// This means that the next highest trump is the highest of picker team. Dont want to puzzle show the guys, because if he leads 3, we dont want him to know i'm not playing it
				if (lCurrentPickerTrumpCard == lCardHigh) { 
					return lCardHigh;
				}
				else if (Player.Hand.TrumpLeadCount < 3 && lCardHigh.CardKey > SHEnums.Card.JC.GetHashCode ()) {
					if (Math.Abs (Player.Hand.CompareRankOfCards (lCardLow, lCardHigh, SHEnums.RankCardType.Played)) == 1) {
						if (lCardHigh.PointValue < lCardLow.PointValue) {
							return lCardHigh;
						}
						else {
							return lCardLow;
						}
					}
					else {
						return lCardHigh;
					}
				}
				else if (Math.Abs (Player.Hand.CompareRankOfCards (lCardLow, lCardHigh, SHEnums.RankCardType.Played)) == 1) {
					if (lCardHigh.PointValue < lCardLow.PointValue) {
						return lCardHigh;
					}
					else {
						return lCardLow;
					}
				}
				else {
					return lCardLow;
				}
			}
		}

		/// <summary>
		/// Plays the high suit.
		/// </summary>
		/// <returns>The high suit.</returns>
		/// <param name="pCard">P card.</param>
		private Card PlayHighSuit(Card pCard) {

			// In CalledAce play without a picker partnership, while the called ace is unplayed,
			// the choice goes to Player.PlayHighSuitCA.
			if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner) {
				return Player.PlayHighSuitCA(SHEnums.PlayType.Play);
			}
			// With only trump in hand before trick 5, the player beats pCard with the next trump
			// when an opponent owns pCard or the internal partner is the picker. If none beats it,
			// or the owner is on the player's side, the choice falls back to Player.PlayHighSuit.
			if (Player.TrumpCount == Player.Cards.Count && Player.Hand.TrickNumber < 5) {
				if( Player.Hand.IsOpponent(Players.PlayerList[pCard.PlayerNumber - 1]) || (Player.Hand.InternalPartner == Player.Hand.Picker)) {
					Card lCard = CardUtility.GetNextHighestCard (SHEnums.CardType.Trump, Player.Cards, pCard.CardKey);
					if (lCard == null) {
						return Player.PlayHighSuit ();
					}
					else {
						return lCard;
					}
				}
			}
			else {
				return Player.PlayHighSuit ();
			}
			return Player.PlayHighSuit ();
		}

		/// <summary>
		/// Plays the low suit.
		/// </summary>
		/// <returns>The low suit.</returns>
		private Card PlayLowSuit(int pCardKey) {

			// Uses the CalledAce-specific low discard, passing the key of the card to beat, under
			// the same called-ace condition as PlayHighSuit. Otherwise it uses the plain
			// Player.PlayLowSuit.
			if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.CalledAceBeenPlayed == false && Player.Hand.Picker != Player.Hand.InternalPartner) {
				return Player.PlayLowSuitCA(SHEnums.PlayType.Play, pCardKey);
			}
			else {
				return Player.PlayLowSuit();
			}
		}

		/// <summary>
		/// Reports whether HandHighCard2 is unplayed (TrickNumber 0) and is either the external
		/// partner card or a card covered by a blitz flag on the partner. False is returned in
		/// FinesseWithAI mode, when HandHighCard2 is absent, or in CalledAce play without a picker
		/// partnership.
		/// </summary>
		private bool CheckForPartnerWithTrump() {

			if (GameProperties.ModeOfPlay == SHEnums.ModeOfPlay.FinesseWithAI.GetHashCode ()) {
				return false;
			}
			if (HandHighCard2 == null) {
				return false;
			}

			if (GameProperties.PartnerMethod == SHEnums.PartnerMethod.CalledAce.GetHashCode () && Player.Hand.Picker != Player.Hand.InternalPartner) {
				return false;
			}
			else { 
				// When Hand.Partner is 0, the first other player marked with high partner
				// probability stands in. If there is none, the method returns false. The index is
				// a 1-based player number minus 1.
				Player lHighProbabilityPartner = GetHighProbabilityPartner();
				if (Player.Hand.Partner == 0 && lHighProbabilityPartner == null) {
					return false;
				} 
				
				int lPlayerNumber = 0;

				if (Player.Hand.Partner == 0) {
					lPlayerNumber = lHighProbabilityPartner.PlayerNumber - 1;
				} else {
					lPlayerNumber = Player.Hand.Partner - 1;
				}

				if (HandHighCard2.CardKey == Player.Hand.ExternalPartnerCardKey && HandHighCard2.TrickNumber == 0) {
					return true;
				}

				if (Players.PlayerList [lPlayerNumber].BlitzRedJacks == true && HandHighCard2.CardKey == (int)SHEnums.Card.JH && HandHighCard2.TrickNumber == 0) {
					return true;
				} 
				
				if (Players.PlayerList [lPlayerNumber].BlitzBlackJacks == true && HandHighCard2.CardKey == (int)SHEnums.Card.JS && HandHighCard2.TrickNumber == 0) {
					return true;
				} 
				
				if (Players.PlayerList [lPlayerNumber].BlitzRedQueens == true && (HandHighCard2.CardKey == (int)SHEnums.Card.QH || HandHighCard2.CardKey == (int)SHEnums.Card.QD) && HandHighCard2.TrickNumber == 0) {
					return true;
				} 
				
				if (Players.PlayerList [lPlayerNumber].BlitzBlackQueens == true && (HandHighCard2.CardKey == (int)SHEnums.Card.QC || HandHighCard2.CardKey == (int)SHEnums.Card.QS) && HandHighCard2.TrickNumber == 0) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Scans Players.PlayerList in order and returns the first other player whose
		/// PartnerProbability equals High's value, or null.
		/// </summary>
		private Player GetHighProbabilityPartner(){
			
			foreach (Player lPlayer in Players.PlayerList) {
				if (lPlayer != Player && lPlayer.PartnerProbability == SHEnums.PartnerProbability.High.GetHashCode ()) {
					return lPlayer;
				}
			}
			return null;
		}

		/// <summary>
		/// Determines if there is a card played on the play. If its a higher point lower trump then the hightest  trump that we already played. Then play the one with the higher point. Also, if the tricker owner is
		/// the highest card player in the not yet played and you play this card, the trick owner is going to be that card. Then it will not produce point to the opponent. Example. Played trump - 5C (6, 3), 2
		/// Spade on the play. No one said partner has trump. You still have 5S (5, 3) in the hand. 5C is the current trick owner. If you play 5S, 5S will also be the trick owner. So it will not produce points to 
		/// the opponent
		/// </summary>
		/// <returns>The best card to play.</returns>
		/// <param name="pHighCard">P high card.</param>
		/// <param name="pLowCard">P low card.</param>
		/// <param name="pTrickOwnerCard">P trick owner card.</param>
		/// <param name="pTrickOwner">P trick owner.</param>
		private Card DetermineBestCardToPlay(Card pHighCard, Card pLowCard, Card pTrickOwnerCard, SHEnums.WhoOwnsTrick pTrickOwner) {

			// Rank distance between the two candidates among cards not yet played, as an absolute
			// value.
			int lCompareRank = Math.Abs (Player.Hand.CompareRankOfCards (pLowCard, pHighCard, SHEnums.RankCardType.NotYetPlayed));

			// For a picking-team trick, the higher-point card is played if its smaller key beats
			// the current owner, and the lower-point card is tried next. Example: candidates worth
			// 10 and 3, where the 10 beats the owner, so the 10 is played.
			if (pTrickOwner == SHEnums.WhoOwnsTrick.PickingTeam) {
				Card lCard = CardUtility.GetHighestPointValue (pHighCard, pLowCard);
				if (lCard.CardKey < pTrickOwnerCard.CardKey) {
					return lCard;
				}
				lCard = CardUtility.GetLowestPointValue (pHighCard, pLowCard);
				if (lCard.CardKey < pTrickOwnerCard.CardKey) {
					return lCard;
				}
			}

			// Otherwise, candidates more than one rank apart give up pLowCard. Adjacent candidates
			// give up the one with fewer points.
			if (lCompareRank > 1) {
				return pLowCard;
			}
			else {
				return CardUtility.GetLowestPointValue (pHighCard, pLowCard);
			}
		}

		/// <summary>
		/// The null check lets the class run with no subscribers; without it, invoking an empty
		/// event would throw.
		/// </summary>
		private void PlayCard(Card pRow) {
			if (CardPlayed != null) {
				CardPlayed (this, new CardEventArgs(pRow));
			}
		}
	}
}
