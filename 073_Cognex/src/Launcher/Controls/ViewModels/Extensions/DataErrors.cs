using System;
using System.ComponentModel;
using System.Linq;

namespace Cognex.Launcher.Controls.ViewModels.Extensions
{
    /// <summary>The errors of an object that checks its own properties (written from its caller, the user data view model).</summary>
    public static class DataErrors
    {
        /// <summary>
        /// The error of each public property that the object reports through its indexer, one a line; null when
        /// none has an error.
        /// </summary>
        public static string GetAllOfMyErrors(this IDataErrorInfo source)
        {
            var errors = source.GetType().GetProperties()
                .Where(property => property.CanRead && property.GetIndexParameters().Length == 0 && property.Name != nameof(IDataErrorInfo.Error))
                .Select(property => source[property.Name])
                .Where(error => !string.IsNullOrEmpty(error))
                .ToList();
            return errors.Count == 0 ? null : string.Join(Environment.NewLine, errors);
        }
    }
}
