#pragma warning disable 1591

namespace SheepsheadTHEGame {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::GameLogic.Resource.String.library_name = global::SheepsheadTHEGame.Resource.String.library_name;
			global::GoogleLVL.Resource.String.library_name = global::SheepsheadTHEGame.Resource.String.library_name;
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f060014
			public const int CallUpPartner = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int CallUpPartnerValues = 2131099669;
			
			// aapt resource value: 0x7f060004
			public const int CardPlayedSpeed = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int CardPlayedSpeedValues = 2131099653;
			
			// aapt resource value: 0x7f060002
			public const int ModeOfPlay = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int ModeOfPlayValues = 2131099651;
			
			// aapt resource value: 0x7f060010
			public const int NoPicker = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int NoPickerValues = 2131099665;
			
			// aapt resource value: 0x7f060000
			public const int PartnerMethod = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int PartnerMethodValues = 2131099649;
			
			// aapt resource value: 0x7f060012
			public const int ScoringMethod = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int ScoringMethodValues = 2131099667;
			
			// aapt resource value: 0x7f06000c
			public const int ShowInTheHoleCard = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int ShowInTheHoleCardValues = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int ShowPartner = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int ShowPartnerValues = 2131099663;
			
			// aapt resource value: 0x7f060008
			public const int SoundOptions = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int SoundOptionsValues = 2131099657;
			
			// aapt resource value: 0x7f060006
			public const int TrickSpeed = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int TrickSpeedValues = 2131099655;
			
			// aapt resource value: 0x7f06000a
			public const int VoiceSpeed = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int VoiceSpeedValues = 2131099659;
			
			static Array() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int c1 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int c10 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int c101 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int c102 = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int c103 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int c104 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int c105 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int c106 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int c107 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int c108 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int c109 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int c11 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int c110 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int c111 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int c112 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int c113 = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int c114 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int c115 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int c116 = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int c117 = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int c118 = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int c119 = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int c12 = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int c120 = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int c121 = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int c122 = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int c123 = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int c124 = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int c125 = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int c126 = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int c127 = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int c128 = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int c129 = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int c13 = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int c130 = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int c131 = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int c132 = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int c133 = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int c14 = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int c15 = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int c16 = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int c17 = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int c18 = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int c19 = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int c2 = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int c20 = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int c201 = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int c202 = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int c203 = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int c204 = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int c205 = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int c206 = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int c207 = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int c208 = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int c209 = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int c21 = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int c210 = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int c211 = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int c212 = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int c213 = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int c214 = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int c215 = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int c216 = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int c217 = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int c218 = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int c219 = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int c22 = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int c220 = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int c221 = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int c222 = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int c223 = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int c224 = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int c225 = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int c226 = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int c227 = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int c228 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int c229 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int c23 = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int c230 = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int c231 = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int c232 = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int c233 = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int c24 = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int c25 = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int c26 = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int c27 = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int c28 = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int c29 = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int c3 = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int c30 = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int c31 = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int c32 = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int c33 = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int c34 = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int c4 = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int c5 = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int c6 = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int c7 = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int c8 = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int c9 = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int ic_launcher = 2130837604;
			
			static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f08011a
			public const int Blitz1 = 2131231002;
			
			// aapt resource value: 0x7f08011b
			public const int Blitz2 = 2131231003;
			
			// aapt resource value: 0x7f08011c
			public const int Blitz3 = 2131231004;
			
			// aapt resource value: 0x7f08011d
			public const int Blitz4 = 2131231005;
			
			// aapt resource value: 0x7f08011e
			public const int Blitz5 = 2131231006;
			
			// aapt resource value: 0x7f08011f
			public const int Blitz6 = 2131231007;
			
			// aapt resource value: 0x7f080120
			public const int Blitz7 = 2131231008;
			
			// aapt resource value: 0x7f080121
			public const int Blitz8 = 2131231009;
			
			// aapt resource value: 0x7f080122
			public const int ButtonAsDealt = 2131231010;
			
			// aapt resource value: 0x7f080123
			public const int ButtonCancelNewGame = 2131231011;
			
			// aapt resource value: 0x7f080124
			public const int ButtonClear = 2131231012;
			
			// aapt resource value: 0x7f080125
			public const int ButtonClose = 2131231013;
			
			// aapt resource value: 0x7f080126
			public const int ButtonJC = 2131231014;
			
			// aapt resource value: 0x7f080127
			public const int ButtonJD = 2131231015;
			
			// aapt resource value: 0x7f080128
			public const int ButtonJH = 2131231016;
			
			// aapt resource value: 0x7f080129
			public const int ButtonJS = 2131231017;
			
			// aapt resource value: 0x7f08012a
			public const int ButtonNewGame = 2131231018;
			
			// aapt resource value: 0x7f08012b
			public const int ButtonQD = 2131231019;
			
			// aapt resource value: 0x7f08012c
			public const int ButtonQH = 2131231020;
			
			// aapt resource value: 0x7f08012d
			public const int ButtonQS = 2131231021;
			
			// aapt resource value: 0x7f08012e
			public const int CloseBlitz = 2131231022;
			
			// aapt resource value: 0x7f08012f
			public const int Declare1 = 2131231023;
			
			// aapt resource value: 0x7f080130
			public const int Declare2 = 2131231024;
			
			// aapt resource value: 0x7f080131
			public const int Declare3 = 2131231025;
			
			// aapt resource value: 0x7f080132
			public const int Declare4 = 2131231026;
			
			// aapt resource value: 0x7f080133
			public const int Declare5 = 2131231027;
			
			// aapt resource value: 0x7f080134
			public const int Declare6 = 2131231028;
			
			// aapt resource value: 0x7f080135
			public const int Declare7 = 2131231029;
			
			// aapt resource value: 0x7f080136
			public const int Declare8 = 2131231030;
			
			// aapt resource value: 0x7f080137
			public const int DeclareAce1 = 2131231031;
			
			// aapt resource value: 0x7f080138
			public const int DeclareAce2 = 2131231032;
			
			// aapt resource value: 0x7f080139
			public const int DeclareAce3 = 2131231033;
			
			// aapt resource value: 0x7f080116
			public const int GameOptions = 2131230998;
			
			// aapt resource value: 0x7f080119
			public const int Help = 2131231001;
			
