/*
 * Decides, for one computer player, whether to call a crack before the widow is taken or a crack
 * back after passing, and which queen or jack pairs to announce as blitzes with it. Each test
 * reads the player's trump count, trump power and queens and jacks held, plus the rule switches in
 * GameProperties. A positive decision raises DeclaringCrack first, then runs one of three blitz
 * routines, which set the player's Blitz flags and raise DeclaringBlitz once per pair. The public
 * methods return true only when a crack was declared; the partner path may announce blitzes yet
 * still returns false.
 */
using System;


namespace GameLogic
    {
    public class Crack
        {
        /// <summary>
        /// Raised once per pair announced; every raise site checks for null first, so the class
        /// runs with no subscribers.
        /// </summary>
        public delegate void OnDeclaringBlitz(object sender, BlitzEventArgs e);
        public event OnDeclaringBlitz DeclaringBlitz;
        /// <summary>
        /// Carries CrackType.Crack from DetermineCrack and CrackType.CrackBack from both crack-back
        /// methods, and is always raised before any blitz from the same decision.
        /// </summary>
        public delegate void OnDeclaringCrack(object sender, CrackEventArgs e);
        public event OnDeclaringCrack DeclaringCrack;

        /// <summary>
        /// The player being judged; the blitz routines write its Blitz flags, so calling a
        /// Determine method changes this player's state.
        /// </summary>
        private GameLogic.Player Player { get; set; }
        private GameProperties GameProperties { get; set; } 

        public Crack(Player pPlayer, GameProperties pGameProperties)
            {
            Player = pPlayer;
            GameProperties = pGameProperties;
            }
        /// <summary>
        /// Tests run in order and the first that decides returns: an InternalPartner only announces
        /// blitzes, the picker-alone rule blocks cracking, a picker who blitzed black queens raises
        /// the bar, and otherwise the general strength test applies.
        /// </summary>
        public bool DetermineCrack(GameLogic.Hand pHand)
            {
            // Crack means when you have a good hand and declare it before picking up the widow
            // but you are not willing to pick the hand up.

            if (Player.InternalPartner == true)
                {
                // A partner never cracks here but may still announce its pairs.
                DeterminePartnerBlitz();
                return false;
                }

            // Picker is a 1-based player number, hence the minus one to index PlayerList.
            Player thisPlayer = Players.PlayerList[Player.Hand.Picker - 1];
            if (GameProperties.AllowPickerAloneFlag == true && thisPlayer.Type == (int)SHEnums.PlayerType.PickerAndPartner)
                {
                return false;
                }

            // Against a picker who blitzed black queens only the trump-power-above-26 bar applies
            // and the general test below is never reached, so power 24 with three queens returns
            // false.
            if (thisPlayer.BlitzBlackQueens == true)
                {
                if (Player.TrumpPower > 26)
                    {
                    if (DeclaringCrack != null)
                        {
                        DeclaringCrack(this, new CrackEventArgs(Player, SHEnums.CrackType.Crack));
                        }
                    // DeclaringCrack has already been raised, so listeners get the crack before
                    // any blitz events.
                    DetermineBlitz();
                    return true;
                    }
                else
                    {
                    return false;
                    }
                }

            // Example: power 22 with 4 trumps passes; power 30 with only 3 trumps passes only if
            // three or more queens are held.
            if (((Player.TrumpPower > 21) && (Player.TrumpCount > 3)) || (CardUtility.HowManyQueens(Player.Cards) > 2))
                {
                if (DeclaringCrack != null)
                    {
                    DeclaringCrack(this, new CrackEventArgs(Player, SHEnums.CrackType.Crack));
                    }
                DetermineBlitz();
                return true;
                }
            else
                {
                return false;
                }
            }
        /// <summary>
        /// Crack back on the picker needs a very strong hand and AllowCrackBackFlag: two or more
        /// queens and two or more jacks with six trumps, three or more queens with six trumps, or
        /// all four queens with five trumps.
        /// </summary>
        public bool DetermineCrackBackPicker()
            {
            // Crack back means when you pass on the hand then call a crack on the picker
            int NbrofQueens = CardUtility.HowManyQueens(Player.Cards);
            int NbrofJacks = CardUtility.HowManyJacks(Player.Cards);

            if (Player.Hand.InternalPartner == Player.Hand.Picker)
                {
                return false;
                }

            // With 2 queens, 2 jacks and 6 trumps this rule fires; 3 queens, no jacks and 6 trumps
            // fails it and reaches the next.
            if (NbrofQueens > 1 && NbrofJacks > 1 && Player.TrumpCount == 6 && GameProperties.AllowCrackBackFlag == true)
                {
                if (DeclaringCrack != null)
                    {
                    DeclaringCrack(this, new CrackEventArgs(Player, SHEnums.CrackType.CrackBack));
                    }
                DetermineCrackBackBlitz();
                return true;
                }

            if (NbrofQueens > 2 && Player.TrumpCount == 6 && GameProperties.AllowCrackBackFlag == true)
                {
                if (DeclaringCrack != null)
                    {
                    DeclaringCrack(this, new CrackEventArgs(Player, SHEnums.CrackType.CrackBack));
                    }
                DetermineCrackBackBlitz();
                return true;
                }

            // More than three queens means all four of the deck's queens.
            if (NbrofQueens > 3 && Player.TrumpCount == 5 && GameProperties.AllowCrackBackFlag == true)
                {
                if (DeclaringCrack != null)
                    {
                    DeclaringCrack(this, new CrackEventArgs(Player, SHEnums.CrackType.CrackBack));
                    }
                DetermineCrackBackBlitz();
                return true;
                }
            return false;
            }
        /// <summary>
        /// Against the partner the bar is lower: a queen with three or more trumps, two or more
        /// jacks with four or more trumps, or five or more trumps of any rank. Example: one queen
        /// and three trumps already cracks back.
        /// </summary>
        public bool DetermineCrackBackPartner()
            {
            // Crack back means when you pass on the hand then call a crack on the partner
            int NbrofQueens = CardUtility.HowManyQueens(Player.Cards);
            int NbrofJacks = CardUtility.HowManyJacks(Player.Cards);

            if (Player.Hand.InternalPartner == Player.Hand.Picker)
                {
                return false;
                }

            if (NbrofQueens > 0 && Player.TrumpCount > 2 && GameProperties.AllowCrackBackFlag == true)
                {
                if (DeclaringCrack != null)
                    {
                    DeclaringCrack(this, new CrackEventArgs(Player, SHEnums.CrackType.CrackBack));
                    }
                DetermineCrackBackBlitz();
                return true;
                }

            if (NbrofJacks > 1 && Player.TrumpCount > 3 && GameProperties.AllowCrackBackFlag == true)
                {
                if (DeclaringCrack != null)
                    {
                    DeclaringCrack(this, new CrackEventArgs(Player, SHEnums.CrackType.CrackBack));
                    }
                DetermineCrackBackBlitz();
                return true;
                }

            if (Player.TrumpCount > 4 && GameProperties.AllowCrackBackFlag == true)
                {
                if (DeclaringCrack != null)
                    {
                    DeclaringCrack(this, new CrackEventArgs(Player, SHEnums.CrackType.CrackBack));
                    }
                DetermineCrackBackBlitz();
                return true;
                }
            return false;
            }
        /// <summary>
        /// Blitz routine for crack backs; it may announce several pairs in one call but skips any
        /// pair whose Blitz flag is already set, so none is announced twice here.
        /// </summary>
        private void DetermineCrackBackBlitz()
            {
            if (GameProperties.AllowCrackBackFlag == false)
                {
                return;
                }
            // Queens carry keys 1 to 4 in Deck.AddCards, so a CardKey above 4 means the top trump
            // is not a queen and nothing is blitzed.
            if (CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).CardKey > 4)
                {
                return;
                }
            // With black jacks already blitzed, only a player holding black queens goes on.
            if (Player.HaveBlackJacksBeenBlitzed == true && CardUtility.HasBlackQueens(Player.Cards) == false)
                {
                return;
                }
            if (CardUtility.HasBlackQueens(Player.Cards) == true && Player.BlitzBlackQueens == false && GameProperties.AllowBQBlitzFlag == true)
                {
                Player.BlitzBlackQueens = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.BlackQueens, Player));
                    }
                }
            if (CardUtility.HasRedQueens(Player.Cards) == true && Player.BlitzRedQueens == false && GameProperties.AllowRQBlitzFlag == true)
                {
                Player.BlitzRedQueens = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.RedQueens, Player));
                    }
                }
            if (CardUtility.HasBlackJacks(Player.Cards) == true && Player.BlitzBlackJacks == false && GameProperties.AllowBJBlitzFlag == true)
                {
                Player.BlitzBlackJacks = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.BlackJacks, Player));
                    }
                }
            if (CardUtility.HasRedJacks(Player.Cards) == true && Player.BlitzRedJacks == false && GameProperties.AllowRJBlitzFlag == true)
                {
                Player.BlitzRedJacks = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.RedJacks, Player));
                    }
                }
            }
        /// <summary>
        /// Blitz routine after a normal crack; unlike the crack-back routine it sets and announces
        /// each held, allowed pair whatever its current flag.
        /// </summary>
        private void DetermineBlitz()
            {
            if (CardUtility.GetHighestCard(SHEnums.CardType.Trump, Player.Cards).CardKey > 4)
                {
                return;
                }
            if (CardUtility.HasBlackQueens(Player.Cards) == true && GameProperties.AllowBQBlitzFlag == true)
                {
                Player.BlitzBlackQueens = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.BlackQueens, Player));
                    }
                }
            if (CardUtility.HasRedQueens(Player.Cards) == true && GameProperties.AllowRQBlitzFlag == true)
                {
                Player.BlitzRedQueens = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.RedQueens, Player));
                    }
                }
            if (CardUtility.HasBlackJacks(Player.Cards) == true && GameProperties.AllowBJBlitzFlag == true)
                {
                Player.BlitzBlackJacks = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.BlackJacks, Player));
                    }
                }
            // Placed after the black-jack step, so it stops only the red-jack announcement;
            // earlier pairs are already out.
            if (Player.HaveBlackJacksBeenBlitzed == true)
                {
                return;
                }
            if (CardUtility.HasRedJacks(Player.Cards) == true && GameProperties.AllowRJBlitzFlag == true)
                {
                Player.BlitzRedJacks = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.RedJacks, Player));
                    }
                }
            }
        /// <summary>
        /// Blitz routine for a partner: no top-trump test, and black jacks already blitzed blocks
        /// all four pairs.
        /// </summary>
        private void DeterminePartnerBlitz()
            {
            if (Player.HaveBlackJacksBeenBlitzed == true)
                {
                return;
                }

            if (CardUtility.HasBlackQueens(Player.Cards) == true && GameProperties.AllowBQBlitzFlag == true)
                {
                Player.BlitzBlackQueens = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.BlackQueens, Player));
                    }
                }
            if (CardUtility.HasRedQueens(Player.Cards) == true && GameProperties.AllowRQBlitzFlag == true)
                {
                Player.BlitzRedQueens = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.RedQueens, Player));
                    }
                }
            if (CardUtility.HasBlackJacks(Player.Cards) == true && GameProperties.AllowBJBlitzFlag == true)
                {
                Player.BlitzBlackJacks = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.BlackJacks, Player));
                    }
                }
            if (CardUtility.HasRedJacks(Player.Cards) == true && GameProperties.AllowRJBlitzFlag == true)
                {
                Player.BlitzRedJacks = true;
                if (DeclaringBlitz != null)
                    {
                    DeclaringBlitz(this, new BlitzEventArgs(SHEnums.BlitzType.RedJacks, Player));
                    }
                }
            }
        }
    /// <summary>
    /// Payload for DeclaringCrack: the cracking player and the kind of crack, both fixed by the
    /// constructor and read-only afterwards.
    /// </summary>
    public class CrackEventArgs
        {
        private SHEnums.CrackType mCrackType;
        private Player mPlayer;
        public SHEnums.CrackType CrackType
            {
            get { return this.mCrackType; }
            }
        public Player Player
            {
            get { return this.mPlayer; }
            }
        public CrackEventArgs(Player pPlayer, SHEnums.CrackType pCrackType)
            {
            this.mCrackType = pCrackType;
            this.mPlayer = pPlayer;
            }
        }
    }
