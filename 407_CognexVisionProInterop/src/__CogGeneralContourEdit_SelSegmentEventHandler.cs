/*
 * Delegate taking one In int Index, matching SelSegment, and kept out of COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComVisible(false)]
public delegate void __CogGeneralContourEdit_SelSegmentEventHandler([In] int Index);
}
