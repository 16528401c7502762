using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Represents a single cell in a grid container.
    /// </summary>
    public class TelvarenGridCell
    {
        #region Fields

        string _text = string.Empty;
        bool _isSelected = false;
        TelvarenColor _color;
        object _tag = null;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the TelvarenGridCell class.
        /// </summary>
        public TelvarenGridCell(string text)
        {
            // Text may be null here even though the field starts as an empty string.
            _text = text;           
        }
        #endregion Constructors

        #region Properties 
        /// <summary>
        /// Gets or sets the cell’s text.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Determines whether the cell is selected.
        /// </summary>
        internal bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// Occurs when the color of the cell changes.
        /// </summary>
        public event EventHandler OnColorChanged;

        /// <summary>
        /// Sets or gets the cell’s color.
        /// </summary>
        public TelvarenColor Color
        {
            get { return _color; }
            set
            {
                // The event fires only on an actual change, so setting the same colour again
                // raises nothing.
                if (value != _color)
                {
                    _color = value;
                    if (OnColorChanged != null)
                    {
                        OnColorChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Sets or gets a user-defined object that contains data to associate with the cell.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        #endregion Properties 
    }
}
