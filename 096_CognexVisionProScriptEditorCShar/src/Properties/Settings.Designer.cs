using System.CodeDom.Compiler;
using System.Configuration;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace Cognex.VisionPro.ScriptEditor.CSharp.Properties
{
	[CompilerGenerated]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("100, 100")]
		public Point WindowLocation
		{
			get
			{
				return (Point)this["WindowLocation"];
			}
			set
			{
				this["WindowLocation"] = value;
			}
		}

		[DefaultSettingValue("800, 600")]
		[DebuggerNonUserCode]
		[UserScopedSetting]
		public Size WindowSize
		{
			get
			{
				return (Size)this["WindowSize"];
			}
			set
			{
				this["WindowSize"] = value;
			}
		}

		[DebuggerNonUserCode]
		[UserScopedSetting]
		public Font EditorFont
		{
			get
			{
				return (Font)this["EditorFont"];
			}
			set
			{
				this["EditorFont"] = value;
			}
		}
	}
}