			// aapt resource value: 0x7f08013a
			public const int ImageView11 = 2131231034;
			
			// aapt resource value: 0x7f08013b
			public const int ImageView12 = 2131231035;
			
			// aapt resource value: 0x7f08013c
			public const int ImageView13 = 2131231036;
			
			// aapt resource value: 0x7f08013d
			public const int ImageView14 = 2131231037;
			
			// aapt resource value: 0x7f08013e
			public const int ImageView15 = 2131231038;
			
			// aapt resource value: 0x7f08013f
			public const int ImageView21 = 2131231039;
			
			// aapt resource value: 0x7f080140
			public const int ImageView22 = 2131231040;
			
			// aapt resource value: 0x7f080141
			public const int ImageView23 = 2131231041;
			
			// aapt resource value: 0x7f080142
			public const int ImageView24 = 2131231042;
			
			// aapt resource value: 0x7f080143
			public const int ImageView25 = 2131231043;
			
			// aapt resource value: 0x7f080144
			public const int ImageView31 = 2131231044;
			
			// aapt resource value: 0x7f080145
			public const int ImageView32 = 2131231045;
			
			// aapt resource value: 0x7f080146
			public const int ImageView33 = 2131231046;
			
			// aapt resource value: 0x7f080147
			public const int ImageView34 = 2131231047;
			
			// aapt resource value: 0x7f080148
			public const int ImageView35 = 2131231048;
			
			// aapt resource value: 0x7f080149
			public const int ImageView41 = 2131231049;
			
			// aapt resource value: 0x7f08014a
			public const int ImageView42 = 2131231050;
			
			// aapt resource value: 0x7f08014b
			public const int ImageView43 = 2131231051;
			
			// aapt resource value: 0x7f08014c
			public const int ImageView44 = 2131231052;
			
			// aapt resource value: 0x7f08014d
			public const int ImageView45 = 2131231053;
			
			// aapt resource value: 0x7f08014e
			public const int ImageView51 = 2131231054;
			
			// aapt resource value: 0x7f08014f
			public const int ImageView52 = 2131231055;
			
			// aapt resource value: 0x7f080150
			public const int ImageView53 = 2131231056;
			
			// aapt resource value: 0x7f080151
			public const int ImageView54 = 2131231057;
			
			// aapt resource value: 0x7f080152
			public const int ImageView55 = 2131231058;
			
			// aapt resource value: 0x7f080153
			public const int ImageView61 = 2131231059;
			
			// aapt resource value: 0x7f080154
			public const int ImageView62 = 2131231060;
			
			// aapt resource value: 0x7f080155
			public const int ImageView63 = 2131231061;
			
			// aapt resource value: 0x7f080156
			public const int ImageView64 = 2131231062;
			
			// aapt resource value: 0x7f080157
			public const int ImageView65 = 2131231063;
			
			// aapt resource value: 0x7f080158
			public const int ImageViewBlind1 = 2131231064;
			
			// aapt resource value: 0x7f080159
			public const int ImageViewBlind2 = 2131231065;
			
			// aapt resource value: 0x7f08015a
			public const int InTheHole1 = 2131231066;
			
			// aapt resource value: 0x7f08015b
			public const int InTheHole2 = 2131231067;
			
			// aapt resource value: 0x7f08015c
			public const int InTheHole3 = 2131231068;
			
			// aapt resource value: 0x7f08015d
			public const int InTheHole4 = 2131231069;
			
			// aapt resource value: 0x7f08015e
			public const int InTheHole5 = 2131231070;
			
			// aapt resource value: 0x7f08015f
			public const int InTheHole6 = 2131231071;
			
			// aapt resource value: 0x7f080160
			public const int InTheHole7 = 2131231072;
			
			// aapt resource value: 0x7f080161
			public const int InTheHole8 = 2131231073;
			
			// aapt resource value: 0x7f080118
			public const int NewGame = 2131231000;
			
			// aapt resource value: 0x7f080162
			public const int Player1Card1 = 2131231074;
			
			// aapt resource value: 0x7f0801d4
			public const int Player1Card2 = 2131231188;
			
			// aapt resource value: 0x7f080163
			public const int Player1Card3 = 2131231075;
			
			// aapt resource value: 0x7f080164
			public const int Player1Card4 = 2131231076;
			
			// aapt resource value: 0x7f080165
			public const int Player1Card5 = 2131231077;
			
			// aapt resource value: 0x7f080166
			public const int Player1Card6 = 2131231078;
			
			// aapt resource value: 0x7f080167
			public const int PlayerFive = 2131231079;
			
			// aapt resource value: 0x7f080168
			public const int PlayerFive2 = 2131231080;
			
			// aapt resource value: 0x7f080169
			public const int PlayerFiveGamePts = 2131231081;
			
			// aapt resource value: 0x7f08016a
			public const int PlayerFiveGamesWonCount = 2131231082;
			
			// aapt resource value: 0x7f08016b
			public const int PlayerFiveHandsPickedCount = 2131231083;
			
			// aapt resource value: 0x7f08016c
			public const int PlayerFiveHandsWonCount = 2131231084;
			
			// aapt resource value: 0x7f08016d
			public const int PlayerFiveHighGamePtsCount = 2131231085;
			
			// aapt resource value: 0x7f08016e
			public const int PlayerFiveHighHandsPickedCount = 2131231086;
			
			// aapt resource value: 0x7f08016f
			public const int PlayerFiveHighHandsWonCount = 2131231087;
			
			// aapt resource value: 0x7f080170
			public const int PlayerFiveLeastersWonCount = 2131231088;
			
			// aapt resource value: 0x7f080171
			public const int PlayerFour = 2131231089;
			
			// aapt resource value: 0x7f080172
			public const int PlayerFour2 = 2131231090;
			
			// aapt resource value: 0x7f080173
			public const int PlayerFourGamePts = 2131231091;
			
			// aapt resource value: 0x7f080174
			public const int PlayerFourGamesWonCount = 2131231092;
			
			// aapt resource value: 0x7f080175
			public const int PlayerFourHandsPickedCount = 2131231093;
			
			// aapt resource value: 0x7f080176
			public const int PlayerFourHandsWonCount = 2131231094;
			
			// aapt resource value: 0x7f080177
			public const int PlayerFourHighGamePtsCount = 2131231095;
			
