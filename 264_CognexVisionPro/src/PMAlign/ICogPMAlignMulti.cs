#pragma warning disable 1685
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 1572
#pragma warning disable 1570
#pragma warning disable 618
using System.Drawing.Design;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// This delegate is used to receive pattern changing notifications for an 
    /// instance of a class that implements the <see cref="ICogPMAlignMulti"/> interface.
    /// </summary>
    [CogDocSummary("Internal Cognex use only.")]
    public delegate void CogPMAlignPatternChangingEventHandler(object sender, CogPMAlignPatternChangingEventArgs e);
}
#pragma warning restore 1572
#pragma warning restore 1573
#pragma warning restore 1591
#pragma warning restore 1685
