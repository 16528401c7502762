using System.Collections;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// represents temp displayable graphics.
    /// </summary>
    internal sealed class DisplayTemporaryGraphics : DynamicValue
    {
        /// <summary>
        /// Instance variable holding the collection of temp graphics.
        /// </summary>
        private readonly ArrayList mList = new ArrayList();

        /// <summary>
        /// Instance variable holding a cached copy of mList as an array.
        /// Purged whenever mList is edited.
        /// </summary>
        private SolmetorDisplayableGraphic[] mValue = new SolmetorDisplayableGraphic[0];

        /// <summary>
        /// add the specified graphic.
        /// </summary>
        public void Add(SolmetorDisplayableGraphic value)
        {
            mList.Add(value);
            // Clearing the cache makes the next Value read rebuild the array from mList.
            mValue = null;
            OnChanged();
        }

        /// <summary>
        /// remove the specified graphic.
        /// </summary>
        public void Remove(SolmetorDisplayableGraphic value)
        {
            // ArrayList.Remove takes out only the first match and does nothing when the item is
            // absent, yet Changed is raised anyway.
            mList.Remove(value);
            mValue = null;
            OnChanged();
        }

        /// <summary>
        /// Retrieve the array of graphics
        /// </summary>
        public SolmetorDisplayableGraphic[] Value
        {
            get
            {
                if (mValue == null)
                    mValue = (SolmetorDisplayableGraphic[])mList.ToArray(typeof(SolmetorDisplayableGraphic));
                return mValue;
            }
            set
            {
                // A null assignment is treated as an empty set, so Value never returns null.
                if (value == null) value = new SolmetorDisplayableGraphic[0];
                if (!ArrayComparer.ArraysAreEqual(this.Value, value))
                {
                    mList.Clear();
                    mList.AddRange(value);
                    // The cache is rebuilt from mList on the next read, so later changes made through
                    // the caller's array do not show up in Value.
                    mValue = null;
                    OnChanged();
                }
            }
        }
    }
}
