using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// TelvarenGridCell class represents an individual Cell within a TelvarenGridRow, which is in turn owned by a TelvarenGridView.
    /// It is imperative that the client of this class never uses Cells outside of the context of a TelvarenGridView. Any modifications
    /// to the Cell's properties (Text, Color) must be invalidated by the client by calling InvalidateElement on the Cell's TelvarenGridView.
    /// </summary>
    public class TelvarenGridCell
    {
        #region Properties
        public string Text
        {
            set { _text = value; }
            get { return _text; }
        }

        internal bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// OnColorChanged fires only on a real change. Text and Tag raise nothing, so the owning
        /// grid view must be invalidated by hand.
        /// </summary>
        public TelvarenColor Color
        {
            set
            {
                if (value != _color)
                {
                    _color = value;
                    if (OnColorChanged != null)
                    {
                        OnColorChanged(this, EventArgs.Empty);
                    }
                }
            }
            get { return _color; }
        }

        public Object Tag 
        {
            set { _tag = value; }
            get { return _tag; }
        }
        #endregion

        public event EventHandler OnColorChanged;

        #region Implementation Details
        /// <summary>
        /// Text may be null here, which replaces the empty-string default.
        /// </summary>
        public TelvarenGridCell(string text)
        {
            _text = text;
        }

        private string _text = string.Empty;
        private bool _isSelected = false;
        private TelvarenColor _color;
        private Object _tag;
        #endregion
    }
}
