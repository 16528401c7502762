using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.Editor.WPF.Properties
{
	[SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "Special design pattern: http://msdn.microsoft.com/en-us/library/vstudio/ms184807.aspx")]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.3.0.0")]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings) SettingsBase.Synchronized(new Settings());

		public static Settings Default => Settings.defaultInstance;
	}
}
