// Stand-in for the Play licensing library (Com.Android.Vending.Licensing). There is no licence server here:
// the checker takes no key and answers every check with dontAllow(). Nothing can make it allow.
namespace Com.Android.Vending.Licensing
{
    public interface LicenseCheckerCallback
    {
        void allow();
        void dontAllow();
        void applicationError(int errorCode);
    }

    public class LicenseChecker
    {
        public LicenseChecker(global::Android.Content.Context context)
        {
        }

        public void checkAccess(LicenseCheckerCallback callback)
        {
            callback.dontAllow();
        }
    }
}

namespace GoogleLVL
{
    // The library's generated resource ids; the app assigns them at start (Resource.UpdateIdValues).
    public class Resource
    {
        public class String
        {
            public static int library_name = 0;
        }
    }
}
