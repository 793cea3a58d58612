/*
 * Opens single dialog screens of the console device by activity name, passes their inputs as
 * Name=Value extras, taps views by name, and checks both the printed screen and the result the
 * screen returns when it closes. Each Run is a separate device run on the test's own data folder,
 * with its arguments split from one string on spaces. The results and statistics screens read the
 * static game state that a hand played through Table leaves in the same process.
 */
using System.Linq;
using GameLogic;
using Xunit;

namespace Tests
{
    public class ScreenTests
    {
        readonly Phone phone = new Phone();
        /// <summary>
        /// Card keys for the human's six cards; the screens below show key n as the picture [cn],
        /// so Card2=5 appears as [c5].
        /// </summary>
        const string Hand = "Card1=1 Card2=5 Card3=9 Card4=16 Card5=20 Card6=30";

        /// <summary>
        /// Arguments are split on spaces, so no single extra may hold a space.
        /// </summary>
        string Run(string commands, string args)
        {
            return phone.Run(commands, args.Split(' '));
        }

        [Fact]
        public void CalledAceIsChosenAmongTwoOrThree()
        {
            // With only two aces given, the third button is hidden and tapping it prints nothing
            // happens; the next tap closes the screen with the chosen button's number, 2, not its
            // card key.
            string two = Run("tap DeclareAce3;tap DeclareAce2", "DeclareAceActivity Ace1=15 Ace2=27 Discard1=17 Discard2=22 " + Hand);
            Assert.Contains("DeclareAce3 ImageButton (hidden)", two);
            Assert.Contains("nothing happens", two);
            Assert.Contains("Declare8 ImageView [c22]", two);
            Assert.EndsWith("result Ok Card=2\napp closed\n", two);

            string three = Run("tap DeclareAce3", "DeclareAceActivity Ace1=15 Ace2=21 Ace3=27 Discard1=17 Discard2=22 " + Hand);
            Assert.Contains("DeclareAce3 ImageButton [c27]", three);
            Assert.Contains("result Ok Card=3", three);
        }

        [Fact]
        public void JackOrQueenIsCalledUp()
        {
            // The QD button is hidden here, so its tap gives no result and only the ButtonJS tap
            // closes the screen, with Card=6.
            string jacks = Run("tap ButtonQD;tap ButtonJS", "DeclareJackActivity Jack=4 CallUpPartner=0 " + Hand);
            Assert.Contains("ButtonJC ImageButton [c5]\n", jacks);
            Assert.Contains("ButtonQD ImageButton [c4] (hidden)", jacks);
            Assert.Contains("Player1Card2 ImageView [c5]", jacks);
            Assert.Contains("Player1Card1 ImageView [c1]", jacks);
            Assert.Contains("result Ok Card=6", jacks);

            // With CallUpPartner=1 the queen button answers, returning its number, 2.
            string queens = Run("tap ButtonQS", "DeclareJackActivity Jack=2 CallUpPartner=1 " + Hand);
            Assert.Contains("result Ok Card=2", queens);
        }

        [Fact]
        public void InTheHoleCardIsChosen()
        {
            string output = Run("tap InTheHole4", "DeclareInTheHoleCardActivity Discard1=17 Discard2=22 " + Hand);
            Assert.Contains("InTheHole7 ImageView [c17]", output);
            Assert.Contains("result Ok Card=4", output);
        }

        [Fact]
        public void BlitzOrCrackOffersOnlyTheOpenOptions()
        {
            // Only the options passed as true are shown; the result lists just the boxes left
            // checked, and the trailing newline proves no other flag follows. Blitz7 has no
            // picture because no Discard1 was given.
            string output = Run("tap cbCrackBack;tap cbBlitzRJ;tap CloseBlitz", "DeclareBlitzCrackActivity CrackBack=true BlitzRedJacks=true BlitzBlackJacks=true " + Hand);
            Assert.Contains("cbCrack CheckBox \"Crack\" (unchecked) (hidden)", output);
            Assert.Contains("cbBlitzBJ CheckBox \"Blitz black jacks\" (unchecked)\n", output);
            Assert.Contains("Blitz6 ImageView [c30]", output);
            Assert.Contains("Blitz7 ImageView\n", output);
            Assert.Contains("result Ok CrackBack=true BlitzRedJacks=true\n", output);

            // Tapping the hidden crack box changes nothing, so closing returns Ok with no flags.
            string none = Run("tap cbCrack;tap CloseBlitz", "DeclareBlitzCrackActivity BlitzRedJacks=true Discard1=17 Discard2=22 " + Hand);
            Assert.Contains("nothing happens", none);
            Assert.Contains("Blitz8 ImageView [c22]", none);
            Assert.Contains("result Ok\n", none);
        }

        [Fact]
        public void NewGameIsConfirmedOrCancelled()
        {
            Assert.Contains("result Ok NewGame=true", Run("tap ButtonNewGame", "NewGameActivity"));
            Assert.Contains("result Ok NewGame=false", Run("tap ButtonCancelNewGame", "NewGameActivity"));
        }

