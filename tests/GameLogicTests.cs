using System.Linq;
using GameLogic;
using Xunit;

namespace Tests
{
    public class GameLogicTests
    {
        [Fact]
        public void DealGivesSixCardsToEachPlayerAndTwoToTheBlind()
        {
            new Table(Table.Props(), 1);
            Deck.Deal(1, SHEnums.DeckCardsVersion.CurrentHand, false);
            for (int seat = 1; seat <= 5; seat++)
                Assert.Equal(6, Deck.Cards.Count(c => c.PlayerNumber == seat));
            Assert.Equal(2, Deck.Cards.Count(c => c.PlayerNumber == 6));
            Assert.Equal(32, Deck.Cards.Select(c => c.CardKey).Distinct().Count());
        }

        [Theory]
        [InlineData(0, 0)] [InlineData(0, 1)] [InlineData(0, 2)]
        [InlineData(1, 0)] [InlineData(1, 1)] [InlineData(1, 2)]
        [InlineData(2, 0)] [InlineData(2, 1)] [InlineData(2, 2)]
        [InlineData(3, 0)] [InlineData(3, 1)] [InlineData(3, 2)]
        public void ComputerHandIsPlayedAndScored(int partnerMethod, int modeOfPlay)
        {
            var table = new Table(Table.Props(partnerMethod, modeOfPlay), 7);
            PlayMessage end = table.PlayHand();

            Assert.NotNull(end);
            Assert.Equal(6, Enumerable.Range(1, 6).Count(t => table.Messages.Any(m => m.EndsWith("wins trick " + t))));
            Assert.Equal(120, end.PickingTeamPointsWon + end.OpponentPointsWon);
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
            Assert.NotEqual(0, Players.PlayerList.Sum(p => System.Math.Abs(p.GamePoints)));
        }
    
        // Seed 2 deals a hand that all five players pass.
        [Theory]
        [InlineData((int)SHEnums.NoPicker.ReDeal)]
        [InlineData((int)SHEnums.NoPicker.Doubler)]
        [InlineData((int)SHEnums.NoPicker.Leaster)]
        public void AllPassFollowsTheNoPickerRule(int noPicker)
        {
            var table = new Table(Table.Props(noPicker: noPicker), 2);
            bool leaster = false, doubler = false;
            table.Game.DeclaringLeaster += (s, e) => leaster = true;
            table.Game.DeclaringDoubler += (s, e) => doubler = true;
            PlayMessage end = table.PlayHand();

            Assert.Contains("All players pass", table.Messages);
            Assert.NotNull(end);
            Assert.Equal(120, end.PickingTeamPointsWon + end.OpponentPointsWon);
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
            Assert.Equal(noPicker == (int)SHEnums.NoPicker.Leaster, leaster);
            Assert.Equal(noPicker == (int)SHEnums.NoPicker.Leaster ? 1 : 0, PriorHand.HandType);
            Assert.Equal(noPicker == (int)SHEnums.NoPicker.Doubler, doubler);
            Assert.Equal(noPicker == (int)SHEnums.NoPicker.Doubler ? 1 : 0, PriorHand.Doubler);
            if (noPicker == (int)SHEnums.NoPicker.ReDeal)
                Assert.Contains(table.Messages, m => m.StartsWith("Second deal for"));
        }