			// aapt resource value: 0x7f080178
			public const int PlayerFourHighHandsPickedCount = 2131231096;
			
			// aapt resource value: 0x7f080179
			public const int PlayerFourHighHandsWonCount = 2131231097;
			
			// aapt resource value: 0x7f08017a
			public const int PlayerFourLeastersWonCount = 2131231098;
			
			// aapt resource value: 0x7f08017b
			public const int PlayerOne = 2131231099;
			
			// aapt resource value: 0x7f08017c
			public const int PlayerOne2 = 2131231100;
			
			// aapt resource value: 0x7f08017d
			public const int PlayerOneGamePts = 2131231101;
			
			// aapt resource value: 0x7f08017e
			public const int PlayerOneGamesWonCount = 2131231102;
			
			// aapt resource value: 0x7f08017f
			public const int PlayerOneHandsPickedCount = 2131231103;
			
			// aapt resource value: 0x7f080180
			public const int PlayerOneHandsWonCount = 2131231104;
			
			// aapt resource value: 0x7f080181
			public const int PlayerOneHighGamePtsCount = 2131231105;
			
			// aapt resource value: 0x7f080182
			public const int PlayerOneHighHandsPickedCount = 2131231106;
			
			// aapt resource value: 0x7f080183
			public const int PlayerOneHighHandsWonCount = 2131231107;
			
			// aapt resource value: 0x7f080184
			public const int PlayerOneLeastersWonCount = 2131231108;
			
			// aapt resource value: 0x7f080185
			public const int PlayerThree = 2131231109;
			
			// aapt resource value: 0x7f080186
			public const int PlayerThree2 = 2131231110;
			
			// aapt resource value: 0x7f080187
			public const int PlayerThreeGamePts = 2131231111;
			
			// aapt resource value: 0x7f080188
			public const int PlayerThreeGamesWonCount = 2131231112;
			
			// aapt resource value: 0x7f080189
			public const int PlayerThreeHandsPickedCount = 2131231113;
			
			// aapt resource value: 0x7f08018a
			public const int PlayerThreeHandsWonCount = 2131231114;
			
			// aapt resource value: 0x7f08018b
			public const int PlayerThreeHighGamePtsCount = 2131231115;
			
			// aapt resource value: 0x7f08018c
			public const int PlayerThreeHighHandsPickedCount = 2131231116;
			
			// aapt resource value: 0x7f08018d
			public const int PlayerThreeHighHandsWonCount = 2131231117;
			
			// aapt resource value: 0x7f08018e
			public const int PlayerThreeLeastersWonCount = 2131231118;
			
			// aapt resource value: 0x7f08018f
			public const int PlayerTwo = 2131231119;
			
			// aapt resource value: 0x7f080190
			public const int PlayerTwo2 = 2131231120;
			
			// aapt resource value: 0x7f080191
			public const int PlayerTwoGamePts = 2131231121;
			
			// aapt resource value: 0x7f080192
			public const int PlayerTwoGamesWonCount = 2131231122;
			
			// aapt resource value: 0x7f080193
			public const int PlayerTwoHandsPickedCount = 2131231123;
			
			// aapt resource value: 0x7f080194
			public const int PlayerTwoHandsWonCount = 2131231124;
			
			// aapt resource value: 0x7f080195
			public const int PlayerTwoHighGamePtsCount = 2131231125;
			
			// aapt resource value: 0x7f080196
			public const int PlayerTwoHighHandsPickedCount = 2131231126;
			
			// aapt resource value: 0x7f080197
			public const int PlayerTwoHighHandsWonCount = 2131231127;
			
			// aapt resource value: 0x7f080198
			public const int PlayerTwoLeastersWonCount = 2131231128;
			
			// aapt resource value: 0x7f080117
			public const int Stats = 2131230999;
			
			// aapt resource value: 0x7f0800ca
			public const int TableLayout01 = 2131230922;
			
			// aapt resource value: 0x7f0800f1
			public const int TableLayout02 = 2131230961;
			
			// aapt resource value: 0x7f080199
			public const int TextViewBlindPoints = 2131231129;
			
			// aapt resource value: 0x7f08019a
			public const int TextViewBlindPointsAmt = 2131231130;
			
			// aapt resource value: 0x7f08019b
			public const int TextViewBlitzCount = 2131231131;
			
			// aapt resource value: 0x7f08019c
			public const int TextViewCrackCount = 2131231132;
			
			// aapt resource value: 0x7f08019d
			public const int TextViewDealerName = 2131231133;
			
			// aapt resource value: 0x7f08019e
			public const int TextViewDoublerCount = 2131231134;
			
			// aapt resource value: 0x7f08019f
			public const int TextViewGamePts = 2131231135;
			
			// aapt resource value: 0x7f0801a0
			public const int TextViewPickerDesc = 2131231136;
			
			// aapt resource value: 0x7f0801a1
			public const int TextViewPickerName = 2131231137;
			
			// aapt resource value: 0x7f0801a2
			public const int TextViewPickerPartner = 2131231138;
			
			// aapt resource value: 0x7f0801a3
			public const int TextViewPickerPartnerName = 2131231139;
			
			// aapt resource value: 0x7f0801a4
			public const int TextViewPoints = 2131231140;
			
			// aapt resource value: 0x7f0801a5
			public const int TextViewTrickFiveWinner = 2131231141;
			
			// aapt resource value: 0x7f0801a6
			public const int TextViewTrickFourWinner = 2131231142;
			
			// aapt resource value: 0x7f0801a7
			public const int TextViewTrickOneWinner = 2131231143;
			
			// aapt resource value: 0x7f0801a8
			public const int TextViewTrickSixWinner = 2131231144;
			
			// aapt resource value: 0x7f0801a9
			public const int TextViewTrickThreeWinner = 2131231145;
			
			// aapt resource value: 0x7f0801aa
			public const int TextViewTrickTwoWinner = 2131231146;
			
			// aapt resource value: 0x7f08003d
			public const int btnAce1 = 2131230781;
			
			// aapt resource value: 0x7f08003e
			public const int btnAce2 = 2131230782;
			
			// aapt resource value: 0x7f08003f
			public const int btnAce3 = 2131230783;
			
			// aapt resource value: 0x7f080053
			public const int btnAlone = 2131230803;
			
