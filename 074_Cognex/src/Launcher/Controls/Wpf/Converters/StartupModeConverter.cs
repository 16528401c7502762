using System;
using System.Globalization;
using Cognex.Launcher.Sdk.InSightController;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// <see cref="BaseConverter{TClassType}"/> to convert <see cref="InSightControllerStartupMode"/>
    /// values to <see cref="bool"/> values for UI purposes. This is for <see cref="IWizardPageView"/>s where
    /// the startup mode is in control.
    /// </summary>
    internal class StartupModeConverter : BaseConverter<StartupModeConverter, InSightControllerStartupMode, bool>
    {
        #region Overrides of BaseConverter<StartupModeConverter,InSightControllerStartupMode,bool>

        /// <inheritdoc />
        /// <remarks>
        /// If <paramref name="value"/> is equal to the <see cref="InSightControllerStartupMode"/> value in
        /// <paramref name="parameter"/>, returns <see langword="true"/>, otherwise returns <see langword="false"/>.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Convert(InSightControllerStartupMode value, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs the parameter to hold an InSightControllerStartupMode; any
            // other type throws.
            var expectedValue = (InSightControllerStartupMode)parameter;
            // One option is true per mode, so the controls for each mode act as an exclusive
            // choice.
            return value == expectedValue;
        }

        /// <inheritdoc />
        /// <remarks>
        /// If <paramref name="value"/> is <see langword="true"/>, returns the provided
        /// <see cref="InSightControllerStartupMode"/>, otherwise returns the opposite value.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override InSightControllerStartupMode ConvertBack(bool value, object parameter,
                                                                 CultureInfo culture)
        {
            // Despite its name, this is the mode in the parameter, not the bound value.
            var currentMode = (InSightControllerStartupMode)parameter;
            if (value)
            {
                return currentMode;
            }

            // Only Add and Edit are assumed. Unchecking Add gives Edit, and unchecking any other
            // mode gives Add.
            return (currentMode == InSightControllerStartupMode.Run)
                    ? InSightControllerStartupMode.Program
                    : InSightControllerStartupMode.Run;
        }
        #endregion
    }
}
