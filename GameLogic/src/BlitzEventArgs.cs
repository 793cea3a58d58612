/*
 * Pairs a blitz type with a player, both fixed at construction and exposed only through getters.
 */
#region using...
#endregion

namespace GameLogic {
    public class BlitzEventArgs {
        #region Declarations...
        private SHEnums.BlitzType mBlitzType;
        private Player mPlayer;
        #endregion

        #region Constructors...
        #endregion

        #region Properties...
        public SHEnums.BlitzType BlitzType {
            get { return mBlitzType; }
        }

        public Player Player {
            get { return mPlayer; }
        }
		
		/// <summary>
		/// Only way to set the fields, since neither property has a setter; a null player is kept
		/// as given.
		/// </summary>
		public BlitzEventArgs(SHEnums.BlitzType pBlitzType, Player pPlayer){
			mBlitzType = pBlitzType;
            mPlayer = pPlayer;
		}
        #endregion
    }
}
