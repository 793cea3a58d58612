/*
 * Keeps a static roster of five Player objects and applies game-wide operations across it: stats
 * updates, clears, point updates, lookup by position and a partner guess. Add must run before any
 * other Players method, since each reads PlayerList and several index entries 0 through 4
 * directly. Also defines two argument classes that carry a Player, and the serializable
 * PlayerStats, whose two clear methods reset separate groups of counters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GameLogic
{
    /// <summary>
    /// Read-only wrapper that hands a Player to event handlers; the player is set once in the
    /// constructor.
    /// </summary>
    public class PlayerEventArgs
    {
        private Player m_Player;

        public Player Player
        {
            get { return m_Player; }
        }

        public PlayerEventArgs(Player pPlayer)
        {
            m_Player = pPlayer;
        }
    }

    public class PlayerProbabilityTypeArgs
    {
        private Player mPlayer;
        private SHEnums.PlayerProbabilityType mPlayerProbabilityType;

        public Player Player
        {
            get { return mPlayer; }
        }

        public SHEnums.PlayerProbabilityType PlayerProbabilityType
        {
            get { return mPlayerProbabilityType; }
        }

        public PlayerProbabilityTypeArgs(Player pPlayer, SHEnums.PlayerProbabilityType pPlayerProbabilityType)
        {
            mPlayer = pPlayer;
            mPlayerProbabilityType = pPlayerProbabilityType;
        }
    }

    public class Players
    {
        /// <summary>
        /// Shared roster; each Add call replaces it with a new list rather than appending.
        /// </summary>
        public static List<Player> PlayerList { get; set; }

        public static void Add()
        {
            PlayerList = new List<Player>();

            // Player numbers 1 to 5 line up with list indexes 0 to 4, which UpdateStats and
            // CheckPlayerProbability rely on when indexing by PlayerNumber - 1.
            PlayerList.Add(new Player(1, "Ace No Face"));
            PlayerList.Add(new Player(2, "Crack Meister"));
            PlayerList.Add(new Player(3, "Your Name"));
            PlayerList.Add(new Player(4, "One Eye Jack"));
            PlayerList.Add(new Player(5, "Queen Betsy"));
        }

        /// <summary>
        /// Finds the top GamePoints using a strict &gt;, so the first listed player keeps a tie,
        /// and runs each player's own UpdateStats along the way. Then it counts players at that
        /// score and credits GamesWon only when exactly one holds it. Example: points 30, 42, 42,
        /// 10, 5 give highWinner 2 but tieCounter 2, so nobody is credited. If everyone has 0,
        /// highWinner stays 0 and tieCounter is 5, so again nobody is credited.
        /// </summary>
        public static void UpdateStats()
        {
            int highGamePointsWon = 0;
            int highWinner = 0;
            int tieCounter = 0;

            foreach (Player currentPlayer in PlayerList)
            {
                if (currentPlayer.GamePoints > highGamePointsWon)
                {
                    highGamePointsWon = currentPlayer.GamePoints;
                    highWinner = currentPlayer.PlayerNumber;
                }

                currentPlayer.UpdateStats();
            }

            /* a tie gives no player a game won */
            foreach (Player currentPlayer in PlayerList)
            {
                if (currentPlayer.GamePoints == highGamePointsWon)
                    tieCounter++;
            }

            if (tieCounter == 1)
            {
                // update high winner games won
                PlayerList[highWinner - 1].PlayerStats.GamesWon++;
            }
        }

        public static void ClearStats()
        {
            foreach (Player currentPlayer in PlayerList)
            {
                currentPlayer.PlayerStats.ClearStats();
            }
        }

        public static void UpdatePlayerPoints(int pPointsWon)
        {
            foreach (Player currentPlayer in PlayerList)
            {
                currentPlayer.UpdatePlayerPoints(pPointsWon);
            }
        }

        /// <summary>
        /// Resets both the stats' game totals and each player's game points, whereas
        /// ClearGamePoints touches only the latter.
        /// </summary>
        public static void ClearGameTotals()
        {
            foreach (Player currentPlayer in PlayerList)
            {
                currentPlayer.PlayerStats.ClearGameTotals();
                currentPlayer.ClearGamePoints();
            }
        }

        public static void ClearGamePoints()
        {
            foreach (Player currentPlayer in PlayerList)
            {
                currentPlayer.ClearGamePoints();
            }
        }

        public static void ClearPlayerProperties()
        {
            for (int i = 0; i < 5; i++)
            {
                PlayerList[i].ClearProperties();
            }
        }

        /// <summary>
        /// Returns the first player whose Position matches, or null when none does.
        /// </summary>
        public static Player GetPlayerByPosition(int pPosition)
        {
            for (int i = 0; i < 5; i++)
            {
                if (PlayerList[i].Position == pPosition)
                {
                    return PlayerList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a likely partner's player number, or 0, and only for the three JackOfDiamonds
        /// partner methods. Among computer players it counts those rated Low and records the last
        /// listed one not rated Low. A result needs exactly three Low ratings plus such a player,
        /// and is withheld past trick 3 when player 1's hand shows no opponent points. Example:
        /// computer players 1, 2, 4 and 5, with only player 4 not rated Low, give a count of 3 and
        /// a result of 4.
        /// </summary>
        public static int CheckPlayerProbability(int pPartnerMethod)
        {
            int probablePartnerPlayerNum = 0;
            int probableOpponentCount = 0;

            if (pPartnerMethod != (int)SHEnums.PartnerMethod.JackOfDiamondsCallUp && pPartnerMethod != (int)SHEnums.PartnerMethod.JackOfDiamondsComputed && pPartnerMethod != (int)SHEnums.PartnerMethod.JackOfDiamondsNoCall)
                return 0;

            foreach (Player currentPlayer in PlayerList)
            {
                if (currentPlayer.State == (int)SHEnums.PlayerState.Computer)
                {
                    if (currentPlayer.PartnerProbability == (int)SHEnums.PartnerProbability.Low)
                    {
                        probableOpponentCount++;
                    }
                    else
                    {
                        probablePartnerPlayerNum = currentPlayer.PlayerNumber;
                    }
                }
            }

            /* 3 players not being the partner */
            if (probableOpponentCount != 3)
                return 0;

            if (probablePartnerPlayerNum == 0)
                return 0;

            if (PlayerList[0].Hand.OpponentPointsWon == 0 && PlayerList[0].Hand.TrickNumber > 3)
                return 0;

            if (PlayerList[probablePartnerPlayerNum - 1].PartnerProbability == (int)SHEnums.PartnerProbability.Low)
                return 0;

            return probablePartnerPlayerNum;
        }

        /// <summary>
        /// Names are assigned by list index, not by PlayerNumber, so the result follows the list's
        /// current order.
        /// </summary>
        public static void ResetPlayerNames()
        {
            /* reset start first player names */
            PlayerList[0].Name = "Queen Betsy";
            PlayerList[1].Name = "One Eye Jack";
            PlayerList[2].Name = "Kingster";
            PlayerList[3].Name = "Ace No Face";
            PlayerList[4].Name = "Crackmeister";
        }

    }

    /// <summary>
    /// The constructor zeroes both counter groups through ClearStats and ClearGameTotals.
    /// </summary>
    [Serializable]
    public class PlayerStats
    {
        public int PlayerNumber { get; set; }  
        public string Name { get; set; }
        public int GamesWon { get; set; }
        public int HighGamePoints { get; set; }
        public int HighHandsPicked { get; set; }
        public int HighHandsWon { get; set; }
        public int GamePoints { get; set; }
        public int HandsPicked { get; set; }
        public int LeastersWon { get; set; }
        public int HandsWon { get; set; }
      
        public PlayerStats(int pPlayerNumber, string pName)
        {
            PlayerNumber = pPlayerNumber;
            Name = pName;
            ClearStats();
            ClearGameTotals();
        }

        /// <summary>
        /// Resets the long-running records (high marks and games won) and leaves the per-game
        /// totals alone.
        /// </summary>
        public void ClearStats()
        {
            HighGamePoints = 0;
            HighHandsWon = 0;
            HighHandsPicked = 0;
            GamesWon = 0;
        }

        /// <summary>
        /// Resets per-game counters only; GamesWon and the high marks survive.
        /// </summary>
        public void ClearGameTotals()
        {
            GamePoints = 0;
            HandsWon = 0;
            HandsPicked = 0;
            LeastersWon = 0;
        }
       
    }
}
