/*
 * Describes a button control for the designer with two saved, editable settings: a command run on
 * click and a bindable caption text. Each setter ignores a value equal to the one already stored;
 * otherwise it stores the value and raises a change notice carrying the property's name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.WebHMI.Controls
{
	[DescriptionAttribute(typeof(ControlResources), "CjsButtonProxy_Description")]
	[DefaultComponentNameAttribute("Button")]
	[TypeNameAttribute("CjsButton")]
	[DisplayNameAttribute("Button")]
	[CategoryAttribute("User Inputs")]
	public class CjsButtonProxy : CjsControlWithFontProxy
	{
		DynamicCommand ClickCommand_field;
		[DisplayNameAttribute("Click Command")]
		[CategoryAttribute(typeof(ControlResources), "CjsButtonProxy_Props_ClickCommand_Category")]
		[SavedAttribute]
		[EditableAttribute(0)]
		[ExpandableAttribute]
		[TypeEditorAttribute("Default", "Command", "Web")]
		public DynamicCommand ClickCommand
		{
			get { return ClickCommand_field; }
			set
			{
				// Returning early on an equal value means reassigning the same command raises no
				// change notice.
				if (Equals(value, ClickCommand_field))
					return;

				this.ClickCommand_field = value;
				NotifyChange("ClickCommand");
			}
		}

		string Text_field;
		[DisplayNameAttribute("Text")]
		[CategoryAttribute(typeof(ControlResources), "CjsButtonProxy_Props_Text_Category")]
		[SavedAttribute]
		[BindableAttribute]
		[EditableAttribute(0)]
		public string Text
		{
			get { return Text_field; }
			set
			{
				if (Equals(value, Text_field))
					return;

				this.Text_field = value;
				NotifyChange("Text");
			}
		}

		/// <summary>
		/// Leaves both settings unset until the designer or a load assigns them.
		/// </summary>
		public CjsButtonProxy() { }
	}
}
