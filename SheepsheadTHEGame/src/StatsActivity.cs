/*
 * Shows a statistics table for the first five players in the shared GameLogic.Players list, plus a
 * Clear button that zeroes some columns and resets the stored stats. OnCreate sets the layout from
 * DeviceSize, wires Close and Clear, then fills the table. DeviceSize is also passed to
 * FormatStats, because the three layouts differ in which views exist. No result is sent back to
 * the caller, and Close simply finishes.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace SheepsheadTHEGame
{
    [Activity(Label = "Sheepshead, THE Game - Stats", ConfigurationChanges = (Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation), ScreenOrientation = Android.Content.PM.ScreenOrientation.Nosensor)]
    public class StatsActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // A missing extra reads as 0. The same value drives both the layout choice and the
            // optional label block in FormatStats.
            int _DeviceSize = Intent.GetIntExtra("DeviceSize", 0);
            
            DetermineScreen(_DeviceSize);
            AttachEventHandlers();
            // Must run after DetermineScreen, since every value is written into views from the
            // chosen layout.
            FormatStats(_DeviceSize);
        }

        /// <summary>
        /// A size that matches no member sets no layout, so the lookups in AttachEventHandlers and
        /// FormatStats find nothing.
        /// </summary>
        private void DetermineScreen(int pDeviceSize)
        {
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.Phone)
            {
                SetContentView(Resource.Layout.StatsPhone);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.SmallTablet)
            {
                SetContentView(Resource.Layout.StatsTablet7);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.MediumTablet)
            {
                SetContentView(Resource.Layout.StatsTablet10);
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
        }
        private void AttachEventHandlers()
        {
            // Close and Clear are the only controls wired on this screen.
            FindViewById<Button>(Resource.Id.ButtonClose).Click += CloseActivity;
            // Clear acts immediately on click, with no confirmation step.
            FindViewById<Button>(Resource.Id.ButtonClear).Click += Clear;
        }
        /// <summary>
        /// Fills a fixed grid of exactly five players, indexes 0–4 of PlayerList, so that list must
        /// hold at least five entries.
        /// </summary>
        private void FormatStats(int pDeviceSize)
        {
            // Rows map to list order, so PlayerOne shows PlayerList[0] and PlayerFive shows
            // PlayerList[4].
            FindViewById<TextView>(Resource.Id.PlayerOne).Text = GameLogic.Players.PlayerList[0].Name;
            FindViewById<TextView>(Resource.Id.PlayerTwo).Text = GameLogic.Players.PlayerList[1].Name;
            FindViewById<TextView>(Resource.Id.PlayerThree).Text = GameLogic.Players.PlayerList[2].Name;
            FindViewById<TextView>(Resource.Id.PlayerFour).Text = GameLogic.Players.PlayerList[3].Name;
            FindViewById<TextView>(Resource.Id.PlayerFive).Text = GameLogic.Players.PlayerList[4].Name;

            // Game points come straight from each player, while the counts that follow come from
            // that player's PlayerStats.
            FindViewById<TextView>(Resource.Id.PlayerOneGamePts).Text = GameLogic.Players.PlayerList[0].GamePoints.ToString();
            FindViewById<TextView>(Resource.Id.PlayerTwoGamePts).Text = GameLogic.Players.PlayerList[1].GamePoints.ToString();
            FindViewById<TextView>(Resource.Id.PlayerThreeGamePts).Text = GameLogic.Players.PlayerList[2].GamePoints.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFourGamePts).Text = GameLogic.Players.PlayerList[3].GamePoints.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFiveGamePts).Text = GameLogic.Players.PlayerList[4].GamePoints.ToString();

            // Each count is shown as its plain ToString, for example "3".
            FindViewById<TextView>(Resource.Id.PlayerOneHandsPickedCount).Text = GameLogic.Players.PlayerList[0].PlayerStats.HandsPicked.ToString();
            FindViewById<TextView>(Resource.Id.PlayerTwoHandsPickedCount).Text = GameLogic.Players.PlayerList[1].PlayerStats.HandsPicked.ToString();
            FindViewById<TextView>(Resource.Id.PlayerThreeHandsPickedCount).Text = GameLogic.Players.PlayerList[2].PlayerStats.HandsPicked.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFourHandsPickedCount).Text = GameLogic.Players.PlayerList[3].PlayerStats.HandsPicked.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFiveHandsPickedCount).Text = GameLogic.Players.PlayerList[4].PlayerStats.HandsPicked.ToString();

            // Hands won uses the same row order as the names above.
            FindViewById<TextView>(Resource.Id.PlayerOneHandsWonCount).Text = GameLogic.Players.PlayerList[0].PlayerStats.HandsWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerTwoHandsWonCount).Text = GameLogic.Players.PlayerList[1].PlayerStats.HandsWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerThreeHandsWonCount).Text = GameLogic.Players.PlayerList[2].PlayerStats.HandsWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFourHandsWonCount).Text = GameLogic.Players.PlayerList[3].PlayerStats.HandsWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFiveHandsWonCount).Text = GameLogic.Players.PlayerList[4].PlayerStats.HandsWon.ToString();

            // A second set of name labels exists only in the phone and 10-inch layouts; on the
            // 7-inch layout these IDs would not be found.
            if ((pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.Phone) || (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.MediumTablet))
            {
                // The second column of names repeats the same five names in the same order.
                FindViewById<TextView>(Resource.Id.PlayerOne2).Text = GameLogic.Players.PlayerList[0].Name;
                FindViewById<TextView>(Resource.Id.PlayerTwo2).Text = GameLogic.Players.PlayerList[1].Name;
                FindViewById<TextView>(Resource.Id.PlayerThree2).Text = GameLogic.Players.PlayerList[2].Name;
                FindViewById<TextView>(Resource.Id.PlayerFour2).Text = GameLogic.Players.PlayerList[3].Name;
                FindViewById<TextView>(Resource.Id.PlayerFive2).Text = GameLogic.Players.PlayerList[4].Name;
            }

            // Games won is one of the columns that ClearStats later resets to "0" on screen.
            FindViewById<TextView>(Resource.Id.PlayerOneGamesWonCount).Text = GameLogic.Players.PlayerList[0].PlayerStats.GamesWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerTwoGamesWonCount).Text = GameLogic.Players.PlayerList[1].PlayerStats.GamesWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerThreeGamesWonCount).Text = GameLogic.Players.PlayerList[2].PlayerStats.GamesWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFourGamesWonCount).Text = GameLogic.Players.PlayerList[3].PlayerStats.GamesWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFiveGamesWonCount).Text = GameLogic.Players.PlayerList[4].PlayerStats.GamesWon.ToString();

            // Leasters won is not touched by ClearStats, so it keeps its shown value after Clear.
            FindViewById<TextView>(Resource.Id.PlayerOneLeastersWonCount).Text = GameLogic.Players.PlayerList[0].PlayerStats.LeastersWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerTwoLeastersWonCount).Text = GameLogic.Players.PlayerList[1].PlayerStats.LeastersWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerThreeLeastersWonCount).Text = GameLogic.Players.PlayerList[2].PlayerStats.LeastersWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFourLeastersWonCount).Text = GameLogic.Players.PlayerList[3].PlayerStats.LeastersWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFiveLeastersWonCount).Text = GameLogic.Players.PlayerList[4].PlayerStats.LeastersWon.ToString();

            // The high columns, starting here, are all reset on screen by ClearStats.
            FindViewById<TextView>(Resource.Id.PlayerOneHighGamePtsCount).Text = GameLogic.Players.PlayerList[0].PlayerStats.HighGamePoints.ToString();
            FindViewById<TextView>(Resource.Id.PlayerTwoHighGamePtsCount).Text = GameLogic.Players.PlayerList[1].PlayerStats.HighGamePoints.ToString();
            FindViewById<TextView>(Resource.Id.PlayerThreeHighGamePtsCount).Text = GameLogic.Players.PlayerList[2].PlayerStats.HighGamePoints.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFourHighGamePtsCount).Text = GameLogic.Players.PlayerList[3].PlayerStats.HighGamePoints.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFiveHighGamePtsCount).Text = GameLogic.Players.PlayerList[4].PlayerStats.HighGamePoints.ToString();

            // High hands picked, read from PlayerStats for the same five indexes.
            FindViewById<TextView>(Resource.Id.PlayerOneHighHandsPickedCount).Text = GameLogic.Players.PlayerList[0].PlayerStats.HighHandsPicked.ToString();
            FindViewById<TextView>(Resource.Id.PlayerTwoHighHandsPickedCount).Text = GameLogic.Players.PlayerList[1].PlayerStats.HighHandsPicked.ToString();
            FindViewById<TextView>(Resource.Id.PlayerThreeHighHandsPickedCount).Text = GameLogic.Players.PlayerList[2].PlayerStats.HighHandsPicked.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFourHighHandsPickedCount).Text = GameLogic.Players.PlayerList[3].PlayerStats.HighHandsPicked.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFiveHighHandsPickedCount).Text = GameLogic.Players.PlayerList[4].PlayerStats.HighHandsPicked.ToString();

            // Last column. Anything beyond PlayerList[4] is never shown on this screen.
            FindViewById<TextView>(Resource.Id.PlayerOneHighHandsWonCount).Text = GameLogic.Players.PlayerList[0].PlayerStats.HighHandsWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerTwoHighHandsWonCount).Text = GameLogic.Players.PlayerList[1].PlayerStats.HighHandsWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerThreeHighHandsWonCount).Text = GameLogic.Players.PlayerList[2].PlayerStats.HighHandsWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFourHighHandsWonCount).Text = GameLogic.Players.PlayerList[3].PlayerStats.HighHandsWon.ToString();
            FindViewById<TextView>(Resource.Id.PlayerFiveHighHandsWonCount).Text = GameLogic.Players.PlayerList[4].PlayerStats.HighHandsWon.ToString();
        }

        /// <summary>
        /// Resets on screen only games won and the high columns, then clears the stored stats. Game
        /// points, hands picked, hands won and leasters won keep their displayed values until the
        /// screen is reopened.
        /// </summary>
        private void ClearStats()
        {
            // Labels are set to the literal "0" rather than reread from the player data after the
            // reset below.
            FindViewById<TextView>(Resource.Id.PlayerOneGamesWonCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerTwoGamesWonCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerThreeGamesWonCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerFourGamesWonCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerFiveGamesWonCount).Text = "0";

            FindViewById<TextView>(Resource.Id.PlayerOneHighGamePtsCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerTwoHighGamePtsCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerThreeHighGamePtsCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerFourHighGamePtsCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerFiveHighGamePtsCount).Text = "0";

            FindViewById<TextView>(Resource.Id.PlayerOneHighHandsPickedCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerTwoHighHandsPickedCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerThreeHighHandsPickedCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerFourHighHandsPickedCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerFiveHighHandsPickedCount).Text = "0";

            FindViewById<TextView>(Resource.Id.PlayerOneHighHandsWonCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerTwoHighHandsWonCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerThreeHighHandsWonCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerFourHighHandsWonCount).Text = "0";
            FindViewById<TextView>(Resource.Id.PlayerFiveHighHandsWonCount).Text = "0";

            // Runs after the labels are updated, so the persistent reset happens only if every
            // label lookup above succeeded.
            GameLogic.Players.ClearStats();
        }

        private void CloseActivity(object sender, EventArgs e)
        {
            // Finish without SetResult, so a caller waiting on a result gets the default canceled
            // code.
            Finish();
        }

        private void Clear(object sender, EventArgs e)
        {
            // FormatStats is not rerun after the reset, so only the columns ClearStats writes show
            // new values.
            ClearStats();
        }
    }
}
