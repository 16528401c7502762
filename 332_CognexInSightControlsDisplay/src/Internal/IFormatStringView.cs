/*
 * Describes a view for building a format string from a BindingList of FormatStringItem rows. The
 * presenter fills the data type and pad choices, binds the rows, and then reads and writes the
 * text and option fields around them. Every property here is read-write, and nearly every value
 * has a matching Enabled flag. SetCharacterCount, ShowCharacterCount and ExpressionLengthError
 * cover length against a maximum, and HighlightText marks a span by start and length.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFormatStringView
    {
        void SetDataTypes(string[] dataTypes);

        void SetPads(string[] pads);

        /// <summary>
        /// A BindingList raises ListChanged when rows are added, removed or changed, so a bound
        /// grid can follow edits without being rebound.
        /// </summary>
        void BindTo(BindingList<FormatStringItem> items);

        bool AddEnabled
        {
            set;
            get;
        }

        bool MoveUpEnabled
        {
            set;
            get;
        }

        bool MoveDownEnabled
        {
            set;
            get;
        }

        bool RemoveEnabled
        {
            set;
            get;
        }

        string FormatString
        {
            set; get;
        }

        string LeadingText
        {
            set; get;
        }

        /// <summary>
        /// The delimiter is described by UseDelimiter, UseStandardDelimiter, StandardDelimiter and
        /// CustomDelimiter together. DelimiterOptionsEnabled, StandardDelimiterEnabled and
        /// CustomDelimiterEnabled gate the matching controls.
        /// </summary>
        bool UseDelimiter
        {
            set; get;
        }

        bool UseStandardDelimiter
        {
            set; get;
        }

        string CustomDelimiter
        {
            set; get;
        }

        FormatStringDelimiter StandardDelimiter
        {
            set; get;
        }

        string TrailingText
        {
            set; get;
        }

        /// <summary>
        /// Terminator is a FormatStringTerminator value that sits alongside LeadingText and
        /// TrailingText.
        /// </summary>
        FormatStringTerminator Terminator
        {
            set; get;
        }

        bool DelimiterOptionsEnabled
        {
            set; get;
        }

        bool StandardDelimiterEnabled
        {
            set; get;
        }

        bool CustomDelimiterEnabled
        {
            set; get;
        }

        string Label
        {
            set; get;
        }

        bool LabelEnabled
        {
            set; get;
        }

        /// <summary>
        /// IncludeLabel is a WinForms CheckState rather than a bool, so it can also be
        /// Indeterminate.
        /// </summary>
        CheckState IncludeLabel
        {
            set; get;
        }

        bool IncludeLabelEnabled
        {
            set; get;
        }

        string CellText
        {
            set; get;
        }

        bool CellTextEnabled
        {
            set; get;
        }

        bool CellTextVisible
        {
            set; get;
        }

        /// <summary>
        /// CellsColumnHeaderName is a read-write string next to the cell text value and its
        /// visibility flag.
        /// </summary>
        string CellsColumnHeaderName
        {
            set; get;
        }

        StringfDataType DataType
        {
            set; get;
        }

        bool DataTypeEnabled
        {
            set; get;
        }

        int DecimalPlaces
        {
            set; get;
        }

        bool DecimalPlacesEnabled
        {
            set; get;
        }

        /// <summary>
        /// FixedWidth is also a CheckState, and FieldWidth and Pad each have their own enabled
        /// flag.
        /// </summary>
        CheckState FixedWidth
        {
            set; get;
        }

        bool FixedWidthEnabled
        {
            set; get;
        }

        int FieldWidth
        {
            set; get;
        }

        bool FieldWidthEnabled
        {
            set; get;
        }

        StringfPad Pad
        {
            set; get;
        }

        bool PadEnabled
        {
            set; get;
        }

        /// <summary>
        /// OutputString is read-write like the input fields.
        /// </summary>
        string OutputString
        {
            set; get;
        }

        /// <summary>
        /// The current count and the maximum arrive together in one call.
        /// </summary>
        void SetCharacterCount(int current, int maximum);

        bool ShowCharacterCount
        {
            set; get;
        }

        string ExpressionLengthError
        {
            set; get;
        }

        void HighlightText(int start, int length);
    }
}
