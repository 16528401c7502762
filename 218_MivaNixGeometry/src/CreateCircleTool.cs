/*
 * Wraps a native circle-creation tool in a managed class: each property, method and event forwards
 * to an imported native function declared in the private InteropSupport class, passing the native
 * pointer taken from the interop handle. Every native call returns an InstanceData status that is
 * checked with ThrowIfError before any out value is used, and object and string results are turned
 * back into managed values with the Conversion helpers. Events go through EventManager, which is
 * given a fixed numeric id per event and a nested handler class that holds the native callback
 * delegate and raises the managed event. Equality and hashing use the native address behind the
 * handle, so two wrappers over one native object compare equal. The properties, event accessors
 * and native-calling methods first throw ObjectDisposedException when the handle field is null.
 */
namespace MivaNix.Geometry
{

/// <summary>
/// Create circle tool based on user supplied <see cref="MivaNix.Circle" />. 
/// The tool just returns the user supplied geometry as an output.
/// </summary>
public sealed class CreateCircleTool
:
	MivaNix.Geometry.Implementation.GeometryToolBaseOutputStyle
	,Cognex.Rbbt.IObject
{
	/// <summary>
	/// Holds the native object this wrapper stands for; Handle exposes it and every native call
	/// passes it as Conversion.ToHandle(this). It is assigned only in the two constructors and
	/// nothing shown clears it, yet each accessor still tests it for null, so a wrapper built from
	/// a null handle fails on first use rather than when it is created.
	/// </summary>
	private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
	/// <summary>
	/// HasLastRunRecord Constant.
	/// </summary>
	public const long SfLastRunRecordEnable = 2048;

	/// <summary>
	/// HasLastRunDiagRecords Constant.
	/// </summary>
	public const long SfLastRunRecordDiagEnable = 4096;

	/// <summary>
	/// CurrentRecord Constant.
	/// </summary>
	public const long SfCurrentRecordEnable = 8192;

	/// <summary>
	/// Circle Constant.
	/// </summary>
	public const long SfCircle = 16384;

	/// <summary>
	/// GetOutputCircle Constant.
	/// </summary>
	public const long SfGetOutputCircle = 32768;
	/// <summary>
	/// Gets the handle of the interop object
	/// </summary>
	public override Cognex.Rbbt.Interop.IInteropHandle Handle
	{
		// Returns the field without the null check the other members make; Equals and GetHashCode
		// read this property and run their own null test on the result.
		get	{ return _interopHandle; }
	}

	/// <summary>
	/// Creates a new instance of the CreateCircleTool class.
	/// </summary>
	public CreateCircleTool()
	{
		// The native constructor reports success or failure in its return value and hands the new
		// instance back through the out parameter. ThrowIfError runs before the InteropHandle is
		// built, so on failure the constructor throws and the field is never assigned.
		Cognex.Rbbt.Interop.InstanceData _result_;
		Cognex.Rbbt.Interop.InstanceData _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Construct_(out _OutResult_);
		_result_.ThrowIfError(); _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
	}

	/// <summary>
	/// Wraps an existing native instance instead of creating one: no native call is made and the
	/// argument is stored without a null check, so a null passed here only surfaces later as
	/// ObjectDisposedException from whichever member is used first.
	/// </summary>
	internal CreateCircleTool(Cognex.Rbbt.Interop.InteropHandle handle)
	{
		_interopHandle = handle;
	}

	/// <summary>
	/// Each event is registered with EventManager under a fixed id (Changed 0, Ran 1, Running 2,
	/// NameChanging 3) together with the nested handler type that talks to native code. The remove
	/// accessor passes the same id, so the add and remove ids of each event must stay matched and
	/// different from the other events' ids.
	/// </summary>
	public override event System.EventHandler<ChangedEventArgs> Changed
	{
		add {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The second type argument names the InteropSupport handler class whose Subscribe
			// calls the native ChangedEvent_Subscribe import; removal needs only the args type and
			// the id 0.
			Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);

		}
		remove {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
		}
	}

