/*
 * Declares the COM-imported result object named as the return type of CogHistogramClass.Execute,
 * plus the flag enum that picks which graphics it draws. CreateResultGraphics takes a combination
 * of CogHistogramResultGraphicConstants and returns a CogCompositeShape.
 * GetInverseCumulativeGreyLevel maps an integer percent to an integer grey level. The COM object
 * computes both. The class has the same clone, tag and persistence members as the histogram
 * object, but it declares no event source and lacks the FCanCreate flag that CogHistogramClass
 * carries.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    #region Coclass

    [ComImport]
    [Guid("45AB3E8C-90CC-4A67-8913-F2EBAF9F40A2")]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity]
    public class CogHistogramResultClass : ICogHistogramResult, CogHistogramResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// No PreserveSig is set, so a failing HRESULT for a given Percent surfaces as an exception
        /// rather than as a returned value.
        /// </summary>
        [DispId(16863823)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetInverseCumulativeGreyLevel(int Percent);
        /// <summary>
        /// GraphicOptions is a bit mask. For example, cogHistogramResultGraphicHistogram |
        /// cogHistogramResultGraphicMean is 0x10 | 0x40 = 0x50.
        /// </summary>
        [DispId(16863962)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCompositeShape CreateResultGraphics([In] CogHistogramResultGraphicConstants GraphicOptions);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)16777215);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save follow the IPersistStream contract and read or write through the caller's
        /// IStream. GetSizeMax reports an upper bound on the bytes that Save needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }

    #endregion

    #region Enum

    public enum CogHistogramResultGraphicConstants
    {
        cogHistogramResultGraphicNone = 0x00000000,
        cogHistogramResultGraphicTipText = 0x00000001,
        cogHistogramResultGraphicAxes = 0x00000002,
        cogHistogramResultGraphicHistogram = 0x00000010,
        cogHistogramResultGraphicCumulativeHistogram = 0x00000020,
        cogHistogramResultGraphicMean = 0x00000040,
        cogHistogramResultGraphicMedian = 0x00000080,
        /// <summary>
        /// As in the other enums, unchecked turns the uint literal 0xffffffff into int -1. All
        /// therefore sets every bit, including 0x4 and 0x8, which no member here names.
        /// </summary>
        cogHistogramResultGraphicAll = unchecked((int)0xffffffff),
    }
    #endregion
}