			// aapt resource value: 0x7f0800a7
			public const int btnAsDealt = 2131230887;
			
			// aapt resource value: 0x7f080036
			public const int btnCard1 = 2131230774;
			
			// aapt resource value: 0x7f080057
			public const int btnCard10 = 2131230807;
			
			// aapt resource value: 0x7f080030
			public const int btnCard2 = 2131230768;
			
			// aapt resource value: 0x7f080033
			public const int btnCard3 = 2131230771;
			
			// aapt resource value: 0x7f080031
			public const int btnCard4 = 2131230769;
			
			// aapt resource value: 0x7f080035
			public const int btnCard5 = 2131230773;
			
			// aapt resource value: 0x7f080034
			public const int btnCard6 = 2131230772;
			
			// aapt resource value: 0x7f080056
			public const int btnCard7 = 2131230806;
			
			// aapt resource value: 0x7f080055
			public const int btnCard8 = 2131230805;
			
			// aapt resource value: 0x7f080058
			public const int btnCard9 = 2131230808;
			
			// aapt resource value: 0x7f080115
			public const int btnClear = 2131230997;
			
			// aapt resource value: 0x7f080016
			public const int btnClose = 2131230742;
			
			// aapt resource value: 0x7f08004a
			public const int btnDeal = 2131230794;
			
			// aapt resource value: 0x7f08003a
			public const int btnDiscard1 = 2131230778;
			
			// aapt resource value: 0x7f08003b
			public const int btnDiscard2 = 2131230779;
			
			// aapt resource value: 0x7f08004c
			public const int btnInTheHoleCard = 2131230796;
			
			// aapt resource value: 0x7f080048
			public const int btnJC = 2131230792;
			
			// aapt resource value: 0x7f080045
			public const int btnJD = 2131230789;
			
			// aapt resource value: 0x7f080046
			public const int btnJH = 2131230790;
			
			// aapt resource value: 0x7f080047
			public const int btnJS = 2131230791;
			
			// aapt resource value: 0x7f08008b
			public const int btnNo = 2131230859;
			
			// aapt resource value: 0x7f080051
			public const int btnPartner = 2131230801;
			
			// aapt resource value: 0x7f08004f
			public const int btnPass = 2131230799;
			
			// aapt resource value: 0x7f080050
			public const int btnPeek = 2131230800;
			
			// aapt resource value: 0x7f08004e
			public const int btnPick = 2131230798;
			
			// aapt resource value: 0x7f08004d
			public const int btnPlay = 2131230797;
			
			// aapt resource value: 0x7f080042
			public const int btnQD = 2131230786;
			
			// aapt resource value: 0x7f080043
			public const int btnQH = 2131230787;
			
			// aapt resource value: 0x7f080044
			public const int btnQS = 2131230788;
			
			// aapt resource value: 0x7f080054
			public const int btnReplay = 2131230804;
			
			// aapt resource value: 0x7f080052
			public const int btnResult = 2131230802;
			
			// aapt resource value: 0x7f08004b
			public const int btnSuggest = 2131230795;
			
			// aapt resource value: 0x7f08008a
			public const int btnYes = 2131230858;
			
			// aapt resource value: 0x7f0801ab
			public const int card11 = 2131231147;
			
			// aapt resource value: 0x7f0801ac
			public const int card12 = 2131231148;
			
			// aapt resource value: 0x7f0801ad
			public const int card13 = 2131231149;
			
			// aapt resource value: 0x7f0801ae
			public const int card14 = 2131231150;
			
			// aapt resource value: 0x7f0801af
			public const int card15 = 2131231151;
			
			// aapt resource value: 0x7f0801b0
			public const int card16 = 2131231152;
			
			// aapt resource value: 0x7f0801b1
			public const int card21 = 2131231153;
			
			// aapt resource value: 0x7f0801b2
			public const int card22 = 2131231154;
			
			// aapt resource value: 0x7f0801b3
			public const int card23 = 2131231155;
			
			// aapt resource value: 0x7f0801b4
			public const int card24 = 2131231156;
			
			// aapt resource value: 0x7f0801b5
			public const int card25 = 2131231157;
			
			// aapt resource value: 0x7f0801b6
			public const int card26 = 2131231158;
			
			// aapt resource value: 0x7f0801b7
			public const int card31 = 2131231159;
			
			// aapt resource value: 0x7f0801b8
			public const int card32 = 2131231160;
			
			// aapt resource value: 0x7f0801b9
			public const int card33 = 2131231161;
			
			// aapt resource value: 0x7f0801ba
			public const int card34 = 2131231162;
			
			// aapt resource value: 0x7f0801bb
			public const int card35 = 2131231163;
			
			// aapt resource value: 0x7f0801bc
			public const int card36 = 2131231164;
			
			// aapt resource value: 0x7f0801bd
			public const int card41 = 2131231165;
			
			// aapt resource value: 0x7f0801be
			public const int card42 = 2131231166;
			
			// aapt resource value: 0x7f0801bf
			public const int card43 = 2131231167;
			
			// aapt resource value: 0x7f0801c0
			public const int card44 = 2131231168;
			
			// aapt resource value: 0x7f0801c1
			public const int card45 = 2131231169;
			
			// aapt resource value: 0x7f0801c2
			public const int card46 = 2131231170;
			
			// aapt resource value: 0x7f0801c3
			public const int card51 = 2131231171;
			
			// aapt resource value: 0x7f0801c4
			public const int card52 = 2131231172;
			
			// aapt resource value: 0x7f0801c5
			public const int card53 = 2131231173;
			
			// aapt resource value: 0x7f0801c6
			public const int card54 = 2131231174;
			
			// aapt resource value: 0x7f0801c7
			public const int card55 = 2131231175;
			
			// aapt resource value: 0x7f0801c8
			public const int card56 = 2131231176;
			
			// aapt resource value: 0x7f0801c9
			public const int cardBlind1 = 2131231177;
			
			// aapt resource value: 0x7f0801ca
			public const int cardBlind2 = 2131231178;
			
			// aapt resource value: 0x7f08002d
			public const int cbBlitzBJ = 2131230765;
			
			// aapt resource value: 0x7f08002b
			public const int cbBlitzBQ = 2131230763;
			
			// aapt resource value: 0x7f08002e
			public const int cbBlitzRJ = 2131230766;
			
