/*
 * Chooses the card that names the picker's partner, always returning the matching card object from
 * Deck.Cards. There are three strategies. The no-call strategy always names JD. The call-up
 * strategy names the first of JD, JH, JS and JC missing from the player's hand, then falls to the
 * queens QD, QH and QS. The computed strategy follows the same order but skips any card held by
 * Player6, and each strategy reads partner settings from GameProperties.
 */
namespace GameLogic
{
    public class Partner
    {
        private Player Player { get; set; }
        private GameProperties GameProperties { get; set; }
        /// <summary>
        /// GameProperties is read from the player once here, so later property reads use that same
        /// object.
        /// </summary>
        public Partner(Player pPlayer)
        {
            this.Player = pPlayer;
            this.GameProperties = this.Player.GameProperties;
        }

        public Card ChoosePartnerNoCall()
        {
            // Returns JD from the deck whoever holds it, including the player making the choice.
            return CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards); 
        }

        /// <summary>
        /// Worked case: a player holding JD and JH but not JS gets JS. When all four jacks are in
        /// hand, the queens are tried next, unless the settings below name JC.
        /// </summary>
        public Card ChoosePartnerCallUp()
        {
            if (CardUtility.GetCard(SHEnums.Card.JD, this.Player.Cards) == null)
            {
                return CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards);
            }
            else if (CardUtility.GetCard(SHEnums.Card.JH, this.Player.Cards) == null)
            {
                return CardUtility.GetCard(SHEnums.Card.JH, Deck.Cards);
            }
            else if (CardUtility.GetCard(SHEnums.Card.JS, this.Player.Cards) == null)
            {
                return CardUtility.GetCard(SHEnums.Card.JS, Deck.Cards);
            }
            else if (CardUtility.GetCard(SHEnums.Card.JC, this.Player.Cards) == null)
            {
                return CardUtility.GetCard(SHEnums.Card.JC, Deck.Cards);
            }                    
            // Reachable only when the player holds all four jacks, so the JC returned here is the
            // player's own card.
            if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsCallUp &&
                    this.GameProperties.CallUpPartner == (int)SHEnums.CallUpPartner.JackOfClubs)
                return CardUtility.GetCard(SHEnums.Card.JC, Deck.Cards);
                
            if (CardUtility.GetCard(SHEnums.Card.QD, this.Player.Cards) == null)
                return CardUtility.GetCard(SHEnums.Card.QD, Deck.Cards);
            if (CardUtility.GetCard(SHEnums.Card.QH, this.Player.Cards) == null)
                return CardUtility.GetCard(SHEnums.Card.QH, Deck.Cards);
            else
            return CardUtility.GetCard(SHEnums.Card.QS, Deck.Cards); 
        }

        /// <summary>
        /// Each candidate must be missing from the player's hand and not held by Player6. Worked
        /// case: if JD is out of hand but Player6 has it, JH is considered next.
        /// </summary>
        public Card ChoosePartnerCompute()
        {
            if (CardUtility.GetCard(SHEnums.Card.JD, this.Player.Cards) == null)
            {
                Card card = CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards);
                if (card.PlayerNumber != (int)SHEnums.HandOwner.Player6)
                {
                    return card;
                }
            }
            if (CardUtility.GetCard(SHEnums.Card.JH, this.Player.Cards) == null)
            {
                Card card = CardUtility.GetCard(SHEnums.Card.JH, Deck.Cards);
                if (card.PlayerNumber != (int)SHEnums.HandOwner.Player6)
                {
                    return card;
                }
            }
            if (CardUtility.GetCard(SHEnums.Card.JS, this.Player.Cards) == null)
            {
                Card card = CardUtility.GetCard(SHEnums.Card.JS, Deck.Cards);
                if (card.PlayerNumber != (int)SHEnums.HandOwner.Player6)
                {
                    return card;
                }
            }
            if (CardUtility.GetCard(SHEnums.Card.JC, this.Player.Cards) == null)
            {
                Card card = CardUtility.GetCard(SHEnums.Card.JC, Deck.Cards);
                if (card.PlayerNumber != (int)SHEnums.HandOwner.Player6)
                {
                    return card;
                }
            }

            // As in the call-up strategy, this line is reached only after all four jacks were
            // passed over, either because the player holds them or because Player6 holds the rest.
            if (this.GameProperties.PartnerMethod == (int)SHEnums.PartnerMethod.JackOfDiamondsComputed 
                && this.GameProperties.CallUpPartner == (int)SHEnums.CallUpPartner.JackOfClubs)
                return CardUtility.GetCard(SHEnums.Card.JC, Deck.Cards);

            if (CardUtility.GetCard(SHEnums.Card.QD, this.Player.Cards) == null)
            {
                Card card = CardUtility.GetCard(SHEnums.Card.QD, Deck.Cards);
                if (card.PlayerNumber != (int)SHEnums.HandOwner.Player6)
                {
                    return card;
                }
            }
            if (CardUtility.GetCard(SHEnums.Card.QH, this.Player.Cards) == null)
            {
                Card card = CardUtility.GetCard(SHEnums.Card.QH, Deck.Cards);
                if (card.PlayerNumber != (int)SHEnums.HandOwner.Player6)
                {
                    return card;
                }
            }

            // The last fallback is QS, returned without the hand or Player6 checks applied to the
            // other candidates.
            return CardUtility.GetCard(SHEnums.Card.QS, Deck.Cards);            
        }
    }
}
