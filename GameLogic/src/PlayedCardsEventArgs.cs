/*
 * Wraps a list of play messages for event handlers; the property returns the same list the
 * constructor received.
 */
using System.Collections.Generic;

namespace GameLogic
{
    public class PlayedCardsEventArgs
    {
        private List<PlayMessage> mPlayMessages;

        public List<PlayMessage> PlayMessages { get { return mPlayMessages; } }
        public PlayedCardsEventArgs(List<PlayMessage> pPlayMessages)
        {
            mPlayMessages = pPlayMessages;
        }
    }
}
