/*
 * Wraps a native graphic label tool instance in a managed class. Every member follows the same
 * path: check that a handle is held, call the matching InteropSupport import with
 * Conversion.ToHandle(this), and pass the status to ThrowIfError. It then returns the out value
 * directly or through Conversion.GetObject or Conversion.GetString. The public constructor creates
 * a new native instance, while the internal one adopts an existing handle. Events go through
 * EventManager, keyed by Handle and a fixed index per event. Hashing and equality follow the
 * native address, so wrappers around the same instance compare equal.
 */
namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    using System;
    using System.Text;

    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix;

    
/// <summary>Create Graphic Label Tool.</summary>
/// <remarks>Create multiple graphic label objects from user defined inputs.</remarks>
public sealed partial class CreateGraphicLabelTool : MivaNix.Geometry.Implementation.GeometryToolBase, Cognex.Rbbt.IObject
{
    /// <summary>
    /// This is the only state the wrapper holds. Every member checks it first and throws
    /// ObjectDisposedException("Handle") when it is null.
    /// </summary>
    private InteropHandle _interopHandle;

    /// <summary>
    /// Exposes the handle as the interface type. The event accessors, GetHashCode and Equals read
    /// Handle rather than the field.
    /// </summary>
    public override IInteropHandle Handle
    {
        get { return _interopHandle; }
    }

    #region Construct

/// <summary>Initializes a new instance of the <see cref="MivaNix.Geometry.CreateGraphicLabelTool" /> class.</summary>
public CreateGraphicLabelTool() : base()
{
    // The native call fills result and returns a status. The status is checked before result is
    // wrapped, so a failed construction throws out of the constructor and no wrapper around an
    // unchecked handle is produced.
    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Construct_(out var result);
    _instanceData.ThrowIfError();
    _interopHandle = new InteropHandle(result);
}

/// <summary>
/// Adopts an existing handle without calling Construct_. If handle is null, every member later
/// throws ObjectDisposedException.
/// </summary>
internal CreateGraphicLabelTool(InteropHandle handle)
{
    _interopHandle = handle;
}

#endregion Construct
#region Metadata / Events

/// <summary>
/// The add and remove accessors of each event pass the same index to EventManager, and no two
/// events share one: Changed 0, Ran 1, Running 2, NameChanging 3.
/// </summary>
public override event EventHandler<ChangedEventArgs> Changed
{
    add
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        // The second type argument names the InteropSupport handler whose Subscribe override
        // performs the native registration.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
    }
    remove
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        // Removal names only the argument type and index, not the handler class.
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
    }
}
/// <summary>
/// Ran uses index 1 and the RanEvent handler, whose arguments are always EventArgs.Empty.
/// </summary>
public override event EventHandler<EventArgs> Ran
{
    add
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
    }
    remove
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
    }
}
/// <summary>
/// Running uses index 2 with the RunningEvent handler.
/// </summary>
public override event EventHandler<EventArgs> Running
{
    add
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
    }
    remove
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
    }
}
/// <summary>
/// NameChanging uses index 3, and its handlers receive CancelChangingStringEventArgs.
/// </summary>
public override event EventHandler<CancelChangingStringEventArgs> NameChanging
{
    add
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
    }
    remove
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
    }
}
#endregion Metadata / Events
#region Constants

/// <summary>Input image current record enable.</summary>
	public const System.Int64 SfLastRunRecordEnable = 256L;
/// <summary>Input image last run record diag enable.</summary>
	public const System.Int64 SfLastRunRecordDiagEnable = 512L;
/// <summary>Input current record diag enable.</summary>
	public const System.Int64 SfCurrentRecordEnable = 1024L;
/// <summary>Source Selector for Input Graphic Label data which is defined in Input Graphic Label Edit box.</summary>
	public const System.Int64 SfInputGraphicLabel = 2048L;
/// <summary>Source Selector for Input Boolean value which is defined in Input Boolean value Edit box.</summary>
	public const System.Int64 SfInputBoolean = 4096L;
/// <summary>Source Selector for Input double value which is defined in Input Double value Edit box.</summary>
	public const System.Int64 SfInputDouble = 8192L;
/// <summary>Source Selector for Input integer value which is defined in Input Integer value Edit box.</summary>
	public const System.Int64 SfInputInteger = 16384L;
/// <summary>Source Selector for Input Tool result value which is defined in Input ToolResult Constant dropdown.</summary>
	public const System.Int64 SfInputToolResultConstant = 32768L;
