/*
 * Wraps a VisionPro tool block as a designer component whose input and output pins mirror the
 * block's terminals, and runs it either directly or through a pool of serialized clones. Setting
 * PrimaryToolBlock re-syncs the pins through two terminal handlers and stamps a new id. Scale
 * clones the block MaxConcurrency times and records which id the pool came from, so enabling again
 * skips the rebuild when nothing changed. Execute and Process take a pooled clone under a read
 * lock, copy inputs onto its terminals by name, run it and return outputs keyed by terminal name.
 * Pool replacement takes the write lock, so it waits for running executions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Utils;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolBlock;
using Cognex.Designer.Components;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Experimental.ToolBlockScaler
{
    [Category("Vision")]
    [DisplayName("ToolBlockScaler")]
    [Description("")]
    [TypeName(("ToolBlockScaler"))]
    [Parameter(0, "MaxConcurrency", "Max Concurrency", typeof(int), 4)]
    public sealed class ToolBlockScaler : UserComponentBase, IFunctorBlock
    {
        /// <summary>
        /// Pins mirror this block, and pooled clones are copies taken at Scale time, so later edits
        /// to it reach the pool only when Scale runs again.
        /// </summary>
        private CogToolBlock _primaryToolBlock;
        /// <summary>
        /// Null until Scale first runs, then replaced as a whole on each Scale.
        /// </summary>
        private ResourcePool<CogToolBlock> _runtimePool;
        /// <summary>
        /// Readers are executions that use the pool, and the writer is Scale swapping in a new
        /// pool.
        /// </summary>
        private readonly ReaderWriterLockSlim _poolLock = new ReaderWriterLockSlim();

        private ToolBlockScalerTerminalHandler _inputHandler;
        private ToolBlockScalerTerminalHandler _outputHandler;

        /// <summary>
        /// Compared in OnEnableChanged with _runtimePoolToolblockId, which records the id the
        /// current pool was cloned from.
        /// </summary>
        private string _currentToolblockId;
        private string _runtimePoolToolblockId;

        private readonly PinCollection _inputs = new PinCollection();
        private readonly PinCollection _outputs = new PinCollection();

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ToolBlockScaler));

        public ToolBlockScaler()
        {
            // One handler type serves both directions, and the flag marks the pins it creates as
            // inputs or outputs.
            _inputHandler = new ToolBlockScalerTerminalHandler(_inputs, true);
            _outputHandler = new ToolBlockScalerTerminalHandler(_outputs, false);

            // Assigning through the property attaches the handlers to this block's terminal
            // collections, so the Image terminal added next becomes a pin through the insert
            // event.
            PrimaryToolBlock = new CogToolBlock();

            // Assign required input
            _primaryToolBlock.Inputs.Add(new CogToolBlockTerminal("Image", typeof(ICogImage), false));
        }

        /// <summary>
        /// Number of clones Scale builds. It is read only when a block is applied or the component
        /// is enabled with a stale pool, so changing it alone does not resize an existing pool.
        /// </summary>
        [Saved]
        public int MaxConcurrency { get; set; } = 1;

        [Saved]
        public CogToolBlock PrimaryToolBlock
        {
            get => _primaryToolBlock;
            set
            {
                _primaryToolBlock = value;
                _inputHandler.UpdateTerminals(_primaryToolBlock.Inputs);
                _outputHandler.UpdateTerminals(_primaryToolBlock.Outputs);
                // A fresh id on every assignment, even of the same block, marks any existing pool
                // as stale.
                _currentToolblockId = Guid.NewGuid().ToString();
            }
        }

        [Published]
        public CogToolBlock ToolBlock
        {
            get => PrimaryToolBlock;
            set
            {
                // A block whose terminal names or types don't match the current ones is ignored
                // without error, so this setter cannot change the component's pin set.
                if (!CanApplyToolBlock(_primaryToolBlock, value))
                {
                    return;
                }
                PrimaryToolBlock = value;
                if (Enabled)
                {
                    // While enabled the pool is rebuilt at once. While disabled, OnEnableChanged
                    // rebuilds it later because the ids no longer match.
                    Scale(MaxConcurrency);
                }
            }
        }

        public string ActionName => "Execute";

        public PinCollection InputPins => _inputs;

        public PinCollection OutputPins => _outputs;

        /// <summary>
        /// Unlike the ToolBlock setter, this skips the compatibility check, so the pins may change,
        /// and it does not rebuild the pool.
        /// </summary>
        public void Import(CogToolBlock toolblock)
        {
            PrimaryToolBlock = toolblock;
            _inputs.NotifyPinOrderChanged();
            _outputs.NotifyPinOrderChanged();
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new[]
            {
                new ScriptablePoint("OnCompleted", "On Completed",
                    "Event that occurs when a queued execution is completed",
                    new[] { new ArgumentDescriptor("results", typeof(IReadOnlyDictionary<string, object>)) },
                    typeof(void), false)
            };
        }

        [Published]
        public void Update()
        {
            if (!Enabled)
            {
                return;
            }

            // The current block always passes its own compatibility check, so this rescales the
            // pool from the block's current state and picks up edits and a new MaxConcurrency.
            ToolBlock = ToolBlock;
        }

        [Published]
        public int GetAvailableResourceCount()
        {
            // Zero before any pool exists, otherwise the number of clones not currently running.
            return _runtimePool?.AvailableResourceCount ?? 0;
        }

        [Published]
        public void Process(IReadOnlyDictionary<string, object> inputs)
        {
            if (!Enabled)
            {
                return;
            }

            // Fire and forget: results reach scripts only through OnCompleted, and an exception in
            // the task is logged.
            Task.Run(() =>
            {
                try
                {
                    // Blocks this worker until a clone is free, so calls beyond the pool size
                    // queue up instead of failing.
                    var results = ExecuteWithPool(inputs);
                    RunScript("OnCompleted", results);
                }
                catch (Exception ex)
                {
                    Logger.Error("Queued execution failed: {0}", ex);
                }
            });
        }

        public IReadOnlyDictionary<string, object> Execute(IReadOnlyDictionary<string, object> inputs)
        {
            if (!Enabled)
            {
                // While disabled, runs the primary block on the caller's thread without the pool
                // or its lock.
                return ExecuteToolblock(_primaryToolBlock, inputs);
            }

            return ExecuteWithPool(inputs);
        }

        public void Execute()
        {
            throw new NotImplementedException("Must be executed using Functor Execute method");
        }

        protected override void OnEnableChanged()
        {
            if (Enabled)
            {
                // Skips the costly clone step when the pool was built from the current block
                // assignment.
                if (_runtimePoolToolblockId == _currentToolblockId)
                {
                    return;
                }
                    
                Scale(MaxConcurrency);
            }
        }

        /// <summary>
        /// Scales the toolblock by creating clones and placing toolblocks instances in a pool
        /// </summary>
        private void Scale(int concurrency)
        {
            var stopWatch = Stopwatch.StartNew();
            using (var memoryStream = new MemoryStream())
            {
                // Serializing once and deserializing per clone gives independent deep copies that
                // can run in parallel.
                CogSerializer.SaveObjectToStream(_primaryToolBlock, memoryStream);
                // GetBuffer hands back the stream's internal array without copying, and every
                // clone task reads that same array.
                byte[] buffer = memoryStream.GetBuffer();

                List<Task<CogToolBlock>> cogToolBlockTasks = new List<Task<CogToolBlock>>();
                for (int i = 0; i < concurrency; i++)
                {
                    // Each clone loads on its own thread-pool task, so with concurrency 4 four
                    // blocks deserialize at once, and a concurrency of zero gives an empty pool.
                    var cogToolBlockTask = Task.Run(() =>
                    {
                        var memStream = new MemoryStream(buffer);
                        CogToolBlock cogToolBlock = (CogToolBlock)CogSerializer.LoadObjectFromStream(memStream);
                        return cogToolBlock;
                    });
                    cogToolBlockTasks.Add(cogToolBlockTask);
                }

                var whenAll = Task.WhenAll(cogToolBlockTasks);

                try
                {
                    // Waits for every running execution to release its read lock. Executions stay
                    // held off while the clones finish loading below.
                    _poolLock.EnterWriteLock();

                    // Result blocks until every clone has loaded and rethrows a failed load as an
                    // AggregateException, in which case the old pool and id stay in place.
                    _runtimePool = new ResourcePool<CogToolBlock>(whenAll.Result);
                    // Recording the id makes OnEnableChanged skip rebuilding until the block is
                    // assigned again.
                    _runtimePoolToolblockId = _currentToolblockId;
                }
                finally
                {
                    _poolLock.ExitWriteLock();
                }
            }

            Logger.Info("Scaling Toolblocks: {0}ms", stopWatch.ElapsedMilliseconds);
        }

        private IReadOnlyDictionary<string, object> ExecuteWithPool(IReadOnlyDictionary<string, object> inputs)
        {
            try
            {
                // The shared read lock lets many executions use the pool at once while keeping
                // Scale from swapping it mid-run. The pool itself limits how many run.
                _poolLock.EnterReadLock();

                IReadOnlyDictionary<string, object> results = null;
                // The clone goes back to the pool even if the block throws, and the outputs leave
                // through the captured variable.
                _runtimePool.UseResource(tb =>
                {
                    results = ExecuteToolblock(tb, inputs);
                });
                return results;
            }
            finally
            {
                _poolLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Executes given toolblock with the input data, returns a key value pair of toolblock's outputs
        /// </summary>
        private static IReadOnlyDictionary<string, object> ExecuteToolblock(CogToolBlock toolblock, IReadOnlyDictionary<string, object> inputs)
        {
            // Terminals missing from the dictionary keep their previous value, which on a pooled
            // clone may come from an earlier run.
            foreach (var keyValuePair in inputs)
            {
                toolblock.Inputs[keyValuePair.Key].Value = keyValuePair.Value;
            }

            toolblock.Run();

            var outputs = new Dictionary<string, object>();
            // Keyed by terminal Name, not by the Description that pins are keyed by.
            foreach (var c in toolblock.Outputs)
            {
                outputs[c.Name] = c.Value;
            }

            return outputs;
        }

        /// <summary>
        /// Counts are compared first, so with distinct names the lookups below also prove the new
        /// block has no extra terminals.
        /// </summary>
        private bool CanApplyToolBlock(CogToolBlock currentToolBlock, CogToolBlock newToolBlock)
        {
            if (newToolBlock.Inputs.Count != currentToolBlock.Inputs.Count)
            {
                return false;
            }
            if (newToolBlock.Outputs.Count != currentToolBlock.Outputs.Count)
            {
                return false;
            }
            foreach (var currInput in currentToolBlock.Inputs)
            {
                if (!newToolBlock.Inputs.Contains(currInput.Name))
                {
                    return false;
                }
                if (!TypeHelper.IsTypeCompatible(newToolBlock.Inputs[currInput.Name].ValueType, currInput.ValueType))
                {
                    return false;
                }
            }

            foreach (var currOutput in currentToolBlock.Outputs)
            {
                if (!newToolBlock.Outputs.Contains(currOutput.Name))
                {
                    return false;
                }
                if (!TypeHelper.IsTypeCompatible(newToolBlock.Outputs[currOutput.Name].ValueType, currOutput.ValueType))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Keeps a PinCollection in step with one terminal collection. Pins are keyed by terminal
    /// Description, and collection events add, remove, rename and reorder them.
    /// </summary>
    internal class ToolBlockScalerTerminalHandler
    {
        private readonly bool _isInput;
        private readonly PinCollection _pinCollection;

        public ToolBlockScalerTerminalHandler(PinCollection pinCollection, bool isInput)
        {
            _isInput = isInput;
            _pinCollection = pinCollection;
            // Starting with an empty collection means the first UpdateTerminals finds nothing to
            // keep and adds a pin for every new terminal.
            SetTerminals(new CogToolBlockTerminalCollection());
        }

        internal CogToolBlockTerminalCollection Terminals { get; private set; }

        public void UpdateTerminals(CogToolBlockTerminalCollection newTerminals)
        {
            // Terminals match only when both name and value type are equal, and matching terminals
            // keep their existing pins.
            var comparer = new LambdaComparer<CogToolBlockTerminal>((t1, t2) =>
                t1.Name.Equals(t2.Name) && t1.ValueType == t2.ValueType);

            // For old {A:int, B:string} and new {A:int, C:bool}, intersect is {A}, remove is {B}
            // and add is {C}.
            var intersect = Terminals?.Intersect(newTerminals, comparer).ToArray() ?? new CogToolBlockTerminal[0];
            var remove = Terminals?.Except(intersect, comparer).ToArray() ?? new CogToolBlockTerminal[0];
            var add = newTerminals.Except(intersect, comparer).ToArray();

            // Detaching stops the old collection's events from reaching this handler, and makes
            // AddPin fall back to index 0 while pins are edited.
            SetTerminals(null);
            // Pins are keyed by Description, so removal uses the old terminals' descriptions.
            foreach (var name in remove.Select(x => x.Description))
            {
                _pinCollection.Remove(name);
            }

            foreach (var t in add)
            {
                AddPin(t);
            }

            SetTerminals(newTerminals);
            // Pins added while detached got index 0, so every pin takes its terminal's position.
            // A kept terminal whose new description keys no pin (an imported block with empty
            // descriptions) is skipped here rather than thrown on as UpdateAll does.
            foreach (var terminal in newTerminals)
            {
                if (_pinCollection.ContainsKey(terminal.Description))
                {
                    _pinCollection[terminal.Description].Index = newTerminals.IndexOf(terminal);
                }
            }
            _pinCollection.NotifyPinOrderChanged();
        }

        private void AddPin(CogToolBlockTerminal terminal)
        {
            var type = terminal.ValueType;

            // Writing the name back onto the terminal lets later lookups by description find this
            // pin.
            if (string.IsNullOrEmpty(terminal.Description))
            {
                terminal.Description = terminal.Name;
            }
            var name = terminal.Description;

            // Looks up the index in the currently attached collection; while detached (null) or
            // when not found, the index defaults to 0 and UpdateTerminals or UpdateAll corrects it.
            var terminalIndex = (Terminals == null || Terminals.IndexOf(terminal) == -1) ? 0 : Terminals.IndexOf(terminal);

            var pin = new ToolBlockScalerPin(name, type, terminal.Name)
            {
                IsInput = _isInput,
                Index = terminalIndex,
            };

            // A pin with the same key is replaced, so terminals sharing a description share one
            // pin.
            if (_pinCollection.ContainsKey(name))
            {
                _pinCollection[name] = pin;
            }
            else
            {
                _pinCollection.Add(name, pin);
            }
        }

        /// <summary>
        /// Locks on this handler instance, so concurrent calls cannot interleave one call's
        /// unsubscribe and subscribe steps with another's.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SetTerminals(CogToolBlockTerminalCollection terminalCollection)
        {
            // Unsubscribing keeps the old collection's later changes from touching these pins.
            if (Terminals != null)
            {
                Terminals.Cleared -= Terminals_Cleared;
                Terminals.Clearing -= Terminals_Clearing;
                Terminals.InsertedItem -= Terminals_InsertedItem;
                Terminals.MovedItem -= Terminals_MovedItem;
                Terminals.RemovedItem -= Terminals_RemovedItem;
                Terminals.ReplacedItem -= Terminals_ReplacedItem;
                Terminals.TrackedItemNameChanging -= Terminals_TrackedItemNameChanging;
            }

            Terminals = terminalCollection;
            if (Terminals != null)
            {
                Terminals.Cleared += Terminals_Cleared;
                Terminals.Clearing += Terminals_Clearing;
                Terminals.InsertedItem += Terminals_InsertedItem;
                Terminals.MovedItem += Terminals_MovedItem;
                Terminals.RemovedItem += Terminals_RemovedItem;
                Terminals.ReplacedItem += Terminals_ReplacedItem;
                Terminals.TrackedItemNameChanging += Terminals_TrackedItemNameChanging;
            }
        }

        /// <summary>
        /// Pins are cleared after the collection empties, so UpdateAll has no terminals to index
        /// and only raises the order notice.
        /// </summary>
        private void Terminals_Cleared(object sender, EventArgs e)
        {
            _pinCollection.Clear();
            UpdateAll();
        }

        private void Terminals_Clearing(object sender, EventArgs e)
        {
            // Runs before the clear while the terminals still exist, so every pin lookup in
            // UpdateAll finds its pin.
            UpdateAll();
        }

        private void Terminals_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            // The pin is created before reindexing so UpdateAll finds a pin for the new terminal,
            // and its index comes from the attached collection.
            AddPin((CogToolBlockTerminal)e.Value);
            UpdateAll();
        }

        private void Terminals_MovedItem(object sender, CogCollectionMoveEventArgs e)
        {
            UpdateAll();
        }

        private void Terminals_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            var terminal = (CogToolBlockTerminal)e.Value;
            // Nothing is removed when no pin carries this description.
            if (_pinCollection.ContainsKey(terminal.Description))
            {
                _pinCollection.Remove(terminal.Description);
            }

            UpdateAll();
        }

        private void Terminals_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            // The old terminal's pin is dropped and a pin for the new terminal is built before
            // reindexing.
            var oldTerminal = (CogToolBlockTerminal)e.OldValue;
            if (_pinCollection.ContainsKey(oldTerminal.Description))
            {
                _pinCollection.Remove(oldTerminal.Description);
            }
            AddPin((CogToolBlockTerminal)e.NewValue);
            UpdateAll();
        }

        private void Terminals_TrackedItemNameChanging(object sender, CogCancelChangingEventArgs<string> e)
        {
            // Pins are renamed from the terminal's description to its new name, then the description is reset
            // to the new name so later lookups by description find the renamed pin.
            var terminal = Terminals[e.OldValue];
            _pinCollection.Rename(terminal.Description, e.NewValue);
            ((ToolBlockScalerPin)_pinCollection[e.NewValue]).TerminalName = e.NewValue;
            terminal.Description = e.NewValue;
            UpdateAll();
        }

        private void UpdateAll()
        {
            // Each pin takes its terminal's position, so terminals [Image, Score] give Image index
            // 0 and Score index 1.
            foreach (var terminal in Terminals.Reverse())
            {
                _pinCollection[terminal.Description].Index = Terminals.IndexOf(terminal);
            }

            _pinCollection.NotifyPinOrderChanged();
        }

        /// <summary>
        /// Keeps the terminal's Name beside the pin name, which comes from the Description and may
        /// differ.
        /// </summary>
        private class ToolBlockScalerPin : Pin
        {
            public ToolBlockScalerPin(string name, Type type, string terminalName) : base(name, type, null)
            {
                TerminalName = terminalName;
            }
            public string TerminalName { get; set; }
        }
    }
}
