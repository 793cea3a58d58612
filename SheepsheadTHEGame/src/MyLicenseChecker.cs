/*
 * Receives license-check outcomes through three callback methods, records them as an integer
 * status and raises ResultChanged with true only when access is allowed.
 */
using GameLogic;

namespace SheepsheadTHEGame
{
    public class MyLicenseCheckerCallback : Com.Android.Vending.Licensing.LicenseCheckerCallback
    {
        public int Result
        {
            get { return mResult; }
            set { mResult = value; }
        }

        /// <summary>
        /// 9 marks that no callback has arrived yet. allow sets 0, while dontAllow and
        /// applicationError set 1.
        /// </summary>
        private int mResult = 9;

        public event OnResultChanged ResultChanged;
        public delegate void OnResultChanged(object sender, BooleanEventArgs e);

        public void allow()
        {
            // The event fires before Result is updated, so a handler that reads Result still sees
            // the previous value.
            if (ResultChanged != null)
                ResultChanged(this, new BooleanEventArgs(true));

            Result = 0;
        }

        public void dontAllow()
        {
            if (ResultChanged != null)
                ResultChanged(this, new BooleanEventArgs(false));

            Result = 1;
        }

        /// <summary>
        /// The error code is ignored, and any error is handled the same way as a denial.
        /// </summary>
        public void applicationError(int pErrorCode)
        {
            if (ResultChanged != null)
                ResultChanged(this, new BooleanEventArgs(false));

            Result = 1;
        }
    }

    public class LicensingEventArgs
    {
        private int mLicenseResponse;
        public int LicenseResponse
        {
            get { return mLicenseResponse; }
        }

        public LicensingEventArgs(int pLicenseResponse)
        {
            mLicenseResponse = pLicenseResponse;
        }
    }
}