/// <summary>Source selector for color while create the output graphic label.
	/// </summary>
	public const System.Int64 SfSourceSelector = 65536L;
/// <summary>GetOutputGraphicLabel runtime accessor.
	/// </summary>
	public const System.Int64 SfGetOutputGraphicLabel = 131072L;
/// <summary>Output color value.</summary>
	public const System.Int64 SfOutputColor = 262144L;
#endregion Constants
#region Methods

/// <summary>
/// The status is checked before the out InstanceData is converted to a managed GraphicLabel.
/// </summary>
public MivaNix.GraphicLabel GetOutputGraphicLabel()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_GetOutputGraphicLabel_const_(Conversion.ToHandle(this), out var result);
    _instanceData.ThrowIfError();
    return Conversion.GetObject<MivaNix.GraphicLabel>(result);
}
/// <summary>
/// Produces a record from native code and converts it to MivaNix.Record after the status check.
/// CreateLastRunRecord below follows the same steps with its own import.
/// </summary>
public override MivaNix.Record CreateCurrentRecord()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_CreateCurrentRecord_(Conversion.ToHandle(this), out var result);
    _instanceData.ThrowIfError();
    return Conversion.GetObject<MivaNix.Record>(result);
}
public override MivaNix.Record CreateLastRunRecord()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_CreateLastRunRecord_(Conversion.ToHandle(this), out var result);
    _instanceData.ThrowIfError();
    return Conversion.GetObject<MivaNix.Record>(result);
}
/// <summary>
/// Run returns nothing, so any native failure surfaces only as the exception from ThrowIfError.
/// </summary>
public override void Run()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
}
/// <summary>
/// copyMode is passed through unchanged, and the copy comes back as InstanceData converted to
/// ITool.
/// </summary>
public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out var result);
    _instanceData.ThrowIfError();
    return Conversion.GetObject<MivaNix.ITool>(result);
}
/// <summary>
/// The container comes back as InstanceData and is converted to ILinkManager after the status
/// check.
/// </summary>
public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out var result);
    _instanceData.ThrowIfError();
    return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(result);
}
/// <summary>
/// Makes a single native call whose status is the only outcome, so a failed check appears only as
/// an exception.
/// </summary>
public override void CheckRunConditionsSelf()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
}
/// <summary>
/// The one-byte bool from the import is returned as is.
/// </summary>
public override bool IsCheckRunConditionsDelegateToOwner()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out var result);
    _instanceData.ThrowIfError();
    return result;
}
/// <summary>
/// Resume and Suspend below each make one native call. The state they affect can be read through
/// ChangedEventSuspended.
/// </summary>
public override void ResumeAndRaiseChangedEvent()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
}
public override void SuspendChangedEvent()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
}
public override MivaNix.Meta.TypeMeta GetTypeMeta()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_GetTypeMeta_const_(Conversion.ToHandle(this), out var result);
    _instanceData.ThrowIfError();
    return Conversion.GetObject<MivaNix.Meta.TypeMeta>(result);
}
/// <summary>
/// ToString calls into native code and throws when no handle is held, so it cannot be used on a
/// wrapper without a handle, for example in logging.
/// </summary>
public override string ToString()
{
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

    var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_ToString_(Conversion.ToHandle(this), out var result);
    _instanceData.ThrowIfError();
    return Conversion.GetString(result);
}
public override int GetHashCode()
{
    // The cast to object forces a reference comparison, so any == operator on the handle type is
    // not used in this check.
    if((object)Handle == null) { throw new ObjectDisposedException("Handle"); }

    // The hash depends only on the native address, so wrappers around the same instance hash alike
    // and can serve as the same dictionary key.
    return Handle.Address.GetHashCode();
}
/// <summary>
/// Equality is decided by type and native address for wrappers of this kind. It is not decided
/// by reference identity. Null is never equal.
/// </summary>
public override bool Equals(object obj)
{
    if(obj == null) { return false; }

    if(!(obj is CreateGraphicLabelTool other)) { return false; }

    // Hash codes are compared first as a quick filter, then the addresses. For example, two
    // separate wrappers whose handles report the same Address compare equal even though they are
    // different managed objects.
    return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
}
public static bool operator ==(CreateGraphicLabelTool left, CreateGraphicLabelTool right)
{
    // When both sides are null the result is true, and when only left is null it is false.
    // Otherwise Equals decides, and it returns false when right is null.
    if((object)left == null) { return (object)right == null; }

    return left.Equals((object)right);
}
public static bool operator !=(CreateGraphicLabelTool left, CreateGraphicLabelTool right)
{
    // Defined as the negation of ==, so the two operators always agree.
    return !(left == right);
}
#endregion Methods
#region Properties

