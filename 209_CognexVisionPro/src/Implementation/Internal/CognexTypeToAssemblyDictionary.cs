/*
 * Declares a public partial class whose only shown member is an empty parameterless constructor.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    using Cognex.VisionPro;
    using System.Collections.Immutable;

    public partial class CognexTypeToAssemblyDictionary
    {
        public CognexTypeToAssemblyDictionary()
        {
        }
    }
}
