#pragma warning disable 1591

namespace xm_Gps {
	
	
	/// <summary>Resource designer</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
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
			public const int Icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int monoandroidsplash = 2130837505;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f060005
			public const int labhaiba = 2131099653;
			
			// aapt resource value: 0x7f06000b
			public const int labjd = 2131099659;
			
			// aapt resource value: 0x7f060003
			public const int labkeshi = 2131099651;
			
			// aapt resource value: 0x7f060001
			public const int labkeyong = 2131099649;
			
			// aapt resource value: 0x7f06000c
			public const int labstatus = 2131099660;
			
			// aapt resource value: 0x7f060007
			public const int labtime = 2131099655;
			
			// aapt resource value: 0x7f060009
			public const int labwd = 2131099657;
			
			// aapt resource value: 0x7f060000
			public const int textView1 = 2131099648;
			
			// aapt resource value: 0x7f060002
			public const int textView2 = 2131099650;
			
			// aapt resource value: 0x7f060004
			public const int textView3 = 2131099652;
			
			// aapt resource value: 0x7f060006
			public const int textView4 = 2131099654;
			
			// aapt resource value: 0x7f060008
			public const int textView5 = 2131099656;
			
			// aapt resource value: 0x7f06000a
			public const int textView6 = 2131099658;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Main = 2130903040;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040009
			public const int end = 2130968585;
			
			// aapt resource value: 0x7f040004
			public const int haiba = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int haoshi = 2130968581;
			
			// aapt resource value: 0x7f040000
			public const int hello = 2130968576;
			
			// aapt resource value: 0x7f040006
			public const int jingdu = 2130968582;
			
			// aapt resource value: 0x7f040003
			public const int keshi = 2130968579;
			
			// aapt resource value: 0x7f040002
			public const int keyong = 2130968578;
			
			// aapt resource value: 0x7f040008
			public const int start = 2130968584;
			
			// aapt resource value: 0x7f040007
			public const int weidu = 2130968583;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f050000
			public const int Mono_Android_Theme_Splash = 2131034112;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
