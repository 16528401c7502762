/*
 * Watches the scriptable components held by the register and finds script definitions that have no
 * compiled script attached. It compiles those definitions in batches on a background thread. Start
 * scans the existing components and subscribes to register and script-change events, and each
 * relevant change raises CompileNeeded. A time-buffered observable turns each burst of those
 * signals into one Compile call. Compile builds its pending steps from the shared
 * handle-to-component map, compiles them, attaches the results and reports through
 * CompilationStarted and CompilationCompleted. Stop removes the subscriptions and clears the map,
 * so Start can run again afterwards.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
  [Export(typeof (CSharpBackgroundCompiler))]
  [Shared]
  public sealed class CSharpBackgroundCompiler
  {
    /// <summary>
    /// Width in milliseconds of the window that groups CompileNeeded signals. It is 1000 unless the
    /// internal constructor replaces it.
    /// </summary>
    private readonly int m_compileBufferMilliseconds;
    /// <summary>
    /// Serialises Compile, so a buffered background run and a direct call cannot build and attach
    /// the same steps at the same time.
    /// </summary>
    private readonly object m_compileLock;
    private readonly ILogger m_logger;
    private readonly IRegister m_register;
    /// <summary>
    /// Components being watched, keyed by handle. Start and component additions fill it, removal
    /// and Stop empty it, and GetWork reads it on every compile.
    /// </summary>
    private readonly ConcurrentDictionary<Handle, IScriptableObject> m_scriptable;
    /// <summary>
    /// After Start this holds the buffered subscription together with its scheduler, so the single
    /// Dispose in Stop tears down both.
    /// </summary>
    private IDisposable m_subscription;
    private EventHandler<CompileResultsEventArgs> _compilationCompleted;
    private EventHandler _compilationStarted;
    private EventHandler _compileNeeded;
    private EventHandler _compileNotNeeded;

    [ImportingConstructor]
    public CSharpBackgroundCompiler(IRegister register)
    {
      this.m_compileBufferMilliseconds = 1000;
      this.m_compileLock = new object();
      this.m_logger = LogManager.GetLogger<CSharpBackgroundCompiler>();
      this.m_scriptable = new ConcurrentDictionary<Handle, IScriptableObject>();
      if (register == null)
        throw new ArgumentNullException(nameof (register), "Internal error:  Register unexpectedly null. Should be set from MEF before ScriptHost start.");
      this.m_register = register;
    }

    /// <summary>
    /// Chains to the public constructor first, so the null check and the other fields still apply,
    /// and then replaces the default buffer width.
    /// </summary>
    internal CSharpBackgroundCompiler(IRegister register, int compileBufferTime)
      : this(register)
    {
      this.m_compileBufferMilliseconds = compileBufferTime;
    }

    public event EventHandler<CompileResultsEventArgs> CompilationCompleted
    {
      // Adds the handler without a lock. It reads the current delegate, builds the combined one
      // and swaps it in only if the field is still unchanged, retrying when another thread changed
      // it in between. The other accessors in this class use the same loop.
      add
      {
        EventHandler<CompileResultsEventArgs> eventHandler1 = this._compilationCompleted;
        EventHandler<CompileResultsEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler<CompileResultsEventArgs> eventHandler3 = eventHandler2 + value;
          eventHandler1 = Interlocked.CompareExchange<EventHandler<CompileResultsEventArgs>>(ref this._compilationCompleted, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
      remove
      {
        EventHandler<CompileResultsEventArgs> eventHandler1 = this._compilationCompleted;
        EventHandler<CompileResultsEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler<CompileResultsEventArgs> eventHandler3 = eventHandler2 - value;
          eventHandler1 = Interlocked.CompareExchange<EventHandler<CompileResultsEventArgs>>(ref this._compilationCompleted, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
    }

    public event EventHandler CompilationStarted
    {
      add
      {
        EventHandler eventHandler1 = this._compilationStarted;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler eventHandler3 = eventHandler2 + value;
          eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this._compilationStarted, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
      remove
      {
        EventHandler eventHandler1 = this._compilationStarted;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler eventHandler3 = (EventHandler) Delegate.Remove((Delegate) eventHandler2, (Delegate) value);
          eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this._compilationStarted, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
    }

    internal event EventHandler CompileNeeded
    {
      add
      {
        EventHandler eventHandler1 = this._compileNeeded;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler eventHandler3 = eventHandler2 + value;
          eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this._compileNeeded, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
      remove
      {
        EventHandler eventHandler1 = this._compileNeeded;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler eventHandler3 = (EventHandler) Delegate.Remove((Delegate) eventHandler2, (Delegate) value);
          eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this._compileNeeded, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
    }

    internal event EventHandler CompileNotNeeded
    {
      add
      {
        EventHandler eventHandler1 = this._compileNotNeeded;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler eventHandler3 = eventHandler2 + value;
          eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this._compileNotNeeded, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
      remove
      {
        EventHandler eventHandler1 = this._compileNotNeeded;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler eventHandler3 = (EventHandler) Delegate.Remove((Delegate) eventHandler2, (Delegate) value);
          eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this._compileNotNeeded, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
    }

    /// <summary>
    /// Set true at the end of Start and false in Stop. Both methods return early when it already
    /// has the wanted value, so a repeated call does nothing.
    /// </summary>
    public bool IsStarted { get; set; }

    /// <summary>
    /// Runs on the event-loop thread when the buffer fires, or on the thread of a direct caller,
    /// and the lock keeps two runs from overlapping. Returns the steps it handled; a step compiled
    /// alone carries its own errors.
    /// </summary>
    public IEnumerable<CompilationStep> Compile()
    {
      lock (this.m_compileLock)
      {
        this.OnCompilationStarted(this, EventArgs.Empty);
        List<CompilationStep> list = this.GetWork();
        // With nothing pending, listeners still get a completed event with an empty list, which
        // pairs it with the started event already raised.
        if (!list.Any<CompilationStep>())
        {
          List<CompilationStep> compilationStepList = new List<CompilationStep>();
          this.OnCompilationCompleted((object) this, new CompileResultsEventArgs((IEnumerable<CompilationStep>) compilationStepList));
          return (IEnumerable<CompilationStep>) compilationStepList;
        }
        // All pending definitions are compiled together first, and the results are matched back to
        // their steps by class name.
        CSharpCompileResults compileResults = CSharpCompiler.CompileScripts(list.Select<CompilationStep, CSharpScriptDefinition>((Func<CompilationStep, CSharpScriptDefinition>) (pc => pc.Definition)).ToArray<CSharpScriptDefinition>());
        if (compileResults.CompileErrors.Any<ScriptCompileError>())
        {
          // Duplicate errors are dropped so each distinct message is logged once, joined by
          // newlines.
          IEnumerable<ScriptCompileError> distinct = compileResults.CompileErrors.Distinct<ScriptCompileError>();
          this.m_logger.Warn("Scripts didn't compile: " + string.Join(Environment.NewLine, distinct.Select<ScriptCompileError, string>((Func<ScriptCompileError, string>) (e => e.ErrorText))));
        }
        foreach (CompilationStep compilationStep in list)
        {
          IScriptObject script;
          // A step whose class is missing from the batch results is compiled alone, so one failing
          // script does not stop the others from attaching. Its errors are kept on the step, and
          // if it still yields no script nothing is attached. Errors stays unset for steps served
          // by the batch.
          if (compileResults.CompiledScripts.ContainsKey(compilationStep.ClassName))
          {
            script = compileResults.CompiledScripts[compilationStep.ClassName];
          }
          else
          {
            ScriptCompileError[] errors;
            script = CSharpCompiler.CompileScript(compilationStep.Definition, out errors);
            compilationStep.Errors = errors;
            if (script == null)
              continue;
          }
          compilationStep.ScriptableObject.AttachScript(compilationStep.ScriptId, script, (IScriptDefinition) compilationStep.Definition);
        }
        this.OnCompilationCompleted((object) this, new CompileResultsEventArgs((IEnumerable<CompilationStep>) list));
        return (IEnumerable<CompilationStep>) list;
      }
    }

    public void Start()
    {
      if (this.IsStarted)
        return;
      // Each existing scriptable component is checked, and the check also starts watching it. One
      // component with missing code is enough to report that a compile is needed.
      IScriptableObject[] array = this.m_register.FindComponents<IScriptableObject>();
      EventLoopScheduler scheduler = new EventLoopScheduler();
      bool compileNeeded = false;
      foreach (IScriptableObject scriptableObject in array)
      {
        if (this.ScriptHasMissingCode(scriptableObject))
          compileNeeded = true;
      }
      this.m_register.ComponentAdded += new EventHandler<ComponentEventArgs>(this.OnComponentAdded);
      this.m_register.ComponentRemoving += new EventHandler<ComponentEventArgs>(this.OnComponentRemoving);
      // Buffer groups CompileNeeded signals by time. For example, three signals inside one 1000 ms
      // window arrive as one list of three and cause a single Compile. Windows without signals
      // produce empty lists, which are skipped. ObserveOn moves the Compile onto the scheduler's
      // own thread.
      this.m_subscription = Observable.Buffer<EventPattern<object>>(Observable.FromEventPattern((Action<EventHandler>) (h => this.CompileNeeded += h), (Action<EventHandler>) (h => this.CompileNeeded -= h)), TimeSpan.FromMilliseconds((double) this.m_compileBufferMilliseconds)).ObserveOn<IList<EventPattern<object>>>((IScheduler) scheduler).Subscribe<IList<EventPattern<object>>>((Action<IList<EventPattern<object>>>) (l =>
      {
        if (l.Count == 0)
          return;
        this.Compile();
      }));
      this.m_subscription = new CompositeDisposable(this.m_subscription, (IDisposable) scheduler);
      // This is raised only after the subscription exists, so the buffer captures an initial need
      // to compile instead of losing it.
      if (compileNeeded)
        this.OnCompileNeeded();
      else
        this.OnCompileNotNeeded();
      this.IsStarted = true;
    }

    public void Stop()
    {
      if (!this.IsStarted)
        return;
      // Detaches the handler from each watched component before the map is cleared, so later
      // script changes on them no longer lead to compiles.
      foreach (IScriptableObject scriptableObject in (IEnumerable<IScriptableObject>) this.m_scriptable.Values)
        scriptableObject.ScriptsModified -= new EventHandler<ScriptReferenceModifiedEventArgs>(this.OnScriptsModified);
      this.m_scriptable.Clear();
      this.m_register.ComponentAdded -= new EventHandler<ComponentEventArgs>(this.OnComponentAdded);
      this.m_register.ComponentRemoving -= new EventHandler<ComponentEventArgs>(this.OnComponentRemoving);
      this.m_subscription.Dispose();
      this.IsStarted = false;
    }

    /// <summary>
    /// Besides answering, this records the component and subscribes to its script changes, and both
    /// Start and OnComponentAdded rely on that. Returns true when some point has a definition but
    /// no script. Any definition type counts here, while GetWork takes only C# ones, so a true
    /// result can still lead to a Compile run with an empty step list.
    /// </summary>
    private bool ScriptHasMissingCode(IScriptableObject c)
    {
      this.m_scriptable.TryAdd(c.Handle, c);
      c.ScriptsModified += new EventHandler<ScriptReferenceModifiedEventArgs>(this.OnScriptsModified);
      if (c.ScriptPoints == null)
        return false;
      return Enumerable.Any<ScriptablePoint>(Enumerable.Where<ScriptablePoint>(c.ScriptPoints, (Func<ScriptablePoint, bool>) (sp => c.GetDefinition(sp.Id) != null)), (Func<ScriptablePoint, bool>) (sp => c.GetScript(sp.Id) == null));
    }

    /// <summary>
    /// Builds one step for each script point that is non-null, has a CSharpScriptDefinition and has
    /// no script attached yet. Components whose ScriptPoints is null add nothing.
    /// </summary>
    private List<CompilationStep> GetWork()
    {
      List<CompilationStep> compilationStepList = new List<CompilationStep>();
      foreach (IScriptableObject scriptableObject in this.m_scriptable.Values)
      {
        ScriptablePoint[] scriptPoints = scriptableObject.ScriptPoints;
        if (scriptPoints == null)
          continue;
        foreach (ScriptablePoint scriptablePoint in scriptPoints)
        {
          if (scriptablePoint != null && scriptableObject.GetDefinition(scriptablePoint.Id) is CSharpScriptDefinition definition && scriptableObject.GetScript(scriptablePoint.Id) == null)
            compilationStepList.Add(new CompilationStep()
            {
              Definition = definition,
              ScriptableObject = scriptableObject,
              ScriptId = scriptablePoint.Id,
              ClassName = definition.ClassName
            });
        }
      }
      return compilationStepList;
    }

    /// <summary>
    /// The field is copied to a local before the null check, so a handler removed concurrently
    /// cannot leave a null delegate to be invoked.
    /// </summary>
    private void OnCompilationCompleted(object sender, CompileResultsEventArgs e)
    {
      EventHandler<CompileResultsEventArgs> compilationCompleted = this._compilationCompleted;
      if (compilationCompleted == null)
        return;
      compilationCompleted(sender, e);
    }

    private void OnCompilationStarted(object sender, EventArgs e)
    {
      EventHandler compilationStarted = this._compilationStarted;
      if (compilationStarted == null)
        return;
      compilationStarted(sender, e);
    }

    private void OnCompileNeeded()
    {
      EventHandler compileNeeded = this._compileNeeded;
      if (compileNeeded == null)
        return;
      compileNeeded((object) this, EventArgs.Empty);
    }

    private void OnCompileNotNeeded()
    {
      EventHandler notNeeded = this._compileNotNeeded;
      if (notNeeded == null)
        return;
      notNeeded((object) this, EventArgs.Empty);
    }

    /// <summary>
    /// Components that are not scriptable are ignored. A new scriptable one is watched from now on,
    /// and it raises CompileNeeded at once if it has a definition without a script.
    /// </summary>
    private void OnComponentAdded(object s, ComponentEventArgs e)
    {
      IScriptableObject c = this.m_register.GetComponent(e.Handle.Ptr) as IScriptableObject;
      if (c == null || !this.ScriptHasMissingCode(c))
        return;
      this.OnCompileNeeded();
    }

    /// <summary>
    /// Components that are not scriptable are ignored. A scriptable one stops being watched and no
    /// longer takes part in later GetWork runs.
    /// </summary>
    private void OnComponentRemoving(object s, ComponentEventArgs e)
    {
      if (!(this.m_register.GetComponent(e.Handle.Ptr) is IScriptableObject c))
        return;
      this.RemoveScriptable(c);
    }

    private void RemoveScriptable(IScriptableObject c)
    {
      c.ScriptsModified -= new EventHandler<ScriptReferenceModifiedEventArgs>(this.OnScriptsModified);
      IScriptableObject scriptableObject;
      this.m_scriptable.TryRemove(c.Handle, out scriptableObject);
    }

    /// <summary>
    /// Detach actions are ignored. Otherwise a compile is requested when the changed id has no
    /// script. A sender that is not scriptable also gives a null script here, so it requests a
    /// compile as well.
    /// </summary>
    private void OnScriptsModified(object s, ScriptReferenceModifiedEventArgs e)
    {
      if (e.Action == ScriptReferenceModifiedEventArgs.ActionType.Detach)
        return;
      IScriptableObject scriptableObject = s as IScriptableObject;
      IScriptObject scriptObject = s is IScriptableObject ? scriptableObject.GetScript(e.ScriptID) : (IScriptObject) null;
      if (scriptObject != null)
        return;
      this.OnCompileNeeded();
    }

    /// <summary>
    /// Reads the component's definition and script for one id when it is constructed, so later
    /// changes to the component are not reflected in it.
    /// </summary>
    private class ScriptEventArgs : EventArgs
    {
      public ScriptEventArgs(IScriptableObject scriptableObject, string scriptId)
      {
        this.ScriptableObject = scriptableObject;
        this.ScriptId = scriptId;
        this.Definition = scriptableObject.GetDefinition(scriptId);
        this.Script = this.ScriptableObject.GetScript(scriptId);
      }

      public IScriptObject Script { get; }

      public IScriptableObject ScriptableObject { get; }

      public IScriptDefinition Definition { get; }

      public string ScriptId { get; }
    }
  }
}
