/*
 * Observable string collection; each add or removal raises change notifications.
 */
using System.Collections.ObjectModel;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.CSharp
{
    public class ScriptReferenceList : ObservableCollection<string>
    {
    }
}
