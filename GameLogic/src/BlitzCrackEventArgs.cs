/*
 * Carries a Player and a BlitzCrackMessage to event handlers; both properties keep public setters,
 * so any handler can replace either after construction.
 */
using System;

namespace GameLogic
{
    public class BlitzCrackEventArgs : EventArgs
    {
        public Player Player { get; set; }

        public BlitzCrackMessage BlitzCrackMessage { get; set; }

        public BlitzCrackEventArgs(Player pPlayer, BlitzCrackMessage pBlitzCrackMessage)
        {
            this.Player = pPlayer;
            this.BlitzCrackMessage = pBlitzCrackMessage;
        }
    }
}
