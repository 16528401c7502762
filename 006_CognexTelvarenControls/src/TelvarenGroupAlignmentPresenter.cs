using System;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Sizing and alignment handler for a group box on a screen.
    /// </summary>
    public class TelvarenGroupAlignmentPresenter
    {
        TelvarenGroupBox _grpPanel;
        TelvarenScreen _parentForm;
        Rectangle _maxGroupBounds;
        int _initialHeight;
        bool _expandHeight;
        bool _limitHeight = true;
        
        /// <summary>
        /// Define the behavior of the group box sizing and alignment
        /// </summary>
        /// <param name="parent">Parent window form</param>
        /// <param name="grp">Group panel to resize and align</param>
        /// <param name="limitHeight">whether or not to limit the height of the panel to keep from extending off the form</param>
        /// <param name="expandHeight">used for screens with long panels that needs expansion</param>
        public TelvarenGroupAlignmentPresenter(TelvarenScreen parent, TelvarenGroupBox grp, bool limitHeight, bool expandHeight)
        {
            _parentForm = parent;
            _grpPanel = grp;
            _limitHeight = limitHeight;
            _expandHeight = expandHeight;

            // The maximum width allows 160 pixels more than the designed width; height and
            // position keep their designed values.
            _maxGroupBounds = new Rectangle(grp.Bounds.X, grp.Bounds.Y, grp.Bounds.Width + 160, grp.Bounds.Height);
            _initialHeight = grp.Bounds.Height;
            _grpPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            _parentForm.Resize += OnSizeChanged;
        }
       
        /// <summary>
        ///  Define the behavior of the group box sizing and alignment
        /// </summary>
        /// <param name="parent">Parent window form</param>
        /// <param name="grp"></param>
        /// <param name="limitHeight">whether or not to limit the height of the panel to keep from extending off the form</param>
        public TelvarenGroupAlignmentPresenter(TelvarenScreen parent, TelvarenGroupBox grp, bool limitHeight)
            : this(parent, grp, limitHeight, false)
        {
        }

        /// <summary>
        /// Define the behavior of the group box sizing and alignment
        /// </summary>
        /// <param name="parent">Parent window form</param>
        /// <param name="grp">Group panel to resize and align</param>
        public TelvarenGroupAlignmentPresenter(TelvarenScreen parent, TelvarenGroupBox grp)
            : this(parent, grp, true)
        {
        }

        /// <summary>
        /// Invoke the resize event of the parent window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnSizeChanged(object sender, EventArgs e)
        {
            AdjustGroup();
        }

        /// <summary>
        /// Perform the group panel width, height, and x/y bounds calculations
        /// </summary>
        private void AdjustGroup()
        {
            Rectangle p_NewBounds = _grpPanel.Bounds;            

            // A minimised or unlaid-out form reports a zero client size, and resizing from that
            // would give negative sizes.
            if (_parentForm.ClientSize.Width == 0 || _parentForm.ClientSize.Height == 0)
            {
                return;  
            }

            //adjust Width if resolution is smaller than anticipated
            if (_parentForm.ClientSize.Width < 800)
            {
                p_NewBounds.X = _maxGroupBounds.X;
                // Below 800 wide the panel fills the form with equal margins from the designed X.
                // For example, client width 640 with X=20 gives width 600.
                p_NewBounds.Width = _parentForm.ClientSize.Width - _maxGroupBounds.X * 2;
            }
            else
            {
                p_NewBounds.Width = _maxGroupBounds.Width;
                // From 800 wide up, the widened panel is centred. For example, client width 1024
                // with a max width of 760 gives X=132.
                p_NewBounds.X = Convert.ToInt32(Math.Round((_parentForm.ClientSize.Width - _maxGroupBounds.Width) / 2.0));
            }

            int newHeight;

            //adjust height for certain screens with many children that are longer in length and if the height of group allows
            if (_expandHeight)
            {
                newHeight = _maxGroupBounds.Height + 120; 
                // 20+20+80(=10*8)+(10 = 3 padding at the bottom) 

                //after adding the amount that StatusBar adds to location where prior it just cut into it significantly)
                if (_parentForm.ClientSize.Height >= 600)
                {
                    // if res is big enough for the 'normalized height of 120 plus whatever the original height was, lets use both as group height
                    p_NewBounds.Height = newHeight;
                    // Beyond 600 of height the panel is centred in the extra space, so height 700
                    // moves Y down by 50.
                    p_NewBounds.Y = _maxGroupBounds.Y + (_parentForm.ClientSize.Height - 600) / 2;
                }
                else
                {
                    if (_parentForm.ClientSize.Height >= 480)
                    {
                        p_NewBounds.Y = _maxGroupBounds.Y;
                        // Between 480 and 600 the panel grows by every pixel over 480. For
                        // example, height 560 adds 80. Below 480 only Y is reset in this branch.
                        p_NewBounds.Height = _maxGroupBounds.Height + (_parentForm.ClientSize.Height - 480);
                    }
                    else
                    {
                        p_NewBounds.Y = _maxGroupBounds.Y;
                    }
                }
            }
            else
            {
                // Normal panels are centred vertically around a 480-high design and are never
                // moved above their designed Y.
                p_NewBounds.Y = Math.Max(0, (_parentForm.ClientRectangle.Height - 480) / 2) + _maxGroupBounds.Y;
                p_NewBounds.Height = _initialHeight;
            }

            if (_parentForm.ClientSize.Height < 480 && _limitHeight)
                p_NewBounds.Height = _initialHeight - (480 - _parentForm.ClientRectangle.Height);

            _grpPanel.Bounds = p_NewBounds;
        }
    }
}