	/// <summary>
	/// Ran carries no native argument, so its handler raises it with EventArgs.Empty; id 1 is
	/// shared by add and remove.
	/// </summary>
	public override event System.EventHandler<System.EventArgs> Ran
	{
		add {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);

		}
		remove {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
		}
	}

	/// <summary>
	/// Running uses the same shape as Ran with id 2 and its own native subscribe and unsubscribe
	/// imports, so listeners of one are never attached to the other.
	/// </summary>
	public override event System.EventHandler<System.EventArgs> Running
	{
		add {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);

		}
		remove {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
		}
	}

	/// <summary>
	/// NameChanging carries CancelChangingStringEventArgs converted from the native argument inside
	/// NameChangingEvent; id 3 ties add and remove together.
	/// </summary>
	public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
	{
		add {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);

		}
		remove {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
		}
	}



	/// <summary>
	/// Get and set go straight to native storage and nothing is cached in this wrapper, so each
	/// read is a native call and reflects changes made through any other wrapper of the same native
	/// object.
	/// </summary>
	public CreateCircleCurrentRecordConstants CurrentRecordEnable
	{
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			CreateCircleCurrentRecordConstants _OutResult_;
			// The enum comes back by value through the out parameter; ThrowIfError runs before the
			// return, so a failed read throws instead of returning whatever the out parameter was
			// left holding.
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Setters have no out value, so the returned status is checked inline with
			// ThrowIfError in one expression.
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Same forwarding pattern with its own enum type; the CreateLastRunRecord summary below states
	/// that method ignores this option and LastRunRecordEnable.
	/// </summary>
	public CreateCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
	{
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			CreateCircleLastRunRecordDiagConstants _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Independent of LastRunRecordDiagEnable: each has its own native getter and setter, so
	/// changing one does not touch the other in this wrapper.
	/// </summary>
	public CreateCircleLastRunRecordConstants LastRunRecordEnable
	{
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			CreateCircleLastRunRecordConstants _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// User supplied circle
	/// </summary>
	public MivaNix.Circle Circle
	{
		// The native getter returns the circle as InstanceData and Conversion.GetObject<Circle>
		// turns it into a managed Circle; this is the input the tool holds, while GetOutputCircle
		// reads the result side.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_Circle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Circle>(_OutResult_);
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The circle crosses as a raw pointer from Conversion.ToHandle(value); what a null
			// value becomes depends on ToHandle and on the native setter, which may report an
			// error through ThrowIfError.
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_Circle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}
	}

	/// <summary>
	/// Color of the graphic that indicates the output circle
	/// </summary>
	public override MivaNix.Color32 OutputColor
	{
		// Color32 is passed by value in both directions, so its managed layout has to match the
		// native struct for the value to arrive intact.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			MivaNix.Color32 _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_OutputColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_OutputColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Line Style of the graphic that indicates the output circle
	/// </summary>
	public override MivaNix.GraphicLineStyleConstants OutputLineStyle
	{
		// The line style enum crosses by value; an out-of-range enum value is not checked here and
		// reaches native code as given.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			MivaNix.GraphicLineStyleConstants _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_OutputLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_OutputLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Line width of the graphic that indicates the output circle
	/// </summary>
	public override System.Int32 OutputLineWidthInScreenPixels
	{
		// No range check is done in managed code: values such as 0 or -1 reach the native setter
		// unchanged, and any rejection shows up only as an exception from ThrowIfError.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			System.Int32 _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_OutputLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_OutputLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// An IImage object that represents the source of the image processing in this tool.
	/// </summary>
	public override IImage InputImage
	{
		// The image is returned as the IImage interface via GetObject<IImage>, so the concrete
		// image type is chosen by the conversion layer, not by this property.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// Passes the image's native pointer from Conversion.ToHandle(value); the tool keeps no
			// managed reference to the image object assigned here.
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}
	}

	/// <summary>
	/// When set to True, any failure in data binding makes the tool generate an exception.
	/// </summary>
	public override System.Boolean FailOnInvalidDataBinding
	{
		// The flag is marshaled as a one-byte bool in both directions, matching the I1 attributes
		// on the imports.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			System.Boolean _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// The names of the input tasks are dynamic and track the names of the data sources and
	/// pins they are connected to. You should use the ToolPin Name in order to refer to the
	/// connected input. The position of toolpin names in the inputs collection should be treated
	/// as unpredictable. The names are tracked and updated dynamically whenever the name of
	/// the data source or the toolpin changes
	/// </summary>
	public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
	{
		// No setter exists, so callers cannot replace the collection; each read is a fresh native
		// call converted with GetObject.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
		}
	
	}

	/// <summary>
	/// The name of the tool. This name is also reflected in the Tool Blocks panel in the user 
	/// interface. A user can change the name of a tool to make it more meaningful. The name
	/// of the tool can also be used to access the tool from within the Application Designer
	/// </summary>
	public override System.String Name
	{
		// The name comes back as a native string pointer that Conversion.GetString turns into a
		// managed string.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			System.IntPtr _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The import marshals this string as UTF-8, so names with non-ASCII characters reach
			// native code encoded that way.
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// The names of the output tasks are dynamic once the tool has been run and track the
	/// names of the data sources and
	/// pins they are connected to. You should use the ToolPin Name in order to refer to the
	/// connected output. The position of toolpin names in the outputs collection should be treated
	/// as unpredictable. The names are tracked and updated dynamically whenever the name of
	/// the data source or the toolpin changes
	/// </summary>
	public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
	{
		// Read-only like Inputs; each read asks native code again and converts the result with
		// GetObject.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
		}

	}

	/// <summary>
	/// The result of the tool run. Returns NULL if the tool has not been run.
	/// </summary>
	public override MivaNix.IRunStatus RunStatus
	{
		// The summary above allows a null before the first Run, so callers should null-check the
		// result before reading it.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
		}

	}

	/// <summary>
	/// Enables the tool
	/// </summary>
	public override System.Boolean Enabled
	{
		// Stored natively like the other flags, as a one-byte bool through the I1 marshaling on
		// both imports.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			System.Boolean _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}
	
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// The vision tool's id. This should be a unique id in the entire collection of tools
	/// </summary>
	public override System.String ID
	{
		// Read-only: there is no setter and no matching Set import, so the id can only be read,
		// converted from a native string pointer with GetString.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			System.IntPtr _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}

	}

	/// <summary>
	/// The parent ILinkManager for this tool
	/// </summary>
	public override Cognex.Rbbt.IObject Parent
	{
		// Typed as the general IObject interface, so the parent is converted with
		// GetObject<IObject> and callers cast it to a more specific type if they need one.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
		}
	
		// Setting passes the new parent's native pointer only; this wrapper stores no managed
		// reference to the parent.
		set {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_CreateCircleTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}
	}

	/// <summary>
	/// The number of times the changed event has been suspended. Useful
	/// in determining if changed events are currently suspended
	/// </summary>
	public override System.Int32 ChangedEventSuspended
	{
		// Read-only count; it changes only through SuspendChangedEvent and
		// ResumeAndRaiseChangedEvent below, and a value above 0 is how a caller can tell
		// suspension is in force.
		get {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _result_;
			System.Int32 _OutResult_;
			_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError(); return _OutResult_;
		}

	}

	/// <summary>
	/// Gets the output circle.
	/// </summary>
	/// <returns>Output circle</returns>
	public MivaNix.Circle GetOutputCircle()
	{
		// Reads the tool's result through its own native function and converts it with
		// GetObject<Circle>, the same conversion the Circle getter uses; it takes no arguments and
		// returns no status to the caller besides a possible exception.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		Cognex.Rbbt.Interop.InstanceData _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_GetOutputCircle_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
		_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Circle>(_OutResult_);
	}

	/// <summary>
	///  Creates a record for the current, possibly modified parameter state of the tool.
	///  The created record can be inspected from RecordTable in the user interface.
	/// </summary>
	/// <returns>An record or NULL if no record is available</returns>
	public override MivaNix.Record CreateCurrentRecord()
	{
		// The record, or the null the summary allows, is produced by GetObject from the returned
		// instance data; callers should test for null before using it.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		Cognex.Rbbt.Interop.InstanceData _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
		_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
	}

	/// <summary>
	///  Creates and downloads a record for the last run of the tool ignoring the 
	///  LastRunRecordEnable/LastRunRecordDiagEnable options and always creating a full record.
	/// </summary>
	/// <returns>An record or NULL if no record is available</returns>
	public override MivaNix.Record CreateLastRunRecord()
	{
		// Unlike CreateCurrentRecord, this reflects the last run, so calling it before any Run may
		// yield the null the summary mentions.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		Cognex.Rbbt.Interop.InstanceData _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
		_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
	}

	/// <summary>
	///  Runs the tool.
	/// </summary>
	public override void Run()
	{
		// Run returns nothing: success is seen as the absence of an exception, and results are
		// read afterwards through GetOutputCircle, RunStatus or CreateLastRunRecord. Listeners on
		// Running and Ran are reached through the native callbacks wired up in InteropSupport.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
		_result_.ThrowIfError();
	}

	/// <summary>
	/// Creates a copy of the primitive tool that does not have any
	/// dependency on the object that created the tool.
	/// </summary>
	/// <param name="copyMode">The type of validation that should be performed on the copy</param>
	/// <returns>Copy of the primitive tool</returns>
	public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
	{
		// The copy mode enum is passed by value between the instance pointer and the out result,
		// and the copy comes back typed as ITool, so callers cast it if they need CreateCircleTool
		// members.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		Cognex.Rbbt.Interop.InstanceData _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
		_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_OutResult_);
	}

	/// <summary>
	/// Get the container as a ILinkManager interface
	/// </summary>
	/// <returns>The container as an interface</returns>
	public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
	{
		// The container is returned through the ILinkManager interface via GetObject, so the
		// concrete container type stays hidden from callers.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		Cognex.Rbbt.Interop.InstanceData _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
		_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
	}

	/// <summary>
	/// Checks whether the tool can be run for this instance of the tool.
	/// </summary>
	public override void CheckRunConditionsSelf()
	{
		// The check has no return value: a failed condition can only be reported as an exception
		// from ThrowIfError, so a caller testing whether the tool can run must catch that
		// exception.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
		_result_.ThrowIfError();
	}

	/// <summary>
	/// Indicates whether the object will handle it's own inputs or whether we'll ask the owner
	/// </summary>
	/// <returns>True/False</returns>
	public override System.Boolean IsCheckRunConditionsDelegateToOwner()
	{
		// The answer arrives as a one-byte bool through the out parameter, and ThrowIfError runs
		// before it is returned.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		System.Boolean _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
		_result_.ThrowIfError(); return _OutResult_;
	}

	/// <summary>
	/// Decrement the changed event count and raise a changed event if the count is 0
	/// </summary>
	public override void ResumeAndRaiseChangedEvent()
	{
		// Pair each call with one earlier SuspendChangedEvent. If the count behaves as the summary
		// says, two suspends raise it to 2, the first resume brings it to 1 with no event, and the
		// second brings it to 0 and raises Changed once.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
		_result_.ThrowIfError();
	}

	/// <summary>
	/// Increment the changed event count
	/// </summary>
	public override void SuspendChangedEvent()
	{
		// The count lives in native code and this wrapper only forwards; ChangedEventSuspended
		// reads it back.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
		_result_.ThrowIfError();
	}

	/// <summary>
	/// Gets the meta typing information for this tool ( if available ).
	/// </summary>
	/// <returns>TypeMeta object</returns>
	public override MivaNix.Meta.TypeMeta GetTypeMeta()
	{
		// The metadata is converted with GetObject<TypeMeta>; the summary's "if available" wording
		// means callers should expect a possible null.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		Cognex.Rbbt.Interop.InstanceData _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
		_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
	}


	/// <summary>
	/// String representation of the tool
	/// </summary>
	/// <returns>this as a String</returns>
	public override System.String ToString()
	{
		// Unlike object.ToString, this throws ObjectDisposedException when the handle is null, and
		// each call is a native round trip converted from a string pointer with GetString.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		Cognex.Rbbt.Interop.InstanceData _result_;
		System.IntPtr _OutResult_;
		_result_ = InteropSupport.MivaNix_Geometry_CreateCircleTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
		_result_.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
	}

	/// <summary>
	/// Hashes the native address rather than the wrapper reference, so two wrappers over one native
	/// object share a hash code, which matches Equals comparing the same address. It throws when
	/// Handle is null, so a wrapper without a handle cannot be used as a dictionary key or stored
	/// in a hash set.
	/// </summary>
	public override System.Int32 GetHashCode()
	{
		if (Handle == null) throw new System.ObjectDisposedException("Handle");

		return Handle.Address.GetHashCode();
	}

	/// <summary>
	/// Equality is decided by comparing native addresses of two CreateCircleTool wrappers. A
	/// null argument or an object of another type is never equal.
	/// </summary>
	public override bool Equals(object obj)
	{
		// The null test comes first, so Equals(null) returns false even when this wrapper's own
		// handle is null.
		if (obj == null)
		{
			return false;
		}
		// Two CreateCircleTool wrappers are equal when both point at the same native address.
		CreateCircleTool other = obj as CreateCircleTool;
		// The as cast gives null for any object of another type, so those return false; only when
		// both sides are CreateCircleTool wrappers are their handles required.
		if (object.ReferenceEquals(other, null)) return false;
		// Throws rather than returning false when either handle is null, so comparing against a
		// wrapper that lacks a handle raises ObjectDisposedException.
		if (Handle == null || other.Handle == null) throw new System.ObjectDisposedException("Handle");
		// Example: two distinct wrapper objects built from handles with the same Address compare
		// equal, and by GetHashCode they also hash alike.
		return Handle.Address.Equals(other.Handle.Address);
	}

	/// <summary>
	/// Overloaded so == compares native addresses instead of references; the null cases are settled
	/// here before Equals is reached.
	/// </summary>
	public static bool operator ==(CreateCircleTool a, CreateCircleTool b)
	{
		// ReferenceEquals avoids recursing into this operator: null == null is true, null == tool
		// is false, and tool == null goes to Equals, which returns false at its first test.
		if (object.ReferenceEquals(a, null)) return object.ReferenceEquals(b, null);
		return a.Equals(b);
	}

	/// <summary>
	/// Kept as the negation of == so the two operators always agree, null operands included.
	/// </summary>
	public static bool operator !=(CreateCircleTool a, CreateCircleTool b)
	{
		// Example: for two wrappers over the same native address, == gives true and this gives
		// false.
		return !(a == b);
	}

	
	/// <summary>
	/// InteropSupport containing all p/invoke and setup logic.
	/// </summary>
	private class InteropSupport
	{
		/// <summary>
		/// Signatures of the native callbacks: Changed and NameChanging receive the sender and one
		/// argument as InstanceData, while Ran and Running receive only the sender, which is why
		/// their handlers raise with EventArgs.Empty.
		/// </summary>
		public delegate void CreateCircleToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
		public delegate void CreateCircleToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
		public delegate void CreateCircleToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
		public delegate void CreateCircleToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

		/// <summary>
		/// Every import returns InstanceData as a status that the callers check with ThrowIfError,
		/// and real results come back through out parameters. This one takes no instance pointer
		/// because it creates the instance.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Construct_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Construct_
			( out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		/// <summary>
		/// Enum results are marshaled by value, so each managed enum's underlying type must match
		/// the native type for the value to arrive intact.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_CurrentRecordEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_CurrentRecordEnable
			( System.IntPtr instance
			, out CreateCircleCurrentRecordConstants _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_LastRunRecordDiagEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_LastRunRecordDiagEnable
			( System.IntPtr instance
			, out CreateCircleLastRunRecordDiagConstants _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_LastRunRecordEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_LastRunRecordEnable
			( System.IntPtr instance
			, out CreateCircleLastRunRecordConstants _OutResult_
			);

		/// <summary>
		/// Object results come back as InstanceData and are turned into managed wrappers by
		/// Conversion.GetObject in the calling property.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_Circle")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_Circle
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		/// <summary>
		/// Color32 is returned by value through the out parameter, the same layout the matching
		/// setter import sends.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_OutputColor")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_OutputColor
			( System.IntPtr instance
			, out MivaNix.Color32 _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_OutputLineStyle")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_OutputLineStyle
			( System.IntPtr instance
			, out MivaNix.GraphicLineStyleConstants _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_OutputLineWidthInScreenPixels")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_OutputLineWidthInScreenPixels
			( System.IntPtr instance
			, out System.Int32 _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_InputImage")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_InputImage
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		/// <summary>
		/// Booleans cross as one byte (UnmanagedType.I1) rather than the default four-byte Win32
		/// BOOL, so the native side must use a one-byte bool.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_FailOnInvalidDataBinding")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_FailOnInvalidDataBinding
			( System.IntPtr instance
			, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_Inputs")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_Inputs
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		/// <summary>
		/// Strings come back as a raw IntPtr rather than a marshaled string, so the marshaler
		/// neither copies nor frees the native buffer; the getter converts it with
		/// Conversion.GetString.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_Name")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_Name
			( System.IntPtr instance
			, out System.IntPtr _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_Outputs")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_Outputs
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_RunStatus")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_RunStatus
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_Enabled")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_Enabled
			( System.IntPtr instance
			, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_ID")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_ID
			( System.IntPtr instance
			, out System.IntPtr _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_Parent")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_Parent
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Get_ChangedEventSuspended")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Get_ChangedEventSuspended
			( System.IntPtr instance
			, out System.Int32 _OutResult_
			);

		/// <summary>
		/// Setter imports take the instance pointer and the new value and return only a status;
		/// none of them returns the old value.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_CurrentRecordEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_CurrentRecordEnable
			( System.IntPtr instance
			, CreateCircleCurrentRecordConstants newVal
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_LastRunRecordDiagEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_LastRunRecordDiagEnable
			( System.IntPtr instance
			, CreateCircleLastRunRecordDiagConstants newVal
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_LastRunRecordEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_LastRunRecordEnable
			( System.IntPtr instance
			, CreateCircleLastRunRecordConstants newVal
			);

		/// <summary>
		/// Object-valued setters take the other object's native pointer, produced by
		/// Conversion.ToHandle in the property setter.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_Circle")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_Circle
			( System.IntPtr instance
			, System.IntPtr newVal
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_OutputColor")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_OutputColor
			( System.IntPtr instance
			, MivaNix.Color32 newVal
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_OutputLineStyle")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_OutputLineStyle
			( System.IntPtr instance
			, MivaNix.GraphicLineStyleConstants newVal
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_OutputLineWidthInScreenPixels")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_OutputLineWidthInScreenPixels
			( System.IntPtr instance
			, System.Int32 newVal
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_InputImage")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_InputImage
			( System.IntPtr instance
			, System.IntPtr newVal
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_FailOnInvalidDataBinding")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_FailOnInvalidDataBinding
			( System.IntPtr instance
			, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value
			);

		/// <summary>
		/// LPUTF8Str makes the marshaler build a null-terminated UTF-8 copy of the managed string
		/// that lives only for the duration of the call.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_Name")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_Name
			( System.IntPtr instance
			, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String value
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_Enabled")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_Enabled
			( System.IntPtr instance
			, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Set_Parent")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Set_Parent
			( System.IntPtr instance
			, System.IntPtr value
			);

		/// <summary>
		/// Returns the output circle as InstanceData, converted to a Circle by the caller with
		/// GetObject.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_GetOutputCircle_const_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_GetOutputCircle_const_
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_CreateCurrentRecord_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_CreateCurrentRecord_
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_CreateLastRunRecord_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_CreateLastRunRecord_
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		/// <summary>
		/// Takes only the instance pointer; any outcome of the run beyond the status has to be read
		/// with the other imports afterwards.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Run_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Run_
			( System.IntPtr instance
			);

		/// <summary>
		/// copyMode sits between the instance pointer and the out result, in the same order the
		/// CopyBase method passes them.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_
			( System.IntPtr instance
			, MivaNix.ToolCopyModeConstants copyMode
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_GetContainerAsILinkManager_const_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_GetContainerAsILinkManager_const_
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		/// <summary>
		/// Returns only a status, which is how CheckRunConditionsSelf reports a failed condition.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_CheckRunConditionsSelf_const_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_CheckRunConditionsSelf_const_
			( System.IntPtr instance
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_IsCheckRunConditionsDelegateToOwner_const_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_IsCheckRunConditionsDelegateToOwner_const_
			( System.IntPtr instance
			, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_ResumeAndRaiseChangedEvent_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_ResumeAndRaiseChangedEvent_
			( System.IntPtr instance
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_SuspendChangedEvent_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_SuspendChangedEvent_
			( System.IntPtr instance
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_GetTypeMeta_const_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_GetTypeMeta_const_
			( System.IntPtr instance
			, out Cognex.Rbbt.Interop.InstanceData _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_ToString_")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_ToString_
			( System.IntPtr instance
			, out System.IntPtr _OutResult_
			);

		/// <summary>
		/// These take no instance pointer and return an Int64 through the out parameter. The public
		/// constants at the top of the class are single bits, 2048 through 32768 (2^11 to 2^15), so
		/// no two overlap and they combine with bitwise OR, for example 2048 | 16384 = 18432.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Member_Get_SfLastRunRecordEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Member_Get_SfLastRunRecordEnable
			( out System.Int64 _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Member_Get_SfLastRunRecordDiagEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Member_Get_SfLastRunRecordDiagEnable
			( out System.Int64 _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Member_Get_SfCurrentRecordEnable")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Member_Get_SfCurrentRecordEnable
			( out System.Int64 _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Member_Get_SfCircle")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Member_Get_SfCircle
			( out System.Int64 _OutResult_
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_Member_Get_SfGetOutputCircle")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_Member_Get_SfGetOutputCircle
			( out System.Int64 _OutResult_
			);

		/// <summary>
		/// The callback delegate is marshaled to a native function pointer; the marshaler does not
		/// keep the delegate alive after this call returns, which is why each handler class below
		/// stores it in a field. releaseGCHandle is passed through unchanged from the handler's
		/// Subscribe.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_ChangedEvent_Subscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_ChangedEvent_Subscribe
			( System.IntPtr instance
			, System.Int64 subscriberId
			, CreateCircleToolChangedEventCallback callback
			, System.IntPtr releaseGCHandle
			);

		/// <summary>
		/// Unsubscribing takes only the subscriber id, so it must be the same id used when
		/// subscribing.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_ChangedEvent_Unsubscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_ChangedEvent_Unsubscribe
			( System.IntPtr instance
			, System.Int64 subscriberId
			);

		/// <summary>
		/// Ran callbacks carry only the sender, matching the one-parameter delegate type used here.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_RanEvent_Subscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_RanEvent_Subscribe
			( System.IntPtr instance
			, System.Int64 subscriberId
			, CreateCircleToolRanEventCallback callback
			, System.IntPtr releaseGCHandle
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_RanEvent_Unsubscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_RanEvent_Unsubscribe
			( System.IntPtr instance
			, System.Int64 subscriberId
			);

		/// <summary>
		/// Same shape as the Ran imports with its own entry points and delegate type, so Running
		/// subscriptions are kept apart from Ran ones.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_RunningEvent_Subscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_RunningEvent_Subscribe
			( System.IntPtr instance
			, System.Int64 subscriberId
			, CreateCircleToolRunningEventCallback callback
			, System.IntPtr releaseGCHandle
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_RunningEvent_Unsubscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_RunningEvent_Unsubscribe
			( System.IntPtr instance
			, System.Int64 subscriberId
			);

		/// <summary>
		/// NameChanging callbacks carry an argument, like Changed, and use their own delegate type.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_NameChangingEvent_Subscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_NameChangingEvent_Subscribe
			( System.IntPtr instance
			, System.Int64 subscriberId
			, CreateCircleToolNameChangingEventCallback callback
			, System.IntPtr releaseGCHandle
			);

		[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateCircleTool_NameChangingEvent_Unsubscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData
			MivaNix_Geometry_CreateCircleTool_NameChangingEvent_Unsubscribe
			( System.IntPtr instance
			, System.Int64 subscriberId
			);

		/// <summary>
		/// Adapts the native Changed callback to the InteropEventHandler base: the constructor
		/// builds the callback once, Subscribe hands it to native code, and Raise delivers the
		/// converted sender and args to managed listeners.
		/// </summary>
		public class ChangedEvent
		:
			Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
		{
			/// <summary>
			/// Storing the delegate in a field keeps it reachable as long as this handler object
			/// lives, so the function pointer handed to native code stays valid.
			/// </summary>
			private CreateCircleToolChangedEventCallback callback;

			public ChangedEvent()
			{
				// The native sender is converted to a plain object and arg0 to ChangedEventArgs
				// before Raise, so listeners never see InstanceData.
				callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));;
			}

			/// <summary>
			/// eventSource is the native instance pointer and subscriberId the id supplied by the
			/// caller; a failed native subscribe throws from here.
			/// </summary>
			protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
			{
				InteropSupport.MivaNix_Geometry_CreateCircleTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
			}

			/// <summary>
			/// Removes the native registration by id only; the stored callback field is left as it
			/// is.
			/// </summary>
			protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
			{
				InteropSupport.MivaNix_Geometry_CreateCircleTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
			}

		}

		/// <summary>
		/// Same adapter shape as ChangedEvent, for the argument-free Ran callback.
		/// </summary>
		public class RanEvent
		:
			Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
		{
			private CreateCircleToolRanEventCallback callback;

			public RanEvent()
			{
				// The native callback supplies no argument, so EventArgs.Empty is raised for every
				// Ran notification.
				callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty);;
			}

			/// <summary>
			/// Passes the field-held callback, so the function pointer stays valid for as long as
			/// this handler lives.
			/// </summary>
			protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
			{
				InteropSupport.MivaNix_Geometry_CreateCircleTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
			}

			protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
			{
				InteropSupport.MivaNix_Geometry_CreateCircleTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
			}

		}

		/// <summary>
		/// Same adapter as RanEvent but bound to the Running imports, so Running and Ran listeners
		/// are never mixed.
		/// </summary>
		public class RunningEvent
		:
			Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
		{
			private CreateCircleToolRunningEventCallback callback;

			public RunningEvent()
			{
				// As with Ran, only the sender is converted and EventArgs.Empty is raised.
				callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty);;
			}

			protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
			{
				InteropSupport.MivaNix_Geometry_CreateCircleTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
			}

			protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
			{
				InteropSupport.MivaNix_Geometry_CreateCircleTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
			}

		}

		/// <summary>
		/// Adapter for NameChanging, whose callback carries an argument converted to
		/// CancelChangingStringEventArgs.
		/// </summary>
		public class NameChangingEvent
		:
			Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
		{
			private CreateCircleToolNameChangingEventCallback callback;

			public NameChangingEvent()
			{
				// The sender becomes a plain object and arg0 a CancelChangingStringEventArgs
				// through GetObject before Raise is called.
				callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));;
			}

			protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
			{
				InteropSupport.MivaNix_Geometry_CreateCircleTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
			}

			/// <summary>
			/// Unsubscribes by id alone, mirroring the other handlers.
			/// </summary>
			protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
			{
				InteropSupport.MivaNix_Geometry_CreateCircleTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
			}

		}

	}

}

}
