namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
    using System;

    /// <summary>
    /// Contains information about a filter.
    /// </summary>
    public class FilterItem
    {
        private readonly int index;

        private readonly string name;

        /// <summary>
        /// Creates an instance of <see cref="FilterItem"/> class.
        /// </summary>
        public FilterItem(string name, int index)
        {
            this.name = name;
            this.index = index;
        }

        /// <summary>
        /// Gets the filter index.
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
        }

        /// <summary>
        /// An empty or null name falls back to the index so every list entry has visible text.
        /// </summary>
        public override string ToString()
        {
            if (this.name == null || this.name.Length == 0)
            {
                // Unlike GetFilterName in the controller, this uses the current thread culture
                // implicitly.
                return Index.ToString();
            }
            return this.name;
        }
    }
}
