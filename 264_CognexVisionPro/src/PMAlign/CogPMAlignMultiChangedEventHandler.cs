#pragma warning disable 1685
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 1572
#pragma warning disable 1570
#pragma warning disable 618
using System;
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
    /// The <see cref="CogPMAlignMultiChangedEventHandler"/> delegate type denotes the event handler that is called whenever a event occurs.
    /// </summary>
    [CogDocNone]
    public delegate void CogPMAlignMultiChangedEventHandler(Object sender, CogPMAlignMultiChangedEventArgs e);
}
#pragma warning restore 1572
#pragma warning restore 1573
#pragma warning restore 1591
#pragma warning restore 1685
