/*
 * Describes one grid column: its header text is stored in the header label it wraps, and its width
 * lives in the owning grid's layout, reached through delegates supplied by that grid.
 */
using System;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
    internal class SolmetorControlGridColumnInfo
    {
        public string Header
        {
            get
            {
                return this.mLabel.Text;
            }
            set
            {
                this.mLabel.Text = value;
            }
        }

        /// <summary>
        /// Width holds no value of its own; each get or set passes Index to the grid's delegates,
        /// so it reflects the grid's current column style.
        /// </summary>
        public int Width
        {
            get
            {
                return mGetWidth(Index);
            }
            set
            {
                mSetWidth(Index, value);
            }
        }

        /// <summary>
        /// Index is the column's position in both the header panel and the cell panel, fixed at
        /// construction.
        /// </summary>
        public int Index { get; private set; }
        public SolmetorControlGridColumnType Type { get; private set; }
        public string Name { get; private set; }

        private readonly Label mLabel;
        private readonly Func<int, int> mGetWidth;
        private readonly Action<int, int> mSetWidth;

        public SolmetorControlGridColumnInfo(int index, string name, Label label, SolmetorControlGridColumnType type, Func<int, int> getWidth, Action<int, int> setWidth)
        {
            mLabel = label;
            mGetWidth = getWidth;
            mSetWidth = setWidth;
            Index = index;
            Type = type;
            Name = name;
        }
    }
}
