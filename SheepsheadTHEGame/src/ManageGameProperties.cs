/*
 * Moves the game's settings, progress counters and per-player statistics between the app's default
 * shared preferences and a GameProperties object plus the static Players.PlayerList. Load first
 * seeds a full set of defaults once, guarded by the PropertiesLoaded flag. It then reads every key
 * back and parses the settings kept as strings into numbers. Save writes back only the progress
 * counters, two flags and the player statistics, so the other settings are not written here after
 * seeding. Both methods assume PlayerList holds at least five players, with index i stored under
 * keys that begin Player(i+1).
 */
using System.Text;

using Android.App;
using Android.Content;
using Android.Preferences;

using GameLogic;

namespace SheepsheadTHEGame
{
	public class ManageGameProperties
	{
		/// <summary>
		/// Must run before the game reads its settings or stats, because it overwrites the matching
		/// GameProperties fields and PlayerList entries. The key names here must match those in
		/// Save exactly. A renamed key on either side raises no error and silently falls back to
		/// the default passed to the getter.
		/// </summary>
		public static void Load(GameProperties pGameProperties, Activity pActivity, int pSchemaVersion)
		{
			// Load and Save both use the app's default shared preferences, so any activity passed
			// in reaches the same store.
			ISharedPreferences mySharedPreferences = PreferenceManager.GetDefaultSharedPreferences(pActivity);

            // Seeding happens only while PropertiesLoaded is absent or false, so values changed
            // later are never reset. On a first run, the reads below see these seeded values
            // rather than the getters' defaults.
            if (!mySharedPreferences.GetBoolean("PropertiesLoaded", false))
            {
                ISharedPreferencesEditor myEditor = mySharedPreferences.Edit();
                myEditor.PutBoolean("BlitzBlackJacks", false);
                myEditor.PutBoolean("BlitzBlackQueens", false);
                myEditor.PutBoolean("BlitzRedJacks", false);
                myEditor.PutBoolean("BlitzRedQueens", false);
                myEditor.PutBoolean("OpponentCrack", false);
                myEditor.PutBoolean("CrackBack", false);
                myEditor.PutBoolean("PlayCalledAceSuit", true);
                myEditor.PutBoolean("GoAloneAfterPicking", true);
                myEditor.PutBoolean("ClubsTrump", false);
                myEditor.PutBoolean("PowerTrump", false);
                myEditor.PutBoolean("PlaySixthTrick", true);
                myEditor.PutBoolean("AllowDoublers", false);
                myEditor.PutBoolean("AutoPlayCard", true);
                myEditor.PutBoolean("SuggestCard", false);
                myEditor.PutBoolean("UsePlayButton", true);
                myEditor.PutBoolean("NewGame", true);
                myEditor.PutBoolean("DisplayBlind", false);
                myEditor.PutBoolean("PeekAtDiscard", false);
                myEditor.PutBoolean("WasHandScored", true);
                // Numeric settings are stored as strings and converted with Convert.ToInt32 below.
                // A stored value that is not a whole number makes that call throw FormatException.
                myEditor.PutString("CardPlaySpeed", "250");
                myEditor.PutString("HandsPerGame", "100");
                myEditor.PutString("ModeOfPlay", "1");
                myEditor.PutString("PartnerMethod", "3");
                myEditor.PutString("SoundOption", "0");
                myEditor.PutString("ShowPartner", "0");
                myEditor.PutString("ShowInTheHoleCard", "0");                
                myEditor.PutString("VoiceSpeed", "1");
                myEditor.PutString("TrickSpeed", "1750");
                myEditor.PutString("ScoringMethod", "1");
                myEditor.PutString("CallUpPartner", "1");
                myEditor.PutString("Player1Name", "Ace No Face");
                myEditor.PutString("Player2Name", "Crackmeister");
                myEditor.PutString("Player3Name", "Your Name");
                myEditor.PutString("Player4Name", "One Eye Jack");
                myEditor.PutString("Player5Name", "Queen Betsy");
                // The flag goes into the same edit as the defaults, so one Commit records both
                // together.
                myEditor.PutBoolean("PropertiesLoaded", true);
                // Commit applies the edit before it returns, so the reads below see the seeded
                // values.
                myEditor.Commit();
            }

			// Each setting is copied to its GameProperties field. Some keys differ from the field
			// names: OpponentCrack feeds AllowCrackFlag, and AutoPlayCard feeds
			// PlaySingleSuitCard.
			pGameProperties.AllowBJBlitzFlag = mySharedPreferences.GetBoolean("BlitzBlackJacks", false);
			pGameProperties.AllowBQBlitzFlag = mySharedPreferences.GetBoolean("BlitzBlackQueens", false);
			pGameProperties.AllowCrackBackFlag = mySharedPreferences.GetBoolean("CrackBack", false);
			pGameProperties.AllowCrackFlag = mySharedPreferences.GetBoolean("OpponentCrack", false);
            pGameProperties.AllowDoublers = mySharedPreferences.GetBoolean("AllowDoublers", false);
            pGameProperties.SuggestCard = mySharedPreferences.GetBoolean("SuggestCard", false);
			pGameProperties.AllowPickerAloneFlag = mySharedPreferences.GetBoolean("GoAloneAfterPicking", true);
			pGameProperties.AllowRJBlitzFlag = mySharedPreferences.GetBoolean("BlitzRedJacks", false);
			pGameProperties.AllowRQBlitzFlag = mySharedPreferences.GetBoolean("BlitzRedQueens", false);
            pGameProperties.NewGame = mySharedPreferences.GetBoolean("NewGame", true);
            // DisplayBlind and PeekAtDiscard are booleans seeded as false, so they read false on a
            // first run.
            pGameProperties.DisplayBlind = mySharedPreferences.GetBoolean("DisplayBlind", false);
            pGameProperties.PeekAtDiscard = mySharedPreferences.GetBoolean("PeekAtDiscard", false);

            // Speeds are whole numbers parsed from the stored strings, so "250" becomes 250 for
            // CardPlayedSpeed.
            pGameProperties.CardPlayedSpeed = System.Convert.ToInt32(mySharedPreferences.GetString("CardPlaySpeed", "250"));
			pGameProperties.ClubsTrump = mySharedPreferences.GetBoolean("ClubsTrump", false);
            pGameProperties.UsePlayButton = mySharedPreferences.GetBoolean("UsePlayButton", false);
			// HandsPerGame, ModeOfPlay and PartnerMethod are read the same way; a stored "3" for
			// PartnerMethod gives 3.
			pGameProperties.HandsPerGame = System.Convert.ToInt32(mySharedPreferences.GetString("HandsPerGame", "100"));
			pGameProperties.ModeOfPlay = System.Convert.ToInt32(mySharedPreferences.GetString("ModeOfPlay", "1"));
			pGameProperties.PartnerMethod = System.Convert.ToInt32(mySharedPreferences.GetString("PartnerMethod", "3"));
			pGameProperties.PlayCalledAceSuit = mySharedPreferences.GetBoolean("PlayCalledAceSuit", true);
			pGameProperties.PlaySingleSuitCard = mySharedPreferences.GetBoolean("AutoPlayCard", true);
			// PlaySoundFlag takes an int parsed from SoundOption, not a boolean, and the seeded
			// "0" gives 0.
			pGameProperties.PlaySoundFlag = System.Convert.ToInt32(mySharedPreferences.GetString("SoundOption", "0"));
			pGameProperties.PowerTrump = mySharedPreferences.GetBoolean("PowerTrump", false);
            pGameProperties.WasHandScored = mySharedPreferences.GetBoolean("WasHandScored", true);
            pGameProperties.ShowPartner = System.Convert.ToInt32(mySharedPreferences.GetString("ShowPartner", "0"));
			pGameProperties.TrickSpeed = System.Convert.ToInt32(mySharedPreferences.GetString("TrickSpeed", "1750"));
            // NoPicker is not among the seeded keys, so until something else stores it, the
            // default "0" gives 0.
            pGameProperties.NoPicker = System.Convert.ToInt32(mySharedPreferences.GetString("NoPicker", "0"));
            pGameProperties.ViewInTheHoleCard = System.Convert.ToInt32(mySharedPreferences.GetString("ShowInTheHoleCard", "0"));
            // Parsed as decimal rather than int, so fractional speeds such as "1.5" are accepted,
            // with the dot of the stored values whatever the device's language.
            pGameProperties.VoiceSpeedAndroid = System.Convert.ToDecimal(mySharedPreferences.GetString("VoiceSpeed", "1"), System.Globalization.CultureInfo.InvariantCulture);
            pGameProperties.PlaySixthTrickCard = mySharedPreferences.GetBoolean("PlaySixthTrick", true);
            // ScoringMethod and CallUpPartner also come from strings, and both are seeded as "1"
            // on a first run.
            pGameProperties.ScoringMethod = System.Convert.ToInt32(mySharedPreferences.GetString("ScoringMethod", "1"));
            pGameProperties.CallUpPartner = System.Convert.ToInt32(mySharedPreferences.GetString("CallUpPartner", "0"));

			// Progress counters are plain ints written by Save. Before the first Save they read as
			// hand 1 and dealer 1, and the rest read as zero.
			pGameProperties.HandNumber = mySharedPreferences.GetInt("HandNumber", 1);
			pGameProperties.Doublers = mySharedPreferences.GetInt("Doublers", 0);
			pGameProperties.GamesPlayed = mySharedPreferences.GetInt("GamesPlayed", 0);
			pGameProperties.Dealer = mySharedPreferences.GetInt("Dealer", 1);
			pGameProperties.SchemaVersion = mySharedPreferences.GetInt("SchemaVersion", 0);

			// Names are cut to their first 12 characters. "Crackmeister" has exactly 12 and is
			// kept whole, while a 15-character name keeps only its first 12.
			Players.PlayerList[0].Name = mySharedPreferences.GetString("Player1Name", "Ace No Face");
			if (Players.PlayerList[0].Name.Length > 12)
			{
				Players.PlayerList[0].Name = Players.PlayerList[0].Name.Substring(0, 12);
			}
			Players.PlayerList[1].Name = mySharedPreferences.GetString("Player2Name", "Crackmeister");
			if (Players.PlayerList[1].Name.Length > 12)
			{
				Players.PlayerList[1].Name = Players.PlayerList[1].Name.Substring(0, 12);
			}
			Players.PlayerList[2].Name = mySharedPreferences.GetString("Player3Name", "Your Name");
			if (Players.PlayerList[2].Name.Length > 12)
			{
				Players.PlayerList[2].Name = Players.PlayerList[2].Name.Substring(0, 12);
			}
			Players.PlayerList[3].Name = mySharedPreferences.GetString("Player4Name", "One Eye Jack");
			if (Players.PlayerList[3].Name.Length > 12)
			{
				Players.PlayerList[3].Name = Players.PlayerList[3].Name.Substring(0, 12);
			}
			Players.PlayerList[4].Name = mySharedPreferences.GetString("Player5Name", "Queen Betsy");
			if (Players.PlayerList[4].Name.Length > 12)
			{
				Players.PlayerList[4].Name = Players.PlayerList[4].Name.Substring(0, 12);
			}

			// Stats are read for players 0 to 4 in a fixed order, with PlayerList[0] taking the
			// Player1 keys. Each counter defaults to 0 if it was never saved.
			Players.PlayerList[0].PlayerStats.GamesWon = mySharedPreferences.GetInt("Player1GamesWon", 0);
			Players.PlayerList[1].PlayerStats.GamesWon = mySharedPreferences.GetInt("Player2GamesWon", 0);
			Players.PlayerList[2].PlayerStats.GamesWon = mySharedPreferences.GetInt("Player3GamesWon", 0);
			Players.PlayerList[3].PlayerStats.GamesWon = mySharedPreferences.GetInt("Player4GamesWon", 0);
			Players.PlayerList[4].PlayerStats.GamesWon = mySharedPreferences.GetInt("Player5GamesWon", 0);
			
			Players.PlayerList[0].PlayerStats.HandsWon = mySharedPreferences.GetInt("Player1HandsWon", 0);
			Players.PlayerList[1].PlayerStats.HandsWon = mySharedPreferences.GetInt("Player2HandsWon", 0);
			Players.PlayerList[2].PlayerStats.HandsWon = mySharedPreferences.GetInt("Player3HandsWon", 0);
			Players.PlayerList[3].PlayerStats.HandsWon = mySharedPreferences.GetInt("Player4HandsWon", 0);
			Players.PlayerList[4].PlayerStats.HandsWon = mySharedPreferences.GetInt("Player5HandsWon", 0);

			Players.PlayerList[0].PlayerStats.HighHandsWon = mySharedPreferences.GetInt("Player1HighHandsWon", 0);
			Players.PlayerList[1].PlayerStats.HighHandsWon = mySharedPreferences.GetInt("Player2HighHandsWon", 0);
			Players.PlayerList[2].PlayerStats.HighHandsWon = mySharedPreferences.GetInt("Player3HighHandsWon", 0);
			Players.PlayerList[3].PlayerStats.HighHandsWon = mySharedPreferences.GetInt("Player4HighHandsWon", 0);
			Players.PlayerList[4].PlayerStats.HighHandsWon = mySharedPreferences.GetInt("Player5HighHandsWon", 0);

			Players.PlayerList[0].PlayerStats.HandsPicked = mySharedPreferences.GetInt("Player1HandsPicked", 0);
			Players.PlayerList[1].PlayerStats.HandsPicked = mySharedPreferences.GetInt("Player2HandsPicked", 0);
			Players.PlayerList[2].PlayerStats.HandsPicked = mySharedPreferences.GetInt("Player3HandsPicked", 0);
			Players.PlayerList[3].PlayerStats.HandsPicked = mySharedPreferences.GetInt("Player4HandsPicked", 0);
			Players.PlayerList[4].PlayerStats.HandsPicked = mySharedPreferences.GetInt("Player5HandsPicked", 0);

			Players.PlayerList[0].PlayerStats.HighHandsPicked = mySharedPreferences.GetInt("Player1HighHandsPicked", 0);
			Players.PlayerList[1].PlayerStats.HighHandsPicked = mySharedPreferences.GetInt("Player2HighHandsPicked", 0);
			Players.PlayerList[2].PlayerStats.HighHandsPicked = mySharedPreferences.GetInt("Player3HighHandsPicked", 0);
			Players.PlayerList[3].PlayerStats.HighHandsPicked = mySharedPreferences.GetInt("Player4HighHandsPicked", 0);
			Players.PlayerList[4].PlayerStats.HighHandsPicked = mySharedPreferences.GetInt("Player5HighHandsPicked", 0);

			// GamePoints is stored on the player itself, not on PlayerStats like the other
			// counters.
			Players.PlayerList[0].GamePoints = mySharedPreferences.GetInt("Player1GamePoints", 0);
			Players.PlayerList[1].GamePoints = mySharedPreferences.GetInt("Player2GamePoints", 0);
			Players.PlayerList[2].GamePoints = mySharedPreferences.GetInt("Player3GamePoints", 0);
			Players.PlayerList[3].GamePoints = mySharedPreferences.GetInt("Player4GamePoints", 0);
			Players.PlayerList[4].GamePoints = mySharedPreferences.GetInt("Player5GamePoints", 0);

			Players.PlayerList[0].PlayerStats.HighGamePoints = mySharedPreferences.GetInt("Player1HighGamePoints", 0);
			Players.PlayerList[1].PlayerStats.HighGamePoints = mySharedPreferences.GetInt("Player2HighGamePoints", 0);
			Players.PlayerList[2].PlayerStats.HighGamePoints = mySharedPreferences.GetInt("Player3HighGamePoints", 0);
			Players.PlayerList[3].PlayerStats.HighGamePoints = mySharedPreferences.GetInt("Player4HighGamePoints", 0);
			Players.PlayerList[4].PlayerStats.HighGamePoints = mySharedPreferences.GetInt("Player5HighGamePoints", 0);

			Players.PlayerList[0].PlayerStats.LeastersWon = mySharedPreferences.GetInt("Player1LeastersWon", 0);
			Players.PlayerList[1].PlayerStats.LeastersWon = mySharedPreferences.GetInt("Player2LeastersWon", 0);
			Players.PlayerList[2].PlayerStats.LeastersWon = mySharedPreferences.GetInt("Player3LeastersWon", 0);
			Players.PlayerList[3].PlayerStats.LeastersWon = mySharedPreferences.GetInt("Player4LeastersWon", 0);
			Players.PlayerList[4].PlayerStats.LeastersWon = mySharedPreferences.GetInt("Player5LeastersWon", 0);
		}

