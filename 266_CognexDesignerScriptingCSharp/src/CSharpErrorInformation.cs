/*
 * Holds one compiler diagnostic as five independent read-write properties, each backed by a
 * private field with no validation or conversion.
 */
namespace Cognex.Designer.Scripting.CSharp
{
	public class CSharpErrorInformation
	{
		private string category;

		private string description;

		private bool isError;

		private int lineNumber;

		private string source;

		public string Category
		{
			get
			{
				return category;
			}
			set
			{
				category = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		/// <summary>
		/// Defaults to false, so a new instance reads as a non-error until this is set.
		/// </summary>
		public bool IsError
		{
			get
			{
				return isError;
			}
			set
			{
				isError = value;
			}
		}

		public int LineNumber
		{
			get
			{
				return lineNumber;
			}
			set
			{
				lineNumber = value;
			}
		}

		public string Source
		{
			get
			{
				return source;
			}
			set
			{
				source = value;
			}
		}
	}
}
