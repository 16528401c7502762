using System.Text;

namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    /// <summary>The helper that <see cref="ValidateAll"/> calls and the view model's file lacks.</summary>
    public partial class InstalledApplicationViewModel
    {
        /// <summary>Appends the property's error message, when it has one, as a line of the combined message.</summary>
        private void AddIfError(string propertyName, ref StringBuilder messages)
        {
            if (!ValidateProperty(propertyName, out string message))
            {
                messages.AppendLine(message);
            }
        }
    }
}
