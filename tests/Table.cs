using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameLogic;

namespace Tests
{
    /// <summary>
    /// Builds a game of five computer players as the table does, with the deck's random seeded so a run repeats.
    /// </summary>
    public class Table
    {
        public Game Game;
        public List<string> Messages = new List<string>();
        public PlayMessage HandEnd;

        public static void Seed(int seed)
        {
            typeof(Deck).GetField("mRandom", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Random(seed));
        }

        public Table(GameProperties gp, int seed, string callingProgram = "Android")
        {
            Seed(seed);
            Players.Add();
            foreach (Player p in Players.PlayerList)
                p.GameProperties = gp;
            Game = new Game(gp, callingProgram);
            Game.SendMessage += (s, e) => Messages.Add(e.Message);
            Game.PlayingCards += (s, e) =>
            {
                foreach (PlayMessage m in e.PlayMessages)
                {
                    if (m.Message != null) Messages.Add(m.Message.Text);
                    if (m.ButtonIndicator == (int)SHEnums.ButtonIndicator.HandComplete) HandEnd = m;
                }
                e.PlayMessages.Clear();
            };
        }

        public static GameProperties Props(int partnerMethod = 3, int modeOfPlay = 1, int noPicker = 0)
        {
            var gp = new GameProperties((int)SHEnums.DeviceType.Android);
            gp.PartnerMethod = partnerMethod;
            gp.ModeOfPlay = modeOfPlay;
            gp.NoPicker = noPicker;
            gp.UsePlayButton = false;
            return gp;
        }

        /// <summary>Settings as the sweep prints them, Name=Value pairs of GameProperties, over the defaults above.</summary>
        public static GameProperties Props(string settings)
        {
            GameProperties gp = Props();
            foreach (string pair in settings.Split(' '))
            {
                PropertyInfo property = typeof(GameProperties).GetProperty(pair.Split('=')[0]);
                property.SetValue(gp, Convert.ChangeType(pair.Split('=')[1], property.PropertyType));
            }
            return gp;
        }

        /// <summary>Runs ControlGame until the hand is scored.</summary>
        public PlayMessage PlayHand()
        {
            HandEnd = null;
            for (int i = 0; i < 100 && HandEnd == null; i++)
                Game.ControlGame();
            return HandEnd;
        }
    }
}
