/*
 * Shows the settings screen built from the GameplayPreferences XML resource. PreferenceActivity
 * stores edits in the default shared preferences, which ManageGameProperties.Load reads.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Widget;
using Android.Views;
using Android.Graphics;

using GameLogic;

namespace SheepsheadTHEGame
{
	[Activity(Label="Sheepshead, THE Game - Settings")]			
	public class PreferenceUpdateActivity : PreferenceActivity
	{ 
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Load the Gameplay preferences from a resource
			AddPreferencesFromResource(Resource.Xml.GameplayPreferences);
		} 
	} 
}
