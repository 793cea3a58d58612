/*
 * Drives the whole table through the in-process console device. Each test starts a session on its
 * own data folder, accepts the opening dialog, and changes settings through the options menu. It
 * then seeds or arranges the deck, taps views by name, and checks the printed screen against the
 * static game state in Players, Deck and PriorHand. The helpers build on each other: StartTable
 * sets up; DealUntilAskedToPick and DealArranged deal; Bury and CallTheAce finish the picker's
 * choices. PlayToTheEnd repeats PlayOneStep, which answers an open dialog, taps Play, or tries
 * hand cards in turn. Seat 3, PlayerList[2], is the human throughout.
 */
using System.Linq;
using GameLogic;
using Xunit;

namespace Tests
{
    public class TableTests
    {
        /// <summary>
        /// Not readonly, because the all-pass test swaps in a new Phone to start over on a fresh
        /// data folder.
        /// </summary>
        Phone phone = new Phone();
        /// <summary>
        /// Counts refusals of an unplayable card; the illegal-bury test makes its single attempt
        /// only while this is zero.
        /// </summary>
        int Refused;

        [Fact]
        public void PlainStartShowsNotLicensedAndItsButtonClosesTheApp()
        {
            // With no activity named, the device shows the not-licensed notice; there is no table
            // view to tap, and answering OK closes the app.
            string output = phone.Run("tap btnDeal;dialog OK");
            Assert.Contains("not licensed", output);
            Assert.Contains("no view btnDeal", output);
            Assert.EndsWith("app closed\n", output);
        }

        [Fact]
        public void EulaShowsUntilAccepted()
        {
            // All three runs share this phone's data folder. NO closes the app, and OK answers a
            // dialog showing both buttons. The third run then shows no dialog, so the acceptance
            // was kept.
            Assert.EndsWith("app closed\n", phone.Run("dialog NO", "MainActivity"));
            Assert.Contains("[OK] [NO]", phone.Run("dialog OK", "MainActivity"));
            Assert.DoesNotContain("dialog \"", phone.Run("", "MainActivity"));
        }

        /// <summary>
        /// Title prefix of the statistics screen, which opens when a game's last hand ends.
        /// </summary>
        const string StatsScreen = "== Sheepshead, THE Game - Stats";

        /// <summary>Taps Play, or the first card the table accepts, until the hand is over or a game's end opens the
        /// statistics.</summary>
        void PlayToTheEnd()
        {
            // Stops when the Deal button returns, meaning the hand is over, or when the statistics
            // screen opens; the 200-step limit bounds a hand that stalls.
            for (int step = 0; step < 200 && !phone.Shows("btnDeal") && !phone.Screen.StartsWith(StatsScreen); step++)
                PlayOneStep();
        }

        void PlayOneStep()
        {
            // An answered dialog is the whole step, so a dialog tap and a card tap never share one
            // step.
            if (AnswerDialog()) return;
            if (phone.Shows("btnPlay")) { phone.Do("tap btnPlay"); return; }
            // A card counts as played once its TrickNumber is set, so comparing counts tells an
            // accepted tap from a refused one.
            int before = Deck.Cards.Count(c => c.TrickNumber != 0);
            // Tries btnCard1 to btnCard8 in turn and stops at the first card the table takes; if
            // none is taken, the step does nothing and the caller loops again.
            for (int n = 1; n <= 8 && Deck.Cards.Count(c => c.TrickNumber != 0) == before; n++)
                if (phone.Shows("btnCard" + n)) phone.Do("tap btnCard" + n);
        }

        /// <summary>Takes the first ace and in-the-hole card the partner screens offer, if they open.</summary>
        void CallTheAce()
        {
            // Each screen is tapped only if shown, so this also fits hands where neither screen
            // opens.
            foreach (string choice in new[] { "DeclareAce1", "InTheHole1" })
                if (phone.Shows(choice)) phone.Do("tap " + choice);
        }

