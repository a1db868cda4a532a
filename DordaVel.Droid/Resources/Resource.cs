#pragma warning disable 1591

// The resources MainActivity names that Resource.designer.cs does not list (Resources/layout
// and Resources/values/styles.xml), in aapt's numbering beside the Xml ids there (type 08):
// 0x7fTTNNNN, layout type 04, style type 07, entries by name.
namespace DordaVel.Droid
{
	public partial class Resource
	{
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f040000
			public const int Tabbar = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int Toolbar = 2130968577;
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f070000
			public const int MainTheme = 2131165184;
		}
	}
}
