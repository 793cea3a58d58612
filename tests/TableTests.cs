using System.Linq;
using GameLogic;
using Xunit;

namespace Tests
{
    public class TableTests
    {
        readonly Phone phone = new Phone();

        [Fact]
        public void PlainStartShowsNotLicensedAndItsButtonClosesTheApp()
        {
            string output = phone.Run("tap btnDeal;dialog OK");
            Assert.Contains("not licensed", output);
            Assert.Contains("no view btnDeal", output);
            Assert.EndsWith("app closed\n", output);
        }

        [Fact]
        public void EulaShowsUntilAccepted()
        {
            Assert.EndsWith("app closed\n", phone.Run("dialog NO", "MainActivity"));
            Assert.Contains("[OK] [NO]", phone.Run("dialog OK", "MainActivity"));
            Assert.DoesNotContain("dialog \"", phone.Run("", "MainActivity"));
        }

        /// <summary>Taps Play, or the first card the table accepts, until the hand is over.</summary>
        void PlayToTheEnd()
        {
            for (int step = 0; step < 200 && !phone.Shows("btnDeal"); step++)
            {
                if (phone.Shows("btnPlay")) { phone.Do("tap btnPlay"); continue; }
                int before = Deck.Cards.Count(c => c.TrickNumber != 0);
                for (int n = 1; n <= 8 && Deck.Cards.Count(c => c.TrickNumber != 0) == before; n++)
                    if (phone.Shows("btnCard" + n)) phone.Do("tap btnCard" + n);
            }
        }

        [Fact]
        public void HumanPassesAndTheHandIsPlayedAndScored()
        {
            phone.Start("MainActivity");
            phone.Do("dialog OK");
            phone.Do("tap btnDeal");
            while (!phone.Shows("btnPick"))
                phone.Do("tap btnDeal");
            phone.Do("tap btnPass");
            PlayToTheEnd();

            Assert.Contains("Score for hand 1", phone.Line("txtMessageCenter") + phone.Screen);
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
            Assert.Contains("ncPlayer1Points TextView \"" + Players.PlayerList[0].GamePoints + "\"", phone.Screen);
        }
    }
}
