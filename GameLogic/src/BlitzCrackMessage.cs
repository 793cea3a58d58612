/*
 * Holds one player's blitz choices (red queens, black queens, red jacks, black jacks) plus crack
 * and crackback flags in a single mutable object. Nothing is validated, so any mix of flags and a
 * null player are stored as given.
 */
#region using...
#endregion

namespace GameLogic {
    public class BlitzCrackMessage {
        #region Declarations...
        #endregion

        #region Constructors...
        /// <summary>
        /// Leaves Player null and every flag false, so callers can set the properties one at a time
        /// afterwards.
        /// </summary>
        public BlitzCrackMessage() { }

        /// <summary>
        /// Copies each argument into the property with the matching name. No flag depends on
        /// another.
        /// </summary>
        public BlitzCrackMessage( Player pPlayer
                                , bool pBlitzRedQueens
                                , bool pBlitzBlackQueens
                                , bool pBlitzRedJacks
                                , bool pBlitzBlackJacks
                                , bool pCrack
                                , bool pCrackback ) {
            Player = pPlayer;
            BlitzRedQueens = pBlitzRedQueens;
            BlitzBlackQueens = pBlitzBlackQueens;
            BlitzRedJacks = pBlitzRedJacks;
            BlitzBlackJacks = pBlitzBlackJacks;
            Crack = pCrack;
            Crackback = pCrackback;
        }
        #endregion

        #region Properties...
		
	    public Player Player { 
		    get;
		    set; 
	    }
	
	    public bool BlitzRedQueens { 
		    get;
		    set; 
	    }

	    public bool BlitzBlackQueens {
		    get;
		    set; 
	    }
	
	    public bool BlitzRedJacks { 
		    get;
		    set; 
	    }

	    public bool BlitzBlackJacks { 
		    get;
		    set; 
	    }

	    public bool Crack { 
		    get;
		    set; 
	    }

	    public bool Crackback { 
		    get;
		    set; 
	    }
        #endregion
    }
}
