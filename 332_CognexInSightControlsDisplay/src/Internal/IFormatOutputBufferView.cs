/*
 * Describes the output buffer editor, built on the shared buffer-view base. The element list is
 * pushed with SetItems and changed one entry at a time with UpdateItem. Cell text, the buffer
 * display string and the total size can be read and set. HighlightText marks a span given by start
 * and length.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFormatOutputBufferView : IFormatIOBufferView
    {
        void SetItems(List<FormatBufferElement> elements);

        void UpdateItem(int index, FormatBufferElement element);

        string CellText
        {
            get; set;
        }

        bool CellTextEnabled
        {
            get; set;
        }

        string BufferDisplay
        {
            get; set;
        }

        void HighlightText(int start, int length);

        int TotalSize
        {
            get; set;
        }

        /// <summary>
        /// HighByteFirst and HighWordFirst have the same names as the byte order properties on
        /// IFormatIOBuffer.
        /// </summary>
        bool HighByteFirst
        {
            get; set;
        }

        bool HighWordFirst
        {
            get; set;
        }

        void InitializeView();

        void EnsureSelectedItemVisible(int index);

        /// <summary>
        /// WriteFormatOutputBuffer takes the element list and a withErrInUse flag.
        /// </summary>
        void WriteFormatOutputBuffer(List<FormatBufferElement> elements, bool withErrInUse);

        /// <summary>
        /// SupportedDataTypes can be read and set as an array of FormatInputOutputBufferDataType.
        /// </summary>
        FormatInputOutputBufferDataType[] SupportedDataTypes
        {
            get; set;
        }

        int SelectedIndex
        { get; }
    }
}
