using System.Linq;
using GameLogic;
using Xunit;

namespace Tests
{
    public class TableTests
    {
        readonly Phone phone = new Phone();
        int Refused;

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
                PlayOneStep();
        }

        void PlayOneStep()
        {
            if (AnswerDialog()) return;
            if (phone.Shows("btnPlay")) { phone.Do("tap btnPlay"); return; }
            int before = Deck.Cards.Count(c => c.TrickNumber != 0);
            for (int n = 1; n <= 8 && Deck.Cards.Count(c => c.TrickNumber != 0) == before; n++)
                if (phone.Shows("btnCard" + n)) phone.Do("tap btnCard" + n);
        }

        /// <summary>Takes the first choice a dialog screen offers; false on the table.</summary>
        bool AnswerDialog()
        {
            foreach (string choice in new[] { "DeclareAce1", "ButtonJD", "InTheHole1", "CloseBlitz" })
                if (phone.Shows(choice)) { phone.Do("tap " + choice); return true; }
            return false;
        }

        void DealUntilAskedToPick(int seed)
        {
            phone.Start("MainActivity");
            phone.Do("dialog OK");
            Table.Seed(seed);
            phone.Do("tap btnDeal");
            while (!phone.Shows("btnPick"))
                phone.Do("tap btnDeal");
        }

        /// <summary>Tries pairs of hand cards until the table buries them; returns the refusals seen.</summary>
        string Bury()
        {
            string refusals = "";
            for (int a = 1; a <= 8 && phone.Shows("btnYes"); a++)
                for (int b = a + 1; b <= 8 && phone.Shows("btnYes"); b++)
                {
                    phone.Do("tap btnCard" + a);
                    phone.Do("tap btnCard" + b);
                    string output = phone.Do("tap btnYes");
                    if (phone.Shows("btnYes"))
                    {
                        refusals += output.Contains("illegal") && phone.Line("btnDiscard2").Contains("[c") ? "bury " : "";
                        phone.Do("tap btnDiscard2");
                        phone.Do("tap btnDiscard1");
                    }
                }
            if (phone.Shows("btnPartner")) phone.Do("tap btnPartner");
            return refusals;
        }

        [Theory]
        [InlineData(3, "Choose Partner")]
        [InlineData(2, "Choose Partner")]
        [InlineData(1, null)]
        [InlineData(0, null)]
        public void HumanPicksBuriesCallsAPartnerAndPlaysTheHand(int partnerMethod, string dialog)
        {
            phone.Run("set PartnerMethod " + partnerMethod, "PreferenceUpdateActivity");
            DealUntilAskedToPick(11);
            phone.Do("tap btnPick");
            Assert.True(phone.Shows("btnCard8"));
            Bury();
            Assert.NotEqual((int)SHEnums.PlayerType.Opponent, Players.PlayerList[2].Type);
            if (dialog != null)
                Assert.Contains(dialog, phone.Screen);
            PlayToTheEnd();

            Assert.Contains("Score for hand 1", phone.Screen);
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
            int points = Players.PlayerList[2].GamePoints;
            Assert.NotEqual(0, points);
            Assert.Contains("ncPlayer3Points TextView \"" + points + "\"", phone.Start("MainActivity"));
        }

        [Fact]
        public void IllegalBuryAndUnplayableCardAreRefused()
        {
            DealUntilAskedToPick(4);
            phone.Do("tap btnPick");
            Assert.StartsWith("bury ", Bury());
            for (int step = 0; step < 100 && !phone.Shows("btnDeal"); step++)
            {
                Card unplayable = Players.PlayerList[2].Cards.FirstOrDefault(c => !c.Player3PlayableCard && c.TrickNumber == 0);
                if (unplayable != null && Refused == 0)
                {
                    int played = Deck.Cards.Count(c => c.TrickNumber != 0);
                    if (phone.Do("tap btnCard" + unplayable.Player3Position).Contains("can not be played now")
                        && played == Deck.Cards.Count(c => c.TrickNumber != 0))
                        Refused++;
                }
                PlayOneStep();
            }
            Assert.True(Refused > 0);
            Assert.Contains("Score for hand 1", phone.Screen);
        }

        [Fact]
        public void HumanPassesAndTheHandIsPlayedAndScored()
        {
            phone.Start("MainActivity");
            phone.Do("dialog OK");
            Table.Seed(5);
            bool passed = false;
            for (int deal = 0; deal < 10 && !phone.Screen.Contains("Score for hand"); deal++)
            {
                phone.Do("tap btnDeal");
                if (phone.Shows("btnPick")) { phone.Do("tap btnPass"); passed = true; }
                PlayToTheEnd();
            }

            Assert.True(passed);
            Assert.Contains("Score for hand 1", phone.Screen);
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
            Assert.Contains("ncPlayer1Points TextView \"" + Players.PlayerList[0].GamePoints + "\"", phone.Screen);
        }
    }
}
