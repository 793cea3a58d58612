/*
 * Decides whether one computer player picks, and on a pick raises events announcing the picker, a
 * possible blitz and the partner card. DeterminePicker chooses a rule set from the partner method.
 * Each rule set tests the player's hand (queens, jacks, trump count, counters, trump power). When
 * any rule holds it calls PlayerPicked and returns true; otherwise it returns false and raises no
 * event. PlayerPicked raises DeclaringPicker, then may run DetermineBlitz, then for the call-up
 * and no-call methods asks Partner for a card and raises DeclaringPartner through DeclarePartner.
 * Player.State is read again after DetermineBlitz, so a blitz handler that sets the Blitz state
 * suppresses later blitz events and the partner declaration.
 */
using System;

namespace GameLogic
{
    public class Pick
    {
        /// <summary>
        /// Settings given to the constructor; some rules read this reference while others read
        /// Player.GameProperties instead.
        /// </summary>
        private GameProperties GameProperties { get; set; }
        /// <summary>
        /// The one player whose hand every rule examines and whose State decides whether the blitz
        /// and partner steps run.
        /// </summary>
        private Player Player { get; set; }

        /// <summary>
        /// This class is used to determine what player will be the picker and
        /// if they should declare a partner and/or a blitz. Only one of these classes
        /// are instantiated at a time, and all players are passed to it via
        /// parameters.
        /// </summary>
        /// <param name="pPlayer">Current player it is querying</param>
        /// <param name="pGameProperties">Game properties</param>
        public Pick(Player pPlayer,GameProperties pGameProperties)
        {
            
            Player = pPlayer;
            GameProperties = pGameProperties;
        }

        /// <summary>
        /// Event raised when the class determines what partner to declare.
        /// </summary>
        public event OnDeclaringPartner DeclaringPartner;

        /// <summary>
        /// Event raised when the class determines who will be the picker.
        /// </summary>
        public event OnDeclaringPicker DeclaringPicker;

        /// <summary>
        /// Event raised when the class determines that the player
        /// (sender of the event) should declare a blitz.
        /// </summary>
        public event OnDeclaringBlitz DeclaringBlitz;

        /// <summary>
        /// Delegate that corresponds to the DeclaringPartner event.
        /// </summary>
        /// <param name="sender">Whoever called the event. Should be this object.</param>
        /// <param name="e">Args used to determine the partner.</param>
        public delegate void OnDeclaringPartner(object sender, CardEventArgs e);

        /// <summary>
        /// Delegate that corresponds to the DeclaringPicker event.
        /// </summary>
        /// <param name="sender">Whoever called the event. Should be this object</param>
        /// <param name="e">Args used to determine the picker.</param>
        public delegate void OnDeclaringPicker(object sender, EventArgs e);

        /// <summary>
        /// Deletgate that corresponds to the DeclaringBlitz event.
        /// </summary>
        /// <param name="sender">Whoever called the event. Should be this object.</param>
        /// <param name="e">Args used to determine the blitz type.</param>
        public delegate void OnDeclaringBlitz(object sender, BlitzEventArgs e);

        /// <summary>
        /// This method determines the method that will be used to determine the 
        /// picker and partner, based on the setting "Method to find partner" in the
        /// game settings.
        /// </summary>
        /// <returns>Method was successful</returns>
        public bool DeterminePicker()
        {
            // Both JackOfDiamondsComputed and CalledAce go to the computed rule set; inside it,
            // individual rules test the partner method themselves.
            if (Player.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsComputed)//Computer Decides
                return DeterminePickerJDComputed();
            else if (Player.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsCallUp)//Call Up
                return DeterminePickerJDCallUp();
            else if (Player.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsNoCall)//No Call
                return DeterminePickerJDNoCall();
            else if (Player.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce)//CJD Computed
                return DeterminePickerJDComputed();

            // Reached only when PartnerMethod matches none of the four handled values; no event is
            // raised.
            return false;
        }

