#pragma warning disable 1591

namespace DorviVex.Mobile {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f080000
			public const int firms_icon_256px = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int ic_menu = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int icon = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int logo_small = 2131230723;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0b0000
			public const int action_back = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int action_close = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int btnCantitativ = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int btnCategories = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int btnFacturi = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int btnIncasari = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int btnLogin = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int btnMenuAccount = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int btnMenuCanceledProducts = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int btnMenuCurrentUser = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int btnMenuDate = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int btnMenuDB = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int btnMenuStation = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int btnMenuWebPage = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int btnOperators = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int btnPlati = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int btnReportBonuriAsteptare = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int btnReportBonuriFiscale = 2131427345;
			
			// aapt resource value: 0x7f0b0012
			public const int btnReportMeseDeschise = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int btnValoric = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int contnue = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int databasesLayout = 2131427349;
			
			// aapt resource value: 0x7f0b0016
			public const int drawerLayout = 2131427350;
			
			// aapt resource value: 0x7f0b0017
			public const int err_message = 2131427351;
			
			// aapt resource value: 0x7f0b0018
			public const int lblCard = 2131427352;
			
			// aapt resource value: 0x7f0b0019
			public const int lblDateInfo = 2131427353;
			
			// aapt resource value: 0x7f0b001a
			public const int lblFooter = 2131427354;
			
			// aapt resource value: 0x7f0b001b
			public const int lblIncasariAlta = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int lblIncasariNumerar = 2131427356;
			
			// aapt resource value: 0x7f0b001d
			public const int lblMeseDeschiseValoare = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int lblNumerar = 2131427358;
			
			// aapt resource value: 0x7f0b001f
			public const int lblPlatiAlta = 2131427359;
			
			// aapt resource value: 0x7f0b0020
			public const int lblPlatiNumerar = 2131427360;
			
			// aapt resource value: 0x7f0b0021
			public const int lblTichete = 2131427361;
			
			// aapt resource value: 0x7f0b0022
			public const int lblValoareIncasari = 2131427362;
			
			// aapt resource value: 0x7f0b0023
			public const int lblValoarePlati = 2131427363;
			
			// aapt resource value: 0x7f0b0024
			public const int lblVanzariAsteptare = 2131427364;
			
			// aapt resource value: 0x7f0b0025
			public const int lblVanzariBonuri = 2131427365;
			
			// aapt resource value: 0x7f0b0026
			public const int lblVanzariFacturi = 2131427366;
			
			// aapt resource value: 0x7f0b0027
			public const int linearLayout1 = 2131427367;
			
			// aapt resource value: 0x7f0b0028
			public const int maintoolbar = 2131427368;
			
			// aapt resource value: 0x7f0b0029
			public const int mnuReportByDate = 2131427369;
			
			// aapt resource value: 0x7f0b002a
			public const int mnuReportCanceledProductsByDate = 2131427370;
			
			// aapt resource value: 0x7f0b002b
			public const int mnuReportProduct = 2131427371;
			
			// aapt resource value: 0x7f0b002c
			public const int mnuReportTop = 2131427372;
			
			// aapt resource value: 0x7f0b002d
			public const int nav_cancel = 2131427373;
			
			// aapt resource value: 0x7f0b002e
			public const int parentGrid = 2131427374;
			
			// aapt resource value: 0x7f0b002f
			public const int periodsLayout = 2131427375;
			
			// aapt resource value: 0x7f0b0030
			public const int progressBar = 2131427376;
			
			// aapt resource value: 0x7f0b0031
			public const int progressBar1 = 2131427377;
			
			// aapt resource value: 0x7f0b0032
			public const int stationsLayout = 2131427378;
			
			// aapt resource value: 0x7f0b0033
			public const int textView2 = 2131427379;
			
			// aapt resource value: 0x7f0b0034
			public const int textViewDetalii = 2131427380;
			
			// aapt resource value: 0x7f0b0035
			public const int toolbar = 2131427381;
			
			// aapt resource value: 0x7f0b0036
			public const int toolBar = 2131427382;
			
			// aapt resource value: 0x7f0b0037
			public const int txtPassword = 2131427383;
			
			// aapt resource value: 0x7f0b0038
			public const int txtTitle = 2131427384;
			
			// aapt resource value: 0x7f0b0039
			public const int txtUser = 2131427385;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0e0000
			public const int activity_login = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int activity_main = 2131623937;
			
			// aapt resource value: 0x7f0e0002
			public const int activity_select_database = 2131623938;
			
			// aapt resource value: 0x7f0e0003
			public const int activity_select_date = 2131623939;
			
			// aapt resource value: 0x7f0e0004
			public const int activity_select_station = 2131623940;
			
			// aapt resource value: 0x7f0e0005
			public const int generic_report = 2131623941;
			
			// aapt resource value: 0x7f0e0006
			public const int ProductInfo = 2131623942;
			
			// aapt resource value: 0x7f0e0007
			public const int StocMinim = 2131623943;
			
			// aapt resource value: 0x7f0e0008
			public const int Top10Produse = 2131623944;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0f0000
			public const int actionmenu = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int generic_report_activity_menu = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int MainMenu = 2131689474;
			
			// aapt resource value: 0x7f0f0003
			public const int menu_no_authent = 2131689475;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 0x7f100000
			public const int mh = 2131755008;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f110000
			public const int image_share_filepaths = 2131820544;
			
			// aapt resource value: 0x7f110001
			public const int standalone_badge = 2131820545;
			
			// aapt resource value: 0x7f110002
			public const int standalone_badge_gravity_bottom_end = 2131820546;
			
			// aapt resource value: 0x7f110003
			public const int standalone_badge_gravity_bottom_start = 2131820547;
			
			// aapt resource value: 0x7f110004
			public const int standalone_badge_gravity_top_start = 2131820548;
			
			// aapt resource value: 0x7f110005
			public const int standalone_badge_offset = 2131820549;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
