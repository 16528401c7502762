// Written for part 303 (no part holds it; the scripting initialization registers its explorer node): the container of the
// data-change scripts, as 205's ApplicationScripts and UserScripts are the containers of theirs.
namespace Cognex.Designer.Scripting.Internal.Model
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;

    [TypeName("DataChangeScripts")]
    [AutoImport(ConflictResolution.UseSourceValue)]
    public class DataChangeScripts : ScriptContainer
    {
    }
}
