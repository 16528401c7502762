/*
 * Abstract base for executable blocks that keeps named input and output pin collections, saved
 * layout, comment and condition data, and runs a derived sequence under a per-instance lock.
 * Execute builds a fresh BlockStatus, runs the input pin operations, then ExecuteSequence, then
 * the output pin operations, and records pin results, elapsed time and success or error. Pin
 * operations are saved as name-keyed dictionaries: FillPinOperations copies them out of the pins,
 * and CompleteInitialization puts them back onto pins after loading. Because CompleteLoading runs
 * before that reattachment, pins a derived class creates there still receive their saved
 * operations.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Cognex.Designer.Sequences {
	[Managed]
	public abstract class Block : ApplicationComponent, IBlock, ITaskPoint, IExportable, IInputOutputOperationSupport, IResetStatus {

		#region private members

		private readonly PinCollection _inputs = new PinCollection();
		/// <summary>
		/// Serializes Execute for this instance; derived classes reach it through Lock.
		/// </summary>
		private readonly object _lock = new object();
		private readonly ILogger _logger = LogManager.GetLogger(typeof(Block));
		private readonly PinCollection _outputs = new PinCollection();
		private readonly Stopwatch _stopWatch = new Stopwatch();
		private string _name;
		private double _offsetX;
		/// <summary>
		/// Null until the first Execute, then replaced by a new object on each run.
		/// </summary>
		protected BlockStatus _status;
		private string comment;
		private ExpressionData condition;
		private IControlRegion controlRegion;
		private double offsetY;
		private IApplicationComponent parent;
		private IProjectComponentContainer parentComponent;
		private int threadId;
		/// <summary>
		/// Saved map from pin name to operation; null until FillPinOperations runs or loading
		/// assigns it.
		/// </summary>
		private Dictionary<string, object> _outputOperations;
		private Dictionary<string, object> _inputOperations;
		#endregion

		#region events

		public event EventHandler OffsetXChanged;

		#endregion

		#region properties

		public IEnumerable<IBlock> Children => GetChildren();


		[Saved]
		public virtual string Comment {
			get => comment;
			set => comment = value;
		}

		[Saved]
		public ExpressionData Condition {
			get => condition;
			set => condition = value;
		}

		/// <summary>
		/// Evaluates Condition on every read; with no condition the block counts as enabled, and a
		/// condition value that Convert.ToBoolean cannot convert throws here.
		/// </summary>
		public bool Enabled {
			get {
				if(Condition is not null) {
					return Convert.ToBoolean(Condition.GetValue());
				}

				return true;
			}
		}

		/// <summary>
		/// The setter discards assignments, so the same collection object is used for the life of
		/// the block.
		/// </summary>
		public virtual PinCollection Inputs { get => _inputs; set { } }


		public IControlRegion Controller {
			get => controlRegion;
			set => controlRegion = value;
		}

		/// <summary>
		/// The handle's short name takes priority; _name is returned only while Handle is null.
		/// </summary>
		public string Name {
			get {
				if(Handle is not null) {
					return base.Handle.ShortName;
				}
				return _name;
			}
			set => _name = value;
		}

		[Saved]
		public double OffsetX {
			get => _offsetX;
			set {
				_offsetX = value;
				// Only OffsetX raises a change event; OffsetY changes silently.
				OffsetXChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		[Saved]
		public double OffsetY {
			get => offsetY;
			set => offsetY = value;
		}

		public virtual PinCollection Outputs { get => _outputs; set { } }


		public virtual IApplicationComponent Parent {
			get => parent;
			set => parent = value;
		}

		/// <summary>
		/// Backed by a separate field, so this interface parent and the public Parent can differ.
		/// </summary>
		IProjectComponentContainer IProjectComponent.Parent {
			get => parentComponent;
			set => parentComponent = value;
		}

		public BlockStatus Status => _status;

		public int ThreadID {
			get => threadId;
			set => threadId = value;
		}

		[Saved]
		public Dictionary<string, object> OutputOperations {
			get { return _outputOperations; }
			set { _outputOperations = value; }
		}

		[Saved]
		public Dictionary<string, object> InputOperations {
			get { return _inputOperations; }
			set { _inputOperations = value; }
		}

		#endregion

		#region ThreadLogic



		protected abstract void ExecuteSequence();


		/// <summary>
		/// Resets only the result and keeps timings, pin results and errors; does nothing before
		/// the first Execute.
		/// </summary>
		void IResetStatus.ResetStatus() {
			if(_status != null) {
				_status.Result = BlockResultStatus.Unknown;
			}
		}


		public void Execute() {
			string errorMessage = null;
			// Concurrent calls on the same block wait here, so runs never overlap.
			lock(_lock) {
				// Status returns this object from now on, even before its Result is set below.
				_status = new BlockStatus(this);


				try {
					// The measured time covers the input operations, the sequence and the output
					// operations.
					_stopWatch.Restart();
					Inputs.RunOperations();

					ExecuteSequence();

					Outputs.RunOperations();
				} catch(Exception exc) {
					errorMessage = $"Exception in Block '{Name}': ";

					if(exc is AggregateException aggregateException) {
						// Only the inner messages are appended, each followed by a newline; for
						// inners "A" and "B" in block X the text becomes "Exception in Block 'X':
						// A\nB\n".
						errorMessage = aggregateException.InnerExceptions.Aggregate(errorMessage, (current, inner) => current + $"{inner.Message}\n");
					} else {
						errorMessage += exc.Message;
					}
					if(Handle is not null) {
						errorMessage += $"\nConfiguration: {SystemLog.FormatUri(Handle.Name)}";
					}
					// The exception is logged and stored but not rethrown, so callers learn of the
					// failure only through Status.
					_logger.WarnException(errorMessage, exc);
					_status.Exception = exc;
				} finally {
					// Runs on success and on failure, so pin results show the values as they stood
					// when execution stopped.
					_status.InputPinResults = PinResultCollection.FromPins(Inputs.Values);
					_status.OutputPinResults = PinResultCollection.FromPins(Outputs.Values);

					_status.ProcessingTime = _stopWatch.Elapsed.TotalMilliseconds;

					// A caught exception always leaves a non-empty message because of the prefix,
					// so this test matches exactly the failing runs.
					if(!string.IsNullOrEmpty(errorMessage)) {
						_status.Result = BlockResultStatus.Error;
						_status.ErrorMessage = errorMessage;
					}
					else {
						_status.Result = BlockResultStatus.Success;
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// CompleteLoading must run first so any pins it creates exist before the saved operations
		/// are matched to pins by name.
		/// </summary>
		public void CompleteInitialization() {
			CompleteLoading();
			FillPinOperation();
		}

		public virtual bool CanExport() {
			return true;
		}

		public virtual ProjectContent Export(ExportContext context) {
			return ProjectContentFactories.ToContent(this, null, true);
		}

		/// <summary>
		/// Rebuilds both maps from scratch and omits pins that have no operation; Dictionary.Add
		/// throws if two pins in one collection share a name.
		/// </summary>
		public void FillPinOperations() {
			InputOperations = new Dictionary<string, object>();
			OutputOperations = new Dictionary<string, object>();
			foreach(Pin inputPin in Inputs.Values) {
				if(inputPin.Operation != null)
					InputOperations.Add(inputPin.Name, inputPin.Operation);
			}
			foreach(Pin outputPin in Outputs.Values) {
				if(outputPin.Operation != null)
					OutputOperations.Add(outputPin.Name, outputPin.Operation);
			}
		}

		#region protected members

		protected double ElapsedMilliseconds => _stopWatch.ElapsedMilliseconds;

		protected object Lock => _lock;

		/// <summary>
		/// The pin is registered under the given name and is also returned so the caller can keep a
		/// typed reference to it.
		/// </summary>
		protected GenericPin<T> CreateInputPin<T>(string name) {
			GenericPin<T> pin = new() {
				Name = name,
				Type = typeof(T),
				IsInput = true,
				Parent = this
			};
			Inputs.Add(name, pin);

			return pin;
		}

		/// <summary>
		/// Both the current and the default value start as defaultValue.
		/// </summary>
		protected GenericPin<T> CreateInputPin<T>(string name, T defaultValue) {
			var pin = CreateInputPin<T>(name);
			pin.Value = defaultValue;
			pin.DefaultValue = defaultValue;

			return pin;
		}

		protected GenericPin<T> CreateOutputPin<T>(string name) {
			GenericPin<T> pin = new() {
				Name = name,
				Type = typeof(T),
				Parent = this
			};
			Outputs.Add(name, pin);

			return pin;
		}

		/// <summary>
		/// Virtual, so an override also changes the three-argument overload below, which calls this
		/// one.
		/// </summary>
		protected virtual Pin CreateInputPin(string name, Type dataType) {
			var p = new Pin(name, dataType, this) { IsInput = true };
			Inputs.Add(name, p);

			return p;
		}

		protected Pin CreateInputPin(string name, Type dataType, object defaultValue) {
			var p = CreateInputPin(name, dataType);
			p.Value = defaultValue;
			p.DefaultValue = defaultValue;

			return p;
		}

		protected virtual Pin CreateOutputPin(string name, Type dataType) {
			var p = new Pin(name, dataType, this);
			Outputs.Add(name, p);

			return p;
		}

		protected virtual void CompleteLoading() {
		}

		/// <summary>
		/// Children calls this on every access; blocks without nested blocks get an empty array.
		/// </summary>
		protected virtual IEnumerable<IBlock> GetChildren() {
			return new IBlock[0];
		}

		#endregion
		#region private members


		/// <summary>
		/// For each pin whose name is a key, the saved entry becomes the pin's operation and is
		/// attached back to the pin. Pins with no key keep their current operation, a null entry
		/// clears it without attaching, and an entry that is not an IPinOperation throws on the
		/// cast.
		/// </summary>
		private void FillPinOperation() {
			var inputPinOperations = InputOperations;
			if(inputPinOperations != null) {
				foreach(var inputPin in Inputs.Values) {
					if(inputPinOperations.ContainsKey(inputPin.Name) == false)
						continue;
					inputPin.Operation = (IPinOperation)inputPinOperations[inputPin.Name];
					if(inputPin.Operation == null)
						continue;
					inputPin.Operation.AttachedPin = inputPin;
				}
			}

			var outputPinOperations = OutputOperations;
			// A missing output map stops only the output half; input operations have already been
			// applied.
			if(outputPinOperations == null)
				return;
			foreach(var outputPin in Outputs.Values) {
				if(outputPinOperations.ContainsKey(outputPin.Name) == false)
					continue;
				outputPin.Operation = (IPinOperation)outputPinOperations[outputPin.Name];
				if(outputPin.Operation == null)
					continue;
				outputPin.Operation.AttachedPin = outputPin;
			}
		}

		#endregion
	}
}
