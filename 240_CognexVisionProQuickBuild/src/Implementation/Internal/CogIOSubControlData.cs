/*
 * Holds the state of the one active cell in CogIOListView: its row, its column, the control
 * embedded over it, the screen point where that control was first placed, and two flags. Reset
 * clears everything except Location. It writes -1 straight into the column field, which bypasses
 * the Column setter's check and is the value GetSubItemBounds treats as no column. Before any
 * Reset, the column field is 0.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIOSubControlData
    {
        public Control _control;
        Point _location;
        int _column;
        ListViewItem _item;
        bool _mouseUp;
        bool _listeningLostFocus;

        public bool ListeningLostFocus
        {
            get { return _listeningLostFocus; }
            set { _listeningLostFocus = value;}
        }
        public bool MouseUp
        {
            get { return _mouseUp; }
            set { _mouseUp = value;}
        }
        public void Reset()
        {
            _control = null;
            _item = null;
            _column = -1;
            _mouseUp = false;
            _listeningLostFocus = false;
        }
        public ListViewItem ViewItem
        {
            get { return _item; }
            set { _item = value; }
        }
        public Control ViewControl
        {
            get { return _control; }
            set { _control = value; }
        }
        public int Column
        {
            get { return _column; }
            set
            {
                // Negative values are refused here, so callers cannot set -1 themselves; only
                // Reset can.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOSubControlDataColumn"));
                }
                _column = value;
            }
        }
        public Point Location
        {
            get { return _location; }
            set
            {
                _location = value;
            }
        }
    }
}