        [Fact]
        public void DiscardIsPeekedAt()
        {
            string output = Run("tap peekCloseButton", "PeekAtDiscardActivity Discard1=17 Discard2=22");
            Assert.Contains("peekDiscard2Image ImageView [c22]", output);
            Assert.Contains("result Canceled", output);
        }

        [Fact]
        public void ResultsAndCardsAsDealtShowThePriorHand()
        {
            // The hand is played in this process, so ShowResultsActivity reads the same static
            // PriorHand and Players that the assertions read.
            var table = new Table(Table.Props(), 7);
            table.PlayHand();
            string output = Run("tap ButtonAsDealt;tap peekCloseButton;tap ButtonClose", "ShowResultsActivity");

            // The output up to the as-dealt title holds only the results screen, which keeps the
            // two sets of checks apart.
            string results = output.Substring(0, output.IndexOf("Cards as Dealt"));
            Assert.Contains("TextViewPoints TextView \"" + PriorHand.PointsWon + "\"", results);
            Assert.Contains("TextViewGamePts TextView \"" + PriorHand.GamePoints + "\"", results);
            Assert.Contains("TextViewPickerDesc TextView \"Picker\"\n  TextViewPickerName TextView \"" + Players.PlayerList[PriorHand.Picker - 1].Name, results);
            // Views are named ImageView plus the trick and then the seat, so 6 tricks by 5 seats
            // must give 30 shown cards.
            Assert.Equal(30, Enumerable.Range(1, 6).Sum(t => Enumerable.Range(1, 5).Count(p => results.Contains("ImageView" + t + p + " ImageView [c"))));
            Card blind = PriorHand.GetBlindCards()[15];
            Assert.Contains("TextViewBlindPointsAmt TextView \"" + blind.DisplayName, results);

            string dealt = output.Substring(output.IndexOf("Cards as Dealt"));
            // The as-dealt screen lists the dealer first, as playerName1.
            Assert.Contains("playerName1 TextView \"" + Players.PlayerList[PriorHand.Dealer - 1].Name + "\"", dealt);
            string human = "playerName4 TextView \"" + Players.PlayerList[2].Name + "\"\n";
            // The human's cards follow its name in deal order, as card31 to card36.
            Assert.Contains(human + string.Concat(PriorHand.GetPlayerCards(3).Select((c, i) => "  card3" + (i + 1) + " ImageView [c" + c.ImageKey + "]\n")), dealt);
            Assert.Contains("cardBlind1 ImageView [c" + blind.ImageKey + "]", dealt);
            // The screen printed just before the final result line must be the results screen, so
            // closing the as-dealt screen returns there.
            Assert.Contains("== Sheepshead, THE Game - Results ==", Phone.LastScreen(output.Substring(0, output.LastIndexOf("result"))));
        }

        [Fact]
        public void StatisticsAreShownAndCleared()
        {
            var table = new Table(Table.Props(), 7);
            table.PlayHand();
            // These stats are set directly on the static players, so the screen shows them without
            // any hand having produced them.
            Players.PlayerList[0].PlayerStats.GamesWon = 4;
            Players.PlayerList[1].PlayerStats.HighGamePoints = 9;
            string output = Run("tap ButtonClear", "StatsActivity");

            Assert.Contains("PlayerOneGamesWonCount TextView \"4\"", output);
            Assert.Contains("PlayerTwoGamePts TextView \"" + Players.PlayerList[1].GamePoints + "\"", output);
            // The last screen, printed after ButtonClear, shows zero, and the static stats are
            // cleared as well.
            Assert.Contains("PlayerOneGamesWonCount TextView \"0\"", Phone.LastScreen(output));
            Assert.Equal(0, Players.PlayerList[0].PlayerStats.GamesWon);
            Assert.Equal(0, Players.PlayerList[1].PlayerStats.HighGamePoints);
        }
    
        [Theory]
        [InlineData("normal", 0, "c")]
        [InlineData("large", 1, "c2")]
        [InlineData("xlarge", 2, "c1")]
        public void EveryScreenOpensInEachSizeWithItsPictures(string screen, int size, string picture)
        {
            new Table(Table.Props(), 7).PlayHand();
            // DeviceSize picks the picture set: size 0 shows card 5 as [c5], size 1 as [c205] and
            // size 2 as [c105], with the key padded to two digits.
            string cards = " DeviceSize=" + size + " Ace1=15 Ace2=27 Jack=8 Discard1=5 Discard2=22 Crack=true " + Hand;
            foreach (string activity in new[] { "DeclareAceActivity", "DeclareJackActivity", "DeclareInTheHoleCardActivity",
                "DeclareBlitzCrackActivity", "PeekAtDiscardActivity", "ShowAsDealtActivity" })
            {
                // Empty commands only open the screen and print it.
                string output = Run("", "--screen " + screen + " " + activity + cards);
                Assert.Contains(" [" + picture + (size == 0 ? "5]" : "05]"), output);
            }
            // These screens show no card pictures, so only a labelled text view is checked.
            foreach (string activity in new[] { "NewGameActivity", "ShowResultsActivity", "StatsActivity" })
                Assert.Contains("TextView \"", Run("", "--screen " + screen + " " + activity + " DeviceSize=" + size));
        }
    }
}
