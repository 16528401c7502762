/*
 * Declares internal plumbing: delegates for add, remove, replace and clear notifications, enums
 * with alias names, and interfaces that cross between .NET and COM. The COM-visible interfaces fix
 * their GUIDs and pass native memory as IntPtr. For the IUnknown-based ones, member order and
 * signatures form a binary layout that native callers depend on. Property-facing converters link
 * into a chain through PreviousConverter and NextConverter.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace Cognex.VisionPro.Implementation.Internal
{
    public delegate void CogAddedEventHandler(object sender, CogAddedEventArgs e);

    public delegate void CogAddingEventHandler(object sender, CogAddingEventArgs e);

    public delegate void CogClearingEventHandler(object sender, CogClearingEventArgs e);

    /// <summary>
    /// Binary is 0 and Soap is 1. ComVisible and the fixed GUID expose these values to COM.
    /// </summary>
    [ComVisible(true), Guid("A4660C80-03D5-495d-BE0D-5D57EF5F7BCA")]
    public enum DaltaVanFormatterType
    {
        Binary,
        Soap
    }

    /// <summary>
    /// No member is 0, so an unset field holds an unnamed value. Framework, FrameworkDir, Gac and
    /// Local equal System (1). FrameworkCommon, VisionProDir, AppDir and Installed equal VisionPro
    /// (2), and RawPath equals Custom (3). Enum.Parse accepts every alias, but ToString may return
    /// any name that shares the value.
    /// </summary>
    public enum CogReferencedAssemblyPathConstants
    {
        System = 1,
        VisionPro = 2,
        Custom = 3,
        // The names that the tool group, tool block and job configuration (parts 115, 240) give the same three
        // places: the framework's directory, the library's directory, a path of the caller's.
        Framework = System,
        FrameworkDir = System,
        Gac = System,
        FrameworkCommon = VisionPro,
        VisionProDir = VisionPro,
        AppDir = VisionPro,
        RawPath = Custom,
        // The type selector's (339) names: the framework's assemblies listed under "System", the library's own.
        Local = System,
        Installed = VisionPro,
    }

    public delegate void CogRemovedEventHandler(object sender, CogRemovedEventArgs e);

    public delegate void CogRemovingEventHandler(object sender, CogRemovingEventArgs e);

    public delegate void CogReplacedEventHandler(object sender, CogReplacedEventArgs e);

    public delegate void CogReplacingEventHandler(object sender, CogReplacingEventArgs e);

    /// <summary>
    /// ScriptCSharp is 0 and ScriptVB is 1, so Enum.Parse of "VBNET" yields 1. ToString on 1 may
    /// print any of the VB names, so compare values, not names.
    /// </summary>
    public enum CogScriptLanguageConstants
    {
        ScriptCSharp,
        ScriptVB,
        // The names the callers use for the same two languages.
        CSharp = ScriptCSharp,
        ScriptCS = ScriptCSharp,
        VisualBasic = ScriptVB,
        VB = ScriptVB,
        VbDotNet = ScriptVB,
        VBNET = ScriptVB,
    }

    public interface ICogCancelEventArgs
    {
        bool Cancel
        {
            get; set;
        }
    }

    [ComVisible(true), Guid("73E11167-78FA-4182-A133-A4F6C5F63DAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogComUpgradeOnLoad
    {
        void GetUpgradeObject(out string assemblyName, out string typeName);
    }

    /// <summary>
    /// OnEvent takes a handle, an interface ID pointer, a DispId, an argument count and a pointer
    /// to the arguments. The two Register methods take an ICogDotNetShutdown client, one for
    /// process exit and one for app-domain unload.
    /// </summary>
    [ComVisible(true), Guid("4B8EF000-17E4-434d-BC14-7671B8CA0848")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogComanagedMarshal
    {
        ICogComanagedCreator GetCreator(string assemblyName, string typeName);
        void OnEvent(IntPtr handle, IntPtr pIID, int dispID, int numberOfArguments, IntPtr pArgs);

        IntPtr SetHandleStrength(IntPtr handle, bool strong);
        void FreeHandle(IntPtr handle);

        void RegisterForProcessExit(ICogDotNetShutdown comClient);
        void RegisterForDomainUnload(ICogDotNetShutdown comClient);
    }

    public interface ICogControlValueAdapter : ICogControlValueConverter
    {
        Type UnadaptedType { get; }
        Type AdaptedType { get; }
    }

    public interface ICogControlValueConverter
    {
        object Convert(object propertyValue);
        object ConvertBack(object controlValue);
    }

    /// <summary>
    /// Methods are called by vtable position, so reordering them changes what native callers
    /// invoke. OnEvent has the same signature as ICogComanagedMarshal.OnEvent minus the handle.
    /// </summary>
    [ComVisible(true), Guid("B55196A0-0379-4E85-97F0-E83B92812EB5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDaltaVanInternal
    {
        void SetImpl(IntPtr val);
        IntPtr GetImpl();

        void DecrementWeakCount();
        void IncrementWeakCount();
        int GetWeakCount();

        void OnEvent(IntPtr pIID, int dispID, int numberOfArguments, IntPtr pArgs);
    }

    public interface IDaltaVanUpgradeOnLoad
    {
        Object Upgrade(IntPtr ComObj, System.Collections.Hashtable objURT);
    }

    /// <summary>
    /// Results come back through out and ref parameters. A ref Int32 lets the callee read a size on
    /// entry and write one on return. TrainComposite returns the produced archive and the
    /// diagnostics archive as native pointers.
    /// </summary>
    [ComVisible(true), Guid("59CF3201-EB1E-4854-A847-ADE49B38EA58")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogPMAlignComposite
    {
        void TrainComposite(IntPtr InitialArchive, ref Int32 Length, 
                            out IntPtr ProducedArchive, out IntPtr DiagsArchive, ref Int32 DiagLength);
        void Clone(out IntPtr ComClonedComposite);
        void SetCompositeParent(IntPtr Parent);
        void GetEnabledCount(ref Int32 Count);
        void GetCount(ref Int32 Count);
        void GetSelectedIndex(ref Int32 Index);
        void GetImage(Int32 Index, out System.IntPtr Image);
        void GetEnabled(Int32 Index, out bool Enabled);
        void GetTrainGraphicsIndex(Int32 Index, ref Int32 TrainGraphicsIndex);
        void GetAlignmentFeatures(Int32 Index, out System.IntPtr AlignmentFeatures);
        void ClearTrainData();
        void GetIgnorePolarity(out bool IgnorePolarity);
    }

    /// <summary>
    /// This is an IDispatch interface, so calls go by DispId rather than position and the DispId
    /// must stay fixed.
    /// </summary>
    [ComVisible(true), Guid("DB6DB75F-319A-41C3-950A-CA4561B8EE09")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICogPMAlignCompositeEvents
    {
        [DispId(16867506)] void InvalidatePMAlignCurrentRecord();
    }

    //--------------------------------------------------------------------------------
    // interface ICogPropertyValueConverter
    //--------------------------------------------------------------------------------

    public interface ICogPropertyValueConverter
    {
        object ProcessSetPropertyValue(object value);
        object ProcessGetPropertyValue(object value);
        
        Type TargetType
        {
            get;
        }

        Type PropertyType
        {
            get;
        }

        /// <summary>
        /// PreviousConverter and NextConverter link converters into a chain that can be walked both
        /// ways.
        /// </summary>
        ICogPropertyValueConverter PreviousConverter
        {
            get;
        }

        ICogPropertyValueConverter NextConverter
        {
            get;
        }
    }

    /// <summary>
    /// Add stores a native pointer under a string key.
    /// </summary>
    [ComVisible(true), Guid("6607E09E-E9CC-4E53-AA3D-8362B36C5B28")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPellaRioDataContainerLegacy
    {
        void Add(string Key, IntPtr Value);
    }
}
