using System;
using System.ComponentModel;

namespace GameLogic
{
    /// <summary>
    /// Game Data properties
    /// </summary>
    /// <remarks></remarks>
    [Serializable]
    public class GameProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// Event - Property Changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the PlaySoundFlag.
        /// </summary>
        /// <value>The PlaySoundFlag</value>
        public int PlaySoundFlag { get; set; }

        /// <summary>
        /// Gets or sets the value of DeviceType.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DeviceType { get; set; }

        /// <summary>
        /// The device size for Android
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DeviceSize { get; set; }

        /// <summary>
        /// Flag to indicate VAP is being used
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool VAPFlag { get; set; }

        /// <summary>
        /// Flag to indicate its a new GameProperties.Game
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool NewGame { get; set; }

        /// <summary>
        /// Schema version
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SchemaVersion { get; set; }

        /// <summary>
        /// GameProperties.Game version from app.config
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal GameVersion { get; set; }

        /// <summary>
        /// License key
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int LicenseKey { get; set; }

        /// <summary>
        /// Number of hands to play setting
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int HandsPerGame { get; set; }

        /// <summary>
        /// Confidence level
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Decimal ConfidenceLevel { get; set; }

        /// <summary>
        /// Number of doublers
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Doublers { get; set; }

        /// <summary>
        /// Number of hands in the current GameProperties.Game
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int HandNumber { get; set; }

        /// <summary>
        /// Milliseconds to hold between cards played
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int CardPlayedSpeed { get; set; }

        /// <summary>
        /// Speed of the spoken messages (SHEnums.VoiceSpeed).
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int VoiceSpeed { get; set; }

        /// <summary>
        /// Number of games played this session
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int GamesPlayed { get; set; }

        /// <summary>
        /// Start date of trial
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime TrialBeginDate { get; set; }

        /// <summary>
        /// Milliseconds between tricks
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int TrickSpeed { get; set; }

        /// <summary>
        /// Voice speed - Android only
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal VoiceSpeedAndroid { get; set; }

        /// <summary>
        /// Determines if the Play button is to be used to watch play.
        /// </summary>
        /// <value></value>
        /// <returns>True or False.</returns>
        /// <remarks></remarks>
        public bool UsePlayButton { get; set; }

        /// <summary>
        /// Flag to indicated clubs as trump
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool ClubsTrump { get; set; }

        /// <summary>
        /// Flag to play sixth trick card
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool PlaySixthTrickCard { get; set; }

        /// <summary>
        /// Flag to play last single suit card
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool PlaySingleSuitCard { get; set; }

        /// <summary>
        /// Flag to indicated use Blitz, if player has B2.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowBQBlitzFlag { get; set; }

        /// <summary>
        /// Flag to indicated use Blitz, if player has R2.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowRQBlitzFlag { get; set; }

        /// <summary>
        /// Flag to indicate use Blitz, if player has B1
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowBJBlitzFlag { get; set; }

        /// <summary>
        /// Flag to indicate use Blitz, if player has R1
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowRJBlitzFlag { get; set; }

        /// <summary>
        /// Flag to indicate allow a player to Crack
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowCrackFlag { get; set; }

        /// <summary>
        /// Flag to indicate allow a player to Crack Back
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowCrackBackFlag { get; set; }

        /// <summary>
        /// Flag to indicate allow a picker to play alone
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowPickerAloneFlag { get; set; }

        /// <summary>
        /// Partner method (SHEnums.PartnerMethod): 0 jack of diamonds computed, 1 no call, 2 call up, 3 called ace
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int PartnerMethod { get; set; }

        /// <summary>
        /// Flag to indicate display doublers
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AllowDoublers { get; set; }

        /// <summary>
        /// Card table color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string CardTableColorName { get; set; }

        /// <summary>
        /// Picker text color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string PickerTextColorName { get; set; }

        /// <summary>
        /// Dealer text color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string DealerTextColorName { get; set; }

        /// <summary>
        /// Regular text color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string OtherTextColorName { get; set; }

        /// <summary>
        /// Button text color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string ButtonTextColorName { get; set; }

        /// <summary>
        /// Button color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string ButtonColorName { get; set; }

        /// <summary>
        /// Number of tricks color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string NumericColorName { get; set; }

        /// <summary>
        /// Players text color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string PlayerColorName { get; set; }

        /// <summary>
        /// Number of tricks text color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string ProbabilityColorName { get; set; }

        /// <summary>
        /// Blitz color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string BlitzColorName { get; set; }

        /// <summary>
        /// Crack color
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string CrackColorName { get; set; }

        /// <summary>
        /// Flag to indicate the play sound on a Blitz or Crack
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool PlaySoundOnBlitzCrackFlag { get; set; }

        /// <summary>
        /// Name of the WAV file to play on a Blitz
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string BlitzWavFileName { get; set; }

        /// <summary>
        /// Name of the WAV file to play on a Crack
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string CrackWavFileName { get; set; }

        /// <summary>
        /// Mode of play (SHEnums.ModeOfPlay): 0 Amateur, 1 Professional, 2 Beginner
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ModeOfPlay { get; set; }

        /// <summary>
        /// Flag to indicate a 6 to a red 3 is always trump
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool PowerTrump { get; set; }

        /// <summary>
        /// Who sees the in-the-hole card (SHEnums.ViewInTheHoleCard): 0 never, 1 the trick taker, 2 always
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ViewInTheHoleCard { get; set; }

        /// <summary>
        /// Flag to indicate if ace of clubs is played on ace of clubs. (VAP)
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool PlayCalledAceSuit { get; set; }
        
