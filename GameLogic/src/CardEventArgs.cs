/*
 * Holds one card, set at construction and exposed read-only.
 */
#region using...
#endregion

namespace GameLogic {
    public class CardEventArgs {
        #region Declarations...
        private Card mCard;
        #endregion

        #region Constructors...
		
        /// <summary>
        /// A null card is stored as given, and nothing afterwards can replace it.
        /// </summary>
        public CardEventArgs(Card pCard) {
            mCard = pCard;
        }
        #endregion

        #region Properties...
        public Card Card {
            get { return mCard; }
        }
        #endregion
    }
}
