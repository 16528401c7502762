/*
 * Factory helpers that build configured grid columns of three kinds: integer, image and text. Each
 * takes a field name and an optional header, width and visibility, and applies fixed defaults for
 * editing, filtering and alignment.
 */
using System.Drawing;
using Cognex.Explorer.Resources;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    internal static class NetworkGridColumns
    {
        public static GridViewDecimalColumn Int32(
            string name,
            string headerText = null,
            int width = 120,
            bool visible = true,
            bool centerText = true,
            bool allowEdit = false)
        {
            GridViewDecimalColumn colStart = new GridViewDecimalColumn(name);
            // A null header falls back to the field name, so Int32("Port") shows the header
            // "Port".
            colStart.HeaderText = headerText ?? name;
            colStart.Width = width;
            // Columns are read-only unless allowEdit is true.
            colStart.ReadOnly = !allowEdit;
            colStart.AllowFiltering = false;
            // Setting the data type makes the decimal column hold and sort integer values.
            colStart.DataType = typeof(int);
            colStart.IsVisible = visible;
            return colStart;}

        public static GridViewImageColumn Image(
            string name,
            string headerText = null,
            int width = 30,
            bool visible = true)
        {
            GridViewImageColumn colStatus = new GridViewImageColumn(name)
            {
                HeaderText = headerText ?? name,
                Width = width,
                AllowResize = false,
                ReadOnly = true,
            };
            colStatus.AllowFiltering = false;
            colStatus.ImageAlignment = ContentAlignment.MiddleCenter;
            colStatus.IsVisible = visible;
            return colStatus;
        }

        public static GridViewTextBoxColumn TextBox(
            string name,
            string headerText = null,
            int width = 120,
            bool visible = true,
            bool centerText = false,
            bool allowEdit = false)
        {
            GridViewTextBoxColumn colSend = new GridViewTextBoxColumn(name);
            // Unlike the integer and image columns, text columns allow filtering.
            colSend.AllowFiltering = true;
            colSend.HeaderText = headerText ?? name;
            colSend.Width = width;
            colSend.ReadOnly = !allowEdit;
            colSend.IsVisible = visible;
            // Text is left-aligned by default and centered only when centerText is true.
            colSend.TextAlignment = centerText ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            return colSend;
        }
    }
}
