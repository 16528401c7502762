/*
 * Declares an assembler that builds FormatIODataItem lists from SolmetorMapSpecElement lists. It
 * also declares the input buffer view, built on the shared buffer-view base, which binds to those
 * items and can refresh, select, reorder and scroll to them. The view also writes or returns the
 * expression for an item list.
 */
using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Sensor;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFormatInputBufferAssembler
    {
        List<FormatIODataItem> AssembleList(List<SolmetorMapSpecElement> mapSpecElements);
    }

    public interface IFormatInputBufferView : IFormatIOBufferView
    {
        IFormatInputBufferAssembler Assembler
        {
            get;
        }

        void BindTo(IList<FormatIODataItem> elements);

        void RefreshItem(FormatIODataItem item);

        void RefreshItems();

        void SelectItem(FormatIODataItem item);

        int TotalBytes
        {
            set; get;
        }

        void InitializeView();

        int MaxInputs
        {
            get;
        }

        /// <summary>
        /// UpdateExpression takes a cell location as well as the items, while GetExpression only
        /// returns the string for the items.
        /// </summary>
        void UpdateExpression(List<FormatIODataItem> items, SolmetorCellLocation cellLocation);

        string GetExpression(List<FormatIODataItem> items);

        bool ElementsAreValid
        {
            set; get;
        }

        bool EnsureVisible(FormatIODataItem item);

        /// <summary>
        /// Move takes the current and desired positions. SelectedIndex is read-only while
        /// ElementIndex can be read and set.
        /// </summary>
        void Move(int current, int desired);

        int SelectedIndex
        {
            get;
        }

        int ElementIndex
        {
            set; get;
        }

        bool ElementIndexEnabled
        {
            set; get;
        }
    }

}
