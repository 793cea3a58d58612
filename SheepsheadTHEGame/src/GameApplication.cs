using Android.App;
using Android.Content.Res;

namespace SheepsheadTHEGame
{
    /// <summary>
    /// Runs once when the app's process starts, before any activity: it takes the device size class from
    /// the screen and loads the card pictures of that size, which every screen showing cards reads.
    /// </summary>
    [Application]
    public class GameApplication : Application
    {
        /// <summary>0 phone, 1 seven-inch tablet, 2 ten-inch tablet (SHEnums.DeviceSize).</summary>
        public static int DeviceSize { get; private set; }

        public override void OnCreate()
        {
            base.OnCreate();

            ScreenLayout pSize = Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask;
            DeviceSize = pSize == ScreenLayout.SizeXlarge ? 2 : pSize == ScreenLayout.SizeLarge ? 1 : 0;
            CardImages.LoadCardImages(DeviceSize, this);
        }
    }
}