			// aapt resource value: 0x7f08002c
			public const int cbBlitzRQ = 2131230764;
			
			// aapt resource value: 0x7f080029
			public const int cbCrack = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int cbCrackBack = 2131230762;
			
			// aapt resource value: 0x7f080017
			public const int imgBlind1 = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int imgBlind2 = 2131230744;
			
			// aapt resource value: 0x7f08008c
			public const int imgDiscard1 = 2131230860;
			
			// aapt resource value: 0x7f08008f
			public const int imgDiscard2 = 2131230863;
			
			// aapt resource value: 0x7f08000e
			public const int imgP1C1 = 2131230734;
			
			// aapt resource value: 0x7f080010
			public const int imgP1C2 = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int imgP1C3 = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int imgP1C4 = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int imgP1C5 = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int imgP1C6 = 2131230740;
			
			// aapt resource value: 0x7f080007
			public const int imgP2C1 = 2131230727;
			
			// aapt resource value: 0x7f080009
			public const int imgP2C2 = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int imgP2C3 = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int imgP2C4 = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int imgP2C5 = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int imgP2C6 = 2131230733;
			
			// aapt resource value: 0x7f080000
			public const int imgP3C1 = 2131230720;
			
			// aapt resource value: 0x7f080002
			public const int imgP3C2 = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int imgP3C3 = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int imgP3C4 = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int imgP3C5 = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int imgP3C6 = 2131230726;
			
			// aapt resource value: 0x7f080021
			public const int imgP4C1 = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int imgP4C2 = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int imgP4C3 = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int imgP4C4 = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int imgP4C5 = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int imgP4C6 = 2131230758;
			
			// aapt resource value: 0x7f08001a
			public const int imgP5C1 = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int imgP5C2 = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int imgP5C3 = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int imgP5C4 = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int imgP5C5 = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int imgP5C6 = 2131230751;
			
			// aapt resource value: 0x7f08005d
			public const int imgPlayer1Card = 2131230813;
			
			// aapt resource value: 0x7f08005c
			public const int imgPlayer2Card = 2131230812;
			
			// aapt resource value: 0x7f08005e
			public const int imgPlayer3Card = 2131230814;
			
			// aapt resource value: 0x7f08005a
			public const int imgPlayer4Card = 2131230810;
			
			// aapt resource value: 0x7f08005b
			public const int imgPlayer5Card = 2131230811;
			
			// aapt resource value: 0x7f08009e
			public const int imgT1C1 = 2131230878;
			
			// aapt resource value: 0x7f0800a1
			public const int imgT1C2 = 2131230881;
			
			// aapt resource value: 0x7f0800a2
			public const int imgT1C3 = 2131230882;
			
			// aapt resource value: 0x7f0800a3
			public const int imgT1C4 = 2131230883;
			
			// aapt resource value: 0x7f0800a4
			public const int imgT1C5 = 2131230884;
			
			// aapt resource value: 0x7f080097
			public const int imgT2C1 = 2131230871;
			
			// aapt resource value: 0x7f08009a
			public const int imgT2C2 = 2131230874;
			
			// aapt resource value: 0x7f08009b
			public const int imgT2C3 = 2131230875;
			
			// aapt resource value: 0x7f08009c
			public const int imgT2C4 = 2131230876;
			
			// aapt resource value: 0x7f08009d
			public const int imgT2C5 = 2131230877;
			
			// aapt resource value: 0x7f080091
			public const int imgT3C1 = 2131230865;
			
			// aapt resource value: 0x7f080093
			public const int imgT3C2 = 2131230867;
			
			// aapt resource value: 0x7f080094
			public const int imgT3C3 = 2131230868;
			
			// aapt resource value: 0x7f080095
			public const int imgT3C4 = 2131230869;
			
			// aapt resource value: 0x7f080096
			public const int imgT3C5 = 2131230870;
			
			// aapt resource value: 0x7f0800b5
			public const int imgT4C1 = 2131230901;
			
			// aapt resource value: 0x7f0800b6
			public const int imgT4C2 = 2131230902;
			
			// aapt resource value: 0x7f0800b7
			public const int imgT4C3 = 2131230903;
			
			// aapt resource value: 0x7f0800b8
			public const int imgT4C4 = 2131230904;
			
			// aapt resource value: 0x7f08008e
			public const int imgT4C5 = 2131230862;
			
			// aapt resource value: 0x7f0800ae
			public const int imgT5C1 = 2131230894;
			
			// aapt resource value: 0x7f0800af
			public const int imgT5C2 = 2131230895;
			
			// aapt resource value: 0x7f0800b0
			public const int imgT5C3 = 2131230896;
			
			// aapt resource value: 0x7f0800b1
			public const int imgT5C4 = 2131230897;
			
			// aapt resource value: 0x7f0800b2
			public const int imgT5C5 = 2131230898;
			
			// aapt resource value: 0x7f0800a6
			public const int imgT6C1 = 2131230886;
			
			// aapt resource value: 0x7f0800a8
			public const int imgT6C2 = 2131230888;
			
			// aapt resource value: 0x7f0800a9
			public const int imgT6C3 = 2131230889;
			
			// aapt resource value: 0x7f0800aa
			public const int imgT6C4 = 2131230890;
			
			// aapt resource value: 0x7f0800ab
			public const int imgT6C5 = 2131230891;
			
			// aapt resource value: 0x7f080019
			public const int lblBlind = 2131230745;
			
			// aapt resource value: 0x7f0800c5
			public const int lblBlitzes = 2131230917;
			
			// aapt resource value: 0x7f0800c3
			public const int lblCracks = 2131230915;
			
			// aapt resource value: 0x7f080028
			public const int lblDealer = 2131230760;
			
			// aapt resource value: 0x7f08008d
			public const int lblDiscard = 2131230861;
			
			// aapt resource value: 0x7f0800c7
			public const int lblDoublers = 2131230919;
			
			// aapt resource value: 0x7f0800bf
			public const int lblGamePoints = 2131230911;
			
			// aapt resource value: 0x7f080037
			public const int lblMessageCenter = 2131230775;
			
			// aapt resource value: 0x7f0800bd
			public const int lblPartner = 2131230909;
			
			// aapt resource value: 0x7f0800bb
			public const int lblPicker = 2131230907;
			
