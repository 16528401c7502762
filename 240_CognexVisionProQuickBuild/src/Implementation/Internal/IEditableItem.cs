using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// an item whose values can be read and written by name
    /// </summary>
    public interface IEditableItem
    {
        /// <summary>
        /// Values are read and written by name as strings.
        /// </summary>
        string this[string index] { get ; set ; }    // Indexer declaration
    }
}