		/// <summary>
		/// Persists the state that changes during play: the hand and game counters, the dealer, the
		/// schema version, the GoAloneAfterPicking and NewGame flags, and each player's statistics
		/// and game points. Names and the other settings are not written, so they keep whatever is
		/// stored.
		/// </summary>
		public static void Save(GameProperties pGameProperties, Activity pActivity)
		{
			ISharedPreferences mySharedPreferences = PreferenceManager.GetDefaultSharedPreferences(pActivity);

			// All writes go into one editor and are stored together by the single Commit at the
			// end. Nothing is saved if the method stops before that Commit.
			ISharedPreferencesEditor myEditor = mySharedPreferences.Edit();

			// HandNumber, Doublers, GamesPlayed, Dealer and SchemaVersion are stored as ints,
			// matching the GetInt calls in Load.
			myEditor.PutInt("HandNumber", pGameProperties.HandNumber);
			myEditor.PutBoolean("WasHandScored", pGameProperties.WasHandScored);
            myEditor.PutInt("Doublers", pGameProperties.Doublers);
			myEditor.PutInt("GamesPlayed", pGameProperties.GamesPlayed);
			myEditor.PutInt("Dealer", pGameProperties.Dealer);
			myEditor.PutInt("SchemaVersion", pGameProperties.SchemaVersion);
			// Load seeds GoAloneAfterPicking as a setting, but Save also writes it from
			// AllowPickerAloneFlag, so a change made to that field during play is kept.
			myEditor.PutBoolean("GoAloneAfterPicking", pGameProperties.AllowPickerAloneFlag);
            myEditor.PutBoolean("NewGame", pGameProperties.NewGame);

			// Player i in PlayerList is stored under the Player(i+1) keys, the same mapping Load
			// reads back.
			myEditor.PutInt("Player1GamesWon", Players.PlayerList[0].PlayerStats.GamesWon);
			myEditor.PutInt("Player2GamesWon", Players.PlayerList[1].PlayerStats.GamesWon);
			myEditor.PutInt("Player3GamesWon", Players.PlayerList[2].PlayerStats.GamesWon);
			myEditor.PutInt("Player4GamesWon", Players.PlayerList[3].PlayerStats.GamesWon);
			myEditor.PutInt("Player5GamesWon", Players.PlayerList[4].PlayerStats.GamesWon);

			myEditor.PutInt("Player1HandsWon", Players.PlayerList[0].PlayerStats.HandsWon);
			myEditor.PutInt("Player2HandsWon", Players.PlayerList[1].PlayerStats.HandsWon);
			myEditor.PutInt("Player3HandsWon", Players.PlayerList[2].PlayerStats.HandsWon);
			myEditor.PutInt("Player4HandsWon", Players.PlayerList[3].PlayerStats.HandsWon);
			myEditor.PutInt("Player5HandsWon", Players.PlayerList[4].PlayerStats.HandsWon);

			myEditor.PutInt("Player1HighHandsWon", Players.PlayerList[0].PlayerStats.HighHandsWon);
			myEditor.PutInt("Player2HighHandsWon", Players.PlayerList[1].PlayerStats.HighHandsWon);
			myEditor.PutInt("Player3HighHandsWon", Players.PlayerList[2].PlayerStats.HighHandsWon);
			myEditor.PutInt("Player4HighHandsWon", Players.PlayerList[3].PlayerStats.HighHandsWon);
			myEditor.PutInt("Player5HighHandsWon", Players.PlayerList[4].PlayerStats.HighHandsWon);

			myEditor.PutInt("Player1HandsPicked", Players.PlayerList[0].PlayerStats.HandsPicked);
			myEditor.PutInt("Player2HandsPicked", Players.PlayerList[1].PlayerStats.HandsPicked);
			myEditor.PutInt("Player3HandsPicked", Players.PlayerList[2].PlayerStats.HandsPicked);
			myEditor.PutInt("Player4HandsPicked", Players.PlayerList[3].PlayerStats.HandsPicked);
			myEditor.PutInt("Player5HandsPicked", Players.PlayerList[4].PlayerStats.HandsPicked);

			myEditor.PutInt("Player1HighHandsPicked", Players.PlayerList[0].PlayerStats.HighHandsPicked);
			myEditor.PutInt("Player2HighHandsPicked", Players.PlayerList[1].PlayerStats.HighHandsPicked);
			myEditor.PutInt("Player3HighHandsPicked", Players.PlayerList[2].PlayerStats.HighHandsPicked);
			myEditor.PutInt("Player4HighHandsPicked", Players.PlayerList[3].PlayerStats.HighHandsPicked);
			myEditor.PutInt("Player5HighHandsPicked", Players.PlayerList[4].PlayerStats.HighHandsPicked);

			// GamePoints are saved from the player object, which is where Load puts them.
			myEditor.PutInt("Player1GamePoints", Players.PlayerList[0].GamePoints);
			myEditor.PutInt("Player2GamePoints", Players.PlayerList[1].GamePoints);
			myEditor.PutInt("Player3GamePoints", Players.PlayerList[2].GamePoints);
			myEditor.PutInt("Player4GamePoints", Players.PlayerList[3].GamePoints);
			myEditor.PutInt("Player5GamePoints", Players.PlayerList[4].GamePoints);

			myEditor.PutInt("Player1HighGamePoints", Players.PlayerList[0].PlayerStats.HighGamePoints);
			myEditor.PutInt("Player2HighGamePoints", Players.PlayerList[1].PlayerStats.HighGamePoints);
			myEditor.PutInt("Player3HighGamePoints", Players.PlayerList[2].PlayerStats.HighGamePoints);
			myEditor.PutInt("Player4HighGamePoints", Players.PlayerList[3].PlayerStats.HighGamePoints);
			myEditor.PutInt("Player5HighGamePoints", Players.PlayerList[4].PlayerStats.HighGamePoints);

			myEditor.PutInt("Player1LeastersWon", Players.PlayerList[0].PlayerStats.LeastersWon);
			myEditor.PutInt("Player2LeastersWon", Players.PlayerList[1].PlayerStats.LeastersWon);
			myEditor.PutInt("Player3LeastersWon", Players.PlayerList[2].PlayerStats.LeastersWon);
			myEditor.PutInt("Player4LeastersWon", Players.PlayerList[3].PlayerStats.LeastersWon);
			myEditor.PutInt("Player5LeastersWon", Players.PlayerList[4].PlayerStats.LeastersWon);

			// Commit applies all the puts at once and returns only after storing them.
			myEditor.Commit();
		}
	}
}