        /// <summary>
        /// When to show the partner (SHEnums.ShowPartner): 0 never, 1 ask, 2 always
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ShowPartner { get; set; }

        /// <summary>
        /// Flag to indicate to suggest the card to play
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool SuggestCard { get; set; }

        /// <summary>
        /// Player position of dealer
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Dealer { get; set; }

        /// <summary>
        /// Flag to indicate hand has been scored
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool WasHandScored { get; set; }

        /// <summary>
        /// What to do when nobody picks (SHEnums.NoPicker): 0 redeal, 1 doubler, 2 leaster
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int NoPicker { get; set; }

        /// <summary>
        /// Flag to indicate to display the 'blind' card should be displayed
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool DisplayBlind { get; set; }

        /// <summary>
        /// Flag to indicate to allow to pick up (peek at) the discard - VAP
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool PeekAtDiscard { get; set; }

        /// <summary>
        /// Cards that may be called up as partner: 0 jacks only, 1 jacks and queens
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int CallUpPartner { get; set; }

        /// <summary>
        /// Flag to indicate  'Off Bidding' scoring method: 0 Defenders get 1 point for last trick for clean sweep 
        ///                                                 1 Defenders get 1 point for last trick
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks>
        ///<example>ScoringMethod = 1</example>
        /// </remarks>
        public int ScoringMethod { get; set; }

        /// <summary>
        /// Constructor for GameProperties.
        /// </summary>
        /// <param name="pDeviceType">Mobile device type.</param>
        public GameProperties(int pDeviceType)
        {
            // InitProperties leaves DeviceType alone, so the value passed in is kept.
            DeviceType = pDeviceType;
            InitProperties();
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        /// <remarks></remarks>
        private void InitProperties()
        {
            AllowBJBlitzFlag = false;
            AllowBQBlitzFlag = false;
            AllowCrackBackFlag = false;
            AllowCrackFlag = false;
            AllowDoublers = false;
            AllowRJBlitzFlag = false;
            AllowRQBlitzFlag = false;
            // By default no blitz, crack or crack back is allowed, but a picker may play alone.
            AllowPickerAloneFlag = true;
            // CardPlayedSpeed and TrickSpeed are delays in milliseconds. They are queued only
            // while UsePlayButton is false, and it defaults to true.
            CardPlayedSpeed = 250;
            ConfidenceLevel = 0.9M;
            Doublers = 0;
            GamesPlayed = 0;
            // With NewGame true, the first ControlGame pass sets the hand number to 1 again and
            // clears the doublers anyway.
            HandNumber = 1;
            // With 100 hands, DisplayStats closes the game once HandNumber reaches 100, and the
            // next hand setup wraps 101 back to 1.
            HandsPerGame = 100;
            LicenseKey = 0;
            PartnerMethod = (int)SHEnums.PartnerMethod.CalledAce;
            PlaySingleSuitCard = true;
            PlaySixthTrickCard = true;
            PlaySoundFlag = 0;
            SchemaVersion = 0;
            GameVersion = 0;
            TrickSpeed = 1750;
            // True by default, so each computer card stops the game loop until the user continues.
            UsePlayButton = true;
            VAPFlag = false;
            VoiceSpeed = (int)SHEnums.VoiceSpeed.Medium;
            // Taken from the local date whenever a new instance is built.
            TrialBeginDate = DateTime.Today;
            // Colors are kept as "#rrggbb" hex strings.
            CardTableColorName = "#000000"; //Black - Engineering
            PlayCalledAceSuit = true;
            PickerTextColorName = "#ff00ff"; //Fuchsia - Majenta
            DealerTextColorName = "#ffff00"; //Yellow - Engineering
            ButtonColorName = "#f0f0f0"; //Mac OS X Finder
            ButtonTextColorName = "#000000"; //Black - Engineering
            OtherTextColorName = "#808080"; //Grey
            PlaySoundOnBlitzCrackFlag = false;
            // Empty sound file names go with PlaySoundOnBlitzCrackFlag off.
            BlitzWavFileName = string.Empty;
            CrackWavFileName = string.Empty;
            ClubsTrump = false;
            ProbabilityColorName = "#ff00ff"; //Fuchsia - Majenta
            ShowPartner = (int)SHEnums.ShowPartner.Never;
            ModeOfPlay = (int)SHEnums.ModeOfPlay.Professional;
            ViewInTheHoleCard = (int)SHEnums.ViewInTheHoleCard.Never;
            BlitzColorName = "#ffA500"; //Orange-X11-web
            CrackColorName = "#ff0000"; //Red
            NumericColorName = "#7fff00"; //Chartreuse-X11-web
            PlayerColorName = "#ffffff"; //White
            SuggestCard = false;
            DeviceSize = (int)SHEnums.DeviceSize.Phone;
            // SetDealer increments before the first deal, so dealer 1 here means seat 2 deals the
            // first hand.
            Dealer = 1;
            VoiceSpeedAndroid = 1;
            // NewGame and WasHandScored both start true, so the first pass takes the new-game
            // branch.
            NewGame = true;
            WasHandScored = true;
            // With 0, SetDoubler adds no doubler and redeals, the same as for any value other than
            // 1 or 2.
            NoPicker = (int)SHEnums.NoPicker.ReDeal;
            DisplayBlind = false;
            PeekAtDiscard = false;
            ScoringMethod = (int)SHEnums.ScoringMethod.DoubleOnTheBump;
            CallUpPartner = (int)SHEnums.CallUpPartner.JackOfClubs;
        }

        /// <summary>
        /// Notifies the prop changed.
        /// </summary>
        /// <param name="propertyName">The propertyName.</param>
        /// <remarks></remarks>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
