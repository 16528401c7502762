/*
 * Button control proxy holding a click command and a text value. Each property setter stores an
 * incoming value and calls NotifyChange with the property's name, but only when that value differs
 * from the stored one.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.WebHMI.Controls
{
	[DefaultComponentName("Button"), Category("Controls"), TypeName("CjsButton"), Description(typeof(ControlResources), "CjsButtonProxy_Description"), DisplayName("Button")]
	public class CjsButtonProxy : CjsControlWithFontProxy
	{
		private DynamicCommand m_ClickCommand;
		private string m_Text;

		[Saved]
		[Category(typeof(ControlResources), "CjsButtonProxy_Props_ClickCommand_Category")]
		[DisplayName("Click Command")]
		[Expandable]
		[Editable(EditableTypes.None)]
		[TypeEditor("Default", "Command", "Web")]
		public DynamicCommand ClickCommand
		{
			get => this.m_ClickCommand;
			set
			{
				// Static object.Equals treats two nulls as equal, so assigning null over null
				// raises no notification.
				if (!Equals(value, m_ClickCommand))
				{
					m_ClickCommand = value;
					NotifyChange("ClickCommand");
				}
			}
		}

		[Saved, Bindable]
		[Editable(EditableTypes.None)]
		[Category(typeof(ControlResources), "CjsButtonProxy_Props_Text_Category")]
		[DisplayName("Text")]
		public string Text
		{
			get => this.m_Text;
			set
			{
				if (!Equals(value, m_Text))
				{
					m_Text = value;
					NotifyChange("Text");
				}
			}
		}

		public CjsButtonProxy()
		{
		}
	}
}
