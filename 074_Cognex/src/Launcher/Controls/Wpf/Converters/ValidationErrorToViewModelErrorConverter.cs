using System;
using System.Linq;
using System.Globalization;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using static System.Environment;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// <see cref="BaseOneWayConverter{TClassType,TFromType,TToType}"/> for converting a bunch of
    /// <see cref="ValidationError"/>s into a <see cref="ViewModelErrorState"/>.
    /// </summary>
    /// <remarks>
    /// The produced <see cref="ViewModelErrorState"/> will include the error(s) across all of the
    /// <paramref name="errors"/> and will have a status level based on the provided <see cref="ErrorStateStatusLevel"/>
    /// value provided in the <paramref name="parameter"/>. If <paramref name="errors"/> is <see langword="null"/>,
    /// or if all <see cref="ValidationError"/>s are <see langword="null"/> when generating the error text,
    /// this will return <see langword="null"/>.
    /// </remarks>
    public class ValidationErrorToViewModelErrorConverter : BaseOneWayConverter<ValidationErrorToViewModelErrorConverter, IEnumerable<ValidationError>, ViewModelErrorState>
    {
        #region Overrides of BaseOneWayConverter<ValidationErrorToViewModelErrorConverter,IEnumerable<ValidationError>,ViewModelErrorState>

        /// <inheritdoc />
        /// <remarks>
        /// <para>
        /// Produces a <see cref="ViewModelErrorState"/> based on the provided <paramref name="errors"/>. The produced
        /// <see cref="ViewModelErrorState"/> will include the error(s) across all of the
        /// <paramref name="errors"/> and will have a status level based on the provided <see cref="ErrorStateStatusLevel"/>
        /// value provided in the <paramref name="parameter"/>.
        /// </para>
        /// <para>
        /// NOTE: If <paramref name="errors"/> is <see langword="null"/>,
        /// or if all <see cref="ValidationError"/>s are <see langword="null"/> when generating the error text,
        /// this will return <see langword="null"/>.
        /// </para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ViewModelErrorState Convert(IEnumerable<ValidationError> errors, object parameter, CultureInfo culture)
        {
            // A parameter that is null or not an ErrorStateStatusLevel falls back to Error. A
            // string from markup is not converted, so it also ends up as Error.
            var statusLevel = parameter as ErrorStateStatusLevel? ?? ErrorStateStatusLevel.Error;
            // Each error uses its content text, then its exception message, then its own ToString.
            // For example, two errors with content "A" and "B" give "A", a newline, then "B".
            var errorText = errors?.Select(a => a.ErrorContent?.ToString()
                                                ?? a.Exception?.Message
                                                ?? a.ToString()).JoinToString(NewLine);

            // No errors, or only empty text, gives null, which lets the view clear its error
            // display instead of showing an empty state.
            return string.IsNullOrEmpty(errorText) ? null : new ViewModelErrorState(errorText, statusLevel);
        }
        #endregion
    }
}