			// aapt resource value: 0x7f08000f
			public const int lblPlayer1 = 2131230735;
			
			// aapt resource value: 0x7f080008
			public const int lblPlayer2 = 2131230728;
			
			// aapt resource value: 0x7f080001
			public const int lblPlayer3 = 2131230721;
			
			// aapt resource value: 0x7f080027
			public const int lblPlayer4 = 2131230759;
			
			// aapt resource value: 0x7f080020
			public const int lblPlayer5 = 2131230752;
			
			// aapt resource value: 0x7f0800c0
			public const int lblPointsWon = 2131230912;
			
			// aapt resource value: 0x7f0800a0
			public const int lblTrick1 = 2131230880;
			
			// aapt resource value: 0x7f0800a5
			public const int lblTrick1Points = 2131230885;
			
			// aapt resource value: 0x7f080099
			public const int lblTrick2 = 2131230873;
			
			// aapt resource value: 0x7f08009f
			public const int lblTrick2Points = 2131230879;
			
			// aapt resource value: 0x7f080092
			public const int lblTrick3 = 2131230866;
			
			// aapt resource value: 0x7f080098
			public const int lblTrick3Points = 2131230872;
			
			// aapt resource value: 0x7f0800b9
			public const int lblTrick4 = 2131230905;
			
			// aapt resource value: 0x7f0800ba
			public const int lblTrick4Points = 2131230906;
			
			// aapt resource value: 0x7f0800b3
			public const int lblTrick5 = 2131230899;
			
			// aapt resource value: 0x7f0800b4
			public const int lblTrick5Points = 2131230900;
			
			// aapt resource value: 0x7f0800ac
			public const int lblTrick6 = 2131230892;
			
			// aapt resource value: 0x7f0800ad
			public const int lblTrick6Points = 2131230893;
			
			// aapt resource value: 0x7f08003c
			public const int linearLayout1 = 2131230780;
			
			// aapt resource value: 0x7f080041
			public const int linearLayout2 = 2131230785;
			
			// aapt resource value: 0x7f08007a
			public const int ncDoublers = 2131230842;
			
			// aapt resource value: 0x7f080078
			public const int ncHand = 2131230840;
			
			// aapt resource value: 0x7f080083
			public const int ncOpponentPoints = 2131230851;
			
			// aapt resource value: 0x7f080086
			public const int ncPickerPoints = 2131230854;
			
			// aapt resource value: 0x7f080073
			public const int ncPlayer1Points = 2131230835;
			
			// aapt resource value: 0x7f08006d
			public const int ncPlayer2Points = 2131230829;
			
			// aapt resource value: 0x7f080081
			public const int ncPlayer3Points = 2131230849;
			
			// aapt resource value: 0x7f080061
			public const int ncPlayer4Points = 2131230817;
			
			// aapt resource value: 0x7f080067
			public const int ncPlayer5Points = 2131230823;
			
			// aapt resource value: 0x7f080088
			public const int ncTrump = 2131230856;
			
			// aapt resource value: 0x7f0801cb
			public const int peekCloseButton = 2131231179;
			
			// aapt resource value: 0x7f0801cc
			public const int peekDiscard1Image = 2131231180;
			
			// aapt resource value: 0x7f0801cd
			public const int peekDiscard2Image = 2131231181;
			
			// aapt resource value: 0x7f0801ce
			public const int playerName1 = 2131231182;
			
			// aapt resource value: 0x7f0801cf
			public const int playerName2 = 2131231183;
			
			// aapt resource value: 0x7f0801d0
			public const int playerName3 = 2131231184;
			
			// aapt resource value: 0x7f0801d1
			public const int playerName4 = 2131231185;
			
			// aapt resource value: 0x7f0801d2
			public const int playerName5 = 2131231186;
			
			// aapt resource value: 0x7f0801d3
			public const int playerName6 = 2131231187;
			
			// aapt resource value: 0x7f080089
			public const int relativeLayout1 = 2131230857;
			
			// aapt resource value: 0x7f0800c9
			public const int scrollGameStats = 2131230921;
			
			// aapt resource value: 0x7f0800f0
			public const int scrollPlayerStats = 2131230960;
			
			// aapt resource value: 0x7f080038
			public const int scrollView = 2131230776;
			
			// aapt resource value: 0x7f0800cd
			public const int t1tr1GamePoints = 2131230925;
			
			// aapt resource value: 0x7f0800ce
			public const int t1tr1HandsPicked = 2131230926;
			
			// aapt resource value: 0x7f0800cf
			public const int t1tr1HandsWon = 2131230927;
			
			// aapt resource value: 0x7f0800d0
			public const int t1tr1LeastersWon = 2131230928;
			
			// aapt resource value: 0x7f0800cc
			public const int t1tr1txtPlayer = 2131230924;
			
			// aapt resource value: 0x7f0800d1
			public const int t1tr2 = 2131230929;
			
			// aapt resource value: 0x7f0800d3
			public const int t1tr2GamePoints = 2131230931;
			
			// aapt resource value: 0x7f0800d4
			public const int t1tr2HandsPicked = 2131230932;
			
			// aapt resource value: 0x7f0800d5
			public const int t1tr2HandsWon = 2131230933;
			
			// aapt resource value: 0x7f0800d6
			public const int t1tr2LeastersWon = 2131230934;
			
			// aapt resource value: 0x7f0800d2
			public const int t1tr2txtPlayer = 2131230930;
			
			// aapt resource value: 0x7f0800d7
			public const int t1tr3 = 2131230935;
			
			// aapt resource value: 0x7f0800d9
			public const int t1tr3GamePoints = 2131230937;
			
			// aapt resource value: 0x7f0800da
			public const int t1tr3HandsPicked = 2131230938;
			
			// aapt resource value: 0x7f0800db
			public const int t1tr3HandsWon = 2131230939;
			
			// aapt resource value: 0x7f0800dc
			public const int t1tr3LeastersWon = 2131230940;
			
			// aapt resource value: 0x7f0800d8
			public const int t1tr3txtPlayer = 2131230936;
			
			// aapt resource value: 0x7f0800dd
			public const int t1tr4 = 2131230941;
			
			// aapt resource value: 0x7f0800df
			public const int t1tr4GamePoints = 2131230943;
			
