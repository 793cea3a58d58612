/*
 * A plain data carrier for one play step: text, a card, a message, wait time, a button indicator,
 * the player, both sides' points won and the remaining trump count; the constructor copies each
 * argument into its publicly settable property without checks.
 */
using System;

namespace GameLogic
{
    /* Property class used to store text, showcard, or pick buttons/text */    
    public class PlayMessage
    {
        public string Text { get; set; }
        public Card Card { get; set; }
        public Message Message { get; set; }
        /// <summary>
        /// WaitTime, ButtonIndicator and Type are plain ints whose meaning is set by whoever builds
        /// and reads the message.
        /// </summary>
        public int WaitTime { get; set; }
        public int ButtonIndicator { get; set; }
        public int Type { get; set; }
        public Player Player { get; set; }
        public int PickingTeamPointsWon { get; set; }
        public int OpponentPointsWon { get; set; }
        public int RemainingTrumpCards { get; set; }

        // PlayMessage constructor
        public PlayMessage(int pType, 
                           Card pCard, 
                           string pText, 
                           Message pMessage, 
                           int pWaitTime, 
                           int pButtonIndicator,
                           Player pPlayer,
                           int pPickingTeamPointsWon,
                           int pOpponentPointsWon,
                           int pRemainingTrumpCards)
        {
            Text = pText;
            Card = pCard;
            Message = pMessage;
            Type = pType;
            WaitTime = pWaitTime;
            ButtonIndicator = pButtonIndicator;
            Player = pPlayer;
            PickingTeamPointsWon = pPickingTeamPointsWon;
            OpponentPointsWon = pOpponentPointsWon;
            RemainingTrumpCards = pRemainingTrumpCards;
        }
    }
}
