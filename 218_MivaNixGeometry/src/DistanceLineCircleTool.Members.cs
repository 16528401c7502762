/*
 * Wraps a native tool object whose state lives entirely on the native side. Each property and
 * method first checks that Handle is set, turns this wrapper into a native pointer with
 * Conversion.ToHandle, and calls the matching entry point in the nested InteropSupport class. It
 * then passes the returned InstanceData status to ThrowIfError and converts any out value back
 * with Conversion.GetObject or Conversion.GetString. Apart from the handle, nothing is cached in
 * managed code, so every read is a fresh native call. Equality and hashing use the native address,
 * and the nested event classes turn native callbacks into managed events.
 */
using System;
using System.Runtime.InteropServices;

namespace MivaNix.Geometry
{
    using Cognex.Rbbt.Interop;

    public sealed partial class DistanceLineCircleTool : Cognex.Rbbt.IObject
    {
        #region Member Properties

        /// <summary>
        ///  Determines the current record constants
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.CurrentRecordEnable">MivaNix.Geometry.DistanceLineCircleTool.CurrentRecordEnable</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Determines the current record constants")]
        public DistanceLineCircleCurrentRecordConstants CurrentRecordEnable
        {
            // Each get reads the setting from the native tool; the wrapper keeps no copy, so a
            // later read shows whatever the native object holds at that moment.
            get
            {
                // Every member of this class opens with this guard: with a null Handle there is no
                // native object to address, so ObjectDisposedException is thrown before any native
                // call is made.
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // The enum is filled straight from the native out parameter as its underlying
                // integer, so no conversion step follows the call.
                DistanceLineCircleCurrentRecordConstants __result;
                // ToHandle(this) yields the native instance pointer; the InstanceData status the
                // call returns is handed to ThrowIfError before __result is read and returned.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
            // The new value goes to native code unchanged; the wrapper does no range or flag check
            // of its own, so any validation of the value is left to the native side.
            set
            {
                // The setter has the same null-handle guard as the getter, so assigning to a tool
                // without a handle throws ObjectDisposedException instead of being ignored.
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // A setter has no out value, so the status passed to ThrowIfError is the only
                // result handled here.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        ///  Gets the distance
        /// </summary>
        /// <example>
        ///  Dump the computed distance from a DistanceLineCircleTool, tool, to the console.
        ///  <code language="C#">
        ///  Console.WriteLine("Distance: {0}", tool.Distance);
        ///  </code>
        /// </example>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Distance">MivaNix.Geometry.DistanceLineCircleTool.Distance</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Gets the distance")]
        public double Distance
        {
            // Read-only: there is no setter, and each get makes a new native call, so the value
            // reflects the native tool's state at the time of the read.
            get
            {
                // The guard runs on every read, so even a plain property read of Distance can
                // throw ObjectDisposedException.
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // A double is blittable, so it crosses the boundary as-is through the out
                // parameter.
                double __result;
                // The status is checked before __result is returned, so a failed native read never
                // hands back the unassigned default of 0.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_Distance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
        }

        /// <summary>
        ///  Determines the last run diagnostics record constants
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.LastRunRecordDiagEnable">MivaNix.Geometry.DistanceLineCircleTool.LastRunRecordDiagEnable</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Determines the last run diagnostics record constants")]
        public DistanceLineCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            // Same read path as CurrentRecordEnable, but the out value uses the
            // DistanceLineCircleLastRunRecordDiagConstants enum.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                DistanceLineCircleLastRunRecordDiagConstants __result;
                // The returned status is checked first; __result is returned only when
                // ThrowIfError does not throw.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
            // Writes the diagnostics setting to the native tool without caching it; the next get
            // reads it back from native code.
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        ///  Determines the last run record constants
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.LastRunRecordEnable">MivaNix.Geometry.DistanceLineCircleTool.LastRunRecordEnable</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Determines the last run record constants")]
        public DistanceLineCircleLastRunRecordConstants LastRunRecordEnable
        {
            // Same pattern as the other record settings, with the
            // DistanceLineCircleLastRunRecordConstants enum as the out type.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                DistanceLineCircleLastRunRecordConstants __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
            // The value goes to native code as its enum integer; the wrapper adds no validation.
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        ///  Gets or sets the input circle
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.InputCircle">MivaNix.Geometry.DistanceLineCircleTool.InputCircle</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Gets or sets the input circle")]
        public MivaNix.Circle InputCircle
        {
            // Native code returns the circle as an InstanceData rather than a pointer;
            // GetObject<MivaNix.Circle> turns that into the managed wrapper handed to the caller.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // InstanceData is the same type the native calls use for their status, here used
                // as the carrier of the returned object.
                Cognex.Rbbt.Interop.InstanceData __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_InputCircle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // The conversion runs only after the status check, so a failed read throws instead
                // of wrapping an empty result.
                return Conversion.GetObject<MivaNix.Circle>(__result);
            }
            // The circle is not copied field by field: its native pointer from ToHandle(value) is
            // what reaches the native tool, and what a null value turns into is decided by
            // ToHandle.
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // Two conversions happen in one call: this tool and the new circle are each turned
                // into native pointers with ToHandle.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_InputCircle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        ///  Gets the x of the input circle
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.CircleX">MivaNix.Geometry.DistanceLineCircleTool.CircleX</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Gets the x of the input circle")]
        public double CircleX
        {
            // Read-only double with no setter, so it can change only through the native tool; each
            // get is a fresh native call.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                double __result;
                // Same call shape as Distance: instance pointer in, double out, status checked
                // before the value is returned.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_CircleX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
        }

        /// <summary>
        ///  Gets the y of the input circle
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.CircleY">MivaNix.Geometry.DistanceLineCircleTool.CircleY</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Gets the y of the input circle")]
        public double CircleY
        {
            // Companion of CircleX with the same read-only, uncached native read.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                double __result;
                // The value is read separately from CircleX, so reading both takes two native
                // calls, and other code could change the native tool between them.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_CircleY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
        }

        /// <summary>
        ///  Gets or sets the input line
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Line">MivaNix.Geometry.DistanceLineCircleTool.Line</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Gets or sets the input line")]
        public MivaNix.Line Line
        {
            // Returns the line through the same InstanceData-to-wrapper path as InputCircle,
            // converted with GetObject<MivaNix.Line>.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.InstanceData __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_Line(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // The wrapper type requested here must match what native code returns for this
                // member; GetObject receives MivaNix.Line as its type argument.
                return Conversion.GetObject<MivaNix.Line>(__result);
            }
            // As with InputCircle, the line is passed as the native pointer from ToHandle(value),
            // not as a copy of its data.
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_Line(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        ///  Gets the x of a point along the input line
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.LineX">MivaNix.Geometry.DistanceLineCircleTool.LineX</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Gets the x of a point along the input line")]
        public double LineX
        {
            // Read-only double with no setter; the value comes from the native tool on each get.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                double __result;
                // Same instance-in, double-out native call as the other coordinate getters.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_LineX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
        }

        /// <summary>
        ///  Gets the y of a point along the input line
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.LineY">MivaNix.Geometry.DistanceLineCircleTool.LineY</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("Gets the y of a point along the input line")]
        public double LineY
        {
            // Companion of LineX; it is fetched by its own native call, so LineX and LineY are not
            // read together in one call.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                double __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_LineY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
        }

        /// <summary>
        ///  InputImage
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.InputImage">MivaNix.Geometry.DistanceLineCircleTool.InputImage</seealso>
        [System.ComponentModel.Browsable(false)]
        public override MivaNix.IImage InputImage
        {
            // Overrides the base member; Browsable(false) hides it from property grids, but it is
            // read and written through native calls like the other properties.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.InstanceData __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // The result is converted to the interface type MivaNix.IImage, so callers see
                // only the interface and not a concrete image class.
                return Conversion.GetObject<MivaNix.IImage>(__result);
            }
            // The image reaches native code as the pointer from ToHandle(value); this wrapper
            // holds no reference to it.
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        ///  FailOnInvalidDataBinding
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.FailOnInvalidDataBinding">MivaNix.Geometry.DistanceLineCircleTool.FailOnInvalidDataBinding</seealso>
        [MivaNix.Meta.Category("MivaNix Tools")]
        [MivaNix.Meta.Description("FailOnInvalidDataBinding")]
        public override bool FailOnInvalidDataBinding
        {
            // Overrides the base flag and keeps it only on the native side.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // The native declaration marshals this bool as one byte (UnmanagedType.I1), not as
                // the four-byte Win32 BOOL that is the default for bool in P/Invoke.
                bool __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // The setter's bool uses the same one-byte marshalling as the getter's out value,
                // so both directions agree on size.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        ///  Gets the tool's Inputs
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Inputs">MivaNix.Geometry.DistanceLineCircleTool.Inputs</seealso>
        [System.ComponentModel.Browsable(false)]
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            // Read-only: the collection can't be replaced from here, and each get wraps whatever
            // collection object native code returns.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.InstanceData __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // The result is converted to ToolPinTrackingCollection.
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(__result);
            }
        }

        /// <summary>
        ///  Gets or sets the tool's Name
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Name">MivaNix.Geometry.DistanceLineCircleTool.Name</seealso>
        [System.ComponentModel.Browsable(false)]
        public override string Name
        {
            // Name is held natively; the managed string is rebuilt from native memory on every
            // get.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // Native code hands the string back as a raw pointer (nint) rather than as a
                // marshalled string.
                nint __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // Conversion.GetString builds the managed string from that pointer after the
                // status check has passed.
                return Conversion.GetString(__result);
            }
            // The setter needs no out value; the new name is marshalled into native memory for the
            // duration of the call.
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                // The value goes out as a null-terminated UTF-8 string because Set_Name is
                // declared with UnmanagedType.LPUTF8Str.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        ///  Gets the tool's Outputs
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Outputs">MivaNix.Geometry.DistanceLineCircleTool.Outputs</seealso>
        [System.ComponentModel.Browsable(false)]
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            // Read-only counterpart of Inputs, converted through the same
            // GetObject<ToolPinTrackingCollection> path.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.InstanceData __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // Output pins are wrapped on each get rather than stored, like every other
                // object-valued property here.
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(__result);
            }
        }

        /// <summary>
        ///  Gets the tool's RunStatus
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.RunStatus">MivaNix.Geometry.DistanceLineCircleTool.RunStatus</seealso>
        [System.ComponentModel.Browsable(false)]
        public override MivaNix.IRunStatus RunStatus
        {
            // Read-only; the status object is created from the native result on each get and
            // returned through the MivaNix.IRunStatus interface.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.InstanceData __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // Returning the interface keeps the concrete status type out of this class.
                return Conversion.GetObject<MivaNix.IRunStatus>(__result);
            }
        }

        /// <summary>
        ///  Gets or sets the tool's Enabled
        /// </summary>
        /// <example>
        ///  Set and get the Enabled flag of a tool.
        ///  <code language="C#">
        ///  tool.Enabled = true;
        ///  if(tool.Enabled)
        ///	   Console.WriteLine("Tool is enabled");
        ///  </code>
        /// </example>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Enabled">MivaNix.Geometry.DistanceLineCircleTool.Enabled</seealso>
        [System.ComponentModel.Browsable(false)]
        public override bool Enabled
        {
            // Overrides the base flag; both get and set go to native code.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                bool __result;
                // One-byte bool marshalling, as with FailOnInvalidDataBinding.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
            // The flag is written straight to the native tool; nothing managed tracks it.
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        ///  Gets the tool's ID
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.ID">MivaNix.Geometry.DistanceLineCircleTool.ID</seealso>
        [System.ComponentModel.Browsable(false)]
        public override string ID
        {
            // Read-only string with no setter; the text is rebuilt from a native pointer on each
            // get.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                nint __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // GetString is the same pointer-to-string conversion used by Name and ToString.
                return Conversion.GetString(__result);
            }
        }

        /// <summary>
        ///  Gets or sets the tool's parent
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Parent">MivaNix.Geometry.DistanceLineCircleTool.Parent</seealso>
        [System.ComponentModel.Browsable(false)]
        [MivaNix.Meta.NonPersistent()]
        public override Cognex.Rbbt.IObject Parent
        {
            // NonPersistent marks Parent as excluded from persistence, and Browsable(false) hides
            // it from property grids; reads still go to native code.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                Cognex.Rbbt.Interop.InstanceData __result;
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                // The parent comes back as Cognex.Rbbt.IObject, the most general type this class
                // uses for native objects.
                return Conversion.GetObject<Cognex.Rbbt.IObject>(__result);
            }
            // The parent is set by passing its native pointer from ToHandle(value).
            set
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        ///  Gets the tool's ChangedEventSuspended
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.ChangedEventSuspended">MivaNix.Geometry.DistanceLineCircleTool.ChangedEventSuspended</seealso>
        [System.ComponentModel.Browsable(false)]
        [MivaNix.Meta.NonPersistent()]
        public override int ChangedEventSuspended
        {
            // Read-only and NonPersistent; an int is returned rather than a bool, read fresh from
            // the native tool on each get.
            get
            {
                if(Handle == null)
                    throw new System.ObjectDisposedException(nameof(Handle));
                int __result;
                // The int is blittable and filled straight through the out parameter.
                InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
                return __result;
            }
        }
        #endregion Member Properties

        #region Public Methods

        /// <summary>
        ///  Creates the current record
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.CreateCurrentRecord">MivaNix.Geometry.DistanceLineCircleTool.CreateCurrentRecord</seealso>
        public override MivaNix.Record CreateCurrentRecord()
        {
            // The method takes no parameters: the record is built on the native side, and only its
            // InstanceData comes back.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            Cognex.Rbbt.Interop.InstanceData __result;
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
            // GetObject<MivaNix.Record> wraps the native record once the status check has passed.
            return Conversion.GetObject<MivaNix.Record>(__result);
        }

        /// <summary>
        ///  Creates the last run record
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.CreateLastRunRecord">MivaNix.Geometry.DistanceLineCircleTool.CreateLastRunRecord</seealso>
        public override MivaNix.Record CreateLastRunRecord()
        {
            // Same shape as CreateCurrentRecord, calling the last-run entry point instead.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            Cognex.Rbbt.Interop.InstanceData __result;
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
            // The result is wrapped the same way as the current record, as a MivaNix.Record.
            return Conversion.GetObject<MivaNix.Record>(__result);
        }

        /// <summary>
        ///  Runs the tool
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Run">MivaNix.Geometry.DistanceLineCircleTool.Run</seealso>
        public override void Run()
        {
            // Run is an override on the base tool; the only managed-side work is the guard and the
            // status check, and any output is read back later through properties such as Distance.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            // The native call has no out value, so the status passed to ThrowIfError is the only
            // result handled.
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        ///  Creates a copy of the tool
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.CopyBase(MivaNix.ToolCopyModeConstants)">MivaNix.Geometry.DistanceLineCircleTool.CopyBase(MivaNix.ToolCopyModeConstants)</seealso>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            // The copy is made by native code; this wrapper does not copy any managed state.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            Cognex.Rbbt.Interop.InstanceData __result;
            // copyMode is passed to native code unchanged as its enum value, and the copy comes
            // back as InstanceData.
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out __result).ThrowIfError();
            // The copy is returned as MivaNix.ITool, so callers that need this concrete type must
            // cast.
            return Conversion.GetObject<MivaNix.ITool>(__result);
        }

        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.GetContainerAsILinkManager()">MivaNix.Geometry.DistanceLineCircleTool.GetContainerAsILinkManager()</seealso>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            // The container is returned through the ILinkManager interface after conversion from
            // the native result.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            Cognex.Rbbt.Interop.InstanceData __result;
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(__result);
        }

        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.CheckRunConditionsSelf()">MivaNix.Geometry.DistanceLineCircleTool.CheckRunConditionsSelf()</seealso>
        public override void CheckRunConditionsSelf()
        {
            // The call returns nothing, so the status handed to ThrowIfError is its only result
            // seen here.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.IsCheckRunConditionsDelegateToOwner()">MivaNix.Geometry.DistanceLineCircleTool.IsCheckRunConditionsDelegateToOwner()</seealso>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            // The bool result comes back through a one-byte out parameter.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            // __result is returned only after the status check.
            bool __result;
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
            return __result;
        }

        /// <summary>
        ///  Unsuspends the Changed event and raises the event
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.ResumeAndRaiseChangedEvent">MivaNix.Geometry.DistanceLineCircleTool.ResumeAndRaiseChangedEvent</seealso>
        public override void ResumeAndRaiseChangedEvent()
        {
            // Paired with SuspendChangedEvent; both are plain native calls whose state can be read
            // back through ChangedEventSuspended.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        ///  Suspends the event
        /// </summary>
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.SuspendChangedEvent">MivaNix.Geometry.DistanceLineCircleTool.SuspendChangedEvent</seealso>
        public override void SuspendChangedEvent()
        {
            // The suspension state is held in the native object; nothing in this wrapper tracks
            // it.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.GetTypeMeta()">MivaNix.Geometry.DistanceLineCircleTool.GetTypeMeta()</seealso>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            // The type metadata comes from the native object and is converted to
            // MivaNix.Meta.TypeMeta.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            Cognex.Rbbt.Interop.InstanceData __result;
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(__result);
        }

        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.ToString()">MivaNix.Geometry.DistanceLineCircleTool.ToString()</seealso>
        public override string ToString()
        {
            // Unlike object.ToString, this override throws ObjectDisposedException when Handle is
            // null, so string formatting or a debugger display of such a tool throws.
            if(Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            nint __result;
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result).ThrowIfError();
            // The text is decoded from the native pointer by the same GetString path used by Name
            // and ID.
            return Conversion.GetString(__result);
        }

        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.GetHashCode()">MivaNix.Geometry.DistanceLineCircleTool.GetHashCode()</seealso>
        public override int GetHashCode()
        {
            // GetHashCode has the same guard as every other member, so hashing a tool without a
            // handle throws.
            if (Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));
            // The hash depends only on the native address, so two wrappers around the same native
            // object hash alike, which Equals and == rely on.
            return Handle.Address.GetHashCode();
        }

        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Equals(object)">MivaNix.Geometry.DistanceLineCircleTool.Equals(object)</seealso>
        public override bool Equals(object obj)
        {
            // Equality holds only for another DistanceLineCircleTool wrapping the same native
            // address.
            if (!(obj is DistanceLineCircleTool other))
                return false;
            // other.GetHashCode() runs other's null-handle guard, so comparing with a tool whose
            // Handle is null throws ObjectDisposedException; the hash comparison rejects most
            // mismatches before the address comparison.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

#pragma warning disable CA2225
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Equality(DistanceLineCircleTool,DistanceLineCircleTool)">MivaNix.Geometry.DistanceLineCircleTool.Equality(DistanceLineCircleTool,DistanceLineCircleTool)</seealso>
        public static bool operator ==(DistanceLineCircleTool a, DistanceLineCircleTool b)
        {
            // If a is null the result is true only when b is also null, so null == null is true
            // and null == tool is false, and Equals is never called on a null reference.
            if (a is null)
                return b is null;
            // With a non-null, Equals handles b: a null b fails the type pattern and gives false;
            // otherwise the two native addresses decide.
            return a.Equals(b);
        }
#pragma warning restore CA2225

#pragma warning disable CA2225
        /// <seealso cref="MivaNix.Geometry.DistanceLineCircleTool.Inequality(DistanceLineCircleTool,DistanceLineCircleTool)">MivaNix.Geometry.DistanceLineCircleTool.Inequality(DistanceLineCircleTool,DistanceLineCircleTool)</seealso>
        public static bool operator !=(DistanceLineCircleTool a, DistanceLineCircleTool b)
        {
            // Defined as the negation of == so the two operators always agree, including for null
            // operands.
            return !(a == b);
        }
#pragma warning restore CA2225
        #endregion Public Methods

        #region Internal Members
        /// <summary>
        /// Adopts an existing native handle without calling native code; a null handle here makes
        /// every member throw ObjectDisposedException.
        /// </summary>
        internal DistanceLineCircleTool(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // The wrapper keeps this handle for its lifetime, since no other member of this class
            // assigns the field.
            _interopHandle = handle;
        }
        #endregion Internal Members

        #region InteropHandle
        /// <summary>
        /// Exposes the field as the base type's IInteropHandle; every guard reads it, and
        /// GetHashCode and Equals use its Address.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }
        #endregion InteropHandle

        #region Constructors
        /// <summary> Construct an instance with all properties and attributes set to default values.</summary>
        public DistanceLineCircleTool()
        {
            // Construct_ takes no instance: it creates the native object and returns it through
            // the out parameter.
            Cognex.Rbbt.Interop.InstanceData __result;
            // The status is checked first, so if ThrowIfError throws, the constructor exits before
            // the handle field is set.
            InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_Construct_(out __result).ThrowIfError();
            // The new InteropHandle wraps the InstanceData of the native object just created; from
            // here on, Handle is non-null for this wrapper.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(__result);
        }
        #endregion Constructors

        #region InteropSupport
        /// <summary>
        /// Groups the P/Invoke declarations with the event adapter classes. Every entry point is
        /// imported from MivaNix.Geometry.ffi.dll and returns an InstanceData status, with real
        /// results coming back through out parameters.
        /// </summary>
        private class InteropSupport
        {

            #region NativeMethods
            /// <summary>
            /// The only entry point that takes no instance and returns a new object; the public
            /// constructor calls it.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Getters share one signature: the instance pointer comes first, and the value comes
            /// back through an out parameter typed to match the property.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_CurrentRecordEnable(nint instance, out MivaNix.Geometry.DistanceLineCircleCurrentRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_Distance(nint instance, out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_LastRunRecordDiagEnable(nint instance, out MivaNix.Geometry.DistanceLineCircleLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_LastRunRecordEnable(nint instance, out MivaNix.Geometry.DistanceLineCircleLastRunRecordConstants _OutResult_);

            /// <summary>
            /// Object-valued getters return InstanceData through the out parameter rather than a
            /// raw pointer, so the wrapper can convert it with GetObject.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_InputCircle(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_CircleX(nint instance, out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_CircleY(nint instance, out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_Line(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_LineX(nint instance, out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_LineY(nint instance, out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_InputImage(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// MarshalAs(UnmanagedType.I1) fixes the bool at one byte for this out value.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_FailOnInvalidDataBinding(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_Inputs(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// String getters return a raw nint, which the property turns into a managed string
            /// with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_Name(nint instance, out nint _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_Outputs(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_RunStatus(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_Enabled(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_ID(nint instance, out nint _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_Parent(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Get_ChangedEventSuspended(nint instance, out int _OutResult_);

            /// <summary>
            /// Setters take the new value by value after the instance pointer and have no out
            /// parameter.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_CurrentRecordEnable(nint instance, MivaNix.Geometry.DistanceLineCircleCurrentRecordConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_LastRunRecordDiagEnable(nint instance, MivaNix.Geometry.DistanceLineCircleLastRunRecordDiagConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_LastRunRecordEnable(nint instance, MivaNix.Geometry.DistanceLineCircleLastRunRecordConstants newVal);

            /// <summary>
            /// Object-valued setters receive the other object's native pointer, produced by
            /// ToHandle on the managed side.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_InputCircle(nint instance, nint newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_Line(nint instance, nint newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_InputImage(nint instance, nint newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_FailOnInvalidDataBinding(nint instance, [MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str marshals the string as null-terminated UTF-8 for the duration of the call.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_Name(nint instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_Enabled(nint instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Set_Parent(nint instance, nint value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_CreateCurrentRecord_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_CreateLastRunRecord_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Run_(nint instance);

            /// <summary>
            /// CopyBase passes the copy mode as an enum between the instance pointer and the out
            /// result.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(nint instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_GetContainerAsILinkManager_const_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_CheckRunConditionsSelf_const_(nint instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_IsCheckRunConditionsDelegateToOwner_const_(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_ResumeAndRaiseChangedEvent_(nint instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_SuspendChangedEvent_(nint instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_GetTypeMeta_const_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_ToString_(nint instance, out nint _OutResult_);

            /// <summary>
            /// These getters take no instance argument, so their values are per type, not per tool;
            /// each returns a long through its out parameter.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfLine(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfInputCircle(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfCircleX(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfCircleY(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfLineX(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfLineY(out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_Member_Get_SfDistance(out long _OutResult_);

            /// <summary>
            /// Registers callback with the native object under subscriberId; releaseGCHandle is
            /// passed along as a raw pointer next to the callback.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_ChangedEvent_Subscribe(
                nint instance
                , long subscriberId
                , ChangedEvent.DistanceLineCircleToolChangedEventCallback callback
                , nint releaseGCHandle
                );

            /// <summary>
            /// Removal is keyed by instance and subscriberId alone; no callback is passed, so the
            /// id given here must match the one used when subscribing.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_ChangedEvent_Unsubscribe
                ( nint instance
                , long subscriberId
                );

            /// <summary>
            /// Same subscribe shape as the Changed event, with the Ran callback type.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_RanEvent_Subscribe(
                nint instance
                , long subscriberId
                , RanEvent.DistanceLineCircleToolRanEventCallback callback
                , nint releaseGCHandle
                );

            /// <summary>
            /// Removal by instance and subscriberId, matching RanEvent_Subscribe.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_RanEvent_Unsubscribe
                ( nint instance
                , long subscriberId
                );

            /// <summary>
            /// Same subscribe shape, with the Running callback type.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_RunningEvent_Subscribe(
                nint instance
                , long subscriberId
                , RunningEvent.DistanceLineCircleToolRunningEventCallback callback
                , nint releaseGCHandle
                );

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_RunningEvent_Unsubscribe
                ( nint instance
                , long subscriberId
                );

            /// <summary>
            /// Same subscribe shape; this callback also carries an argument object, like the
            /// Changed callback.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_NameChangingEvent_Subscribe(
                nint instance
                , long subscriberId
                , NameChangingEvent.DistanceLineCircleToolNameChangingEventCallback callback
                , nint releaseGCHandle
                );

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineCircleTool_NameChangingEvent_Unsubscribe
                ( nint instance
                , long subscriberId
                );
            #endregion NativeMethods

            #region ChangedEvent
            /// <summary>
            /// Adapts the native Changed callback into the managed event handler for
            /// MivaNix.ChangedEventArgs, converting both native arguments before raising.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is kept in a field, so the same instance is passed to every
                /// Subscribe call and stays reachable as long as this handler object does.
                /// </summary>
                private DistanceLineCircleToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    // The delegate is built once, in the constructor, rather than in each
                    // Subscribe call.
                    callback
                        = new DistanceLineCircleToolChangedEventCallback((InstanceData sender, InstanceData arg0) =>
                        {
                            // Converts the native sender to object and the native argument to
                            // ChangedEventArgs, then raises the managed event with both.
                            Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                        }
                        );
                }

                /// <summary>
                /// Override of the base handler's hook: forwards the event source, subscriber id
                /// and release pointer to the native subscribe call together with the stored
                /// callback.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_ChangedEvent_Subscribe
                        (eventSource
                        , subscriberId
                        , callback
                        , releaseGCHandleFP
                        ).ThrowIfError();
                }

                /// <summary>
                /// Forwards only the owner and subscriber id; the callback is not needed to
                /// unsubscribe.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_ChangedEvent_Unsubscribe
                        ( eventOwner
                        , subscriberId
                        ).ThrowIfError();
                }

                /// <summary>
                /// The native side calls back with both sender and argument as InstanceData; arg0
                /// carries an [Out] marshalling attribute.
                /// </summary>
                public delegate void DistanceLineCircleToolChangedEventCallback(InstanceData sender
                                               , [Out] InstanceData arg0
                                               );
            }
            #endregion ChangedEvent
            #region RanEvent
            /// <summary>
            /// Adapter for the Ran event: the native callback carries only a sender, so no argument
            /// object is converted.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// Held in a field for the same reason as the Changed callback: one delegate
                /// instance per handler object.
                /// </summary>
                private DistanceLineCircleToolRanEventCallback callback;

                public RanEvent()
                {
                    callback
                        = new DistanceLineCircleToolRanEventCallback((InstanceData sender) =>
                        {
                            // The native callback brings no argument, so System.EventArgs.Empty is
                            // raised in its place.
                            Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                        }
                        );
                }

                /// <summary>
                /// Passes the stored delegate to RanEvent_Subscribe with the source, id and release
                /// pointer.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_RanEvent_Subscribe
                        (eventSource
                        , subscriberId
                        , callback
                        , releaseGCHandleFP
                        ).ThrowIfError();
                }

                /// <summary>
                /// Unsubscribes by owner and subscriber id, as the Changed adapter does.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_RanEvent_Unsubscribe
                        ( eventOwner
                        , subscriberId
                        ).ThrowIfError();
                }

                public delegate void DistanceLineCircleToolRanEventCallback(InstanceData sender);
            }
            #endregion RanEvent
            #region RunningEvent
            /// <summary>
            /// Adapter for the Running event, built the same way as the Ran adapter.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private DistanceLineCircleToolRunningEventCallback callback;

                public RunningEvent()
                {
                    callback
                        = new DistanceLineCircleToolRunningEventCallback((InstanceData sender) =>
                        {
                            // As with Ran, only the sender is converted, and
                            // System.EventArgs.Empty stands for the missing argument.
                            Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                        }
                        );
                }

                /// <summary>
                /// Forwards to RunningEvent_Subscribe with the stored callback.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_RunningEvent_Subscribe
                        (eventSource
                        , subscriberId
                        , callback
                        , releaseGCHandleFP
                        ).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_RunningEvent_Unsubscribe
                        ( eventOwner
                        , subscriberId
                        ).ThrowIfError();
                }

                public delegate void DistanceLineCircleToolRunningEventCallback(InstanceData sender);
            }
            #endregion RunningEvent
            #region NameChangingEvent
            /// <summary>
            /// Adapter for NameChanging: the argument is converted to
            /// CancelChangingStringEventArgs, whose Cancel setting handlers can change.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
            {
                private DistanceLineCircleToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    // The callback is created once and reused for every subscription made through
                    // this handler object.
                    callback
                        = new DistanceLineCircleToolNameChangingEventCallback((InstanceData sender, InstanceData arg0) =>
                        {
                            // The argument passed to Raise is the converted wrapper, so a
                            // handler's change to it is made on that object.
                            Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
                        }
                        );
                }

                /// <summary>
                /// Forwards to NameChangingEvent_Subscribe with the stored callback and release
                /// pointer.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_NameChangingEvent_Subscribe
                        (eventSource
                        , subscriberId
                        , callback
                        , releaseGCHandleFP
                        ).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistanceLineCircleTool_NameChangingEvent_Unsubscribe
                        ( eventOwner
                        , subscriberId
                        ).ThrowIfError();
                }

                /// <summary>
                /// Same two-argument shape as the Changed callback, with [Out] on the argument.
                /// </summary>
                public delegate void DistanceLineCircleToolNameChangingEventCallback(InstanceData sender
                                               , [Out] InstanceData arg0
                                               );
            }
            #endregion NameChangingEvent
        }
        #endregion InteropSupport
    }
}
