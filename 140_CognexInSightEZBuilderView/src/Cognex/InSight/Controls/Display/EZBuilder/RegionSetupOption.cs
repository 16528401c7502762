/*
 * Exposes an EasyAddGraphicCollection as a setup option: its label, the supported shapes as the
 * values, and the collection's selection as the selected value. Setting a different value updates
 * the collection, then raises SelectedValueChanged with the new and previous values.
 */
using System;
using Cognex.InSight.Graphic;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Justification for these options should be 'Shape'
    /// </summary>
    internal class RegionSetupOption : IEasyBuilderToolSetupOption
    {
        public delegate void SelectedValueChangedHandler(object newValue, object previousValue);
        private readonly EasyAddGraphicCollection mCollection;
        private readonly string mLabel = string.Empty;

        public RegionSetupOption(EasyAddGraphicCollection collection)
        {
            mCollection = collection;
            mLabel = EZBuilderView.Resources.EZBuilderView.Shape;
        }

        public RegionSetupOption(EasyAddGraphicCollection collection, string label)
        {
            mCollection = collection;
            mLabel = label;
        }

        #region Implementation of IEasyBuilderToolSetupOption

        public string Label
        {
            get { return mLabel; }
        }

        public Object[] Values
        {
            // Each read returns a new array of the shapes.
            get { return mCollection.SupportedGraphics; }
        }

        public Object SelectedValue
        {
            get { return mCollection.SelectedGraphic; }
            set
            {
                // Anything that is not an EasyAddGraphic becomes null, which clears the selection.
                EasyAddGraphic newValue = value as EasyAddGraphic;

                // No event is raised when nothing changes. The comparison goes through the getter,
                // which may fall back to the first shape, so null against an empty set also
                // returns here.
                if (newValue == mCollection.SelectedGraphic)
                {
                    return;
                }

                Object prevValue = mCollection.SelectedGraphic;
                mCollection.SelectedGraphic = newValue;
                if (null != SelectedValueChanged)
                {
                    // The raw value passed in is reported, not the collection's result, which is
                    // null when the value was not in the set.
                    SelectedValueChanged(value, prevValue);
                }
            }
        }

        #endregion

        public event SelectedValueChangedHandler SelectedValueChanged;
    }
}
