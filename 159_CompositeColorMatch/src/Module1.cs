/*
 * Holds two groups of helpers: conversions between the managed image, region and transform objects
 * and the native rectangles and shapes, and the bookkeeping that brings the native side up in an
 * application domain and takes it down again. Several helpers keep a GCHandle value in the first 8
 * bytes of a native object so native memory can refer to a managed string or pixel-memory object;
 * an Alloc method fills each slot, Get and Set methods read or retarget it, and a Free method
 * releases and zeroes it. Initialize counts the module in akh before the rest of startup, and
 * Cleanup or DomainUnload decrements that count, calling arg only when it reaches zero. A lock
 * object for the exit-list setup is reference counted through AddLockReference and
 * RemoveLockReference.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;

internal unsafe partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address, so native code can hold
    /// pointers to them. uninitialized flips from 0 to 1 through Interlocked.Exchange in
    /// DomainUnload, so only the first unload after initialization runs teardown;
    /// ResetUninitialized sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;
    /// <summary>
    /// Each Progress field is returned to NotStarted by its own Reset method.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress vtablesProgress;
    [FixedAddressValueType]
    internal static b.Progress nativeProgress;
    /// <summary>
    /// DomainUnload acts only while initialized is nonzero; ResetInitialized returns it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;
    [FixedAddressValueType]
    internal static bool isDefaultDomain;
    [FixedAddressValueType]
    internal static b.Progress perProcessProgress;
    [FixedAddressValueType]
    internal static b.Progress perAppDomainProgress;
    /// <summary>
    /// _initatexit_app_domain sets this and __onexitbegin_app_domain to the same encoded block
    /// pointer, so the list starts with end equal to begin.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Holds a raw GCHandle value; GetLockHandle turns a non-null value back into a GCHandle, and
    /// SetLockObject sets it to null before handing the new object to art.
    /// </summary>
    [FixedAddressValueType]
    internal static void* lockHandle;
    /// <summary>
    /// Counts InitializeLock callers: AddLockReference resets it to 0 when it creates the lock
    /// object, and RemoveLockReference calls arv when it falls to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;
    /// <summary>
    /// Set to 32 for a 256-byte block: 256 bytes divided by 8 bytes per function pointer in a
    /// 64-bit process gives 32 slots.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Returns the pointer that EncodePointer was given in the same process, so the encoded
    /// exit-list pointers must pass through it before they are dereferenced.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Mixes an address with a per-process secret, so the exit-list fields hold encoded values
    /// rather than raw addresses.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// The cast relies on a ccBadPointer having its ccException part at the same address, so
    /// CcExceptionDtor can run on it; the memory is not freed here.
    /// </summary>
    internal static void DestroyBadPointer(ccBadPointer* e)
    {
        CcExceptionDtor((ccException*)e);
    }

    /// <summary>
    /// Ends an UnknownVersion error through its ccArchive.Errors part, the same way DestroyBadType
    /// ends a BadType.
    /// </summary>
    internal static void DestroyUnknownVersion(ccArchive.UnknownVersion* e)
    {
        ArchiveErrorsDtor((ccArchive.Errors*)e);
    }

    /// <summary>
    /// Rounds the two corners and takes their difference instead of rounding the width: x 1.4 with
    /// width 2.2 gives left 1 and right round(3.6) = 4, so the width is 3, where rounding 2.2 alone
    /// would give 2. rect is caller storage and is returned.
    /// </summary>
    internal static ccPelRect* ToPelRect(ccPelRect* rect, CogRectangle vpShape)
    {
        double x, y, width, height;
        vpShape.GetXYWidthHeight(out x, out y, out width, out height);
        int left = RoundToInt(x);
        int top = RoundToInt(y);
        int right = RoundToInt(x + width);
        int bottom = RoundToInt(y + height);
        PelRectCtor(rect, left, top, right - left, bottom - top);
        return rect;

        // Rounds halves away from zero by moving 0.5 toward the sign and truncating in the cast:
        // 2.5 gives 3, -2.5 gives -3 and -0.4 gives 0.
        int RoundToInt(double value) => (int)(value < 0d ? value - 0.5 : value + 0.5);
    }

    /// <summary>
    /// Runs HandleBaseDtor on the handle in place through a u* cast; the handle's memory stays with
    /// the caller.
    /// </summary>
    internal static void DestroyShapeTreeHandle(dc* e)
    {
        HandleBaseDtor((u*)e);
    }

    internal static void DestroyConstShapeTreeHandle(dd* e)
    {
    }

    internal static void DestroyDhHandle(dh* e)
    {
    }

    /// <summary>
    /// Sets sameHandedness from the image's "." to "#" transform and returns whether shapes in
    /// shapeSSN need mapping into the image's "." space. It returns false only when that transform
    /// is linear and an identity within 1e-12, and pImgSSFromShapeSS is set on every path that
    /// returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsShapeTransform(string shapeSSN, ICogImage vpImage, bool* sameHandedness, out ICogTransform2D pImgSSFromShapeSS)
    {
        ICogTransform2D rootFromSelected = null;
        try
        {
            rootFromSelected = vpImage.GetTransform(".", "#");
        }
        catch (CogException ex) when (ex is CogSpaceTreeNameNotInTreeException || ex is CogSpaceTreeNameNotUniqueException || ex is CogSpaceTreeInvalidNameSyntaxException)
        {
            // Only the three space-name failures are wrapped, with the original kept as the inner
            // exception; any other CogException passes through because the filter does not match
            // it.
            throw new CogImageBadSelectedSpaceNameException("The image has an invalid selected space name.", ex);
        }
        // The transform is linearized at (0, 0) and the sign of the determinant decides: a mirror
        // with determinant -1 gives false, a uniform scale of 2 gives 4 and true, and a degenerate
        // 0 also gives false.
        double determinant = rootFromSelected.LinearTransform(0d, 0d).MatrixDeterminant;
        *sameHandedness = determinant > 0d;
        try
        {
            pImgSSFromShapeSS = vpImage.GetTransform(".", shapeSSN);
        }
        catch (CogException ex) when (ex is CogSpaceTreeNameNotInTreeException || ex is CogSpaceTreeNameNotUniqueException || ex is CogSpaceTreeInvalidNameSyntaxException)
        {
            // The same three name failures, now about shapeSSN, are reported against the shape
            // instead of the image.
            throw new CogOperatorInvalidShapeException("The shape has an invalid selected space name.", ex);
        }
        CogTransform2DLinear linear = null;
        // For a nonlinear transform linear stays null and the method returns true;
        // GetLinearTransform is reached only when Linear is true, so its nonlinear throw is never
        // hit from here.
        if (pImgSSFromShapeSS.Linear)
        {
            linear = GetLinearTransform(pImgSSFromShapeSS);
        }
        if (linear != null && linear.Identity(1e-12))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// With shapeHasImageHandedness true only DarkToLight gives positivePolarity true; with it
    /// false only LightToDark does. Unknown gives ignorePolarity true and positivePolarity false in
    /// both cases, and scale is fixed at 1.
    /// </summary>
    internal static ccShapeModelProps* MakeShapeModelProps(ccShapeModelProps* props, double weight, CogShapeModelPolarityConstants polarity, [MarshalAs(UnmanagedType.U1)] bool shapeHasImageHandedness)
    {
        bool positivePolarity = shapeHasImageHandedness
            ? polarity == CogShapeModelPolarityConstants.DarkToLight
            : polarity == CogShapeModelPolarityConstants.LightToDark;
        bool ignorePolarity = polarity == CogShapeModelPolarityConstants.Unknown;
        ShapeModelPropsCtor(props, positivePolarity, weight, ignorePolarity, 1d);
        return props;
    }

    /// <summary>
    /// Uses the same mapping with shapeIsRightHanded as the flag: when it is false, LightToDark
    /// yields positivePolarity true and DarkToLight yields false.
    /// </summary>
    internal static ccShapeModelProps* MakeShapeModelPropsForHandedness(ccShapeModelProps* props, double weight, CogShapeModelPolarityConstants polarity, [MarshalAs(UnmanagedType.U1)] bool shapeIsRightHanded)
    {
        bool positivePolarity = shapeIsRightHanded
            ? polarity == CogShapeModelPolarityConstants.DarkToLight
            : polarity == CogShapeModelPolarityConstants.LightToDark;
        bool ignorePolarity = polarity == CogShapeModelPolarityConstants.Unknown;
        ShapeModelPropsCtor(props, positivePolarity, weight, ignorePolarity, 1d);
        return props;
    }

    /// <summary>
    /// new string(char*) copies characters up to the first NUL, so the native text must be
    /// NUL-terminated, and the returned string outlives the native object.
    /// </summary>
    internal static string ToManagedString(std.m* norbelorStr)
    {
        return new string(WStringCStr(norbelorStr));
    }

    /// <summary>
    /// An object that already is a CogTransform2DLinear comes back unchanged; another transform
    /// reporting Linear is linearized at (0, 0); any other raises CogTransformNotLinearException. A
    /// null vpXform fails with NullReferenceException at the Linear check.
    /// </summary>
    internal static CogTransform2DLinear ToLinearTransform(ICogTransform2D vpXform)
    {
        CogTransform2DLinear linear = vpXform as CogTransform2DLinear;
        if (linear == null)
        {
            if (vpXform.Linear)
            {
                linear = vpXform.LinearTransform(0d, 0d);
            }
            else
            {
                throw new CogTransformNotLinearException();
            }
        }
        return linear;
    }

    /// <summary>
    /// Ends a BadType error through its ccArchive.Errors part without freeing its memory.
    /// </summary>
    internal static void DestroyBadType(ccArchive.BadType* e)
    {
        ArchiveErrorsDtor((ccArchive.Errors*)e);
    }

    /// <summary>
    /// A null region gives null; otherwise the region must also be an ICogShape or the cast throws
    /// InvalidCastException, and the shape is mapped from its selected space into the image's "#"
    /// space.
    /// </summary>
    internal static ICogShape MapRegionToPixelSpace(ICogRegion vpRegion, ICogImage vpInputImage)
    {
        if (vpRegion == null)
        {
            return null;
        }
        ICogShape shape = (ICogShape)vpRegion;
        ICogTransform2D pixelFromRegion = vpInputImage.GetTransform("#", shape.SelectedSpaceName);
        return shape.Map(pixelFromRegion, CogCopyShapeConstants.All);
    }

    /// <summary>
    /// This method only throws; CheckRoiInImage calls it for a box of zero size that lies inside
    /// the image.
    /// </summary>
    internal static void ThrowRegionHasNoPixels()
    {
        throw new CogOperatorInvalidRegionException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkRegionNoPixels));
    }

    /// <summary>
    /// A box of zero height or width that IRectWithin accepts with flag true reports no pixels.
    /// Every box reaching the second test, including an empty box rejected by the first, must pass
    /// IRectWithin with flag false, or CogImageClippedException is thrown.
    /// </summary>
    internal static void CheckRoiInImage(ccPelRect* roiBoundingBox, ccPelRect* imageRect)
    {
        if (IRectHeight((l*)roiBoundingBox) == 0 || IRectWidth((l*)roiBoundingBox) == 0)
        {
            if (IRectWithin((l*)roiBoundingBox, (l*)imageRect, true))
            {
                ThrowRegionHasNoPixels();
            }
        }
        if (!IRectWithin((l*)roiBoundingBox, (l*)imageRect, false))
        {
            throw new CogImageClippedException();
        }
    }

    /// <summary>
    /// Forwards to ToLinearTransform with the same results and exceptions.
    /// </summary>
    internal static CogTransform2DLinear GetLinearTransform(ICogTransform2D vpXform)
    {
        return ToLinearTransform(vpXform);
    }

    /// <summary>
    /// The first 8 bytes at root hold the handle value from AllocPixelMemoryHandle; a slot never
    /// given a target returns null, and a slot zeroed by FreePixelMemoryHandle cannot convert back
    /// to a GCHandle and throws.
    /// </summary>
    [SecuritySafeCritical]
    internal static ICogImage8PixelMemory GetPixelMemory(eg* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)root);
        return (ICogImage8PixelMemory)handle.Target;
    }

    /// <summary>
    /// Retargets the existing handle instead of allocating one, so repeated calls between Alloc and
    /// Free add no handles; returns root so calls can chain.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static eg* SetPixelMemory(eg* root, ICogImage8PixelMemory memory)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)root);
        handle.Target = memory;
        return root;
    }

    /// <summary>
    /// After the free the slot is zeroed, so a second call on the same slot reads 0 and throws
    /// rather than freeing twice.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreePixelMemoryHandle(eg* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)root);
        handle.Free();
        *(long*)root = 0L;
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a normal handle with no target yet. Calling this again before
    /// FreePixelMemoryHandle replaces the stored value, and the earlier handle can no longer be
    /// reached through root.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static eg* AllocPixelMemoryHandle(eg* root)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(long*)root = handle.ToInt64();
        return root;
    }

    /// <summary>
    /// ToolDtor always runs; the 32-byte free happens only when bit 0 of flags is set, so flags 1
    /// destroys and frees while 0 or 2 only destroys. The pointer is returned either way and must
    /// not be used after a free.
    /// </summary>
    internal static void* DeleteCompositeColorMatchTool(ccCompositeColorMatchTool* tool, uint flags)
    {
        ToolDtor(tool);
        if ((flags & 1u) != 0u)
        {
            delete(tool, 32ul);
        }
        return tool;
    }

    /// <summary>
    /// Carries the primary and the nested exception together, so a teardown failure after a failed
    /// load does not hide the first cause.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// InitializeUninitializer attaches DomainUnload through this method.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// The comparison is unsigned, so only recorded reasons of 2 or more return true, and 0 and 1
    /// return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1u;
    }

    /// <summary>
    /// Ignores cookie and returns 0, the same int(void*) shape as UninitializeNative.
    /// </summary>
    [SecuritySafeCritical]
    internal static int DoNothing(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when aql() holds and akg is false, or when aqm() holds, akm is false and the native
    /// startup state is still uninitialized; UninitializeNative clears akg and akm, which can make
    /// this true again.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsNativeInitialization()
    {
        return (aql() && !akg) || (aqm() && !akm && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetInitializedState()
    {
        return ake;
    }

    /// <summary>
    /// Each Reset method returns one field to its starting value, 0, false or NotStarted, without
    /// any locking.
    /// </summary>
    internal static void ResetInitialized()
    {
        initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetPerProcessProgress()
    {
        perProcessProgress = b.Progress.NotStarted;
    }

    internal static void ResetVtablesProgress()
    {
        vtablesProgress = b.Progress.NotStarted;
    }

    internal static void ResetPerAppDomainProgress()
    {
        perAppDomainProgress = b.Progress.NotStarted;
    }

    internal static void ResetNativeProgress()
    {
        nativeProgress = b.Progress.NotStarted;
    }

    /// <summary>
    /// The error text is set before aqp runs, so if the failure reaches Initialize's catch,
    /// GetErrorMessage names this step.
    /// </summary>
    [SecuritySafeCritical]
    internal static void InitializeDefaultAppDomain(b.LanguageSupport* languageSupport)
    {
        SetErrorMessage((em*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        aqp();
    }

    /// <summary>
    /// Same pattern: the message names the unload-event step before DomainUnload is registered.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void InitializeUninitializer(b.LanguageSupport* languageSupport)
    {
        SetErrorMessage((em*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
    }

    [SecurityCritical]
    internal static void AppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// _exit_callback runs first and akg is cleared next. The _cexit work, with the startup-state
    /// reset and akj cleared, runs only while akj is set, so a second call skips it; akm is cleared
    /// last.
    /// </summary>
    [SecurityCritical]
    internal static int UninitializeNative(void* cookie)
    {
        _exit_callback();
        akg = false;
        if (akj)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            akj = false;
        }
        akm = false;
        return 0;
    }

    /// <summary>
    /// Interlocked.Exchange returns the previous value, 0 on the first call after initialization
    /// and 1 afterwards, so later calls do nothing. arg runs only when akh drops from 1 to 0.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static void DomainUnload(object source, EventArgs arguments)
    {
        if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            bool lastUnload = Interlocked.Decrement(ref akh) == 0;
            AppExitCallback();
            if (lastUnload)
            {
                arg();
            }
        }
    }

    /// <summary>
    /// Undoes Initialize's increment and runs the same exit steps as DomainUnload. A failure there
    /// is rethrown as a nested module-load exception that keeps innerException, and the bare catch
    /// covers throws not derived from Exception.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void Cleanup(b.LanguageSupport* languageSupport, Exception innerException)
    {
        try
        {
            bool lastUnload = Interlocked.Decrement(ref akh) == 0;
            AppExitCallback();
            if (lastUnload)
            {
                arg();
            }
        }
        catch (Exception nestedException)
        {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Allocates the error-message slot that SetErrorMessage and GetErrorMessage read, so it must
    /// run before either; DestroyLanguageSupport frees it.
    /// </summary>
    [SecurityCritical]
    internal static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* languageSupport)
    {
        AllocErrorMessage((em*)languageSupport);
        return languageSupport;
    }

    [SecurityCritical]
    internal static void DestroyLanguageSupport(b.LanguageSupport* languageSupport)
    {
        FreeErrorMessage((em*)languageSupport);
    }

    /// <summary>
    /// Under PrepareConstrainedRegions, an empty try with a finally puts the akh increment and
    /// counted = true in a finally block, which a thread abort does not interrupt. counted then
    /// tells the catch blocks whether Cleanup has an increment to undo before the failure is
    /// rethrown.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void Initialize(b.LanguageSupport* languageSupport)
    {
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetErrorMessage((em*)languageSupport, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref akh);
                counted = true;
            }
            // The remaining startup runs inside ard; a failure from it reaches the catches below
            // with akh already counted.
            ard(languageSupport);
        }
        catch (Exception ex)
        {
            if (counted)
            {
                Cleanup(languageSupport, ex);
            }
            // GetErrorMessage returns the text stored by the last SetErrorMessage, so the
            // exception names the most recent step that set one.
            ThrowModuleLoadException(GetErrorMessage((em*)languageSupport), ex);
        }
        catch
        {
            if (counted)
            {
                Cleanup(languageSupport, null);
            }
            ThrowModuleLoadException(GetErrorMessage((em*)languageSupport), null);
        }
    }

    /// <summary>
    /// Reads the handle from the first 8 bytes at message and returns its target as a string;
    /// AllocErrorMessage must have filled the slot first.
    /// </summary>
    [SecuritySafeCritical]
    internal static string GetErrorMessage(em* message)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)message);
        return (string)handle.Target;
    }

    /// <summary>
    /// Retargets the existing handle, so repeated calls allocate no new handles.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static em* SetErrorMessage(em* message, string text)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)message);
        handle.Target = text;
        return message;
    }

    /// <summary>
    /// After the free the slot holds 0, so a later GetErrorMessage or SetErrorMessage on it throws
    /// when converting 0 to a GCHandle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeErrorMessage(em* message)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)message);
        handle.Free();
        *(long*)message = 0L;
    }

    /// <summary>
    /// The new handle has no target, so GetErrorMessage returns null until SetErrorMessage supplies
    /// text.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static em* AllocErrorMessage(em* message)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(long*)message = handle.ToInt64();
        return message;
    }

    /// <summary>
    /// Returns the handle boxed as a ValueType, or null when lockHandle is null, so a caller must
    /// unbox it to GCHandle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(lockHandle));
        }
        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void SetLockObject(object value)
    {
        lockHandle = null;
        art(value);
    }

    /// <summary>
    /// True when aru() returns an object, which EnterLock and ExitLock both need.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LockExists()
    {
        return aru() != null;
    }

    /// <summary>
    /// The first reference creates a new lock object and resets the count, so the first call leaves
    /// lockRefCount at 1 and each later call adds 1.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void AddLockReference()
    {
        if (!LockExists())
        {
            SetLockObject(new object());
            lockRefCount = 0;
        }
        lockRefCount++;
    }

    /// <summary>
    /// Calls must match AddLockReference one for one; reaching exactly 0 runs arv.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void RemoveLockReference()
    {
        lockRefCount--;
        if (lockRefCount == 0)
        {
            arv();
        }
    }

    /// <summary>
    /// Monitor.Enter throws ArgumentNullException when aru() returns null; TryEnterLock avoids that
    /// by checking LockExists first.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        Monitor.Enter(aru());
    }

    /// <summary>
    /// Monitor.Exit throws SynchronizationLockException when the current thread does not hold the
    /// lock, so each call must follow an EnterLock on the same thread.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(aru());
    }

    /// <summary>
    /// Returns false without waiting when no lock object exists.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool entered = false;
        if (LockExists())
        {
            EnterLock();
            entered = true;
        }
        return entered;
    }

    /// <summary>
    /// Returns false, with no Monitor call, when no lock object exists.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (LockExists())
        {
            ExitLock();
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Adds a reference and reports whether a lock object now exists; both exit-list setups decide
    /// from this whether to allocate.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockReference();
        return LockExists();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        RemoveLockReference();
    }

    /// <summary>
    /// Only when the lock exists does it allocate 256 unmanaged bytes, store one encoded address in
    /// both aky and alc, set akz to 32 and return 1; otherwise it allocates nothing and returns 0.
    /// Memory from Marshal.AllocHGlobal is released only with Marshal.FreeHGlobal on the decoded
    /// address.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static int _initatexit_m()
    {
        int result = 0;
        if (InitializeLock())
        {
            IntPtr block = Marshal.AllocHGlobal(256);
            aky = (delegate*<void>*)EncodePointer(block.ToPointer());
            alc = aky;
            akz = 32ul;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the app-domain list fields, but it returns 1 whether or not the lock exists;
    /// without a lock the three fields keep their earlier values.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static int _initatexit_app_domain()
    {
        if (InitializeLock())
        {
            IntPtr block = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }

    /// <summary>
    /// Uses the module that defines b.ThisModule, so tokens resolved through it are read from that
    /// module's metadata.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a method token: after the casts to long and then int only the
    /// low 32 bits remain, and they are resolved in this module and turned into the method's entry
    /// address; a value that is not a method token there makes ResolveMethodHandle throw.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)(long)(void*)methodToken);
        IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}
