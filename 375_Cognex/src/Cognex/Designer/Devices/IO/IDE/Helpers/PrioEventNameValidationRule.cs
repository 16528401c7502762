/*
 * WPF validation rule that fails null, empty or whitespace-only input and passes any other string.
 */
namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
	using System.Windows.Controls;

	public class PrioEventNameValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			// A value that is not a string becomes null here, so it fails the same way as blank
			// text.
			string data = value as string;
			if (string.IsNullOrWhiteSpace(data))
			{
				return new ValidationResult(false, "Valid Name");
			}

			return new ValidationResult(true, "Valid Name");
		}
    }
}