        /// <summary>Takes the first choice a dialog screen offers; false on the table.</summary>
        bool AnswerDialog()
        {
            // Only the first shown choice is taken, one per call; the caller comes back for any
            // screen that follows.
            foreach (string choice in new[] { "DeclareAce1", "ButtonJD", "InTheHole1", "CloseBlitz" })
                if (phone.Shows(choice)) { phone.Do("tap " + choice); return true; }
            return false;
        }

        /// <summary>Starts the table, changes settings through its menu, and seeds the deck.</summary>
        void StartTable(int seed, params string[] settings)
        {
            phone.Start("MainActivity");
            // Accepts the opening dialog so the table can be tapped.
            phone.Do("dialog OK");
            if (settings.Length > 0)
            {
                phone.Do("menu GameOptions");
                foreach (string setting in settings)
                    Assert.DoesNotContain("refused", phone.Do("set " + setting));
                phone.Do("back");
            }
            // Seeding last sets the deck's random just before the first deal, so that deal repeats
            // from run to run.
            Table.Seed(seed);
        }

        void DealUntilAskedToPick(int seed, params string[] settings)
        {
            StartTable(seed, settings);
            phone.Do("tap btnDeal");
            // Taps Deal until the Pick button shows; the loop has no bound, so the seed must bring
            // a hand in which the human is offered the pick.
            while (!phone.Shows("btnPick"))
                phone.Do("tap btnDeal");
        }

        /// <summary>Tries pairs of hand cards until the table buries them; returns the refusals seen.</summary>
        string Bury(bool callPartner = true)
        {
            string refusals = "";
            // Tries the pairs in order 1-2, 1-3 … 1-8, 2-3 and on, up to 28 pairs, and stops once
            // the Yes button is gone, which means the bury was taken.
            for (int a = 1; a <= 8 && phone.Shows("btnYes"); a++)
                for (int b = a + 1; b <= 8 && phone.Shows("btnYes"); b++)
                {
                    phone.Do("tap btnCard" + a);
                    phone.Do("tap btnCard" + b);
                    string output = phone.Do("tap btnYes");
                    // If Yes still shows, the table refused the pair; the refusal is recorded only
                    // when the output says illegal while the second discard slot holds a card.
                    if (phone.Shows("btnYes"))
                    {
                        refusals += output.Contains("illegal") && phone.Line("btnDiscard2").Contains("[c") ? "bury " : "";
                        // Tapping both discard slots hands the pair back before the next try.
                        phone.Do("tap btnDiscard2");
                        phone.Do("tap btnDiscard1");
                    }
                }
            // The partner call is left to the caller when it wants another choice, such as going
            // alone.
            if (phone.Shows("btnPartner") && callPartner) phone.Do("tap btnPartner");
            return refusals;
        }

        /// <summary>
        /// Partner methods 3 and 2 open the ace and jack screens after the call, while methods 1
        /// and 0 go straight to the table's first card.
        /// </summary>
        [Theory]
        [InlineData(3, 11, "DeclareAce1")]
        [InlineData(2, 26, "ButtonJD")]
        [InlineData(1, 11, "btnCard1")]
        [InlineData(0, 11, "btnCard1")]
        public void HumanPicksBuriesCallsAPartnerAndPlaysTheHand(int partnerMethod, int seed, string next)
        {
            DealUntilAskedToPick(seed, "PartnerMethod " + partnerMethod);
            phone.Do("tap btnPick");
            // After picking up the blind, the hand holds eight cards, so btnCard8 is shown.
            Assert.True(phone.Shows("btnCard8"));
            Bury();
            // The human must be on the picking side after picking.
            Assert.NotEqual((int)SHEnums.PlayerType.Opponent, Players.PlayerList[2].Type);
            Assert.True(phone.Shows(next), phone.Screen);
            PlayToTheEnd();

            Assert.Contains("Score for hand 1", phone.Screen);
            // After scoring, the totals of the five seats sum to zero.
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
            int points = Players.PlayerList[2].GamePoints;
            Assert.NotEqual(0, points);
            // A new session on the same data folder must show the human's saved points on its
            // score line.
            Assert.Contains("ncPlayer3Points TextView \"" + points + "\"", phone.Start("MainActivity"));
        }

