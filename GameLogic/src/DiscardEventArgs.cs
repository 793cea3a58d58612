namespace GameLogic
{
    /// <summary>
    /// Event for discards
    /// </summary>
    /// <remarks></remarks>
    public class DiscardEventArgs
    {
        /// <summary>
        /// Discard
        /// </summary>
        /// <remarks></remarks>
        private Card mDiscard1;

        /// <summary>
        /// Discard
        /// </summary>
        /// <remarks></remarks>
        private Card mDiscard2;

        /// <summary>
        /// Discard
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Card Discard1
        {
            get
            {
                return mDiscard1;
            }
        }

        /// <summary>
        /// Discard
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Card Discard2
        {
            get
            {
                return mDiscard2;
            }
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="pDiscard1">The pDiscard1.</param>
        /// <param name="pDiscard2">The pDiscard2.</param>
        /// <remarks></remarks>
        public DiscardEventArgs(Card pDiscard1, Card pDiscard2)
        {
            // Both cards are fixed here and have no setters, so every handler sees the same pair.
            // No null check is made, so a null card reaches handlers unchanged.
            mDiscard1 = pDiscard1;
            mDiscard2 = pDiscard2;
        }
    }
}
