#pragma warning disable 1591

namespace DordaVel.Droid
{
	public partial class Resource
	{
		
		public partial class Style
		{
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Xml
		{
			// aapt resource value: 0x7f080000
			public const int image_share_filepaths = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int provider_paths = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int xamarin_essentials_fileprovider_file_paths = 2131230722;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
	}
}