        [Fact]
        public void IllegalBuryAndUnplayableCardAreRefused()
        {
            DealUntilAskedToPick(4);
            phone.Do("tap btnPick");
            // An empty discard slot is tapped first; the hand must still show eight cards after
            // that tap.
            phone.Do("tap btnDiscard1");
            Assert.True(phone.Shows("btnCard8"));
            // At least one illegal refusal must come before the bury is taken.
            Assert.StartsWith("bury ", Bury());
            for (int step = 0; step < 100 && !phone.Shows("btnDeal"); step++)
            {
                // The first unplayed card that the table marks as unplayable for seat 3; its
                // Player3Position gives the button number.
                Card unplayable = Players.PlayerList[2].Cards.FirstOrDefault(c => !c.Player3PlayableCard && c.TrickNumber == 0);
                if (unplayable != null && Refused == 0)
                {
                    int played = Deck.Cards.Count(c => c.TrickNumber != 0);
                    // Counted only when the table says so and no card was played by the tap;
                    // because Refused is then nonzero, only one attempt is made.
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
            // Seeds after the dialog is answered, then deals up to ten times, passing each pick
            // offer, until a hand is scored.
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
            // The table's score line must match the first seat's stored total.
            Assert.Contains("ncPlayer1Points TextView \"" + Players.PlayerList[0].GamePoints + "\"", phone.Screen);
        }
    
        /// <summary>The score Hand.ScoreHand gives the picking team, doubling on the bump, before doubling.</summary>
        static int BaseScore()
        {
            // Counts the tricks that hold a card whose Owner is the picker or the partner. With 75
            // points the result is 1, with 95 points and 5 such tricks it is 2, and with no such
            // trick it is -6.
            int tricks = Enumerable.Range(1, 6).Count(t => PriorHand.GetTrickCards(t).Any(c => c.Owner == PriorHand.Picker || c.Owner == PriorHand.Partner));
            int points = PriorHand.PointsWon;
            return tricks == 0 ? -6 : points < 31 ? -4 : points < 61 ? -2 : points < 91 ? 1 : tricks == 6 ? 3 : 2;
        }

        [Fact]
        public void HumanCracksAfterAComputerPicks()
        {
            // Without the Play button, the hand moves on taps alone; the test deals up to six
            // times, passing when offered, until the crack box shows.
            StartTable(4, "OpponentCrack true", "UsePlayButton false");
            for (int deal = 0; deal < 6 && !phone.Shows("cbCrack"); deal++)
            {
                phone.Do("tap btnDeal");
                if (phone.Shows("btnPick")) phone.Do("tap btnPass");
                if (!phone.Shows("cbCrack")) PlayToTheEnd();
            }
            Assert.True(phone.Shows("Blitz1"));
            phone.Do("tap cbCrack");
            phone.Do("tap CloseBlitz");
            // The message may be on the message line or elsewhere on the screen, so both are
            // searched.
            Assert.Contains("Your Name cracks", phone.Line("txtMessageCenter") + phone.Screen);
            PlayToTheEnd();

            Assert.Equal(1, PriorHand.CrackCount);
            // One crack doubles the base score, so a base of 2 becomes 4.
            Assert.Equal(BaseScore() * 2, PriorHand.GamePoints);
        }

        [Fact]
        public void HumanBlitzesAfterPicking()
        {
            // All four blitz options are on. After the bury and the ace call, the human's blitz
            // screen must offer red queens but no crack.
            DealUntilAskedToPick(15, "BlitzBlackQueens true", "BlitzRedQueens true", "BlitzBlackJacks true", "BlitzRedJacks true");
            phone.Do("tap btnPick");
            Bury();
            CallTheAce();
            Assert.True(phone.Shows("cbBlitzRQ"));
            Assert.False(phone.Shows("cbCrack"));
            Assert.True(phone.Shows("Blitz8"));
            phone.Do("tap cbBlitzRQ");
            phone.Do("tap CloseBlitz");
            Assert.Contains("Your Name blitzes", phone.Screen);
            PlayToTheEnd();

            Assert.Equal(1, PriorHand.BlitzCount);
            // One blitz doubles the base score.
            Assert.Equal(BaseScore() * 2, PriorHand.GamePoints);
        }

        [Fact]
        public void PickerGoesAloneAndIsScoredAlone()
        {
            DealUntilAskedToPick(11);
            phone.Do("tap btnPick");
            Bury(callPartner: false);
            // With no partner called, the Alone button finishes the picker's choices.
            phone.Do("tap btnAlone");
            PlayToTheEnd();

            Assert.Contains("Your Name went alone", phone.Screen);
            // Going alone sets the partner to the picker's own seat, 3.
            Assert.Equal(3, PriorHand.Partner);
            Assert.Equal(BaseScore(), PriorHand.GamePoints);
            // The lone picker takes the share of all four opponents: if the first seat scores -2,
            // seat 3 scores 8.
            Assert.Equal(-4 * Players.PlayerList[0].GamePoints, Players.PlayerList[2].GamePoints);
            Assert.NotEqual(0, Players.PlayerList[2].GamePoints);
        }

        static string Hand(Phone phone)
        {
            // Joins the lines of the first six card buttons, which give the human's dealt hand as
            // shown.
            return string.Join(" ", Enumerable.Range(1, 6).Select(n => phone.Line("btnCard" + n)));
        }

        [Fact]
        public void ReplayDealsTheSameCardsAndTheNextDealNewOnes()
        {
            StartTable(5);
            phone.Do("tap btnDeal");
            // Seed 5 fixes the first deal; its shown hand is kept to compare with the replay.
            string dealt = Hand(phone);
            if (phone.Shows("btnPick")) phone.Do("tap btnPass");
            PlayToTheEnd();
            int[] points = Players.PlayerList.Select(p => p.GamePoints).ToArray();

            phone.Do("tap btnReplay");
            Assert.Equal(dealt, Hand(phone));
            Assert.True(phone.Shows("txtReplay"));
            if (phone.Shows("btnPick")) phone.Do("tap btnPass");
            PlayToTheEnd();
            // Replaying the hand and playing it again leaves every seat's total as it was.
            Assert.Equal(points, Players.PlayerList.Select(p => p.GamePoints).ToArray());

            phone.Do("tap btnDeal");
            // The next deal must bring new cards and drop the replay label.
            Assert.NotEqual(dealt, Hand(phone));
            Assert.False(phone.Shows("txtReplay"));
        }

        [Fact]
        public void ResultsAndCardsAsDealtFollowAScoredHand()
        {
            StartTable(5);
            // Results are offered only after a hand is scored.
            Assert.False(phone.Shows("btnResult"));
            phone.Do("tap btnDeal");
            if (phone.Shows("btnPick")) phone.Do("tap btnPass");
            PlayToTheEnd();

            phone.Do("tap btnResult");
            Assert.Contains("TextViewPoints TextView \"" + PriorHand.PointsWon + "\"", phone.Screen);
            // ImageView65 is trick 6, seat 5, so the results must hold the full last trick.
            Assert.Contains("ImageView65 ImageView [c", phone.Screen);
            phone.Do("tap ButtonAsDealt");
            Assert.Contains("cardBlind2 ImageView [c", phone.Screen);
            phone.Do("tap peekCloseButton");
            phone.Do("tap ButtonClose");
            // Closing both screens returns to the table, with Deal shown.
            Assert.True(phone.Shows("btnDeal"));
        }

        [Fact]
        public void PeekShowsTheDiscardOfAComputerPicker()
        {
            StartTable(5, "PeekAtDiscard true");
            phone.Do("tap btnDeal");
            // Peek stays hidden while the human still has the pick offer.
            Assert.False(phone.Shows("btnPeek"));
            if (phone.Shows("btnPick")) phone.Do("tap btnPass");
            // The discard is read from the deck before the tap, once a computer picker has buried.
            var discards = CardUtility.GetDiscardCards();
            phone.Do("tap btnPeek");
            Assert.Contains("peekDiscard1Image ImageView [c" + discards[0].ImageKey + "]", phone.Screen);
            Assert.Contains("peekDiscard2Image ImageView [c" + discards[1].ImageKey + "]", phone.Screen);
        }

        [Fact]
        public void SuggestTellsWhatTheComputerWouldDo()
        {
            DealUntilAskedToPick(11, "SuggestCard true");
            // The suggestion follows the phase of the hand: pick or pass, then bury, then a card
            // to play.
            Assert.Matches("Suggest: (pick|pass)", phone.Do("tap btnSuggest"));
            phone.Do("tap btnPick");
            Assert.Contains("Suggest: bury ", phone.Do("tap btnSuggest"));
            Bury();
            CallTheAce();
            Assert.Contains("Suggest: play ", phone.Do("tap btnSuggest"));
            Assert.NotEqual((int)SHEnums.PlayerType.Opponent, Players.PlayerList[2].Type);
        }

        [Fact]
        public void NewGameConfirmedClearsTheTotalsAndCancelledChangesNothing()
        {
            // Playing one scored hand leaves totals on the score line to compare against.
            StartSecondHand();
            string points = phone.Line("ncPlayer1Points");

            phone.Do("menu NewGame");
            phone.Do("tap ButtonCancelNewGame");
            Assert.Equal(points, phone.Line("ncPlayer1Points"));
            Assert.True(phone.Shows("btnDeal"));

            phone.Do("menu NewGame");
            phone.Do("tap ButtonNewGame");
            Assert.Equal(0, Players.PlayerList.Sum(p => System.Math.Abs(p.GamePoints)));
            Assert.Contains("ncHand TextView \"1\"", phone.Screen);
            // After a confirmed new game, the table shows hand 1 and no Deal button.
            Assert.False(phone.Shows("btnDeal"));
        }

        [Fact]
        public void ClearedStatisticsStayClearedAfterARestart()
        {
            StartTable(5);
            // This value is set directly on the static player, then checked to survive a restart
            // through the statistics screen.
            Players.PlayerList[0].PlayerStats.GamesWon = 3;
            phone.Do("menu Stats");
            Assert.Contains("PlayerOneGamesWonCount TextView \"3\"", phone.Screen);
            phone.Do("tap ButtonClose");
            phone.Start("MainActivity");
            Assert.Contains("PlayerOneGamesWonCount TextView \"3\"", phone.Do("menu Stats"));
            phone.Do("tap ButtonClear");
            phone.Do("tap ButtonClose");
            phone.Start("MainActivity");
            // After ButtonClear, a restart must show zero rather than the older value.
            Assert.Contains("PlayerOneGamesWonCount TextView \"0\"", phone.Do("menu Stats"));
        }

        [Fact]
        public void SettingChangedFromTheTableTakesEffect()
        {
            StartTable(5);
            phone.Do("tap btnDeal");
            if (phone.Shows("btnPick")) phone.Do("tap btnPass");
            // By default, the Play button shows after the human passes.
            Assert.True(phone.Shows("btnPlay"));
            PlayToTheEnd();

            phone.Do("menu GameOptions");
            phone.Do("set UsePlayButton false");
            phone.Do("back");
            // Deals up to ten times, until hand 2 is scored; once the option is off, no deal may
            // show the Play button.
            for (int deal = 0; deal < 10 && !phone.Screen.Contains("Score for hand 2"); deal++)
            {
                phone.Do("tap btnDeal");
                if (phone.Shows("btnPick")) phone.Do("tap btnPass");
                Assert.False(phone.Shows("btnPlay"));
                PlayToTheEnd();
            }
            Assert.Contains("Score for hand 2", phone.Screen);
        }

        [Fact]
        public void AllPassingPlaysALeasterOrRaisesTheDoublers()
        {
            // NoPicker 2 turns the all-pass on seed 2 into a leaster, marked by txtLeaster and by
            // PriorHand.HandType 1.
            StartTable(2, "NoPicker 2");
            phone.Do("tap btnDeal");
            phone.Do("tap btnPass");
            Assert.True(phone.Shows("txtLeaster"));
            PlayToTheEnd();
            Assert.Equal(1, PriorHand.HandType);

            // A new phone brings a new data folder, so the leaster setting does not carry into the
            // doubler run.
            phone = new Phone();
            StartTable(2, "NoPicker 1", "AllowDoublers true");
            Assert.Contains("ncDoublers TextView \"0\"", phone.Screen);
            phone.Do("tap btnDeal");
            phone.Do("tap btnPass");
            // Under NoPicker 1 with doublers allowed, the all-pass raises the doubler count to 1
            // and offers Deal again instead of playing the hand.
            Assert.Contains("ncDoublers TextView \"1\"", phone.Screen);
            Assert.True(phone.Shows("btnDeal"));
        }

        /// <summary>Deals the next hand as arranged (see Table.Arrange). The human is seat 3: first to pick under the
        /// first dealer, seat 2, and last under the second.</summary>
        void DealArranged(params string[] seats)
        {
            Table.Arrange(seats);
            phone.Do("tap btnDeal");
        }

        /// <summary>Starts the table with these settings and plays its first hand, so seat 3 deals next.</summary>
        void StartSecondHand(params string[] settings)
        {
            StartTable(5, settings);
            phone.Do("tap btnDeal");
            if (phone.Shows("btnPick")) phone.Do("tap btnPass");
            PlayToTheEnd();
        }

        [Fact]
        public void BlackJackBlitzShowsTheCalledJacksHolderAsPartner()
        {
            StartSecondHand("PartnerMethod 2", "BlitzBlackJacks true", "OpponentCrack true", "GoAloneAfterPicking false", "UsePlayButton false");
            // Seat 3 deals this second hand, so seat 4 picks first; seat 4 holds QC QS JD JH, and
            // the human at seat 3 holds JC and JS.
            DealArranged("AH TH KH NH AS TS", "AX TX KX NX EX SX", "JC JS SH EH SS ES", "QC QS JD JH AT TT", "", "QD KS");
            Assert.Equal((int)SHEnums.PlayerType.Picker, Players.PlayerList[3].Type);
            Assert.True(phone.Shows("cbBlitzBJ"), phone.Screen);
            phone.Do("tap cbBlitzBJ");
            phone.Do("tap CloseBlitz");

            // Blitzing the black jacks turns the human into the partner and labels seat 3 Partner.
            Assert.Equal((int)SHEnums.PlayerType.Partner, Players.PlayerList[2].Type);
            Assert.Contains("\"Partner\"", phone.Line("txtPlayer3PickPart"));
        }

        [Fact]
        public void RedJackBlitzAfterTheCallOffLeavesTheHumanAnOpponent()
        {
            StartSecondHand("PartnerMethod 2", "BlitzRedJacks true", "OpponentCrack true", "UsePlayButton false");
            // Seat 4 holds all four queens and the human holds the red jacks; the picker calls off
            // the partner, and the human stays an opponent after blitzing.
            DealArranged("AH TH KH NH AS TS", "AX TX KX NX EX SX", "JH JD SH EH SS ES", "QC QS QH QD AT TT");
            phone.Do("tap cbBlitzRJ");
            phone.Do("tap CloseBlitz");
            Assert.Contains("calls off the partner", phone.Screen);
            Assert.Contains("Your Name blitzes", phone.Screen);
            PlayToTheEnd();

            Assert.Equal((int)SHEnums.PlayerType.Opponent, Players.PlayerList[2].Type);
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
        }

        [Fact]
        public void CrackMarksTheCrackerAsOpponentAndNotThePickerWhoCracksBack()
        {
            StartTable(0, "OpponentCrack true", "CrackBack true", "ShowPartner 2", "UsePlayButton false");
            // First hand, with seat 2 dealing: the human picks first holding all four jacks, and
            // seat 4 holds QC QS QH.
            DealArranged("AH TH AX TX AS TS", "", "JC JS JH JD KH NH", "QC QS QH AT TT KT", "", "ET ST");
            phone.Do("tap btnPick");
            Bury();
            phone.Do("tap cbCrackBack");
            phone.Do("tap CloseBlitz");

            Assert.Contains("One Eye Jack cracks", phone.Screen);
            Assert.Contains("\"(O)\"", phone.Line("txtPlayer4PickPart"));
            Assert.DoesNotContain("(O)", phone.Line("txtPlayer3PickPart"));
        }

        [Fact]
        public void ReplayKeepsTheHandNumberAndTheGameEndsAfterItsLastHand()
        {
            StartTable(5, "HandsPerGame 2");
            // Hand 1 is dealt, hand 2 replays it and keeps number 1, and hand 3 deals hand 2, the
            // last of the game, which opens the statistics screen.
            for (int hand = 1; hand <= 3; hand++)
            {
                phone.Do(hand == 2 ? "tap btnReplay" : "tap btnDeal");
                Assert.Contains("ncHand TextView \"" + (hand == 3 ? 2 : 1) + "\"", phone.Screen);
                if (phone.Shows("btnPick")) phone.Do("tap btnPass");
                PlayToTheEnd();
                Assert.Equal(hand == 3, phone.Screen.StartsWith(StatsScreen));
            }
            // The three hands played count as one game.
            Assert.Equal(1, Players.PlayerList[0].GameProperties.GamesPlayed);

            phone.Do("tap ButtonClose");
            phone.Do("tap btnDeal");
            // Dealing after closing the statistics starts a new game at hand 1, with cleared
            // totals.
            Assert.Contains("ncHand TextView \"1\"", phone.Screen);
            Assert.Equal(0, Players.PlayerList.Sum(p => System.Math.Abs(p.GamePoints)));
        }

        [Fact]
        public void HandLeftUnscoredKeepsItsNumberAfterARestart()
        {
            StartSecondHand();
            phone.Do("tap btnDeal");
            // Hand 2 is dealt but not played; after a restart, a new deal must show 2 again.
            Assert.Contains("ncHand TextView \"2\"", phone.Screen);

            phone.Start("MainActivity");
            phone.Do("tap btnDeal");
            Assert.Contains("ncHand TextView \"2\"", phone.Screen);
        }

        [Fact]
        public void SuggestAnswersAPickerWhoLeadsEveryTrickWithTrump()
        {
            StartTable(0, "PartnerMethod 0", "SuggestCard true", "UsePlayButton false");
            // Seat 3 holds six high trumps, picks up the blind, and buries the cards on buttons 7
            // and 8.
            DealArranged("", "", "QC QS QH JC JS JH", "", "", "AT TT");
            phone.Do("tap btnPick");
            foreach (string tap in new[] { "btnCard7", "btnCard8", "btnYes", "btnPartner" })
                phone.Do("tap " + tap);
            for (int trick = 1; trick <= 4; trick++)
            {
                // Only tricks 1 to 6 are counted, at five cards each, so before trick 3 exactly 10
                // cards must have been played.
                Assert.Equal((trick - 1) * 5, Deck.Cards.Count(c => c.TrickNumber != 0 && c.TrickNumber < 7));
                Assert.Contains("Suggest: play ", phone.Do("tap btnSuggest"));
                PlayOneStep();
            }
        }

        [Fact]
        public void SuggestLeadsFromTheBottomOfALongSuitForACalledAcePickerShortOfTrump()
        {
            StartTable(0, "SuggestCard true", "UsePlayButton false");
            // Seat 3 holds QH EH AX TX KX EX; after the bury, the first ace offered must be AH.
            DealArranged("", "", "QH EH AX TX KX EX", "", "", "NS ES");
            phone.Do("tap btnPick");
            foreach (string tap in new[] { "btnCard7", "btnCard8", "btnYes", "btnPartner", "DeclareAce1" })
                phone.Do("tap " + tap);
            Assert.Equal((int)SHEnums.Card.AH, Players.PlayerList[2].Hand.CalledAce.CardKey);

            Assert.Contains("Suggest: play ", phone.Do("tap btnSuggest"));
        }

        [Fact]
        public void TrumpPutInTheHoleLeavesTheHandPlayable()
        {
            StartTable(0, "UsePlayButton false");
            // After the ace call, InTheHole1 and then btnCard2 put QC in the hole, and the hand
            // must still play through to a score.
            DealArranged("", "", "QC QS QH JS JD AT", "", "", "TT KT");
            phone.Do("tap btnPick");
            foreach (string tap in new[] { "btnCard7", "btnCard8", "btnYes", "btnPartner", "DeclareAce1", "InTheHole1", "btnCard2" })
                phone.Do("tap " + tap);
            Assert.True(CardUtility.GetCard(SHEnums.Card.QC, Deck.Cards).InTheHoleCard);
            PlayToTheEnd();

            Assert.Contains("Score for hand 1", phone.Screen);
            Assert.Equal(BaseScore(), PriorHand.GamePoints);
        }

        [Fact]
        public void CallWithEveryAceHeldAndNoTenToCallGoesAlone()
        {
            StartTable(0, "UsePlayButton false");
            // With AH and AX in hand and AS in the blind, the call leaves the picker alone: the
            // partner is seat 3, scored as a lone picker.
            DealArranged("", "", "QC JD AH TH AX TX", "", "", "AS KS");
            phone.Do("tap btnPick");
            foreach (string tap in new[] { "btnCard7", "btnCard8", "btnYes", "btnPartner" })
                phone.Do("tap " + tap);
            PlayToTheEnd();

            Assert.Contains("Score for hand 1", phone.Screen);
            Assert.Equal(3, PriorHand.Partner);
            Assert.Equal(BaseScore(), PriorHand.GamePoints);
            Assert.Equal(-4 * Players.PlayerList[0].GamePoints, Players.PlayerList[2].GamePoints);
        }

        [Fact]
        public void CalledTenRanksAsDealtInTheNextHand()
        {
            StartTable(0, "UsePlayButton false");
            DealArranged("", "", "QC JD AH KH AX AS", "", "", "QS JS");
            phone.Do("tap btnPick");
            foreach (string tap in new[] { "btnCard7", "btnCard8", "btnYes", "btnPartner", "DeclareAce1" })
                phone.Do("tap " + tap);
            // Because the human holds aces, the called card is a ten, worth 10 points.
            Card calledTen = Players.PlayerList[2].Hand.CalledAce;
            Assert.Equal(10, calledTen.PointValue);
            PlayToTheEnd();

            // An empty arrangement fills every hand from the keys in key order; in this new deal,
            // the called ten must again have Order 5.
            DealArranged();
            Assert.Equal(5, CardUtility.GetCard(calledTen.CardKey, Deck.Cards).Order);
        }

        [Fact]
        public void ClubsTrumpSetBetweenHandsMakesTheNextHandsClubsTrump()
        {
            StartSecondHand();
            phone.Do("menu GameOptions");
            phone.Do("set ClubsTrump true");
            phone.Do("back");
            phone.Do("tap btnDeal");

            // Once dealt, every club is trump, AT has TrumpValue 4, and diamonds other than queens
            // and jacks are plain suit.
            Assert.All(Deck.Cards.Where(c => c.Name.EndsWith("Clubs")), c => Assert.Equal((int)SHEnums.CardType.Trump, c.Type));
            Assert.Equal(4, CardUtility.GetCard(SHEnums.Card.AT, Deck.Cards).TrumpValue);
            Assert.All(Deck.Cards.Where(c => c.Name.EndsWith("Diamonds") && !c.Name.StartsWith("Queen") && !c.Name.StartsWith("Jack")),
                c => Assert.Equal((int)SHEnums.CardType.Suit, c.Type));
        }

        [Fact]
        public void MessagesAreSpokenWhenTheSoundSettingAdmitsThem()
        {
            StartTable(5, "SoundOption 2");
            phone.Do("tap btnDeal");
            // SoundOption 2 speaks the partner announcement at rate 1; SoundOption 0 speaks
            // nothing.
            Assert.Matches("spoken \\(rate 1\\): \\w.* declares .* as partner", phone.Do("tap btnPass"));

            StartTable(5, "SoundOption 0");
            phone.Do("tap btnDeal");
            Assert.DoesNotContain("spoken", phone.Do("tap btnPass"));
        }
    }
}
