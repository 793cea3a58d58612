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
            Seed(new Random(seed));
        }

        static void Seed(Random random)
        {
            typeof(Deck).GetField("mRandom", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, random);
        }

        /// <summary>
        /// Arranges the next deal: the cards named for seats 1 to 5 and then the blind ("QC JD AH"), each filled up to
        /// six (two for the blind) from the cards nobody was given, in key order. The deck's random hands the keys out
        /// in the order Deck.Deal deals: three each from the dealer on, the blind, three each from seat 1 on. Later
        /// deals are seeded.
        /// </summary>
        public static void Arrange(params string[] seats)
        {
            Seed(new Arranged(seats));
        }

        class Arranged : Random
        {
            readonly string[] seats;
            readonly Queue<int> keys = new Queue<int>();
            bool dealt;

            public Arranged(string[] seats) : base(0) { this.seats = seats; }

            public override int Next(int minValue, int maxValue)
            {
                if (!dealt)
                    Deal(Players.PlayerList[0].GameProperties.Dealer);
                dealt = true;
                return keys.Count > 0 ? keys.Dequeue() : base.Next(minValue, maxValue);
            }

            void Deal(int dealer)
            {
                List<int>[] hands = Enumerable.Range(0, 6).Select(i => (i < seats.Length ? seats[i] : "")
                    .Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(c => (int)Enum.Parse<SHEnums.Card>(c)).ToList()).ToArray();
                Queue<int> rest = new Queue<int>(Enumerable.Range(1, 32).Where(k => !hands.Any(h => h.Contains(k))));
                for (int i = 0; i < 6; i++)
                    while (hands[i].Count < (i == 5 ? 2 : 6)) hands[i].Add(rest.Dequeue());
                for (int round = 0; round < 2; round++)
                {
                    for (int k = 1; k <= 5; k++)
                        foreach (int key in hands[round == 0 ? (dealer + k - 1) % 5 : k - 1].GetRange(round * 3, 3)) keys.Enqueue(key);
                    if (round == 0) foreach (int key in hands[5]) keys.Enqueue(key);
                }
            }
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
