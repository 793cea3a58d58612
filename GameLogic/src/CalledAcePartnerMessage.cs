/*
 * Bundles a partner card, three more partner cards and an in-the-hole flag into one mutable
 * object; every property can be reassigned after construction.
 */
#region using...
#endregion

namespace GameLogic {
    public class CalledAcePartnerMessage {
        #region Declarations...
        #endregion

        #region Constructors...
        /// <summary>
        /// Copies arguments straight into properties with no checks, so null or repeated cards are
        /// stored unchanged. No parameterless constructor exists, so all five values must be
        /// supplied.
        /// </summary>
        public CalledAcePartnerMessage( Card pPartnerCard
                                      , Card pPartnerCard1
                                      , Card pPartnerCard2
                                      , Card pPartnerCard3
                                      , bool pInTheHole ) {
            PartnerCard = pPartnerCard;
            PartnerCard1 = pPartnerCard1;
            PartnerCard2 = pPartnerCard2;
            PartnerCard3 = pPartnerCard3;
            InTheHole = pInTheHole;
        }
        #endregion

        #region Properties...
		
	    public Card PartnerCard1 { 
		    get;
		    set; 
	    }
	
	    public Card PartnerCard2 { 
		    get;
		    set; 
	    }
	
	    public Card PartnerCard3 { 
		    get;
		    set; 
	    }
	
	    public Card PartnerCard { 
		    get;
		    set; 
	    }

	    public bool InTheHole { 
		    get;
		    set; 
	    }
        #endregion
    }
}
