/*
 * Describes a button control for the designer with two saved, editable properties: a bindable text
 * and an expandable click command. Each property keeps its value in a private field. Its setter
 * stores a new value and calls NotifyChange with the property's name only when the value differs
 * from the stored one. Font properties come from the base class.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
	[DefaultComponentName("Button")]
	[DisplayName("Button")]
	[TypeName("CjsButton")]
	[Category("Controls")]
	[Description(typeof(ControlResources), "CjsButtonProxy_Description")]
	public class CjsButtonProxy : CjsControlWithFontProxy
	{
		private DynamicCommand mClickCommand;

		private string mText;

		[Expandable]
		[Saved]
		[DisplayName("Click Command")]
		[Category(typeof(ControlResources), "CjsButtonProxy_Props_ClickCommand_Category")]
		[Editable(true)]
		public DynamicCommand ClickCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mClickCommand;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				DynamicCommand @dynamicCommand = value;
				// object.Equals counts two nulls as equal and otherwise uses the command's own
				// Equals, so assigning an equal command changes nothing and sends no ClickCommand
				// notice.
				if (!object.Equals(@dynamicCommand, this.mClickCommand))
				{
					this.mClickCommand = @dynamicCommand;
					this.NotifyChange("ClickCommand");
				}
			}
		}

		[Editable(true)]
		[DisplayName("Text")]
		[Category(typeof(ControlResources), "CjsButtonProxy_Props_Text_Category")]
		[Saved]
		[Bindable]
		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// As with ClickCommand, setting "OK" when the text is already "OK" leaves the
				// field alone and sends no Text notice.
				if (!object.Equals(value, this.mText))
				{
					this.mText = value;
					this.NotifyChange("Text");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CjsButtonProxy()
		{
		}
	}
}
