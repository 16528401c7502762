using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
	/// <summary>
	/// One instance is shared by every importer, so there is one pending set, one compile lock and
	/// one background loop per composition container.
	/// </summary>
	[Export(typeof(CSharpBackgroundCompiler))]
	[Shared]
	public sealed class CSharpBackgroundCompiler
	{
		[ImportingConstructor]
		public CSharpBackgroundCompiler(IRegister register)
		{
			_compileBufferTime = 1000;
			_syncCompile = new object();
			_logger = LogManager.GetLogger<CSharpBackgroundCompiler>();
			_pendingCompilations = new ConcurrentDictionary<Core.Handle, IScriptableObject>();

			_register = register ?? throw new ArgumentNullException(nameof(register));
		}

		// Hook for unit tests
		internal CSharpBackgroundCompiler(IRegister register, int compileBufferTime)
			: this(register)
		{
			_compileBufferTime = compileBufferTime;
		}

		public event EventHandler<CompileResultsEventArgs> CompilationCompleted;
		public event EventHandler CompilationStarted;

		internal event EventHandler CompileNeeded
		{
			add    { _compileNeeded += value; }
			remove { _compileNeeded -= value; }
		}

		internal event EventHandler CompileNotNeeded
		{
			add    { _compileNotNeeded += value; }
			remove { _compileNotNeeded -= value; }
		}

		public bool IsStarted { get; set; }

		// -- Public Methods -- //

		public IEnumerable<CompilationStep> Compile()
		{
			// Serializes background compiles with direct callers; the started and completed events
			// are raised while the lock is held.
			lock (_syncCompile)
			{
				// Signal that compilation has started...
				OnCompileStarting(EventArgs.Empty);

				// Get the compilation steps...
				var cs = GetCompilationSteps();

				// Nothing to compile?
				if (!cs.Any())
				{
					var empty = new List<CompilationStep>();

					// Signal empty compile complete.
					OnCompileCompleted(new CompileResultsEventArgs(empty));

					// Nothing to compile...
					return empty;
				}

				// The whole batch is compiled together first; any step whose class is missing from
				// the batch results is retried alone below, so one bad script only costs its own
				// step.
				var results = CSharpCompiler.CompileScripts(cs.Select(pc => pc.Definition).ToArray());
				if (results.CompileErrors.Any())
				{
					var distinctErrors = results.CompileErrors.Distinct();
					var errors = string.Join(Environment.NewLine, distinctErrors.Select(e => e.ErrorText));
					_logger.Warn($"The failure to compile script(s) is preventing obtaining and loading the script(s).\r\nError(s):\r\n{errors}");
				}

				// For each compilation, update the results and attach the script if needed.
				foreach (var step in cs)
				{
					IScriptObject script;
					if (results.CompiledScripts.ContainsKey(step.ClassName))
					{
						script = results.CompiledScripts[step.ClassName];
					}
					else
					{
						script = CSharpCompiler.CompileScript(step.Definition, out var compileErrors);
						// Only steps compiled on their own get Errors set; steps served from the
						// batch result keep whatever Errors they had.
						step.Errors = compileErrors;
						// A script that still fails is left unattached, so it stays pending and is
						// picked up again on the next compile.
						if (script is null)
							continue;
					}

					step.ScriptableObject.AttachScript(step.ScriptId, script, step.Definition);
				}

				// Signal that compilation is complete...
				OnCompileCompleted(new CompileResultsEventArgs(cs));

				// Return the steps...
				return cs;
			}
		}

		#region Background Compilation

		public void Start()
		{
			if (IsStarted)
				return;

			// Go through and check for any scripts that are already in registry...
			var components = _register.FindComponents<IScriptableObject>();
			var needsCompile = false;
			
			foreach (var so in components)
			{
				var updated = TryAddPendingCompilation(so);
				if (updated)
					needsCompile = true;
			}

			// Hook to add
			_register.ComponentAdded += OnComponentsChanged;

			// Remove component handling...
			_register.ComponentRemoving += OnComponentRemoving;

			// Setup the scheduler.
			var scheduler = new EventLoopScheduler();

			// Trigger compilation
			_unsubscribe = Observable.FromEventPattern(
					h => CompileNeeded += h,
					h => CompileNeeded -= h)
				.Buffer(TimeSpan.FromMilliseconds(_compileBufferTime))
				.ObserveOn(scheduler)
				.Subscribe(list =>
				{
					// If the list is empty, skip
					if (list.Count == 0)
						return;

					Compile();
				});
			_unsubscribe = new CompositeDisposable(_unsubscribe, scheduler);

			// Signal whether the existing scripts need compiling...
			if (needsCompile)
				OnPendingCompiles();
			else
				OnCacheNotDirty();

			// Mark as started
			IsStarted = true;
		}

		public void Stop()
		{
			if (!IsStarted)
				return;

			// Handlers are removed before the dictionary is cleared; clearing first would leave
			// every tracked object still subscribed.
			foreach (var so in _pendingCompilations.Values)
			{		
				so.ScriptsModified -= OnScriptsModified;
			}

			// Clear the pending compilations.
			_pendingCompilations.Clear();

			// Unhook
			_register.ComponentAdded -= OnComponentsChanged;
			_register.ComponentRemoving -= OnComponentRemoving;

			// Disposing the subscription stops new batches but does not wait for a Compile already
			// running on the loop thread.
			_unsubscribe?.Dispose();

			// Mark as stopped...
			IsStarted = false;
		}
		#endregion

		// -- Private Methods -- //
		private bool TryAddPendingCompilation(IScriptableObject c)
		{
			// Track the object and watch its scripts.
			_pendingCompilations.TryAdd(c.Handle, c);
			c.ScriptsModified += OnScriptsModified;

			// Get the script points...
			var sp = c.ScriptPoints;
			if (sp is null)
				return false;

			foreach (var point in sp)
			{
				// If we don't have the definition, skip.
				if (c.GetDefinition(point.Id) is null)
					continue;

				// If we already have the script, skip.
				if (!(c.GetScript(point.Id) is null))
					continue;

				// Found a point that we need to compile.
				return true;
			}

			// Not found...
			return false;
		}

		private List<CompilationStep> GetCompilationSteps()
		{
			// Get the set of items to compile
			var steps = new List<CompilationStep>();
			foreach (var c in _pendingCompilations.Values)
			{
				var sp = c.ScriptPoints;
				if (sp is null)
					continue;

				foreach (var point in sp)
				{
					if (point is null)
						continue;

					// Only C# definitions are gathered here; points with any other definition type
					// are skipped.
					if (!(c.GetDefinition(point.Id) is CSharpScriptDefinition sd))
					{
						continue;
					}

					// A point that already has a script is skipped, so repeated compiles only
					// build what is still missing.
					if (!(c.GetScript(point.Id) is null))
						continue;

					// Found a point that needs compiling...
					var step = new CompilationStep
					{
						Definition = sd,
						ScriptableObject = c,
						ScriptId = point.Id,
						ClassName = sd.ClassName
					};

					steps.Add(step);
				}
			}

			return steps;
		}

		#region Events
		private void OnCompileCompleted(CompileResultsEventArgs e)
		{
			CompilationCompleted?.Invoke(this, e);
		}

		private void OnCompileStarting(EventArgs e)
		{
			CompilationStarted?.Invoke(this, e);
		}

		private void OnPendingCompiles()
		{
			_compileNeeded?.Invoke(this, EventArgs.Empty);
		}

		private void OnCacheNotDirty()
		{
			_compileNotNeeded?.Invoke(this, EventArgs.Empty);
		}

		private void OnComponentsChanged(object sender, Core.ObjectModel.Internal.ComponentEventArgs e)
		{
			// Get the component...
			var so = _register.GetComponent(e.Handle.Ptr) as IScriptableObject;
			if (so is null)
				return;

			var updated = TryAddPendingCompilation(so);
			if (updated)
			{
				// Signal the pending compilations...
				OnPendingCompiles();
			}
		}

		private void OnComponentRemoving(object sender, Core.ObjectModel.Internal.ComponentEventArgs e)
		{
			// Get the component...
			var so = _register.GetComponent(e.Handle.Ptr) as IScriptableObject;
			if (so is null)
				return;

			// Remove it from the pending pile..
			RemovePendingCompilation(so);
		}

		private void RemovePendingCompilation(IScriptableObject c)
		{
			c.ScriptsModified -= OnScriptsModified;
			_pendingCompilations.TryRemove(c.Handle, out _);
		}

		private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			// Applied changes are ignored; only other actions whose script is now gone request a
			// new compile.
			if (e.Action == ScriptReferenceModifiedEventArgs.ActionType.APPLIED)
				return;

			// A sender that is not a scriptable object gives a null script and still requests a
			// compile.
			var so = sender as IScriptableObject;
			var script = so?.GetScript(e.ScriptID);
			if (script is null)
			{
				OnPendingCompiles();
			}
		}
		#endregion

		// -- Fields -- //
		private readonly int _compileBufferTime;
		private readonly object _syncCompile;
		private readonly ILogger _logger;
		readonly ConcurrentDictionary<Core.Handle, IScriptableObject> _pendingCompilations;
		private readonly IRegister _register;
		private IDisposable _unsubscribe;

		// -- Events --//
		private EventHandler _compileNeeded;
		private EventHandler _compileNotNeeded;
	}
}
