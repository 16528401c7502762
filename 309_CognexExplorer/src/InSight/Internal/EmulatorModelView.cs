using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.Explorer.Framework;
using Cognex.Explorer;
using Cognex.Extensions;
using Telerik.WinControls;

using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;

namespace Cognex.Explorer.InSight.Internal
{
    internal abstract class BaseEmulatorModeComparer : IComparer<EmulatorMode>
    {
        public abstract int Compare(EmulatorMode x, EmulatorMode y);
    }

    /// <summary>
    /// A comparer for Melvirix and EZ emulators.
    /// </summary>
    internal class MelvirixEmulatorComparer : BaseEmulatorModeComparer
    {
        public override int Compare(EmulatorMode x, EmulatorMode y)
        {
            var a = EmulatorModeItem.GetEmulatorType(x);
            var b = EmulatorModeItem.GetEmulatorType(y);
            // Types missing from the table rank 0, so they sort between Melvirix (-1) and EZ
            // (1); for example Melvirix, then Standard, then EZ.
            var av = sTypeValues.GetValueOrDefault(a, 0);
            var bv = sTypeValues.GetValueOrDefault(b, 0);
            var res = av.CompareTo(bv);
            // Within the same rank, including every unlisted type, the order falls back to the
            // mode's own comparison.
            if (res == 0)
            {
                res = x.CompareTo(y);
            }
            return res;
        }

        /// <summary>
        /// Only the sign and relative size of these ranks matter, so a new type needs a value below
        /// -1 or above 1 to sort outside these two.
        /// </summary>
        private static readonly Dictionary<EmulatorType, int> sTypeValues = new Dictionary<EmulatorType, int>
        {
            { EmulatorType.Melvirix, -1 },
            { EmulatorType.EZ, 1 }
        };
    }

    /// <summary>
    /// A comparer for all other emulators.
    /// </summary>
    internal class StandardEmulatorComparer : BaseEmulatorModeComparer
    {
        public override int Compare(EmulatorMode x, EmulatorMode y)
        {
            return x.CompareTo(y);
        }
    }
}
