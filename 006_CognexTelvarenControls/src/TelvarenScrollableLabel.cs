/*
 * Label whose text and text decoration live in a scrollable text view shown by the control; it
 * starts at 64 by 20 with a default border.
 */
using System.Drawing;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenScrollableLabel : TelvarenViewControl
    {
        private readonly TelvarenScrollableTextView _view;

        #region Constructors

        public TelvarenScrollableLabel()
            : base()
        {
            _view = new TelvarenScrollableTextView();
            this.View = _view;

            Size = new System.Drawing.Size(64, 20);
            Border = new TelvarenBorder();
        }
        #endregion

        #region Public Properties


        /// <summary>
        /// The text is stored only in the view; the control keeps no copy of its own.
        /// </summary>
        public override string Text
        {
            get { return _view.Text; }
            set { _view.Text = value; }
        }

        public override TelvarenDecoration TextDecoration
        {
            get
            {
                return _view.TextDecoration;
            }
            set
            {
                // Only a real change is passed on, both to the view that draws it and to the base
                // control, so the two stay equal.
                if (_view.TextDecoration != value)
                {
                    _view.TextDecoration = value;
                    base.TextDecoration = value;
                }
            }
        }

        #endregion
    }
}