        /// <summary>
        /// This is the default method to determine the picker. Use DeterminePickerJDComputed over the other
        /// methodsbetter because the other methods are absent the extra rules.
        /// </summary>
        /// <returns>Whether or not the method was successful</returns>
        public bool DeterminePickerJDComputed()
        {
            
            
            //Get the cards that the player can have
            Card QC = CardUtility.GetCard(SHEnums.Card.QC, Player.Cards);
            Card QS = CardUtility.GetCard(SHEnums.Card.QS, Player.Cards);
            Card QH = CardUtility.GetCard(SHEnums.Card.QH, Player.Cards);
            Card QD = CardUtility.GetCard(SHEnums.Card.QD, Player.Cards);
            Card JC = CardUtility.GetCard(SHEnums.Card.JC, Player.Cards);
            Card JS = CardUtility.GetCard(SHEnums.Card.JS, Player.Cards);
            Card JH = CardUtility.GetCard(SHEnums.Card.JH, Player.Cards);
            Card JD = CardUtility.GetCard(SHEnums.Card.JD, Player.Cards);

            #region New rules
            // Counted once and shared by the rules below; a rule adds a counter requirement only
            // where it compares this value.
            int CounterCount = CardUtility.HowManyCounters(Player.Cards);

            // Rules are tried in order and every match has the same effect, calling PlayerPicked
            // and returning true, so the result is true when any rule holds. Example: a Leaster
            // dealer holding QC and QH with three trump passes here (two queens, and 3 > 2).
            if ((Player.Position == (int)SHEnums.Position.Dealer) && GameProperties.NoPicker == (int)SHEnums.NoPicker.Leaster && CardUtility.HowManyQueens(Player.Cards) > 1
                && Player.TrumpCount > 2)
            {
                PlayerPicked();
                return true;
            }

            // Looser dealer rule: one queen is enough once the dealer has four or more trump.
            if ((Player.Position == (int)SHEnums.Position.Dealer) && GameProperties.NoPicker == (int)SHEnums.NoPicker.Leaster && CardUtility.HowManyQueens(Player.Cards) > 0
                && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            #region QS and QH with 1 suit
            // QS with QH, plus a black jack and at least one counter; no trump count is checked.
            if (QS != null && QH != null)
            {
                if (JC != null || JS != null)
                {
                    if (CounterCount > 0)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }
            #endregion

            #region QS with QD and 2 Jacks
            // QS with QD needs the same black jack but two or more counters.
            if (QS != null && QD != null)
            {
                if (JC != null || JS != null)
                {
                    if (CounterCount > 1)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }
            #endregion

            // Only under JackOfDiamondsComputed: a dealer holding both black queens picks
            // regardless of the other cards.
            if ((Player.Position == (int)SHEnums.Position.Dealer) && GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsComputed && QC != null && QS != null)
            {
                PlayerPicked();
                return true;
            }

            // Example: QS, JH, two more trump (four in total) and one counter passes, since any
            // jack counts here.
            if ((QC != null || QS != null) && CardUtility.HowManyJacks(Player.Cards) > 0 && Player.TrumpCount > 3
                && CounterCount > 0)
            {
                PlayerPicked();
                return true;
            }

            // The same hand without a counter still picks when the player is the dealer.
            if ((Player.Position == (int)SHEnums.Position.Dealer) && (QC != null || QS != null) && CardUtility.HowManyJacks(Player.Cards) > 0
                && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            if (Player.TrumpCount > 3 && CounterCount > -1 && QH != null && QD != null)
            {
                PlayerPicked();
                return true;
            }

            #region QS with 3 trump and 1 Queen
            // QS with a second queen and four or more trump.
            if (QS != null && CardUtility.HowManyQueens(Player.Cards) > 1 && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }
            #endregion

            // Three or more queens pick with no other condition.
            if (CardUtility.HowManyQueens(Player.Cards) > 2)
            {
                PlayerPicked();
                return true;
            }


            #region Player has 24+ Tp
            // A TrumpPower of 24 or more picks on its own; 23 does not.
            if (Player.TrumpPower > 23)
            {
                PlayerPicked();
                return true;
            }
            #endregion

            #region Computed game mode, player has QC and QS
            // CalledAce only: both black queens with three or more trump.
            if (Player.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.CalledAce && QC != null && QS != null && Player.TrumpCount > 2)
            {
                PlayerPicked();
                return true;
            }
            #endregion

            // QC with two or more jacks of any suit and four or more trump.
            if (QC != null && CardUtility.HowManyJacks(Player.Cards) > 1 && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            #region QC with 3 Trump and 1 counter
            if (QC != null)
            {
                if (QH != null || QD != null)
                {
                    // Requires exactly three trump, not a minimum. A four-trump QC hand with a red
                    // queen is caught by the next rule instead, which needs two queens and no
                    // counter.
                    if (Player.TrumpCount == 3 && CounterCount > 0)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }
            #endregion

            if (CardUtility.HowManyQueens(Player.Cards) > 1 && QC != null && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            #region Queen of Clubs
            // QC with a black jack and four or more trump; no counter is needed.
            if (QC != null)
            {
                if (JC != null || JS != null)
                {
                    if (Player.TrumpCount > 3)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }
            #endregion

            #region QC and either JH or JD
            // QC with a red jack and four or more trump.
            if (QC != null)
            {
                if (JH != null || JD != null)
                {
                    if (Player.TrumpCount > 3 && CounterCount > -1)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }
            #endregion

            // QC with four trump and a counter, whatever the other trump are.
            if (QC != null && Player.TrumpCount > 3 && CounterCount > 0)
            {
                PlayerPicked();
                return true;
            }

            // QS with two or more jacks of any suit and four or more trump.
            if (QS != null && CardUtility.HowManyJacks(Player.Cards) > 1 && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }


            #region QS and 1 Jack
            if (QS != null)
            {
                if (JC != null || JS != null)
                {
                    if (CounterCount > -1 && Player.TrumpCount > 3)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }
            #endregion

            // QS with any jack, four or more trump and at least one counter.
            if (QS != null && CardUtility.HowManyJacks(Player.Cards) > 0 && CounterCount > 0
                && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            if (QS != null && CardUtility.HowManyQueens(Player.Cards) > 1 && CardUtility.HowManyJacks(Player.Cards) > 0
                && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            if (QS != null && CardUtility.HowManyQueens(Player.Cards) > 1 && Player.TrumpCount > 3
                && CounterCount > -1)
            {
                PlayerPicked();
                return true;
            }

            #region QH with Q of CJ
            // QH with a black jack and four trump picks even with no counters.
            if (Player.TrumpCount > 3 && QH != null)
            {
                if (JC != null || JS != null)
                {
                    PlayerPicked();
                    return true;
                }
            }
            #endregion

            #region QH with QD and 2 Jacks
            if (Player.TrumpCount > 3 && CounterCount > -1 && QH != null)
            {
                if (JC != null || JS != null && GameProperties.NoPicker == (int)SHEnums.NoPicker.Leaster)
                {
                    if (CounterCount > -1)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }
            #endregion

            #region QD with Q of CJ
            // QD needs a black jack, four or more trump and at least one counter.
            if (Player.TrumpCount > 3 && CounterCount > 0 && QD != null)
            {
                if (JC != null || JS != null)
                {
                    PlayerPicked();
                    return true;
                }
            }
            #endregion

            // QD with both black jacks and four trump needs no counter.
            if (Player.TrumpCount > 3 && QD != null && JC != null && JS != null)
            {
                PlayerPicked();
                return true;
            }

            // The numeric position is compared here, so only Position values above 3 qualify.
            if (Player.Position > 3 && Player.TrumpCount > 3 && CounterCount > -1 && QD != null)
            {
                if (JC != null || JS != null)
                {
                    PlayerPicked();
                    return true;
                }
            }

            // Any queen with five or more trump.
            if (CardUtility.HowManyQueens(Player.Cards) > 0 && Player.TrumpCount > 4)
            {
                PlayerPicked();
                return true;
            }

            // Any queen with three or more jacks, with no trump-count requirement.
            if (CardUtility.HowManyQueens(Player.Cards) > 0 && CardUtility.HowManyJacks(Player.Cards) > 2)
            {
                PlayerPicked();
                return true;
            }

            // Six or more trump including a jack, even with no queen.
            if (Player.TrumpCount > 5 && CardUtility.HowManyJacks(Player.Cards) > 0)
            {
                PlayerPicked();
                return true;
            }

            // The last three rules apply only when NoPicker is Leaster, and each needs five or
            // more trump.
            if (Player.Position == (int)SHEnums.Position.Dealer && GameProperties.NoPicker == (int)SHEnums.NoPicker.Leaster && CardUtility.HowManyJacks(Player.Cards) > 1
                && Player.TrumpCount > 4)
            {
                PlayerPicked();
                return true;
            }

            // Without the dealer check, three or more jacks are needed.
            if (GameProperties.NoPicker == (int)SHEnums.NoPicker.Leaster && CardUtility.HowManyJacks(Player.Cards) > 2 && Player.TrumpCount > 4)
            {
                PlayerPicked();
                return true;
            }

            // A Leaster dealer with JC, five trump and at least one counter.
            if (GameProperties.NoPicker == (int)SHEnums.NoPicker.Leaster && Player.Position == (int)SHEnums.Position.Dealer && JC != null && Player.TrumpCount > 4
                && CounterCount > 0)
            {
                PlayerPicked();
                return true;
            }
            #endregion

            // No rule matched: the player passes and no event is raised.
            return false;
        }





        /// <summary>
        /// Rule set for the call-up partner method, also used by DeterminePickerJDNoCall when the
        /// player lacks the Jack of Diamonds. It follows the pattern of DeterminePickerJDComputed
        /// with its own thresholds: every match calls PlayerPicked and returns true, and otherwise
        /// it returns false.
        /// </summary>
        public bool DeterminePickerJDCallUp()
        {
            //Get the cards that the player can have
            Card QC = CardUtility.GetCard(SHEnums.Card.QC, Player.Cards);
            Card QS = CardUtility.GetCard(SHEnums.Card.QS, Player.Cards);
            Card QH = CardUtility.GetCard(SHEnums.Card.QH, Player.Cards);
            Card QD = CardUtility.GetCard(SHEnums.Card.QD, Player.Cards);
            Card JC = CardUtility.GetCard(SHEnums.Card.JC, Player.Cards);
            Card JS = CardUtility.GetCard(SHEnums.Card.JS, Player.Cards);
            Card JH = CardUtility.GetCard(SHEnums.Card.JH, Player.Cards);
            Card JD = CardUtility.GetCard(SHEnums.Card.JD, Player.Cards);

            #region New rules
            int CounterCount = CardUtility.HowManyCounters(Player.Cards);

            // A Leaster dealer with both red queens and a black jack picks with no trump-count or
            // counter check.
            if ((Player.Position == (int)SHEnums.Position.Dealer) && GameProperties.NoPicker == (int)SHEnums.NoPicker.Leaster && QH != null && QD != null)
            {
                if (JS != null || JC != null)
                {
                    PlayerPicked();
                    return true;
                }
            }

            if (Player.TrumpCount > 3 && QH != null)
            {
                if (JC != null || JS != null)
                {
                    PlayerPicked();
                    return true;
                }
            }

            if (Player.TrumpCount > 3 && CounterCount > 0 && QD != null)
            {
                if (JC != null || JS != null)
                {
                    PlayerPicked();
                    return true;
                }
            }

            // Any queen with five or more trump.
            if (CardUtility.HowManyQueens(Player.Cards) > 0 && Player.TrumpCount > 4)
            {
                PlayerPicked();
                return true;
            }

            // A TrumpPower of 26 or more picks, a higher bar than the 24 used by the computed
            // rules.
            if (Player.TrumpPower > 25)
            {
                PlayerPicked();
                return true;
            }

            // Both black queens pick here without the three-trump minimum the computed rules ask
            // under CalledAce.
            if (QC != null && QS != null && Player.TrumpCount > -1)
            {
                PlayerPicked();
                return true;
            }

            // Three or more queens pick on their own.
            if (CardUtility.HowManyQueens(Player.Cards) > 2)
            {
                PlayerPicked();
                return true;
            }

            if (QC != null)
            {
                if (QH != null || QD != null)
                {
                    // Exactly three trump with QC, a red queen and a counter, as in the computed
                    // rules.
                    if (Player.TrumpCount == 3 && CounterCount > 0)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }

            // QC with four or more trump and at least one counter.
            if (CardUtility.HowManyQueens(Player.Cards) > 0 && QC != null && Player.TrumpCount > 3 && CounterCount > 0)
            {
                PlayerPicked();
                return true;
            }

            if (CardUtility.HowManyQueens(Player.Cards) > 1 && QC != null && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            if (QC != null)
            {
                if (JC != null || JS != null)
                {
                    if (Player.TrumpCount > 3)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }

            if (QC != null)
            {
                if (JH != null || JD != null)
                {
                    if (Player.TrumpCount > 3 && CounterCount > 0)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }

            // QC with JC needs only three trump and a counter.
            if (QC != null && JC != null && Player.TrumpCount > 2 && CounterCount > 0)
            {
                PlayerPicked();
                return true;
            }

            if (QS != null && CardUtility.HowManyJacks(Player.Cards) > 1 && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            // QS with QH picks from three trump with one counter; with QD instead, the next rule
            // needs two counters.
            if (QS != null && QH != null && Player.TrumpCount >= 3 && CounterCount > 0)
            {
                PlayerPicked();
                return true;
            }

            if (QS != null && QD != null && Player.TrumpCount >= 3 && CounterCount > 1)
            {
                PlayerPicked();
                return true;
            }

            if (QS != null && CardUtility.HowManyQueens(Player.Cards) > 1 && Player.TrumpCount > 3)
            {
                PlayerPicked();
                return true;
            }

            if (QS != null)
            {
                if (JC != null || JS != null)
                {
                    if (Player.TrumpCount > 3)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }

            if (QS != null && CardUtility.HowManyJacks(Player.Cards) > 0 && Player.TrumpCount > 3 && CounterCount > 0)
            {
                PlayerPicked();
                return true;
            }

            if (CardUtility.HowManyQueens(Player.Cards) > 0 && CardUtility.HowManyJacks(Player.Cards) > 2)
            {
                PlayerPicked();
                return true;
            }

            if (Player.TrumpCount > 3 && QH != null && QD != null)
            {
                PlayerPicked();
                return true;
            }

            if (Player.TrumpCount > 3 && QH != null)
            {
                if (JC != null || JS != null)
                {
                    if (Player.TrumpCount > 3)
                    {
                        PlayerPicked();
                        return true;
                    }
                }
            }

            if (Player.TrumpCount > 3 && QD != null && JC != null && JS != null)
            {
                PlayerPicked();
                return true;
            }

            if (Player.TrumpCount > 3 && CounterCount > 0 && QD != null)
            {
                if (JC != null || JS != null)
                {
                    PlayerPicked();
                    return true;
                }
            }

            // Five or more trump with a SuitPointValue of 10 or more picks without any queen or
            // jack.
            if (Player.TrumpCount > 4 && Player.SuitPointValue > 9)
            {
                PlayerPicked();
                return true;
            }

            // Six or more trump including a jack.
            if (Player.TrumpCount > 5 && CardUtility.HowManyJacks(Player.Cards) > 0)
            {
                PlayerPicked();
                return true;
            }
            #endregion

            // No rule matched; no event is raised.
            return false;
        }

        /// <summary>
        /// Determines the picker when no partner is called. Without the Jack of Diamonds
        /// the call up rules are used; otherwise only a very strong trump hand picks.
        /// </summary>
        /// <returns>Whether or not the player picked</returns>
        public bool DeterminePickerJDNoCall()
        {
            // A hand without the Jack of Diamonds falls back to the call-up rules.
            if (CardUtility.GetCard(SHEnums.Card.JD, Player.Cards) == null)
                return DeterminePickerJDCallUp();

            // Holding the Jack of Diamonds raises the bar to a TrumpPower of 30 or more; 29
            // passes.
            if (Player.TrumpPower > 29)
            {
                PlayerPicked();
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// This method handles what happens when a player gets picked, including raising the appropriate
        /// events.
        /// </summary>
        private void PlayerPicked()
        {
            // DeclaringPicker is raised first, so handlers know the picker before any blitz or
            // partner event.
            if (DeclaringPicker != null)
                DeclaringPicker(this, new EventArgs());

            #region This will handle what happens if a player gets picked.

            // DetermineBlitz runs only when at least one blitz kind is allowed and the player is
            // not already in the Blitz state.
            if (Player.GameProperties.AllowRJBlitzFlag || Player.GameProperties.AllowRQBlitzFlag ||
                Player.GameProperties.AllowBJBlitzFlag || Player.GameProperties.AllowBQBlitzFlag)
            {
                if (Player.State != (int)SHEnums.PlayerState.Blitz)
                    DetermineBlitz();
            }

            #region Call Up
            //Call up
            if (Player.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsCallUp && Player.State != (int)SHEnums.PlayerState.Blitz)
            {
                // Call-up: if the player is still not in the Blitz state after DetermineBlitz,
                // Partner chooses a card, and a null choice falls back to the Jack of Diamonds
                // from Deck.Cards. The computed and called-ace methods declare no partner in this
                // method.
                Partner mPartner = new Partner(Player);
                Card mCard = mPartner.ChoosePartnerCallUp();

                if (mCard == null)
                {
                    DeclarePartner(CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards));
                }
                else
                    DeclarePartner(mCard);
            }

            #endregion

            #region No Call
            //No Call
            if (Player.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsNoCall && Player.State != (int)SHEnums.PlayerState.Blitz)
            {
                // No-call: a choice whose PlayerNumber is Player6 is replaced by the Jack of
                // Diamonds from Deck.Cards; any other choice is declared as returned.
                Partner mPartner = new Partner(Player);
                Card mCard = mPartner.ChoosePartnerNoCall();

                if (mCard.PlayerNumber == (int)SHEnums.HandOwner.Player6) //Computer picks a partner
                    DeclarePartner(CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards));

                else
                    DeclarePartner(mCard);
            }

            #endregion

            #endregion

        }

        /// <summary>
        /// Raises DeclaringBlitz for each allowed blitz kind the hand qualifies for, checked in the
        /// order black queens, red queens, black jacks, red jacks. Every check reads Player.State
        /// again, so once a handler sets the Blitz state the remaining kinds are skipped; otherwise
        /// more than one event can be raised.
        /// </summary>
        private void DetermineBlitz()
        {
            #region Any communication with the client needs to be guarded by checking whether the state is set to Blitz.
            // Nothing is blitzed when the highest trump's CardKey is above 4.
            if (CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).CardKey > 4)
                return;

            #region Black Queens
            // Black queens need three or more trump; the other kinds need four.
            if (CardUtility.HasBlackQueens(Player.Cards) && Player.GameProperties.AllowBQBlitzFlag &&
                Player.TrumpCount > 2 && Player.State != (int)SHEnums.PlayerState.Blitz && DeclaringBlitz != null)
            {
                DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.BlackQueens, Player));
            }

            #endregion

            #region Red Queen
            if (CardUtility.HasRedQueens(Player.Cards) && Player.GameProperties.AllowRQBlitzFlag && 
                Player.TrumpCount > 3 && Player.State != (int)SHEnums.PlayerState.Blitz && DeclaringBlitz != null)
            {
                DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.RedQueens, Player));
            }

            #endregion

            #region Black Jacks
            if (CardUtility.HasBlackJacks(Player.Cards) && Player.GameProperties.AllowBJBlitzFlag && 
                Player.TrumpCount > 3 && Player.State != (int)SHEnums.PlayerState.Blitz && DeclaringBlitz != null)
            {
                DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.BlackJacks, Player));
            }

            #endregion

            #region Red Jacks
            //Cant pick red jacks if this is true, because someone else blitzed it.
            if (Player.HaveBlackJacksBeenBlitzed)
                return;

            //Jack diamonds are kind of hard to blitz with no partners.
            if (Player.GameProperties.PartnerMethod != (int)SHEnums.PartnerMethod.JackOfDiamondsNoCall &&
                CardUtility.HasRedJacks(Player.Cards) && Player.GameProperties.AllowRJBlitzFlag && 
                Player.TrumpCount > 3 && Player.State != (int)SHEnums.PlayerState.Blitz && DeclaringBlitz != null)
            {
                DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.RedJacks, Player));
            }

            #endregion

            #endregion
        }

        /// <summary>
        /// Raises the DeclaringPartner event.
        /// </summary>
        /// <param name="pCard">Card that the player will set to partner. If pCard is a queen,
        /// it is the suit the picker must call the ace of.</param>
        public void DeclarePartner(Card pCard)
        {
            // With no subscribers nothing happens and the card is not stored.
            if (DeclaringPartner != null)
                DeclaringPartner(this, new CardEventArgs(pCard));
        }
    }
}