			// aapt resource value: 0x7f0800e0
			public const int t1tr4HandsPicked = 2131230944;
			
			// aapt resource value: 0x7f0800e1
			public const int t1tr4HandsWon = 2131230945;
			
			// aapt resource value: 0x7f0800e2
			public const int t1tr4LeastersWon = 2131230946;
			
			// aapt resource value: 0x7f0800de
			public const int t1tr4txtPlayer = 2131230942;
			
			// aapt resource value: 0x7f0800e3
			public const int t1tr5 = 2131230947;
			
			// aapt resource value: 0x7f0800e5
			public const int t1tr5GamePoints = 2131230949;
			
			// aapt resource value: 0x7f0800e6
			public const int t1tr5HandsPicked = 2131230950;
			
			// aapt resource value: 0x7f0800e7
			public const int t1tr5HandsWon = 2131230951;
			
			// aapt resource value: 0x7f0800e8
			public const int t1tr5LeastersWon = 2131230952;
			
			// aapt resource value: 0x7f0800e4
			public const int t1tr5txtPlayer = 2131230948;
			
			// aapt resource value: 0x7f0800e9
			public const int t1tr6 = 2131230953;
			
			// aapt resource value: 0x7f0800eb
			public const int t1tr6GamePoints = 2131230955;
			
			// aapt resource value: 0x7f0800ec
			public const int t1tr6HandsPicked = 2131230956;
			
			// aapt resource value: 0x7f0800ed
			public const int t1tr6HandsWon = 2131230957;
			
			// aapt resource value: 0x7f0800ee
			public const int t1tr6LeastersWon = 2131230958;
			
			// aapt resource value: 0x7f0800ea
			public const int t1tr6txtPlayer = 2131230954;
			
			// aapt resource value: 0x7f0800cb
			public const int t2tr1 = 2131230923;
			
			// aapt resource value: 0x7f0800f3
			public const int t2tr1GamesWon = 2131230963;
			
			// aapt resource value: 0x7f0800f4
			public const int t2tr1HighGamePoints = 2131230964;
			
			// aapt resource value: 0x7f0800f5
			public const int t2tr1HighHandsPicked = 2131230965;
			
			// aapt resource value: 0x7f0800f6
			public const int t2tr1HighHandswon = 2131230966;
			
			// aapt resource value: 0x7f0800f2
			public const int t2tr1txtPlayer = 2131230962;
			
			// aapt resource value: 0x7f0800f7
			public const int t2tr2 = 2131230967;
			
			// aapt resource value: 0x7f0800f9
			public const int t2tr2GamesWon = 2131230969;
			
			// aapt resource value: 0x7f0800fa
			public const int t2tr2HighGamePoints = 2131230970;
			
			// aapt resource value: 0x7f0800fb
			public const int t2tr2HighHandsPicked = 2131230971;
			
			// aapt resource value: 0x7f0800fc
			public const int t2tr2HighHandsWon = 2131230972;
			
			// aapt resource value: 0x7f0800f8
			public const int t2tr2txtPlayer = 2131230968;
			
			// aapt resource value: 0x7f0800fd
			public const int t2tr3 = 2131230973;
			
			// aapt resource value: 0x7f0800ff
			public const int t2tr3GamesWon = 2131230975;
			
			// aapt resource value: 0x7f080100
			public const int t2tr3HighGamePoints = 2131230976;
			
			// aapt resource value: 0x7f080101
			public const int t2tr3HighHandsPicked = 2131230977;
			
			// aapt resource value: 0x7f080102
			public const int t2tr3HighHandsWon = 2131230978;
			
			// aapt resource value: 0x7f0800fe
			public const int t2tr3txtPlayer = 2131230974;
			
			// aapt resource value: 0x7f080103
			public const int t2tr4 = 2131230979;
			
			// aapt resource value: 0x7f080105
			public const int t2tr4GamesWon = 2131230981;
			
			// aapt resource value: 0x7f080106
			public const int t2tr4HighGamePoints = 2131230982;
			
			// aapt resource value: 0x7f080107
			public const int t2tr4HighHandsPicked = 2131230983;
			
			// aapt resource value: 0x7f080108
			public const int t2tr4HighHandsWon = 2131230984;
			
			// aapt resource value: 0x7f080104
			public const int t2tr4txtPlayer = 2131230980;
			
			// aapt resource value: 0x7f080109
			public const int t2tr5 = 2131230985;
			
			// aapt resource value: 0x7f08010b
			public const int t2tr5GamesWon = 2131230987;
			
			// aapt resource value: 0x7f08010c
			public const int t2tr5HighGamePoints = 2131230988;
			
			// aapt resource value: 0x7f08010d
			public const int t2tr5HighHandsPicked = 2131230989;
			
			// aapt resource value: 0x7f08010e
			public const int t2tr5HighHandsWon = 2131230990;
			
			// aapt resource value: 0x7f08010a
			public const int t2tr5txtPlayer = 2131230986;
			
			// aapt resource value: 0x7f08010f
			public const int t2tr6 = 2131230991;
			
			// aapt resource value: 0x7f080111
			public const int t2tr6GamesWon = 2131230993;
			
			// aapt resource value: 0x7f080112
			public const int t2tr6HighGamePoints = 2131230994;
			
			// aapt resource value: 0x7f080113
			public const int t2tr6HighHandsPicked = 2131230995;
			
			// aapt resource value: 0x7f080114
			public const int t2tr6HighHandsWon = 2131230996;
			
			// aapt resource value: 0x7f080110
			public const int t2tr6txtPlayer = 2131230992;
			
			// aapt resource value: 0x7f080040
			public const int textView1 = 2131230784;
			
			// aapt resource value: 0x7f080059
			public const int txtBlind = 2131230809;
			
			// aapt resource value: 0x7f0800c4
			public const int txtCracks = 2131230916;
			
			// aapt resource value: 0x7f080015
			public const int txtDealer = 2131230741;
			
			// aapt resource value: 0x7f080032
			public const int txtDiscard = 2131230770;
			
			// aapt resource value: 0x7f080090
			public const int txtDiscardPoints = 2131230864;
			
			// aapt resource value: 0x7f080079
			public const int txtDoublers = 2131230841;
			
			// aapt resource value: 0x7f0800c2
			public const int txtGamePoints = 2131230914;
			
