/*
 * Exposes a native two-image add tool to managed code as a sealed wrapper in which each member
 * forwards to one entry point of a native library through platform invoke. Every member first
 * checks the stored interop handle and throws ObjectDisposedException when it is null. It then
 * passes the pointer from Conversion.ToHandle(this) to the native function and checks the returned
 * status with ThrowIfError. Only after that does it convert any out value with
 * Conversion.GetObject or Conversion.GetString. Events go through EventManager with a slot number
 * and a nested handler class, and equality follows the native address.
 */
using System;
namespace MivaNix.ImageProcessing
{
	/// <summary>
	/// The only per-instance state is the handle. Every property read or write makes its own native
	/// call, so two reads of one property are two separate round trips, and each returns whatever
	/// native code holds at that moment.
	/// </summary>
	public sealed class IPTwoImageAddTool : global::MivaNix.ImageProcessing.Implementation.IPTwoImageToolBase, global::Cognex.Rbbt.IObject
	{
		/// <summary>
		/// This field is assigned only by the two constructors. Every member treats null here as a
		/// disposed object and throws ObjectDisposedException named "Handle" before any native call
		/// is attempted.
		/// </summary>
		private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		/// <summary>
		/// Exposes the field through the IInteropHandle interface. The event accessors pass it to
		/// EventManager, and GetHashCode and Equals read its Address. It returns null rather than
		/// throwing when the field is null.
		/// </summary>
		public override global::Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

		/// <summary>
		/// Creates a fresh native tool. The native constructor writes its instance data into the
		/// out variable, the status is checked next, and only then is that data wrapped in a new
		/// InteropHandle. If the status check throws, the constructor throws and no wrapper exists.
		/// </summary>
		public IPTwoImageAddTool()
		{
			global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Construct_(out _OutResult_);
			_StatusCode_.ThrowIfError();
			_interopHandle = new global::Cognex.Rbbt.Interop.InteropHandle(_OutResult_);;
		}

		/// <summary>
		/// Wraps an existing native instance without calling the native constructor, and is visible
		/// only inside this assembly. The handle is stored unchecked, so passing null yields an
		/// instance on which every member, including ToString and GetHashCode, throws
		/// ObjectDisposedException.
		/// </summary>
		internal IPTwoImageAddTool(global::Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// The change event handles notification of properties change for a tool or any tool object contained within the tool.  This event is raised if any
		/// property in the tool is changed except the collection of contained tools for a <see cref = "ToolBlock">.
		/// 
		/// To subscribe to an event, use the style:
		/// myObject.Changed += new ChangedEventHandler(DoChanged);
		/// 
		/// Where, DoChanged is the name of the delegate function.
		/// </summary>
		public override event global::System.EventHandler<global::MivaNix.ChangedEventArgs> Changed
		{
			// The handle is checked before registration, so subscribing on an instance without a
			// handle throws instead of reaching EventManager. Slot 0 identifies Changed, and the
			// remove accessor below passes the same number. ChangedEvent is the nested handler
			// whose Subscribe override calls the native Changed entry point.
			add
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}

			// Unsubscribe takes only the event argument type, with no handler class, plus slot 0
			// as used in add. If the slot number is changed, change it in both accessors so they
			// keep referring to the same event.
			remove
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::MivaNix.ChangedEventArgs>(Handle, 0, value);
			}
		}

		/// <summary>
		/// The Ran event is raised after the run method has ended.
		/// Use this event to determine if a tool ran successfully while
		/// allowing any exception the tool may have generated
		/// to propogate by being wrapped in the RunException.
		/// 
		/// To subscribe to an event, use the style:
		/// myObject.Ran += new EventHandler(DoRan);
		/// 
		/// Where, DoRan is the name of the delegate function.
		/// </summary>
		public override event global::System.EventHandler<global::System.EventArgs> Ran
		{
			// Slot 1 belongs to Ran. RanEvent's native callback carries only a sender, so
			// subscribers receive EventArgs.Empty rather than data from native code.
			add
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
			}