        // Each seed once led a computer player into a trump choice with no card: the picker lacking the top trump
        // left (546, 1008, 1549), an opponent with a single trump (2021, 2993), the picker unable to overtake (1725, 3756).
        // Under the settings the sweep drew: a called-ace bury of a club from a hand with none (36891), the picker
        // unable to overtake on trick 5 (25778), no second high card after an in-the-hole trump (23431), a picker
        // alone with no partner card (325927), a picker holding only trump on trick 4 outside called ace (4149), an
        // opponent trumping in when the top card is an in-the-hole trump (595091).
        [Theory]
        [InlineData(546)] [InlineData(1008)] [InlineData(1549)]
        [InlineData(2021)] [InlineData(2993)]
        [InlineData(1725)] [InlineData(3756)]
        [InlineData(36891, "PartnerMethod=3 ModeOfPlay=0 NoPicker=2 ClubsTrump=False PowerTrump=False PlayCalledAceSuit=True AllowBQBlitzFlag=False AllowRQBlitzFlag=False AllowBJBlitzFlag=True AllowRJBlitzFlag=False AllowCrackFlag=True AllowCrackBackFlag=False AllowPickerAloneFlag=False AllowDoublers=False CallUpPartner=0 ScoringMethod=0 PlaySixthTrickCard=True PlaySingleSuitCard=False")]
        [InlineData(25778, "PartnerMethod=2 ModeOfPlay=0 NoPicker=0 ClubsTrump=True PowerTrump=True PlayCalledAceSuit=True AllowBQBlitzFlag=False AllowRQBlitzFlag=True AllowBJBlitzFlag=False AllowRJBlitzFlag=False AllowCrackFlag=True AllowCrackBackFlag=False AllowPickerAloneFlag=True AllowDoublers=True CallUpPartner=0 ScoringMethod=1 PlaySixthTrickCard=False PlaySingleSuitCard=False")]
        [InlineData(23431, "PartnerMethod=3 ModeOfPlay=1 NoPicker=2 ClubsTrump=False PowerTrump=False PlayCalledAceSuit=False AllowBQBlitzFlag=False AllowRQBlitzFlag=False AllowBJBlitzFlag=False AllowRJBlitzFlag=True AllowCrackFlag=False AllowCrackBackFlag=True AllowPickerAloneFlag=False AllowDoublers=True CallUpPartner=1 ScoringMethod=0 PlaySixthTrickCard=False PlaySingleSuitCard=False")]
        [InlineData(325927, "PartnerMethod=3 ModeOfPlay=1 NoPicker=1 ClubsTrump=False PowerTrump=True PlayCalledAceSuit=False AllowBQBlitzFlag=True AllowRQBlitzFlag=True AllowBJBlitzFlag=True AllowRJBlitzFlag=True AllowCrackFlag=True AllowCrackBackFlag=True AllowPickerAloneFlag=True AllowDoublers=True CallUpPartner=1 ScoringMethod=1 PlaySixthTrickCard=False PlaySingleSuitCard=False")]
        [InlineData(4149, "PartnerMethod=1 ModeOfPlay=2 NoPicker=0 ClubsTrump=False PowerTrump=False PlayCalledAceSuit=False AllowBQBlitzFlag=True AllowRQBlitzFlag=True AllowBJBlitzFlag=True AllowRJBlitzFlag=False AllowCrackFlag=True AllowCrackBackFlag=False AllowPickerAloneFlag=True AllowDoublers=False CallUpPartner=0 ScoringMethod=1 PlaySixthTrickCard=True PlaySingleSuitCard=True")]
        [InlineData(595091, "PartnerMethod=3 ModeOfPlay=2 NoPicker=0 ClubsTrump=False PowerTrump=True PlayCalledAceSuit=True AllowBQBlitzFlag=True AllowRQBlitzFlag=True AllowBJBlitzFlag=True AllowRJBlitzFlag=True AllowCrackFlag=False AllowCrackBackFlag=True AllowPickerAloneFlag=False AllowDoublers=False CallUpPartner=0 ScoringMethod=1 PlaySixthTrickCard=False PlaySingleSuitCard=False")]
        public void ComputerPlayersAlwaysFindACard(int seed, string settings = null)
        {
            var table = new Table(settings == null ? Table.Props(seed % 4, seed / 4 % 3, seed / 12 % 3) : Table.Props(settings), seed);
            PlayMessage end = table.PlayHand();

            Assert.NotNull(end);
            Assert.Equal(120, end.PickingTeamPointsWon + end.OpponentPointsWon);
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
        }

        // Seed 47751: an opponent leads JH; the partner, holding JC and JD with the picker still to play, takes the
        // trick with JC instead of throwing JD under the JH.
        [Fact]
        public void PartnerOvertakesWithTheTrumpThatWins()
        {
            var table = new Table(Table.Props(partnerMethod: 0), 47751);
            table.PlayHand();

            Card jackOfHearts = CardUtility.GetCard(SHEnums.Card.JH, Deck.Cards);
            Assert.Equal(jackOfHearts.TrickNumber, CardUtility.GetCard(SHEnums.Card.JC, Deck.Cards).TrickNumber);
            Assert.NotEqual(jackOfHearts.TrickNumber, CardUtility.GetCard(SHEnums.Card.JD, Deck.Cards).TrickNumber);
        }

        // Each seed leads a computer player into a rule that once chose another card: a trump-in that swaps to the
        // neighbouring trump with fewer points (1008: 9D over KD on the 7C lead), a picker who cannot overtake on
        // trick 5 and plays the trump that PlayCard chooses (86: QH, keeping JS), a leaster fifth seat with no trick
        // yet that takes the trick with the next higher trump (2: QC over QH).
        [Theory]
        [InlineData(1008, 0, 0, 0, SHEnums.Card.NT, 1)]
        [InlineData(86, 2, 0, 0, SHEnums.Card.QH, 5)]
        [InlineData(2, 2, 0, (int)SHEnums.NoPicker.Leaster, SHEnums.Card.QC, 2)]
        public void ComputerPlaysTheCardItsRuleChooses(int seed, int partnerMethod, int modeOfPlay, int noPicker, SHEnums.Card card, int trick)
        {
            new Table(Table.Props(partnerMethod, modeOfPlay, noPicker), seed).PlayHand();

            Assert.Equal(trick, CardUtility.GetCard(card, Deck.Cards).TrickNumber);
        }

        [Fact]
        public void MultiDeviceHandIsPlayedAndScored()
        {
            var table = new Table(Table.Props(), 7, "MP");
            PlayMessage end = table.PlayHand();

            Assert.NotNull(end);
            Assert.Equal(120, end.PickingTeamPointsWon + end.OpponentPointsWon);
            Assert.Equal(0, Players.PlayerList.Sum(p => p.GamePoints));
        }
    }
}
