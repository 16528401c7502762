using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Components;
using Cognex.Designer.Sequences;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Utils;
using Cognex.Designer.Scripting;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using CogToolBlockTerminal = Cognex.VisionPro.ToolBlock.CogToolBlockTerminal;
using CogToolBlockTerminalCollection = Cognex.VisionPro.ToolBlock.CogToolBlockTerminalCollection;
using System.Threading.Tasks;

namespace Cognex.Designer.Experimental.ToolBlockScaler
{
    /// <summary>
    /// Runs independent copies of the primary toolblock in parallel. Its pins mirror the primary's
    /// input and output terminals, and the pool of copies is rebuilt whenever a new toolblock is
    /// applied while enabled.
    /// </summary>
    [Category("Vision")]
    [DisplayName("ToolBlockScaler")]
    [Description("")]
    [TypeName("ToolBlockScaler")]
    [Parameter(0f, "MaxConcurrency", "Max Concurrency", typeof(int), 4)]
    public sealed class ToolBlockScaler : UserComponentBase, IFunctorBlock, ISimpleBlock, IApplicationComponent
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ToolBlockScaler));
        /// <summary>
        /// The maximum number of processes the application can run concurrently of the given toolblock.
        /// </summary>
        [Saved]
        public int MaxConcurrency { get; set; } = 1;

        private CogToolBlock _primaryToolBlock;
        private ResourcePool<CogToolBlock> _runtimePool;
        /// <summary>
        /// Scale takes the write lock to swap the pool. Pooled runs hold the read lock for their
        /// whole run, so a swap waits until they finish.
        /// </summary>
        private ReaderWriterLockSlim _poolLock = new ReaderWriterLockSlim();
        private ToolBlockScalerTerminalHandler _inputHandler;
        private ToolBlockScalerTerminalHandler _outputHandler;

        /// <summary>
        /// A fresh id is issued on every assignment of PrimaryToolBlock. The pool is current only
        /// while its recorded id matches.
        /// </summary>
        private string _currentToolblockId;
        private string _runtimePoolToolblockId;

        private readonly PinCollection _inputs = new PinCollection();
        private readonly PinCollection _outputs = new PinCollection();

        public ToolBlockScaler()
        {
            _inputHandler = new ToolBlockScalerTerminalHandler(_inputs, true);
            _outputHandler = new ToolBlockScalerTerminalHandler(_outputs, false);

            // This goes through the property so both handlers attach to the new terminal
            // collections. Adding the Image input afterwards raises InsertedItem, which creates
            // its pin.
            PrimaryToolBlock = new CogToolBlock();
            _primaryToolBlock.Inputs.Add(new CogToolBlockTerminal("Image", typeof(ICogImage), false));
        }

        /// <summary>
        /// Provides access to the primary tool block. 
        /// </summary>
        [Saved]
        public CogToolBlock PrimaryToolBlock
        {
            get
            {
                return _primaryToolBlock;
            }
            set
            {
                _primaryToolBlock = value;
                _inputHandler.UpdateTerminals(_primaryToolBlock.Inputs);
                _outputHandler.UpdateTerminals(_primaryToolBlock.Outputs);
                // A new id is issued even when the same instance is reassigned, so the pool is
                // treated as stale until the next Scale.
                _currentToolblockId = Guid.NewGuid().ToString();
            }
        }

        /// <summary>
        /// Gets or sets the toolblock used within the block
        /// </summary>
        [Published]
        public CogToolBlock ToolBlock
        {
            get
            {
                return PrimaryToolBlock;
            }
            set
            {
                // An incompatible toolblock is silently ignored, so pins already connected keep
                // matching the terminals.
                if (!CanApplyToolBlock(_primaryToolBlock, value))
                    return;

                PrimaryToolBlock = value;
                // While disabled the pool is left stale. OnEnableChanged rebuilds it later because
                // the ids differ.
                if (Enabled)
                    Scale(MaxConcurrency);
            }
        }

        public string ActionName => "Execute";

        public PinCollection InputPins
        {
            get
            {
                return _inputs;
            }
        }

        public PinCollection OutputPins
        {
            get
            {
                return _outputs;
            }
        }

        /// <summary>
        /// Imports the given toolblock so that the UI can connect directly to the inputs and outputs of the toolblock.
        /// </summary>
        /// <param name="toolblock">The toolblock to import.</param>
        public void Import(CogToolBlock toolblock)
        {
            // This skips the compatibility check and does not rebuild the pool. While enabled,
            // pooled runs keep the old copies until Update is called or the block is re-enabled.
            PrimaryToolBlock = toolblock;
            
            _inputs.NotifyPinOrderChanged();
            _outputs.NotifyPinOrderChanged();
        }

        /// <summary>
        /// Gets the script points.
        /// </summary>
        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new[]
            {
                new ScriptablePoint("OnCompleted", "On Completed", "Event that occurs when a queued execution is completed",
                    new[] {
                        new ArgumentDescriptor("results", typeof(IReadOnlyDictionary<string, object>))
                    }, typeof(void), false)
            };
        }

        /// <summary>
        /// Permits user to perform the update without the use of the "late binding" mechanism behind output pins
        /// </summary>
        [Published]
        public void Update()
        {
            if (!Enabled)
                return;
            // Reassigning the current toolblock rebuilds the pool from its present state, so edits
            // made since the last scale reach the copies.
            ToolBlock = ToolBlock;
        }

        /// <summary>
        /// Number of available resources in the concurrent processing pool
        /// </summary>
        [Published]
        public int GetAvailableResourceCount()
        {
            // This is zero until the first scale.
            return _runtimePool?.AvailableResourceCount??0;
        }

        /// <summary>
        /// Executes a toolblock asynchronously with the provided inputs
        /// </summary>
        /// <param name="inputs">Inputs to provide to the toolblock</param>
        [Published]
        public void Process(IReadOnlyDictionary<string, object> inputs)
        {
            if (!Enabled)
                return;

            // Runs on a thread-pool thread and the caller does not wait. Results arrive only
            // through the OnCompleted script.
            Task.Run(() =>
            {
                try
                {
                    var results = ExecuteWithPool(inputs);
                    RunScript("OnCompleted", results);
                }
                catch (Exception ex)
                {
                    Logger.Error("Queued execution failed: {0}", ex);
                }
            });
        }

        /// <summary>
        /// Executes the block using the provided inputs and returns the result as a dictionary.
        /// </summary>
        /// <param name="inputs">Inputs from this pin will be populated to dictionary.</param>
        public IReadOnlyDictionary<string, object> Execute(IReadOnlyDictionary<string, object> inputs)
        {
            // While disabled, the primary toolblock runs directly on the caller's thread,
            // bypassing the pool.
            if (!Enabled)
                return ExecuteToolblock(_primaryToolBlock, inputs);
            return ExecuteWithPool(inputs);
        }

        /// <summary>
        /// Required by IFunctorBlock
        /// </summary>
        public void Execute()
        {
            throw new NotImplementedException("Must be executed using Functor Execute method");
        }

        /// <summary>
        /// This method is called when the <see cref="Enabled"/> property has been changed.
        /// </summary>
        protected override void OnEnableChanged()
        {
            if (Enabled)
            {
                // Skip the rebuild when the pool was built from the current toolblock assignment.
                if (_runtimePoolToolblockId == _currentToolblockId)
                    return;

                Scale(MaxConcurrency);
            }
        }

        /// <summary>
        /// Scales the currently assigned toolblock to have within the concurrency pool
        /// </summary>
        /// <param name="concurrency">How many toolblock instances to maintain in the pool</param>
        private void Scale(int concurrency)
        {
            // Serializes the primary once and deserializes the requested number of copies in
            // parallel, so pooled runs share no state with the primary or with each other.
            var sw = Stopwatch.StartNew();
            using (var ms = new MemoryStream())
            {
                CogSerializer.SaveObjectToStream(_primaryToolBlock, ms);
                // GetBuffer avoids a copy, and the array may extend past the written length. Each
                // loader wraps the shared array in its own stream and only reads it.
                var buffer = ms.GetBuffer();
                var loaders = new List<Task<CogToolBlock>>();
                for (int i = 0; i < concurrency; ++i)
                {
                    var loader = Task.Run(() =>
                    {
                        var ms2 = new MemoryStream(buffer);
                        return (CogToolBlock) CogSerializer.LoadObjectFromStream(ms2);
                    });
                    loaders.Add(loader);
                }

                var toolBlocks = Task.WhenAll(loaders);

                try
                {
                    // Waits for in-flight pooled runs to release their read locks before replacing
                    // the pool.
                    _poolLock.EnterWriteLock();
                    // Result blocks until every copy has loaded. If any load fails, it throws here
                    // and the previous pool and id stay in place.
                    _runtimePool = new ResourcePool<CogToolBlock>(toolBlocks.Result);
                    _runtimePoolToolblockId = _currentToolblockId;
                }
                finally
                {
                    _poolLock.ExitWriteLock();
                }
            }

            Logger.Info("Scaling Toolblocks: {0}ms", sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Executes the toolblock with the provided inputs using the concurrency pool
        /// </summary>
        /// <param name="inputs">Inputs index by name to provide to the toolblock</param>
        /// <returns>Outputs index by name mapped to the resultant results of the toolblock</returns>
        private IReadOnlyDictionary<string, object> ExecuteWithPool(IReadOnlyDictionary<string, object> inputs)
        {
            try
            {
                // Held across the run so Scale cannot swap the pool while a copy is in use.
                _poolLock.EnterReadLock();
                IReadOnlyDictionary<string, object> results = null;
                _runtimePool.UseResource(tb => results = ExecuteToolblock(tb, inputs));
                return results;
            }
            finally
            {
                _poolLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Executes the provided toolblock using the inputs and returns the complete indexed-by-name result dictionary.
        /// </summary>
        /// <param name="toolblock">The toolblock to execute with the inputs provided</param>
        /// <param name="inputs">Inputs index by name to provide to the toolblock</param>
        /// <returns>Outputs index by name mapped to the resultant results of the toolblock</returns>
        private static IReadOnlyDictionary<string, object> ExecuteToolblock(CogToolBlock toolblock, IReadOnlyDictionary<string, object> inputs)
        {
            // Inputs that are not supplied keep whatever value this copy held from its previous
            // run.
            foreach (var input in inputs)
                toolblock.Inputs[input.Key].Value = input.Value;

            toolblock.Run();

            var results = new Dictionary<string, object>();
            // Outputs are read while the caller still holds the copy, before it returns to the
            // pool.
            foreach (CogToolBlockTerminal t in toolblock.Outputs)
                results[t.Name] = t.Value;

            return results;
        }

        /// <summary>
        /// Determines whether or not a new toolblock can be applied to this block
        /// </summary>
        /// <param name="currentToolBlock">The current toolblock</param>
        /// <param name="newToolBlock">The new toolblock to be applied</param>
        private bool CanApplyToolBlock(CogToolBlock currentToolBlock, CogToolBlock newToolBlock)
        {
            //Check inputs
            if (newToolBlock.Inputs.Count != currentToolBlock.Inputs.Count)//Different number of inputs
                return false;
            if (newToolBlock.Outputs.Count != currentToolBlock.Outputs.Count)
                return false;

            foreach (CogToolBlockTerminal input in currentToolBlock.Inputs)
            {
                if (!newToolBlock.Inputs.Contains(input.Name))//Doesn't contain a similarly required input
                    return false;
                if (!TypeHelper.IsTypeCompatible(newToolBlock.Inputs[input.Name].ValueType, input.ValueType, false))//Not compatible
                    return false;
            }

            foreach (CogToolBlockTerminal output in currentToolBlock.Outputs)
            {
                if (!newToolBlock.Outputs.Contains(output.Name))//Doesn't contain a similarly required output
                    return false;
                if (!TypeHelper.IsTypeCompatible(newToolBlock.Outputs[output.Name].ValueType, output.ValueType, false))//Not compatible
                    return false;
            }

            return true;
        }
    }
}
