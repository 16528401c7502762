/*
 * Holds highlighted reference ranges as an array that is never null, because the constructor and
 * the setter substitute an empty array.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cognex.InSight.Controls.Display.Internal
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated Dynamically")]
    internal sealed class DisplayHighlightRanges : DynamicValue
    {
        private SolmetorReferenceRange[] mValue;

        public DisplayHighlightRanges()
        {
            mValue = new SolmetorReferenceRange[0];
        }

        public SolmetorReferenceRange[] Value
        {
            get { return mValue; }
            set
            {
                if (value == null)
                {
                    value = new SolmetorReferenceRange[0];
                }
                // Arrays compare by reference. Assigning the current instance raises nothing,
                // while a new array with equal elements, or each null (which yields a fresh empty
                // array), raises OnChanged.
                if (mValue != value)
                {
                    mValue = value;
                    OnChanged();
                }
            }
        }
    }
}
