/*
 * Re-exposes the inherited background color and click command on the toggle button with their own
 * attributes; every get and set goes straight to the base member, so this class stores nothing.
 */
namespace Cognex.Designer.WebHMI.Controls
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Functions;

	using Cognex.Designer.Core.Internal.Attributes;
	[PublishedAttribute("2D")]
	[TypeName("CjsToggleButton")]
	[DefaultComponentName("ToggleButton")]
	[DescriptionAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsToggleButtonProxy_Description")]
	[ManagedAttribute()]
	[DisplayName("Toggle Button")]
	[CategoryAttribute("User Inputs")]
	public class CjsToggleButtonProxy : CjsButtonProxy
	{
		/// <summary>
		/// Declared without override, it hides the base property, yet callers through either type
		/// read and write the same stored value.
		/// </summary>
		[SavedAttribute()]
		[BindableAttribute()]
		public CjsColor BackgroundColor
		{
			get
			{
				return base.BackgroundColor;
			}
			set
			{
				base.BackgroundColor = value;
			}
		}

		[SavedAttribute()]
		[ExpandableAttribute()]
		[TypeEditorAttribute("Default", "Command", "Web")]
		public DynamicCommand ClickCommand
		{
			get
			{
				return base.ClickCommand;
			}
			set
			{
				base.ClickCommand = value;
			}
		}
	}
}
