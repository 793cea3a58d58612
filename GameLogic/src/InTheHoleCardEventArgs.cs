
/*
 * Holds a Card and its SHEnums.CardType, fixed by the constructor and exposed only through
 * get-only properties for event handlers to read.
 */
namespace GameLogic
{
    public class InTheHoleCardEventArgs
    {
        private Card mCard;
        private SHEnums.CardType mCardType;

        public Card Card
        {
            get { return mCard; }
        }

        public SHEnums.CardType CardType
        {
            get { return mCardType; }
        }

        public InTheHoleCardEventArgs(Card pCard, SHEnums.CardType pCardType)
        {
            this.mCard = pCard;
            this.mCardType = pCardType;
        }
    }
}
