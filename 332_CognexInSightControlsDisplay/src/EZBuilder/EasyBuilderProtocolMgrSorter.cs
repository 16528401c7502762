using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder {
    /// <summary>
    /// Implementation of <see cref="IComparer&lt;T&gt;"/> adopted to sorting <see cref="EasyBuilderProtocolMgr"/>
    /// instances by their DisplayName property value.
    /// </summary>
    public class EasyBuilderProtocolMgrSorter<T> : IComparer<EasyBuilderProtocolMgr> {
        /// <summary>
        /// Compares two <see cref="EasyBuilderProtocolMgr"/> objects using their
        /// <see cref="EasyBuilderProtocolMgr.DisplayName"/> property value and the
        /// <see cref="String.CompareTo(String)"/> method.
        /// </summary>
        public int Compare(EasyBuilderProtocolMgr x, EasyBuilderProtocolMgr y) {
            // Ordinal versus culture rules come from String.CompareTo, which is culture-sensitive.
            // A manager with a null DisplayName as x throws.
            return x.DisplayName.CompareTo(y.DisplayName);
        }
    }
}
