/*
 * Presents an In-Sight string edit cell as an editable, optionally masked text value. The text is
 * read from the cell through ComputeValue and written back with SetString, with null turned into
 * an empty string. Password cells start masked with '*', and the mask state lives in one character
 * field: '\0' means unmasked.
 */
using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.UserInterface.CellContent;
using Cognex.Telvaren.UserInterface.CellContent.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;

namespace Cognex.Telvaren.InSight.CellContent
{
    internal class TelvarenInSightEditStringContent : TelvarenInSightEditTextContentBase,
        ITelvarenEditableString, ITelvarenMaskableString
    {
        /// <summary>
        /// Holds the whole mask state: '\0' means no masking, any other character is used to hide
        /// the text.
        /// </summary>
        char _maskChar;

        internal TelvarenInSightEditStringContent(TelvarenInSightCell cell)
            : base(cell)
        {
            SolmetorCellEditString solmetorCell = cell.SolmetorCell as SolmetorCellEditString;
            // A non-string cell or a non-password cell starts unmasked.
            _maskChar = solmetorCell != null && solmetorCell.IsPassword ? '*' : '\0';
        }

        internal SolmetorCellEditString Result
        {
            get { return (SolmetorCellEditString)SolmetorCellProperty.Value; }
        }

        protected override object ComputeValue()
        {
            SolmetorCellEditString solmetorCell = (SolmetorCellEditString)SolmetorCellProperty.Value;
            return solmetorCell.Text;
        }

        public override Type PropertyType
        {
            get { return typeof(String); }
        }

        protected override void InternalSetValue(object value)
        {
            // Null is written as an empty string, so the sensor never receives a null.
            if (value == null) value = "";

            SolmetorCellEditString solmetorCell = (SolmetorCellEditString)SolmetorCellProperty.Value;
            InSight.SetString(solmetorCell.Location, value.ToString());
        }

        #region ITelvarenEditableString Members
        /// <summary>
        /// The length limit comes from the cell's MaxChars on each access.
        /// </summary>
        public int MaxLength
        {
            get { return Result.MaxChars; }
        }

        bool ITelvarenMaskableString.Masked
        {
            get { return _maskChar != '\0'; }
        }

        char ITelvarenMaskableString.MaskCharacter
        {
            get { return _maskChar; }
            // Setting '\0' turns masking off, and any other character turns it on.
            set { _maskChar = value; }
        }

        string ITelvarenMaskableString.GetMaskedString(int length)
        {
            string result = ((ITelvarenEditableValue)this).GetEditableString();
            if (String.IsNullOrEmpty(result))
                return String.Empty;
            // Empty text gives an empty result even when masked. A negative length hides the real
            // length, e.g. "abc" with -1 gives "***", while a length of 5 gives "*****".
            return ((ITelvarenMaskableString)this).Masked ? new String(_maskChar, length < 0 ? result.Length : length) : result;
        }
        #endregion

        #region ITelvarenEditableValue<string> Members

        public string Value
        {
            get { return GetValue().ToString(); }
            set
            {
                if (value == null)
                    value = "";
                // Null is turned into an empty string here too, before it reaches SetValue.
                SetValue(value.ToString());
            }
        }

        #endregion

        #region ITelvarenEditableValue Members

        string ITelvarenEditableValue.GetEditableString()
        {
            return ToString();
        }

        object ITelvarenEditableValue.GetDefaultValue()
        {
            return "";
        }

        string ITelvarenEditableValue<string>.DefaultValue
        {
            get { return ""; }
        }

        string ITelvarenEditableValue.Prompt
        {
            get { return null; }
        }

        #endregion
    }
}
