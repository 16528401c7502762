/*
 * Supplies explorer tooltip text for communication device nodes by returning the device's own
 * ToolTip value, exported through MEF so the explorer can discover it.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.InSight.IO;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.Providers
{
    [Export(typeof(ITooltipProvider<CommunicationDevice>))]
    public class CommCardTooltipProvider : ITooltipProvider<CommunicationDevice>
    {
        public string GetTooltip(CommunicationDevice nodeValue)
        {
            return nodeValue.ToolTip;
        }

        /// <summary>
        /// The untyped entry point casts and delegates; a node value that is not a
        /// CommunicationDevice throws InvalidCastException.
        /// </summary>
        string ITooltipProvider.GetTooltip(object nodeValue)
        {
            return GetTooltip((CommunicationDevice)nodeValue);
        }
    }
}
