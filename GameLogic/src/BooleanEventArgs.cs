/*
 * Wraps a single response flag that is fixed when the object is built.
 */
#region using...
#endregion

namespace GameLogic {
    public class BooleanEventArgs {
        #region Declarations...
        private bool mResponse;
        #endregion

        #region Constructors...
        /// <summary>
        /// Response cannot change later because its property has no setter.
        /// </summary>
        public BooleanEventArgs(bool pResponse) {
            mResponse = pResponse;
        }
        #endregion

        #region Properties...
        public bool Response {
            get { return mResponse; }
        }
        #endregion
    }
}
