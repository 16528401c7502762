/*
 * Declares a COM-visible, IUnknown-based interface through which native code reaches an image's
 * legacy state: pixel and mask roots, a 3D coordinate space tree with a selected space name, pel
 * reads, cloning and scaling. Native callers bind to these methods by vtable slot in declaration
 * order. Reordering, inserting or removing members breaks those callers.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.IO;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

namespace Cognex.VisionPro.Implementation.Internal
{
    //
    // Legacy Image16Range
    //
    [ComVisible(true)]
    [GuidAttribute("6A38BCC7-8E45-414E-AECD-74AC1F846DD2")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogImage16RangeLegacy
    {
        void GetRoots(out IntPtr ComPixelRoot, out IntPtr ComMaskRoot);
        void SetRoots(IntPtr ComPixelRoot, IntPtr ComMaskRoot);
        /// <summary>
        /// A 3D transform crosses as twelve separate doubles: nine M terms then TX, TY, TZ. No
        /// struct needs marshaling, and the Set counterpart takes them in the same order.
        /// </summary>
        void GetRootFromSensor3D(out double M00, out double M01, out double M02, out double M10, out double M11, out double M12, out double M20, out double M21, out double M22, out double TX, out double TY, out double TZ);
        void SetRootFromSensor3D(double M00, double M01, double M02, double M10, double M11, double M12, double M20, double M21, double M22, double TX, double TY, double TZ);
        void GetPixelFromRoot3D(out double M00, out double M01, out double M02, out double M10, out double M11, out double M12, out double M20, out double M21, out double M22, out double TX, out double TY, out double TZ);
        void SetPixelFromRoot3D(double M00, double M01, double M02, double M10, double M11, double M12, double M20, double M21, double M22, double TX, double TY, double TZ);
        string GetSelectedSpaceName3D();
        void SetSelectedSpaceName3D(string SSN3D);
        void GetPel(int PelX, int PelY, out bool Visible, out int PelValue);
        void InitForDisplay(IntPtr ComPixelRoot, IntPtr ComMaskRoot, IntPtr ComOriginalICogImage);
        void Clone(out IntPtr ComClonedImage);
        /// <summary>
        /// ToSpace comes before FromSpace, the same to-from order the other names use, as in
        /// RootFromSensor3D.
        /// </summary>
        void GetTransform3D(string ToSpace, string FromSpace, out double M00, out double M01, out double M02, out double M10, out double M11, out double M12, out double M20, out double M21, out double M22, out double TX, out double TY, out double TZ);
        void CopyTrees(IntPtr ComOriginalICogImage);

        /// <summary>
        /// The tree crosses as one opaque pointer, so this signature fixes neither its length nor
        /// its layout.
        /// </summary>
        void GetTree3DBinary(out IntPtr Bytes);
        void SetTree3DBinary(IntPtr Bytes);

        void Rename3DSpace(string OldName, string NewName);
        /// <summary>
        /// spaceTreeMode, like duplicateHandling in Add3DSpace, is a plain int rather than an enum,
        /// so its valid values are not checked by this interface.
        /// </summary>
        void CopyMergeTree3D(IntPtr srcImage, int spaceTreeMode, string mergedSpaceTreeName3D, IntPtr dstRootFromSrcRoot3D);
        void Make3DTreeImageAlignedOnly(double zAxisRadianTol, string namePostFix);
        void CreateScaledImage(int DesiredWidth, int DesiredHeight, out IntPtr ComScaledImage);
        void Add3DSpace(string parentSpaceName, string newSpaceName, IntPtr parentFromNew, int duplicateHandling);
        void ResetCoordinateSpaceTree3D();
        void GetInternal(out IntPtr ComData);
        void SetInternal(IntPtr ComData);
    }
}
