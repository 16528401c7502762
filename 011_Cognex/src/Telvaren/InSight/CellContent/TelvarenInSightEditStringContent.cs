using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using System.Runtime.CompilerServices;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal class TelvarenInSightEditStringContent : TelvarenInSightEditTextContentBase, ITelvarenEditableString, ITelvarenEditableValue<string>, ITelvarenEditableValue, ITelvarenDynamicValue, ITelvarenNamedItem, ITelvarenDynamicValue<string>, ITelvarenMaskableString
	{
		/// <summary>
		/// '\0' means no masking, and any other character turns masking on, as Masked shows; the
		/// setter of MaskCharacter can switch masking at run time.
		/// </summary>
		private char _maskChar;
		public int MaxLength
		{
			get
			{
				Cognex.InSight.Cell.SolmetorCellEditString result = this.Result;
				return result.MaxChars;
			}
		}
		internal Cognex.InSight.Cell.SolmetorCellEditString Result
		{
			get
			{
				return (Cognex.InSight.Cell.SolmetorCellEditString)this.SolmetorCellProperty.Value;
			}
		}
		bool ITelvarenMaskableString.Masked
		{
			get
			{
				return this._maskChar != '\0';
			}
		}
		char ITelvarenMaskableString.MaskCharacter
		{
			get
			{
				return this._maskChar;
			}
			set
			{
				this._maskChar = value;
			}
		}
		internal TelvarenInSightEditStringContent(TelvarenInSightCell cell) : base(cell)
		{
			// The type test guards the cast, so a cell whose SolmetorCell is another type starts
			// unmasked.
			this._maskChar = ((cell.SolmetorCell is Cognex.InSight.Cell.SolmetorCellEditString) && ((Cognex.InSight.Cell.SolmetorCellEditString)cell.SolmetorCell).IsPassword) ? '*' : '\0';
		}
		protected override object ComputeValue()
		{
			Cognex.InSight.Cell.SolmetorCellEditString value = (Cognex.InSight.Cell.SolmetorCellEditString)this.SolmetorCellProperty.Value;
			return value.Text;
		}
		public override Type PropertyType
		{
			get
			{
				return typeof(string);
			}
		}
		protected override void InternalSetValue(object value)
		{
			if (value == null)
			{
				value = "";
			}
			Cognex.InSight.Cell.SolmetorCellEditString value2 = (Cognex.InSight.Cell.SolmetorCellEditString)this.SolmetorCellProperty.Value;
			base.InSight.SetString(value2.Location, value.ToString());
		}
		string ITelvarenMaskableString.GetMaskedString(int length)
		{
			string editableString = ((ITelvarenEditableValue)this).GetEditableString();
			// Empty or null text gives an empty string even when masking is on, so a blank field
			// shows no mask characters.
			if (string.IsNullOrEmpty(editableString))
			{
				return string.Empty;
			}
			if (((ITelvarenMaskableString)this).Masked)
			{
				// A negative length keeps the real text length, so "abc" with mask '*' and length
				// -1 becomes "***". A non-negative length hides the real length: length 8 gives
				// eight mask characters whatever the text.
				return new string(this._maskChar, (length < 0) ? editableString.Length : length);
			}
			return editableString;
		}
		public string Value
		{
			get
			{
				return base.GetValue().ToString();
			}
			set
			{
				if (value == null)
				{
					value = "";
				}
				base.SetValue(value.ToString());
			}
		}
		string ITelvarenEditableValue.GetEditableString()
		{
			return this.ToString();
		}
		object ITelvarenEditableValue.GetDefaultValue()
		{
			return "";
		}
		string ITelvarenEditableValue<string>.DefaultValue
		{
			get
			{
				return "";
			}
		}
		string ITelvarenEditableValue.Prompt
		{
			get
			{
				return null;
			}
		}
	}
}
