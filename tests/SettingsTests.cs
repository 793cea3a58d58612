/*
 * Checks that settings and saved game state survive storage. The console device or
 * ManageGameProperties writes them to the phone's data folder, and Load points DeviceHost at that
 * folder, rebuilds the players and reads a fresh GameProperties back.
 */
using Android.App;
using GameLogic;
using SheepsheadTHEGame;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        readonly Phone phone = new Phone();

        GameProperties Load()
        {
            // Without this, the load would read a different folder from the one the device wrote
            // to.
            DeviceHost.DataDir = phone.Data;
            Players.Add();
            var gp = new GameProperties((int)SHEnums.DeviceType.Android);
            ManageGameProperties.Load(gp, new Activity(), 0);
            return gp;
        }

        [Fact]
        public void ChangedSettingIsStoredAndLoaded()
        {
            // PartnerMethod is 3 before any change. Then 7 is refused and 2 is kept, OpponentCrack
            // loads as AllowCrackFlag, and Player1Name loads as the first player's name.
            Assert.Equal(3, Load().PartnerMethod);
            string output = phone.Run("set PartnerMethod 2;set PartnerMethod 7;set OpponentCrack true;set Player1Name Maxwell", "PreferenceUpdateActivity");

            Assert.Contains("refused PartnerMethod 7", output);
            Assert.Contains("PartnerMethod = 2", Phone.LastScreen(output));
            GameProperties gp = Load();
            Assert.Equal(2, gp.PartnerMethod);
            Assert.True(gp.AllowCrackFlag);
            Assert.Equal("Maxwell", Players.PlayerList[0].Name);
        }

        [Fact]
        public void SavedGameStateAndStatisticsLoadInANewDevice()
        {
            GameProperties gp = Load();
            gp.HandNumber = 5;
            gp.Dealer = 4;
            gp.NewGame = false;
            Players.PlayerList[2].GamePoints = -6;
            Players.PlayerList[4].PlayerStats.LeastersWon = 2;
            ManageGameProperties.Save(gp, new Activity());

            // After Reset, the second Load must bring back the values that Save stored.
            DeviceHost.Reset();
            GameProperties loaded = Load();
            Assert.Equal(5, loaded.HandNumber);
            Assert.Equal(4, loaded.Dealer);
            Assert.False(loaded.NewGame);
            Assert.Equal(-6, Players.PlayerList[2].GamePoints);
            Assert.Equal(2, Players.PlayerList[4].PlayerStats.LeastersWon);
        }
    }
}