			// Uses slot 1, matching the Ran add accessor above.
			remove
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(Handle, 1, value);
			}
		}

		/// <summary>
		/// The Running event occurs immediately before the run method
		/// is called.  After the run method has completed its Ran event
		/// is raised.  Use this function to register for notification
		/// that a tool is about to run.
		/// 
		/// To subscribe to an event, use the style:
		/// myObject.Running += new EventHandler(DoRunning);
		/// 
		/// Where, DoRunning is the name of the delegate function.
		/// </summary>
		public override event global::System.EventHandler<global::System.EventArgs> Running
		{
			// Slot 2 belongs to Running. Like Ran, its native callback has no argument, and
			// RunningEvent raises it with EventArgs.Empty.
			add
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
			}

			// Uses slot 2, matching the Running add accessor above.
			remove
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(Handle, 2, value);
			}
		}

		/// <summary>
		/// Raised for name changes with CancelChangingStringEventArgs, which NameChangingEvent
		/// builds from the argument instance data supplied by native code. Slot 3 is used by both
		/// accessors, and no other event here uses that number.
		/// </summary>
		public override event global::System.EventHandler<global::MivaNix.CancelChangingStringEventArgs> NameChanging
		{
			add
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::MivaNix.CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
			}

			// Uses slot 3, matching the NameChanging add accessor above.
			remove
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::MivaNix.CancelChangingStringEventArgs>(Handle, 3, value);
			}
		}

		/// <summary>
		/// Each of these three constants is a distinct power of two: 16384 = 2^14, 32768 = 2^15 and
		/// 65536 = 2^16. Each therefore occupies its own bit, and they can be combined with bitwise
		/// OR without overlap. For example, 16384 | 65536 = 81920, and 81920 &amp; 32768 = 0 shows
		/// that the middle flag is not set in that combination.
		/// </summary>
		public const long SfLastRunRecordEnable = 16384L;
		public const long SfLastRunRecordDiagEnable = 32768L;
		public const long SfCurrentRecordEnable = 65536L;
		/// <summary>
		/// The getter converts the native result to the parameter type with GetObject. The setter
		/// sends the handle pointer of the given object, obtained from Conversion.ToHandle. Both
		/// accessors throw ObjectDisposedException when this wrapper has no handle, whatever value
		/// is involved.
		/// </summary>
		public global::MivaNix.ImageProcessing.IPTwoImageAdd RunParams
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				// Conversion.ToHandle(this) gives the native pointer behind this wrapper, and
				// native code writes its result into _OutResult_. That result is converted only
				// after the status has passed ThrowIfError, so a failing call never reaches
				// GetObject. Every other getter in this class follows the same order.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RunParams(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ImageProcessing.IPTwoImageAdd>(_OutResult_);
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RunParams(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// Controls whether a record is created when the tool is run.
		/// When enabled, a record of the inputs of the tool will be
		/// created.  To create a copy of the record, use the
		/// <see cref = "CogRecord.Copy"> method.
		/// Raises a ChangedEvent if the value changes.
		/// </summary>
		public global::MivaNix.ImageProcessing.IPTwoImageAddCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::MivaNix.ImageProcessing.IPTwoImageAddCurrentRecordConstants _OutResult_;
				// The enum arrives directly through the out parameter with no conversion step. Its
				// InteropSupport declaration uses the enum type itself, so the native side must
				// use the same underlying size.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_CurrentRecordEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return _OutResult_;
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The enum is passed by value, so whatever integer the enum holds, named or not,
				// reaches native code unchanged.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_CurrentRecordEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// Controls whether a record is created when the tool is run.
		/// When enabled, a record with diagnostic information about the tool's run will be
		/// created and stored in the tool's <see cref = "ITool.LastRunRecord">.  To create a 
		/// post run copy of the record, use the
		/// <see cref = "CogRecord.Copy"> method.
		/// If LastRunRecordDiagEnable is set to other than on, all Record are removed from the
		/// ITool.LastRunRecord's subrecords collection.
		/// Raises a ChangedEvent if the value changes.
		/// </summary>
		public global::MivaNix.ImageProcessing.IPTwoImageAddLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::MivaNix.ImageProcessing.IPTwoImageAddLastRunRecordDiagConstants _OutResult_;
				// This property uses the same get pattern as CurrentRecordEnable. Each of the
				// three record properties has its own enum type, so a value of one type cannot be
				// assigned to another property without an explicit cast.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_LastRunRecordDiagEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return _OutResult_;
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The enum value is forwarded to native code unchanged. The subrecord removal
				// described in the summary happens on the native side, not in this wrapper.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_LastRunRecordDiagEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// Controls whether a record is created when the tool is run.
		/// When enabled, a record with information about the tool's input and results on the last run will be
		/// created and stored in the tool's <see cref = "ITool.LastRunRecord">.  To create a 
		/// post run copy of the record, use the
		/// <see cref = "CogRecord.Copy"> method.
		/// Raises a ChangedEvent if the value changes.
		/// </summary>
		public global::MivaNix.ImageProcessing.IPTwoImageAddLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::MivaNix.ImageProcessing.IPTwoImageAddLastRunRecordConstants _OutResult_;
				// The returned enum comes straight from native code. This wrapper caches nothing,
				// so the result reflects the native value at the time of the call.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_LastRunRecordEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return _OutResult_;
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The setter forwards the value and then checks the status. The wrapper does no
				// range check of its own on the enum.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_LastRunRecordEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// The InputImageA is the first input image for this tool.
		/// InputImageA is an input and must be connected to the
		/// OutputImage of an input frame grabber, a tool that produces
		/// an image or a tool group that outputs an image.
		/// 
		/// The input image must not be null when running this tool.
		/// </summary>
		public override global::MivaNix.IImage InputImageA
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				// The image is fetched from native code on every read. A value assigned elsewhere,
				// including directly on the native side, is visible here without any refresh step.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_InputImageA(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// Only the image's native pointer, obtained with Conversion.ToHandle, crosses the
				// boundary. The managed IImage object itself is not kept by this wrapper.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_InputImageA(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// The InputImageB is the second input image for this tool.
		/// InputImageB is an input and must be connected to the
		/// OutputImage of an input frame grabber, a tool that produces
		/// an image or a tool group that outputs an image.
		/// </summary>
		public override global::MivaNix.IImage InputImageB
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				// The getter follows the same pattern as InputImageA, but calls the separate
				// native getter for the second image.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_InputImageB(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The setter sends the second image's pointer through its own native entry point.
				// Swapping A and B means setting both properties, since each has its own call.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_InputImageB(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// The OutputImage is the resultant image from running the tool.
		/// </summary>
		public override global::MivaNix.IImage OutputImage
		{
			// This is a getter only. Native code is the sole source of the output image, so
			// callers cannot assign it through this wrapper.
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_OutputImage(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
			}
		}

		/// <summary>
		/// Specifies the region in the input image to look in for features.
		/// </summary>
		public override global::MivaNix.IRegion RegionA
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				// The region object is converted from native instance data with GetObject on each
				// read.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RegionA(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IRegion>(_OutResult_);
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The setter passes the region's native pointer, obtained from
				// Conversion.ToHandle, to the native setter.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RegionA(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// Specifies the region in the input images to look in for features.
		/// </summary>
		public override global::MivaNix.IRegion RegionB
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				// The getter mirrors RegionA but reads the region that belongs to the second
				// input.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RegionB(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IRegion>(_OutResult_);
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The setter mirrors RegionA's setter through the separate RegionB entry point.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RegionB(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// Controls whether an error is thrown when the tool is run and
		/// a required input value is not set to object that has its
		/// <see cref = "ICogDataBindingManager.DataBindingState"> property is not <see cref = "DataBindingStateConstants.AllConnectedAndValid">.
		/// </summary>
		public override bool FailOnInvalidDataBinding
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				bool _OutResult_;
				// The bool crosses the native boundary as a single byte, because both the get and
				// set declarations apply UnmanagedType.I1. It is not the four-byte default used
				// for bool in platform invoke. Both declarations must keep that attribute, or the
				// value would be read with the wrong size.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_FailOnInvalidDataBinding(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return _OutResult_;
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_FailOnInvalidDataBinding(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// This is a getter only, so callers cannot replace the input collection through this
		/// wrapper. The collection object is converted from native instance data on each access.
		/// </summary>
		public override global::MivaNix.Implementation.ToolPinTrackingCollection Inputs
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Inputs(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// The <see cref = "CogToolBase.Name"> property provides access to
		/// the name of the tool.
		/// </summary>
		public override string Name
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::System.IntPtr _OutResult_;
				// Native code returns a pointer to the text, and Conversion.GetString turns it
				// into a managed string.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Name(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The string is marshalled as UTF-8 because its declaration uses LPUTF8Str. A
				// non-ASCII character such as "é" therefore reaches native code as two bytes
				// rather than as one UTF-16 unit.
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Name(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// This is a getter only and is the output-side counterpart of Inputs. The collection comes
		/// from native code on each access.
		/// </summary>
		public override global::MivaNix.Implementation.ToolPinTrackingCollection Outputs
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Outputs(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// This is a getter only. The status object is converted from native instance data, so read
		/// it after Run to see the outcome of that run.
		/// </summary>
		public override global::MivaNix.IRunStatus RunStatus
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RunStatus(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IRunStatus>(_OutResult_);
			}
		}

		/// <summary>
		/// Like FailOnInvalidDataBinding, this bool is marshalled as one byte in both directions
		/// through UnmanagedType.I1.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				bool _OutResult_;
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Enabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return _OutResult_;
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Enabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// This is read-only. The identifier text comes from native code through
		/// Conversion.GetString, and this class has no native setter for it.
		/// </summary>
		public override string ID
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::System.IntPtr _OutResult_;
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_ID(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
			}
		}

		/// <summary>
		/// The parent is typed as the general IObject interface, so the getter returns whatever
		/// type GetObject produces for the native parent. The setter passes the parent's native
		/// pointer.
		/// </summary>
		public override global::Cognex.Rbbt.IObject Parent
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::Cognex.Rbbt.IObject>(_OutResult_);
			}

			set
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_StatusCode_.ThrowIfError();
			}
		}

		/// <summary>
		/// This is read-only and returns the int that native code reports. It can be read around
		/// SuspendChangedEvent and ResumeAndRaiseChangedEvent calls.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				int _OutResult_;
				var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_StatusCode_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Creates a record containing diagnostic information about the input to the
		/// tool. This record is not added to the tool's LastRunRecord.
		/// </summary>
		public override global::MivaNix.Record CreateCurrentRecord()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// This wrapper does not read CurrentRecordEnable before the call. It forwards straight
			// to the native entry point and converts the returned instance data to a Record.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_CreateCurrentRecord_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_StatusCode_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Record>(_OutResult_);
		}

		/// <summary>
		/// Creates a record containing diagnostic information about the last run of
		/// the tool.
		/// </summary>
		public override global::MivaNix.Record CreateLastRunRecord()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// The call goes straight to native code, and the Record is converted from the returned
			// instance data after the status check.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_CreateLastRunRecord_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_StatusCode_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Record>(_OutResult_);
		}

		/// <summary>
		/// This call returns only after the native call returns, and its sole direct result is the
		/// status passed to ThrowIfError. Results such as OutputImage and RunStatus are read
		/// afterwards through their own getters.
		/// </summary>
		public override void Run()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_Run_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_StatusCode_.ThrowIfError();
		}

		public override global::MivaNix.ITool CopyBase(global::MivaNix.ToolCopyModeConstants copyMode)
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// The copyMode enum is passed through unchanged. The returned tool is converted to
			// ITool from native instance data, so its concrete type is whatever GetObject yields
			// for that data.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
			_StatusCode_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ITool>(_OutResult_);
		}

		public override global::MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// No argument besides the handle is sent. The result is converted to ILinkManager from
			// the native instance data.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_GetContainerAsILinkManager_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_StatusCode_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ILinkManager>(_OutResult_);
		}

		public override void CheckRunConditionsSelf()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			// This call has no out value. The status handed to ThrowIfError is the only outcome
			// this wrapper observes.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_CheckRunConditionsSelf_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_StatusCode_.ThrowIfError();
		}

		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			bool _OutResult_;
			// The bool result is marshalled as one byte, as declared with UnmanagedType.I1 in
			// InteropSupport.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_IsCheckRunConditionsDelegateToOwner_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_StatusCode_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Enables the raising of <see cref = "Changed"> events.  If more than one event was blocked from being raised
		/// by <see cref = "SuspendChangedEvent"> only one event is raised when the events are resumed.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			// The wrapper keeps no suspend state of its own. This method and SuspendChangedEvent
			// only forward to native code.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_StatusCode_.ThrowIfError();
		}

		/// <summary>
		/// Suspends the raising of <see cref = "Changed"> events. This allows multiple changes to the object to occur without
		/// each change causing a <see cref = "Changed"> event to occur.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			// Nothing in this wrapper undoes a suspension if an exception occurs before the
			// matching resume call. Callers therefore need to pair this call with
			// ResumeAndRaiseChangedEvent, for instance in a try/finally block.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_StatusCode_.ThrowIfError();
		}

		public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// The type metadata comes from the native instance, not from reflection over this
			// managed class.
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_StatusCode_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_OutResult_);
		}

		/// <summary>
		/// This replaces object.ToString with text from native code. Unlike the default, it throws
		/// ObjectDisposedException when there is no handle, which also affects string interpolation
		/// and debugger displays of such an instance.
		/// </summary>
		public override string ToString()
		{
			if (_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			global::System.IntPtr _OutResult_;
			var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_StatusCode_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// The hash is taken from the native address, not the managed reference. Two wrappers
		/// around the same native object therefore share a hash code and act as one key in
		/// dictionaries and sets.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Null is never equal. Any other object is compared by type and native address.
		/// </summary>
		public override bool Equals(object obj)
		{
			// A null or differently typed obj fails the pattern test, and the method returns
			// false. Otherwise the two hash codes are compared first as a cheap filter, and then
			// the addresses. Because GetHashCode throws when a handle is missing, comparing with
			// an instance that has no handle, or from one, throws instead of returning false.
			if (!(obj is IPTwoImageAddTool other))
			{
				return false;
			}
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Casting to object makes the null tests use reference comparison instead of recursing
		/// into this operator. If both are null the result is true, and if only a is null it is
		/// false. Otherwise Equals decides, and it returns false when b is null.
		/// </summary>
		public static bool operator ==(IPTwoImageAddTool a, IPTwoImageAddTool b)
		{
			if ((object)a == null)
			{
				return (object)b == null;
			}
			return a.Equals(b);
		}

		/// <summary>
		/// This is defined as the negation of == so the two operators can never disagree.
		/// </summary>
		public static bool operator !=(IPTwoImageAddTool a, IPTwoImageAddTool b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Holds the platform-invoke declarations and the event handler types. Each entry point
		/// returns its status as InstanceData for callers to pass to ThrowIfError, and delivers
		/// results through out parameters. Each EntryPoint string is the exported symbol that is
		/// looked up, so it must match the native export exactly.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// The constructor entry point takes no instance pointer, only the out slot for the new
			/// instance data.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Construct_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Construct_(out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RunParams")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RunParams(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_CurrentRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_CurrentRecordEnable(global::System.IntPtr instance, out global::MivaNix.ImageProcessing.IPTwoImageAddCurrentRecordConstants _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_LastRunRecordDiagEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_LastRunRecordDiagEnable(global::System.IntPtr instance, out global::MivaNix.ImageProcessing.IPTwoImageAddLastRunRecordDiagConstants _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_LastRunRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_LastRunRecordEnable(global::System.IntPtr instance, out global::MivaNix.ImageProcessing.IPTwoImageAddLastRunRecordConstants _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_InputImageA")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_InputImageA(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_InputImageB")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_InputImageB(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_OutputImage")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_OutputImage(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RegionA")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RegionA(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RegionB")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RegionB(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			/// <summary>
			/// The [MarshalAs(I1)] on this out bool must match the one on the setter below, so that
			/// reads and writes use the same one-byte size.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_FailOnInvalidDataBinding")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_FailOnInvalidDataBinding(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Inputs")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Inputs(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Name")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Name(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Outputs")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Outputs(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RunStatus")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_RunStatus(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Enabled")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Enabled(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_ID")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_ID(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Parent")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_Parent(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Get_ChangedEventSuspended")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Get_ChangedEventSuspended(global::System.IntPtr instance, out int _OutResult_);
			/// <summary>
			/// Setters take the instance pointer plus the new value. Object values are reduced to
			/// their native pointer by the callers before this call.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RunParams")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RunParams(global::System.IntPtr instance, global::System.IntPtr newVal);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_CurrentRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_CurrentRecordEnable(global::System.IntPtr instance, global::MivaNix.ImageProcessing.IPTwoImageAddCurrentRecordConstants newVal);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_LastRunRecordDiagEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_LastRunRecordDiagEnable(global::System.IntPtr instance, global::MivaNix.ImageProcessing.IPTwoImageAddLastRunRecordDiagConstants newVal);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_LastRunRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_LastRunRecordEnable(global::System.IntPtr instance, global::MivaNix.ImageProcessing.IPTwoImageAddLastRunRecordConstants newVal);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_InputImageA")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_InputImageA(global::System.IntPtr instance, global::System.IntPtr newVal);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_InputImageB")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_InputImageB(global::System.IntPtr instance, global::System.IntPtr newVal);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RegionA")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RegionA(global::System.IntPtr instance, global::System.IntPtr newVal);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RegionB")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_RegionB(global::System.IntPtr instance, global::System.IntPtr newVal);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_FailOnInvalidDataBinding")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_FailOnInvalidDataBinding(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
			/// <summary>
			/// The LPUTF8Str marshalling here is the reason names travel as UTF-8 rather than as
			/// UTF-16.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Name")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Name(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string value);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Enabled")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Enabled(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]bool value);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Parent")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Set_Parent(global::System.IntPtr instance, global::System.IntPtr value);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_CreateCurrentRecord_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_CreateCurrentRecord_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_CreateLastRunRecord_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_CreateLastRunRecord_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Run_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Run_(global::System.IntPtr instance);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(global::System.IntPtr instance, global::MivaNix.ToolCopyModeConstants copyMode, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_GetContainerAsILinkManager_const_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_GetContainerAsILinkManager_const_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_CheckRunConditionsSelf_const_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_CheckRunConditionsSelf_const_(global::System.IntPtr instance);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_IsCheckRunConditionsDelegateToOwner_const_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_IsCheckRunConditionsDelegateToOwner_const_(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_ResumeAndRaiseChangedEvent_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_ResumeAndRaiseChangedEvent_(global::System.IntPtr instance);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_SuspendChangedEvent_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_SuspendChangedEvent_(global::System.IntPtr instance);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_GetTypeMeta_const_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_GetTypeMeta_const_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_ToString_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_ToString_(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);
			/// <summary>
			/// These getters are static: no instance pointer is passed, only an out long.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Member_Get_SfLastRunRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Member_Get_SfLastRunRecordDiagEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_Member_Get_SfCurrentRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);
			/// <summary>
			/// Subscription passes the event source pointer, a subscriber id, the callback
			/// marshalled as a function pointer, and the releaseGCHandle pointer. The matching
			/// Unsubscribe takes only the source and id, so the id is what links the two calls.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_ChangedEvent_Subscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_ChangedEvent_Subscribe(global::System.IntPtr instance, long subscriberId, IPTwoImageAddToolChangedEventCallback callback, global::System.IntPtr releaseGCHandle);
			/// <summary>
			/// This is the signature native code calls for Changed: both sender and argument arrive
			/// as InstanceData, with the argument marked Out.
			/// </summary>
			public delegate void IPTwoImageAddToolChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out]global::Cognex.Rbbt.Interop.InstanceData arg0);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_ChangedEvent_Unsubscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_ChangedEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_RanEvent_Subscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_RanEvent_Subscribe(global::System.IntPtr instance, long subscriberId, IPTwoImageAddToolRanEventCallback callback, global::System.IntPtr releaseGCHandle);
			/// <summary>
			/// The Ran callback carries only the sender, which is why RanEvent raises with
			/// EventArgs.Empty.
			/// </summary>
			public delegate void IPTwoImageAddToolRanEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_RanEvent_Unsubscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_RanEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_RunningEvent_Subscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_RunningEvent_Subscribe(global::System.IntPtr instance, long subscriberId, IPTwoImageAddToolRunningEventCallback callback, global::System.IntPtr releaseGCHandle);
			public delegate void IPTwoImageAddToolRunningEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_RunningEvent_Unsubscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_RunningEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_NameChangingEvent_Subscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_NameChangingEvent_Subscribe(global::System.IntPtr instance, long subscriberId, IPTwoImageAddToolNameChangingEventCallback callback, global::System.IntPtr releaseGCHandle);
			/// <summary>
			/// The NameChanging callback has the same shape as the Changed one: a sender and an
			/// Out-marked argument, both as InstanceData.
			/// </summary>
			public delegate void IPTwoImageAddToolNameChangingEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out]global::Cognex.Rbbt.Interop.InstanceData arg0);
			[global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageAddTool_NameChangingEvent_Unsubscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageAddTool_NameChangingEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);

			/// <summary>
			/// Bridges native Changed callbacks to the managed base handler. It converts the sender
			/// and argument with GetObject and hands both to Raise.
			/// </summary>
			public class ChangedEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::MivaNix.ChangedEventArgs>
			{
				/// <summary>
				/// The delegate is stored in a field so the same object is passed to native code
				/// and stays reachable for as long as this handler lives. A delegate collected by
				/// the garbage collector would leave native code holding a stale function pointer.
				/// </summary>
				private IPTwoImageAddToolChangedEventCallback callback;

				public ChangedEvent()
				{
					// The lambda is built once here, not on each subscription. Subscribe therefore
					// always passes this same delegate.
					callback = (sender, arg0) => Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ChangedEventArgs>(arg0));
				}

				protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
				{
					// This passes the stored callback, so native code calls back into this handler
					// instance.
					var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_StatusCode_.ThrowIfError();
				}

				protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
				{
					// Only the owner pointer and subscriber id are needed; the callback is not
					// passed again.
					var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					_StatusCode_.ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges native Ran callbacks to the managed Ran event. No argument data is received
			/// from native code.
			/// </summary>
			public class RanEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
			{
				private IPTwoImageAddToolRanEventCallback callback;

				public RanEvent()
				{
					// There is no native argument to convert, so only the sender goes through
					// GetObject.
					callback = (sender) => Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::System.EventArgs.Empty);
				}

				protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
				{
					var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_StatusCode_.ThrowIfError();
				}

				protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
				{
					var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
					_StatusCode_.ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges native Running callbacks to the managed Running event, with the same shape
			/// as RanEvent.
			/// </summary>
			public class RunningEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
			{
				private IPTwoImageAddToolRunningEventCallback callback;

				public RunningEvent()
				{
					// As with Ran, only the sender is converted, and subscribers receive
					// EventArgs.Empty.
					callback = (sender) => Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::System.EventArgs.Empty);
				}

				protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
				{
					var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_StatusCode_.ThrowIfError();
				}

				protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
				{
					var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
					_StatusCode_.ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges native NameChanging callbacks to the managed event, carrying
			/// CancelChangingStringEventArgs.
			/// </summary>
			public class NameChangingEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::MivaNix.CancelChangingStringEventArgs>
			{
				private IPTwoImageAddToolNameChangingEventCallback callback;

				public NameChangingEvent()
				{
					// The lambda returns nothing. Anything a subscriber sets on the arguments can
					// reach native code only through the converted argument object, not through a
					// return value.
					callback = (sender, arg0) => Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.CancelChangingStringEventArgs>(arg0));
				}

				protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
				{
					// This passes the callback stored in the field, which keeps that delegate
					// reachable while subscribed through this handler.
					var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					_StatusCode_.ThrowIfError();
				}

				protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
				{
					// The subscriber id must be the same one used when subscribing, since it is
					// the only link to that registration.
					var _StatusCode_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageAddTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
					_StatusCode_.ThrowIfError();
				}
			}

		}
	}
}
