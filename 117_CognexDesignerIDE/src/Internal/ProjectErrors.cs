/*
 * Holds one shared observable list of errors. AddErrors appends to it, and ClearErrors removes
 * every error whose source matches, ignoring case.
 */
using System.Collections.ObjectModel;
using Cognex.Designer.IDE.Internal.Search;
using System.Linq;

namespace Cognex.Designer.IDE.Internal
{
	public class ProjectErrors
	{
		private static readonly ObservableCollection<ErrorInformation> errors = new ObservableCollection<ErrorInformation>();

		private ProjectErrors()
		{
		}

		public static ObservableCollection<ErrorInformation> CurrentErrors
		{
			get { return errors; }
		}

		public static void AddErrors(params ErrorInformation[] newErrors)
		{
			foreach (var error in newErrors)
				errors.Add(error);
		}

		public static void ClearErrors(string source)
		{
			// Enumerates a snapshot array, because removing items while enumerating the live
			// collection would throw.
			foreach (var error in errors.ToArray())
			{
				if (string.Compare(error.Source, source, true) == 0)
					errors.Remove(error);
			}
		}
	}
}
