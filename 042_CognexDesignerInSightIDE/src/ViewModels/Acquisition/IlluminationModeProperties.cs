/*
 * Links an enum mode argument and a long intensity argument so that edits to either one run
 * through handlers here before the value is stored. Changing the mode refreshes the intensity
 * control's min/max from the illumination object the acquisition service returns. Each intensity
 * edit that parses as a whole number is clamped, either to the attached control's range or,
 * without a control, to the property's own bounds. The control can be attached at any time through
 * IntensityArgViewModel, and attaching one refreshes its range immediately.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:DontUseExcessiveClassCoupling", Justification = "RME-4684")]
    internal class IlluminationModeProperties
    {
        readonly EnumPropertyBasedMockArgument mode;
        readonly LongPropertyBasedMockArgument intensity;
        readonly IAcqSystemService acqSystemService;
        /// <summary>
        /// Stays null until a control is attached, and every use below checks for null first.
        /// </summary>
        PropertySheetArgViewModel intensityArgViewModel;

        public static IlluminationModeProperties CreateLink(
            EnumPropertyBasedMockArgument modeProperty,
            LongPropertyBasedMockArgument intensityProperty,
            IAcqSystemService acqSystemService)
        {
            // A missing argument gives no link at all, so callers must handle a null result; the
            // service is not checked.
            if (modeProperty == null || intensityProperty == null)
            {
                return null;
            }

            return new IlluminationModeProperties(modeProperty, intensityProperty, acqSystemService);
        }

        IlluminationModeProperties(
            EnumPropertyBasedMockArgument modeProperty,
            LongPropertyBasedMockArgument intensityProperty,
            IAcqSystemService acqSystemService)
        {
            this.mode = modeProperty;
            // Assigning these callbacks replaces any earlier ones on the arguments; the handlers
            // then call UpdateValue themselves.
            this.mode.UpdateLinkedValues = this.OnUpdateModeValue;
            this.intensity = intensityProperty;
            this.intensity.UpdateLinkedValues = this.OnUpdateIntensityValue;
            this.acqSystemService = acqSystemService;
        }

        public PropertySheetArgViewModel IntensityArgViewModel
        {
            get { return this.intensityArgViewModel; }

            set
            {
                this.intensityArgViewModel = value;
                if (this.intensityArgViewModel != null)
                {
                    // Refreshes the range when the control is attached, since mode changes made
                    // earlier had no control to update.
                    this.UpdateIntensityArgMinMaxValues();
                }
            }
        }

        async Task<bool> OnUpdateModeValue(string newExpression)
        {
            // The new mode is stored before the range is refreshed, so the refresh runs only after
            // the update completes.
            var result = await this.mode.UpdateValue(newExpression, false);

            if (this.intensityArgViewModel != null)
            {
                this.UpdateIntensityArgMinMaxValues();
            }

            return result;
        }

        void UpdateIntensityArgMinMaxValues()
        {
            // The cast throws InvalidCastException if the service returns any other type.
            SolmetorCogIlluminationObject illuminationObject = (SolmetorCogIlluminationObject)this.acqSystemService.GetIlluminationObject();
            this.intensityArgViewModel.SetMinMax(illuminationObject.MinIntensity, illuminationObject.MaxIntensity);
        }

        async Task<bool> OnUpdateIntensityValue(string newExpression)
        {
            double min;
            double max;

            if (this.intensityArgViewModel != null)
            {
                min = this.intensityArgViewModel.MinValue;
                max = this.intensityArgViewModel.MaxValue;
            }
            else
            {
                // These are the property's own bounds, falling back to 0 and 100 when unset.
                min = this.intensity.Property.Minimum ?? 0;
                max = this.intensity.Property.Maximum ?? 100;
            }

            // Read current IDE controls value and clamp it within the range of values visible to IDE controls
            if (long.TryParse(newExpression, out var intValue))
            {
                // If it is less than minValue, set it to minValue
                if (intValue < min)
                {
                    // With a range of 0 to 100, an input of 150 becomes 100 and an input of -5
                    // becomes 0.
                    intValue = (long)min;
                }
                else if (intValue > max)
                {
                    // If it is greater than maxValue, set it to maxValue
                    intValue = (long)max;
                }

                // Only parsable whole numbers are rewritten; any other expression is passed on
                // unchanged.
                newExpression = intValue.ToString();
            }

            return await this.intensity.UpdateValue(newExpression, false);
        }
    }
}
