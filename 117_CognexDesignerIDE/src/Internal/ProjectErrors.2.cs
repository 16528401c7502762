/*
 * Holds one process-wide observable list of error entries that callers add to and clear by source
 * name, so views bound to it update as it changes.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.IDE.Internal.Search;

namespace Cognex.Designer.IDE.Internal;

public class ProjectErrors
{
    private static readonly ObservableCollection<ErrorInformation> errors = new();

    public static ObservableCollection<ErrorInformation> CurrentErrors => errors;

    private ProjectErrors() { }

    /// <summary>
    /// Appends in the order given, with no check for entries already present; an empty call changes
    /// nothing.
    /// </summary>
    public static void AddErrors(params ErrorInformation[] newErrors)
    {
        var enumerable = newErrors;
        for (int i = 0; i < enumerable.Length; i++)
        {
            ErrorInformation error = enumerable[i];
            errors.Add(error);
        }
    }

    public static void ClearErrors(string source)
    {
        // Loops over a snapshot so entries can be removed from the live collection mid-loop;
        // sources match ignoring case, so "build" removes entries whose source is "BUILD".
        ErrorInformation[] array = errors.ToArray();
        for (int i = 0; i < array.Length; i++)
        {
            ErrorInformation error = array[i];
            if (string.Compare(error.Source, source, true) == 0)
            {
                errors.Remove(error);
            }
        }
    }
}
