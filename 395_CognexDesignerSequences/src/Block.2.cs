/*
 * Base for sequence blocks: it owns input and output pin collections, runs them around a
 * subclass-defined step, and records a BlockStatus for each run. Execute takes a per-instance lock
 * and runs input pin operations, then the subclass's ExecuteSequence, then output pin operations.
 * It times the run and turns any exception into an error message instead of letting it escape. Pin
 * operations are persisted through the two saved dictionaries: FillPinOperations copies them out
 * of the pins by name, and CompleteInitialization, after CompleteLoading, writes them back onto
 * the pins with matching names.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using System.Threading;
using Cognex.Designer.Core.Configuration;

namespace Cognex.Designer.Sequences {
    [Managed]
    public abstract class Block : ApplicationComponent, IBlock, IInputOutputOperationSupport, IResetStatus {
        #region Private/Internal/Protected Fields

        private readonly PinCollection _inputs;

        /// <summary>
        /// Ensures one instance runs only one execution at a time; subclasses reach the same
        /// monitor through the Lock property, so they can synchronize with Execute.
        /// </summary>
        private readonly object _lock = new object();

        private readonly ILogger _log = LogManager.GetLogger(typeof(Block));

        private readonly PinCollection _outputs;

        /// <summary>
        /// Reused across runs; Execute restarts it each time, so ElapsedMilliseconds reflects the
        /// current or most recent run only.
        /// </summary>
        private readonly Stopwatch _processTime = new Stopwatch();

        private string _name;
        private double _offsetX;
        private double _offsetY;

        /// <summary>
        /// Replaced with a new instance at the start of every Execute; null until the first run,
        /// which ResetStatus checks for.
        /// </summary>
        protected BlockStatus _status;
        #endregion Private/Internal/Protected Fields

        #region Protected Constructors
        protected Block() {
            this._inputs = new PinCollection();
            this._outputs = new PinCollection();
        }
        #endregion Protected Constructors

        #region Public Events
        public event EventHandler OffsetXChanged;

        #endregion Public Events

        #region Public Properties
        public IEnumerable<IBlock> Children => this.GetChildren();
        [Saved]
        public virtual string Comment { get; set; }
        [Saved]
        public ExpressionData Condition { get; set; }

        /// <summary>
        /// Re-evaluated on every read, so the result can change between reads if the expression
        /// depends on changing values.
        /// </summary>
        public bool Enabled => this.EvaluateCondition();

        public virtual PinCollection Inputs {
            get {
                return this._inputs;
            }
            set {
            }
        }
        public IControlRegion Controller { get; set; }

        /// <summary>
        /// The handle's short name wins whenever Handle is set; the setter only writes the fallback
        /// field, so assigning Name has no visible effect while a handle exists.
        /// </summary>
        public string Name {
            get {
                if(this.Handle != null) {
                    return this.Handle.ShortName;
                }

                return (this._name);
            }
            set { this._name = value; }
        }
        [Saved]
        public double OffsetX {
            get {
                return this._offsetX;
            }
            // Raises OffsetXChanged on every assignment, including one that leaves the value
            // unchanged.
            set {
                this._offsetX = value;
                this.OffsetXChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        [Saved]
        public double OffsetY {
            get {
                return this._offsetY; ;
            }
            set {
                this._offsetY = value;
            }
        }
        public virtual PinCollection Outputs {
            get {
                return this._outputs;
            }
            set {
            }
        }
        public virtual IApplicationComponent Parent { get; set; }

        //Workaround for IProjectComponent.Parent, due to hiding IApplicationComponent.Parent
        IProjectComponentContainer IProjectComponent.Parent { get; set; }

        public BlockStatus Status { get => _status; }

        public int ThreadID { get; set; }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// CompleteLoading runs first so a subclass can create or rebuild its pins before
        /// RestoreOperations looks them up by name to reattach saved operations.
        /// </summary>
        public void CompleteInitialization() {
            this.CompleteLoading();
            this.RestoreOperations();
        }

        public void Execute() {
            // prevent reentering for the same block
            lock(_lock) {
                // create status immediately
                _status = new BlockStatus(this);

                var errorMessage = null as string;

                // The outer try/finally ensures pin results, timing and Result are always
                // recorded, even when the catch block itself throws.
                try {
                    try {
                        _processTime.Restart();

                        this.Inputs.RunOperations();
                        this.ExecuteSequence();
                        this.Outputs.RunOperations();
                    } catch(Exception exception) {
                        // The exception is swallowed here; callers learn of failure only through
                        // Status. Example: block "Acq" failing with an AggregateException holding
                        // messages "A" and "B" gives "Acq block execution error:A", newline, "B",
                        // newline; a plain exception appends its single message directly after the
                        // colon.
                        errorMessage = this.Name + " block execution error:";

                        _status.Exception = exception;

                        if(exception is AggregateException) {
                            errorMessage =
                                ((AggregateException)exception).InnerExceptions.Aggregate(errorMessage,
                                                                                          (current, exc) =>
                                                                                          (current + exc.Message + Environment.NewLine));
                        } else {
                            errorMessage = errorMessage + exception.Message;
                        }

                        errorMessage = errorMessage + (this.Handle != null ? " Sequence: " + SystemLog.FormatUri(this.Handle.Name) : string.Empty);

                        _log.WarnException(errorMessage, exception);
                    }
                } finally {
                    // Pin results are captured on failure too, holding whatever values the pins
                    // had when the run stopped.
                    _status.InputPinResults = PinResultCollection.FromPins(this.Inputs.Values);

                    _status.OutputPinResults = PinResultCollection.FromPins(this.Outputs.Values);

                    _status.ProcessingTime = _processTime.Elapsed.TotalMilliseconds;

                    // errorMessage is assigned only in the catch, so an empty value means no
                    // exception was caught.
                    if(string.IsNullOrEmpty(errorMessage)) {
                        _status.Result = BlockResultStatus.Success;
                    } else {
                        _status.Result = BlockResultStatus.Error;
                        _status.ErrorMessage = errorMessage;
                    }
                }
            }
        }
        /// <summary>
        /// Only Result is reset to Unknown; times, pin results and the error message of the last
        /// run stay. Before the first execution there is no status and nothing happens.
        /// </summary>
        void IResetStatus.ResetStatus() {
            if(_status != null) {
                _status.Result = BlockResultStatus.Unknown;
            }
        }
        public virtual bool CanExport() {
            return true;
        }

        public virtual ProjectContent Export(ExportContext context) {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        /// <summary>
        /// Both dictionaries are replaced on each call, so entries for removed pins disappear; pins
        /// without an operation are omitted. Dictionary.Add throws if two pins in one collection
        /// report the same name.
        /// </summary>
        public void FillPinOperations() {
            this.InputOperations = new Dictionary<string, object>();
            this.OutputOperations = new Dictionary<string, object>();

            foreach(var outputPin in this.Outputs.Values) {
                if(outputPin.Operation != null) {
                    this.OutputOperations.Add(outputPin.Name, outputPin.Operation);
                }
            }

            foreach(var inputPin in this.Inputs.Values) {
                if(inputPin.Operation != null) {
                    this.InputOperations.Add(inputPin.Name, inputPin.Operation);
                }
            }
        }
        #endregion Public Methods

        #region Protected Properties

        protected double ElapsedMilliseconds => this._processTime.ElapsedMilliseconds;

        protected object Lock => this._lock;

        protected abstract void ExecuteSequence();

        /// <summary>
        /// The pin is registered in Inputs under the given name and parented to this block, which
        /// is what lets FillPinOperations and RestoreOperations find it by that name.
        /// </summary>
        protected GenericPin<T> CreateInputPin<T>(string name) {
            var pin = new GenericPin<T>();

            pin.Name = name;
            pin.Type = typeof(T);
            pin.IsInput = true;
            pin.Parent = this;

            this.Inputs.Add(name, pin);

            return pin;
        }

        /// <summary>
        /// Value and DefaultValue get the same object, so the pin starts out at its default.
        /// </summary>
        protected GenericPin<T> CreateInputPin<T>(string name, T defaultValue) {
            var pin = this.CreateInputPin<T>(name);

            pin.Value = defaultValue;
			pin.DefaultValue = defaultValue;

            return pin;
        }

        protected GenericPin<T> CreateOutputPin<T>(string name) {
            var pin = new GenericPin<T>();

            pin.Name = name;
            pin.Type = typeof(T);
            pin.Parent = this;

            this.Outputs.Add(name, pin);

            return pin;
        }

        /// <summary>
        /// Virtual so a subclass can supply another pin type; the default-value overload below
        /// calls through this method and so picks up any override.
        /// </summary>
        protected virtual Pin CreateInputPin(string name, Type dataType) {
            var pin = new Pin(name, dataType, this);

            pin.IsInput = true;
            this.Inputs.Add(name, pin);

            return pin;
        }

        protected Pin CreateInputPin(string name, Type dataType, object defaultValue) {
            var pin = this.CreateInputPin(name, dataType);

            pin.Value = defaultValue;
            pin.DefaultValue = defaultValue;

            return pin;
        }

        protected virtual Pin CreateOutputPin(string name, Type dataType) {
            var pin = new Pin(name, dataType, this);

            this.Outputs.Add(name, pin);

            return pin;
        }

        protected virtual void CompleteLoading() {
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Leaf blocks report no children; the Children property forwards here, so container blocks
        /// override this to expose their nested blocks.
        /// </summary>
        protected virtual IEnumerable<IBlock> GetChildren() {
            return Enumerable.Empty<IBlock>();
        }
        /// <summary>
        /// Only pins whose names appear in a saved dictionary are touched; saved entries with no
        /// matching pin are ignored. The cast throws if a stored value is not an IPinOperation, and
        /// the AttachedPin back-link gives the operation its owning pin.
        /// </summary>
        private void RestoreOperations() {

            if(this.InputOperations != null) {
                foreach(var pin in this.Inputs.Values) {
                    if(!this.InputOperations.ContainsKey(pin.Name)) {
                        continue;
                    }

                    pin.Operation = (IPinOperation)this.InputOperations[pin.Name];

                    if(pin.Operation != null) {
                        pin.Operation.AttachedPin = pin;
                    }
                }
            }

            if(this.OutputOperations != null) {
                foreach(var pin in this.Outputs.Values) {
                    if(!this.OutputOperations.ContainsKey(pin.Name)) {
                        continue;
                    }

                    pin.Operation = (IPinOperation)this.OutputOperations[pin.Name];

                    if(pin.Operation != null) {
                        pin.Operation.AttachedPin = pin;
                    }
                }
            }
        }

        /// <summary>
        /// A missing condition means the block is enabled. Convert.ToBoolean maps a null result to
        /// false and a nonzero number to true, parses the strings "True" or "False", and throws for
        /// values it cannot convert.
        /// </summary>
        private bool EvaluateCondition() {
            if(this.Condition == null) {
                return true;
            }

            var value = this.Condition.GetValue();

            return Convert.ToBoolean(value);
        }
        #endregion Private Methods

        /// <summary>
        /// Saved per-pin-name operation tables, typed as object values; they stay null until
        /// FillPinOperations runs or loading assigns them, which RestoreOperations checks before
        /// use.
        /// </summary>
        Dictionary<string, object> outputOperations;
        [Saved]
        public Dictionary<string, object> OutputOperations {
            get { return outputOperations; }
            set { outputOperations = value; }
        }

        Dictionary<string, object> inputOperations;
        [Saved]
        public Dictionary<string, object> InputOperations {
            get { return inputOperations; }
            set { inputOperations = value; }
        }
    }
}
