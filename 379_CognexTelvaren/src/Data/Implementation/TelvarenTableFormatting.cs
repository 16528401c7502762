/*
 * Bundles a table's column and row band collections with range formats and frame bounds.
 * TableRangeFormats is never null and announces replacement through TableRangeFormatsChanged,
 * while the other properties change silently.
 */
using System;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Data.Implementation
{
    public class TelvarenTableFormatting : ITelvarenTableFormatting
    {
        public TelvarenTableFormatting(ITelvarenTableBandCollection columns, ITelvarenTableBandCollection rows)
        {
            _columns = columns;
            _rows = rows;
        }

        #region ITelvarenTableFormatting members

        private ITelvarenTableBandCollection _columns;
        private ITelvarenTableBandCollection _rows;

        public virtual ITelvarenTableBandCollection Columns
        {
            get { return _columns; }
            // Only subclasses can swap the collections after construction.
            protected set { _columns = value; }
        }

        public virtual ITelvarenTableBandCollection Rows
        {
            get { return _rows; }
            protected set { _rows = value; }
        }

        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        private TelvarenTableRangeFormat[] _tableRangeFormats = new TelvarenTableRangeFormat[0];
        public TelvarenTableRangeFormat[] TableRangeFormats
        {
            get { return _tableRangeFormats; }
            set
            {
                // The check compares references, so editing elements of the current array raises
                // nothing. A null becomes a fresh empty array, so assigning null while the field
                // holds an empty array still counts as a change and raises the event.
                if (value != _tableRangeFormats)
                {
                    if (value == null)
                    {
                        value = new TelvarenTableRangeFormat[0];
                    }
                    _tableRangeFormats = value;
                   
                    if (TableRangeFormatsChanged!=null)
                    {
                        TableRangeFormatsChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler TableRangeFormatsChanged;

        private TelvarenRectangleF _frameBounds;
        public TelvarenRectangleF FrameBounds
        {
            get { return _frameBounds; }
            // Stored as given, without raising any event.
            set { _frameBounds = value; }
        }
        #endregion
    }
}
