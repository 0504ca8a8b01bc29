#pragma warning disable 1591

namespace telveTor.MvvmCross.MvxPlugins.Analytics.Droid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f020000
			public static int google_play_services_version = 2130837504;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f030002
			public static int ApplicationName = 2130903042;
			
			// aapt resource value: 0x7f030001
			public static int Hello = 2130903041;
			
			// aapt resource value: 0x7f030000
			public static int common_google_play_services_unknown_issue = 2130903040;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