			// aapt resource value: 0x7f0800c8
			public const int txtGameStats = 2131230920;
			
			// aapt resource value: 0x7f080077
			public const int txtHand = 2131230839;
			
			// aapt resource value: 0x7f080049
			public const int txtInTheHole = 2131230793;
			
			// aapt resource value: 0x7f08007b
			public const int txtLeaster = 2131230843;
			
			// aapt resource value: 0x7f080039
			public const int txtMessageCenter = 2131230777;
			
			// aapt resource value: 0x7f080084
			public const int txtOpponentPoints = 2131230852;
			
			// aapt resource value: 0x7f0800be
			public const int txtPartner = 2131230910;
			
			// aapt resource value: 0x7f0800bc
			public const int txtPicker = 2131230908;
			
			// aapt resource value: 0x7f080087
			public const int txtPickerPoints = 2131230855;
			
			// aapt resource value: 0x7f080075
			public const int txtPlayer1Blitz = 2131230837;
			
			// aapt resource value: 0x7f080076
			public const int txtPlayer1Crack = 2131230838;
			
			// aapt resource value: 0x7f080072
			public const int txtPlayer1Name = 2131230834;
			
			// aapt resource value: 0x7f080074
			public const int txtPlayer1PickPart = 2131230836;
			
			// aapt resource value: 0x7f080071
			public const int txtPlayer1Points = 2131230833;
			
			// aapt resource value: 0x7f08006f
			public const int txtPlayer2Blitz = 2131230831;
			
			// aapt resource value: 0x7f080070
			public const int txtPlayer2Crack = 2131230832;
			
			// aapt resource value: 0x7f08006c
			public const int txtPlayer2Name = 2131230828;
			
			// aapt resource value: 0x7f08006e
			public const int txtPlayer2PickPart = 2131230830;
			
			// aapt resource value: 0x7f08006b
			public const int txtPlayer2Points = 2131230827;
			
			// aapt resource value: 0x7f08007f
			public const int txtPlayer3Blitz = 2131230847;
			
			// aapt resource value: 0x7f080080
			public const int txtPlayer3Crack = 2131230848;
			
			// aapt resource value: 0x7f08007d
			public const int txtPlayer3Name = 2131230845;
			
			// aapt resource value: 0x7f080082
			public const int txtPlayer3PickPart = 2131230850;
			
			// aapt resource value: 0x7f08007e
			public const int txtPlayer3Points = 2131230846;
			
			// aapt resource value: 0x7f080063
			public const int txtPlayer4Blitz = 2131230819;
			
			// aapt resource value: 0x7f080064
			public const int txtPlayer4Crack = 2131230820;
			
			// aapt resource value: 0x7f080060
			public const int txtPlayer4Name = 2131230816;
			
			// aapt resource value: 0x7f080062
			public const int txtPlayer4PickPart = 2131230818;
			
			// aapt resource value: 0x7f08005f
			public const int txtPlayer4Points = 2131230815;
			
			// aapt resource value: 0x7f080069
			public const int txtPlayer5Blitz = 2131230825;
			
			// aapt resource value: 0x7f08006a
			public const int txtPlayer5Crack = 2131230826;
			
			// aapt resource value: 0x7f080066
			public const int txtPlayer5Name = 2131230822;
			
			// aapt resource value: 0x7f080068
			public const int txtPlayer5PickPart = 2131230824;
			
			// aapt resource value: 0x7f080065
			public const int txtPlayer5Points = 2131230821;
			
			// aapt resource value: 0x7f0800ef
			public const int txtPlayerStats = 2131230959;
			
			// aapt resource value: 0x7f0800c1
			public const int txtPointsWon = 2131230913;
			
			// aapt resource value: 0x7f08007c
			public const int txtReplay = 2131230844;
			
			// aapt resource value: 0x7f080085
			public const int txtTrump = 2131230853;
			
			// aapt resource value: 0x7f08002f
			public const int txtYourHand = 2131230767;
			
			// aapt resource value: 0x7f0800c6
			public const int txtbBlitzes = 2131230918;


			
			static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f03001e
			public const int BlitzCracks = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int BlitzCracksLarge = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int BlitzCracksTablet = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int ChooseJackPhone = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int ChooseJackTablet10 = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int ChooseJackTablet7 = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int DeclareAce = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int DeclareAceLarge = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int DeclareAceTablet = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int InTheHole = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int InTheHoleLarge = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int InTheHoleTablet = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int NewGamePhone = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int NewGameTablet10 = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int NewGameTablet7 = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int ShowResultsPhone = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int ShowResultsTablet10 = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int ShowResultsTablet7 = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int StatsPhone = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int StatsTablet10 = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int StatsTablet7 = 2130903090;
			
			// aapt resource value: 0x7f030000
			public const int asdealt_mtab = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int asdealt_phone = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int asdealt_stab = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int blitzcrack_mtab = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int blitzcrack_phone = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int blitzcrack_stab = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int declareace_mtab = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int declareace_phone = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int declareace_stab = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int declarejack_mtab = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int declarejack_phone = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int declarejack_stab = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int intheholecard_mtab = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int intheholecard_phone = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int intheholecard_stab = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int main_mtab = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int main_phone = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int main_stab = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int newgame_mtab = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int newgame_phone = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int newgame_stab = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int peekatdiscard_mtab = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int peekatdiscard_phone = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int peekatdiscard_stab = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int priorhand_mtab = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int priorhand_phone = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int priorhand_stab = 2130903066;
			
			// aapt resource value: 0x7f030033
			public const int showDiscardLandscape = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int showDiscardLandscapeLow = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int showDiscardPortrait = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int showHandLandscape = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int showHandLandscapeLow = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int showHandPortrait = 2130903096;
			
			// aapt resource value: 0x7f03001b
			public const int stats_mtab = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int stats_phone = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int stats_stab = 2130903069;

			
			static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f070000
			public const int game_menu = 2131165184;
			
			static Menu() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050004
			public const int NotesForVersions1Event = 2131034116;
			
			// aapt resource value: 0x7f050001
			public const int app_name = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int check_license = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int eula = 2131034115;
			
			// aapt resource value: 0x7f050000
			public const int library_name = 2131034112;

			
			static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f040001
			public const int GameplayPreferences = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int main_preferences = 2130968576;

			
			static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