/// <summary>Input image current record enable.</summary>
public MivaNix.Geometry.CreateGraphicLabelCurrentRecordConstants CurrentRecordEnable
{
    // Enum-valued getters return the out value with no range check on this side, so whatever the
    // native side writes is passed through.
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    // The value is sent as is. Only the native status decides whether it is accepted.
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>Input image last run record diag enable.</summary>
public MivaNix.Geometry.CreateGraphicLabelLastRunRecordDiagConstants LastRunRecordDiagEnable
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>Input image current record enable.</summary>
public MivaNix.Geometry.CreateGraphicLabelLastRunRecordConstants LastRunRecordEnable
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>Output color value.</summary>
public MivaNix.Color32 OutputColor
{
    // Color32 is copied by value in both directions, so changing the returned struct does not
    // affect the tool until it is assigned back.
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_OutputColor(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_OutputColor(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>Input boolean type.</summary>
public bool InputBoolean
{
    // Bool, double and int properties return the marshaled out value directly, with no conversion
    // step.
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_InputBoolean(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_InputBoolean(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>Input double type.</summary>
public double InputDouble
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_InputDouble(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_InputDouble(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>Grahic Label data to be graphically edited.</summary>
public MivaNix.GraphicLabel InputGraphicLabel
{
    // The label is converted from the returned InstanceData with Conversion.GetObject.
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_InputGraphicLabel(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return Conversion.GetObject<MivaNix.GraphicLabel>(result);
    }
    // The setter sends the label's native handle from Conversion.ToHandle, not the managed object.
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_InputGraphicLabel(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
    }
}


/// <summary>Input integer type.</summary>
public int InputInteger
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_InputInteger(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_InputInteger(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>Input tool result constant.</summary>
public MivaNix.ToolResultConstants InputToolResultConstant
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_InputToolResultConstant(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_InputToolResultConstant(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>Source selector for color while create the output graphic label.</summary>
public MivaNix.Geometry.CreateGraphicLabelSourceSelectorConstants SourceSelector
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_SourceSelector(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_SourceSelector(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>
/// The getter returns the image as IImage, and the setter passes its handle from
/// Conversion.ToHandle.
/// </summary>
public override MivaNix.IImage InputImage
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_InputImage(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return Conversion.GetObject<MivaNix.IImage>(result);
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
    }
}


public override bool FailOnInvalidDataBinding
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>
/// Read-only. The collection is fetched from native code and converted on each access.
/// </summary>
public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_Inputs(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(result);
    }
}


/// <summary>
/// The getter converts the returned pointer with Conversion.GetString.
/// </summary>
public override string Name
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_Name(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return Conversion.GetString(result);
    }
    // The string is marshaled to UTF-8 for the call, and the native status decides whether the
    // rename takes effect.
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>
/// Outputs follows the same read-only path as Inputs.
/// </summary>
public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_Outputs(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(result);
    }
}


/// <summary>
/// RunStatus is fetched and converted to IRunStatus on every read.
/// </summary>
public override MivaNix.IRunStatus RunStatus
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_RunStatus(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return Conversion.GetObject<MivaNix.IRunStatus>(result);
    }
}


/// <summary>
/// Reads and writes go straight to the native flag through one-byte bool marshaling.
/// </summary>
public override bool Enabled
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_Enabled(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
    }
}


/// <summary>
/// ID has no setter, and its text comes from Conversion.GetString.
/// </summary>
public override string ID
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_ID(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return Conversion.GetString(result);
    }
}


/// <summary>
/// The getter converts the result to IObject, and the setter passes Conversion.ToHandle(value).
/// </summary>
public override Cognex.Rbbt.IObject Parent
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_Parent(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return Conversion.GetObject<Cognex.Rbbt.IObject>(result);
    }
    set
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
    }
}


/// <summary>
/// Reports the native suspension value as an integer. SuspendChangedEvent and
/// ResumeAndRaiseChangedEvent are the members that act on it.
/// </summary>
public override int ChangedEventSuspended
{
    get
    {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

        var _instanceData = InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var result);
        _instanceData.ThrowIfError();
        return result;
    }
}

#endregion Properties
}
}
