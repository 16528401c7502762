/*
 * Wraps a VisionPro CogToolBlock as a sequence block. On each run, the block locks its input
 * images, copies its input pins into the tool block's input terminals, runs the tool block, builds
 * run records and copies the output terminals back to output pins. A tool block can arrive through
 * the constructor, a .vpp import, the saved CurrentToolBlock property or CompleteLoading; each
 * path rebuilds the terminal pins and raises JobChanged, and loading also restores named job tags.
 * Tags are kept in two dictionaries keyed by name, tags for live VisionProTag objects and TagList
 * for their name/path pairs, and TagList is copied into the saved TempTagData after every add or
 * remove. Password protection is handed to a ProtectionController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Internal.ToolBlock;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.VisionPro.Internal;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.VisionPro.Properties;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.ToolGroup;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Implementation.ObjectModel;

namespace Cognex.Designer.VisionPro
{
  [Description(typeof (Resources), "VisionProToolBlockSequenceBlockWhichEnablesThe")]
  [DisplayName(typeof (Resources), "VisionProToolBlock")]
  [Category(typeof (Resources), new string[] {"Vision", "Tool"})]
  [Icon("CogToolGroup.png", "Cognex.Designer.VisionPro")]
  [TypeName("VisionProToolBlock")]
  public sealed class VisionProToolBlock : Block, IVisionProTagHolder, IInternalObjectAccess, IInputPinCreator, IProtectable, IApplicationComponent, IGraphicsRecordProvider, IEditableGraphicsProvider, INotifyProjectComponent, IProjectComponent, IDisposable, IDisposalIgnorer
  {
    private static readonly ILogger Log;
    private EventHandler jobChanged;
    private readonly IImageAccessLocker imageAccessLocker;
    private readonly IToolEditingService toolEditingService;
    private readonly ToolBlockTerminalHandler inputTerminalHandler;
    // Images locked for the current run, pushed in the order they were acquired;
    // ReleaseInputImages empties it after every run, whether the run succeeds or fails.
    private readonly Stack<object> lockedImages;
    private readonly ToolBlockTerminalHandler outputTerminalHandler;
    private readonly ProtectionController protectionController;
    private readonly ToolBlockRecordHandler recordHandler;
    // Live tag objects keyed by tag name; kept in step with tagList, which holds only the
    // name/path pairs that get saved.
    private readonly Dictionary<string, VisionProTag> tags;
    private CogToolBlock toolBlock;
    private bool exposeToolBlock;
    // True until CurrentToolBlock is assigned for the first time; while true, CanApplyToolBlock
    // accepts any tool block whatever its terminals.
    private bool isDefaultToolBlock;
    private RecordGraphicsCreationType recordCreationTime;
    // Value received through the RecordTagNames setter; it reaches recordHandler only in
    // OnRegisterComplete, while the getter reads the handler's own list.
    private string[] recordTagNames;
    private ScriptObjectCollection scripts;
    private bool suppressError;
    private Designer.VisionPro.Internal.ToolBlock.ToolBlockTag toolBlockTag;
    // Set by IgnoreDisposalRequests; makes Dispose drop its reference to the tool block without
    // disposing it.
    private bool ignoreDisposal;
    private readonly Dictionary<string, JobTag> tagList;
    // Saved snapshot of TagList values, rebuilt by UpdateTempTagData after every tag add or remove
    // and used by RestoreTags when the tool block carries no tag list of its own.
    private JobTag[] tempTagData;
    private ProtectionChangedEventHandler protectionChanged;

    // Subscribe and unsubscribe use a compare-and-swap loop: the combined delegate is stored only
    // if the field still holds the value read, otherwise the loop retries, so concurrent
    // subscribers do not overwrite each other.
    public event EventHandler JobChanged
    {
      add
      {
        EventHandler eventHandler1 = this.jobChanged;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler eventHandler3 = (EventHandler) Delegate.Combine((Delegate) eventHandler2, (Delegate) value);
          eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this.jobChanged, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
      remove
      {
        EventHandler eventHandler1 = this.jobChanged;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler1;
          EventHandler eventHandler3 = (EventHandler) Delegate.Remove((Delegate) eventHandler2, (Delegate) value);
          eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this.jobChanged, eventHandler3, eventHandler2);
        }
        while (eventHandler1 != eventHandler2);
      }
    }

    static VisionProToolBlock()
    {
      VisionProToolBlock.Log = LogManager.GetLogger(typeof (VisionProToolBlock));
    }

    // Order matters: the tag dictionaries and terminal handlers must exist before Load, which
    // calls RestoreTags; Load sees a null toolBlock here and skips its terminal refresh.
    public VisionProToolBlock(IImageAccessLocker accessLocker, IToolEditingService editingService)
    {
      this.lockedImages = new Stack<object>();
      this.protectionController = new ProtectionController();
      this.tags = new Dictionary<string, VisionProTag>();
      this.scripts = new ScriptObjectCollection() { ScriptsEnabled = true };
      this.suppressError = true;
      this.tagList = new Dictionary<string, JobTag>();
      this.imageAccessLocker = accessLocker;
      this.toolEditingService = editingService;
      this.inputTerminalHandler = new ToolBlockTerminalHandler(this, this.Inputs, true);
      this.outputTerminalHandler = new ToolBlockTerminalHandler(this, this.Outputs, false);
      this.Load(new CogToolBlock());
      this.recordHandler = new ToolBlockRecordHandler(this);
      // The default block starts with one ICogImage input terminal named InputImage;
      // isDefaultToolBlock stays true so the first assigned tool block is accepted even if its
      // terminals differ.
      this.toolBlock.Inputs.Add(new CogToolBlockTerminal("InputImage", typeof (ICogImage), false));
      this.isDefaultToolBlock = true;
    }

    // Accepts the new tool block only if outputs and inputs each match the current ones in count,
    // and every current terminal name exists in the new block with a compatible value type.
    // Example: current outputs {Score: double} and new outputs {Score: double, Pass: bool} give
    // counts 1 and 2, so the result is false.
    internal bool CanApplyToolBlock(CogToolBlock currentToolBlock, CogToolBlock newToolBlock)
    {
      if (this.isDefaultToolBlock)
        return true;
      if (newToolBlock.Outputs.Count != currentToolBlock.Outputs.Count)
        return false;
      foreach (CogToolBlockTerminal output in currentToolBlock.Outputs)
      {
        if (!newToolBlock.Outputs.Contains(output.Name))
          return false;
        else if (!TypeHelper.IsTypeCompatible(newToolBlock.Outputs[output.Name].ValueType, output.ValueType, false))
          return false;
      }
      if (newToolBlock.Inputs.Count != currentToolBlock.Inputs.Count)
        return false;
      foreach (CogToolBlockTerminal input in currentToolBlock.Inputs)
      {
        if (!newToolBlock.Inputs.Contains(input.Name))
          return false;
        else if (!TypeHelper.IsTypeCompatible(newToolBlock.Inputs[input.Name].ValueType, input.ValueType, false))
          return false;
      }
      return true;
    }

    public IReadOnlyDictionary<string, ICogRecord> GraphicsRecords
    {
      get
      {
        return this.recordHandler.CurrentRecords;
      }
    }

    [Saved]
    public CogToolBlock CurrentToolBlock
    {
      get
      {
        return this.toolBlock;
      }
      // An incompatible value is dropped without an error, yet isDefaultToolBlock is still
      // cleared, so every later assignment must match the terminals.
      set
      {
        if (this.CanApplyToolBlock(this.toolBlock, value))
        {
          this.toolBlock = value;
          this.ApplyToolBlock(this.toolBlock);
        }
        this.isDefaultToolBlock = false;
      }
    }

    [Saved]
    public bool ExposeToolBlock
    {
      get
      {
        return this.exposeToolBlock;
      }
      // Has no effect on tags while Handle is null; CompleteLoading calls UpdateToolBlockExposure
      // again once loading is done.
      set
      {
        this.exposeToolBlock = value;
        this.UpdateToolBlockExposure();
      }
    }

    [DisplayName(typeof (Resources), "RecordGraphics")]
    [Editable(EditorType.List)]
    [Published]
    [Category(typeof (Resources), new string[] {"Common"})]
    [Saved]
    [Description(typeof (Resources), "WhenTheRunRecordGraphicShouldBeGenerated")]
    public RecordGraphicsCreationType RecordCreationTime
    {
      get
      {
        return this.recordCreationTime;
      }
      set
      {
        this.recordCreationTime = value;
        this.OnPropertyChanged("RecordCreationTime");
      }
    }

    [Published]
    [DisplayName(typeof (Resources), "SuppressError")]
    [Category(typeof (Resources), new string[] {"Common"})]
    [Saved]
    [Editable(EditorType.List)]
    [Description(typeof (Resources), "SuppressErrorDescription")]
    public bool SuppressError
    {
      get
      {
        return this.suppressError;
      }
      set
      {
        this.suppressError = value;
        this.OnPropertyChanged("SuppressError");
      }
    }

    [Saved]
    public string[] RecordTagNames
    {
      get
      {
        return this.recordHandler.RecordTagNames;
      }
      // Stored only; OnRegisterComplete passes it to recordHandler.
      set
      {
        this.recordTagNames = value;
      }
    }

    public ScriptablePoint[] ScriptPoints
    {
      get
      {
        return this.GetScriptPoints();
      }
    }

    public ScriptObjectCollection Scripts
    {
      get
      {
        return this.scripts;
      }
      set
      {
        // A null value is replaced with an empty collection, so scripts is not left null by this
        // setter.
        this.scripts = value ?? new ScriptObjectCollection();
      }
    }

    public object Subject
    {
      get
      {
        return (object) this.toolBlock;
      }
    }

    public Dictionary<string, JobTag> TagList
    {
      get
      {
        return this.tagList;
      }
    }

    [Saved]
    public JobTag[] TempTagData
    {
      get
      {
        return this.tempTagData;
      }
      set
      {
        this.tempTagData = value;
      }
    }

    public void Added()
    {
    }

    public void Adding()
    {
    }

    // A name that already exists is ignored. If the VisionProTag cannot be built for the path, the
    // error is logged and nothing is recorded, so TagList, tags and the host registry stay
    // consistent. Otherwise the pair is stored in TagList and TempTagData, then in tags, and only
    // then registered with the host.
    public void AddTag(string name, string path)
    {
      if (this.tags.ContainsKey(name))
        return;
      VisionProTag tag;
      try
      {
        tag = new VisionProTag(this, this.toolBlock, path);
      }
      catch (Exception ex)
      {
        SystemLog.LogStartupError("Failed to create tag for block " + this.Handle.Name + ", name " + name + ", path " + path + ".", ex, "VisionProToolBlock");
        return;
      }
      JobTag jobTag = new JobTag() { Name = name, Path = path };
      this.TagList.Add(jobTag.Name, jobTag);
      this.UpdateTempTagData();
      this.tags.Add(name, tag);
      Host.Register.RegisterComponent((IApplicationComponent) tag, name, (IApplicationComponent) this);
      Host.Tags.AddTag((ITag) tag, TagCreationOption.None);
    }

    public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
    {
      this.scripts.AttachScript(scriptName, script, scriptDefinition);
    }

    public void DetachScript(string scriptName)
    {
      this.scripts.DetachScript(scriptName);
    }

    public void ExportVpp(string filename)
    {
      CogSerializer.SaveObjectToFile((object) this.toolBlock, filename);
    }

    public IScriptDefinition GetDefinition(string scriptName)
    {
      return (IScriptDefinition) this.scripts.GetDefinition(scriptName);
    }

    // Asks the editing service for editable graphics for each entry of Tools that is an ICogTool,
    // keyed by this block's handle name, and merges the results into one list.
    public IEnumerable<EditGraphicInfo> GetEditableGraphics()
    {
      List<EditGraphicInfo> list = new List<EditGraphicInfo>();
      foreach (ICogTool tool in this.toolBlock.Tools.OfType<ICogTool>())
        list.AddRange(this.toolEditingService.GetEditableGraphics(this.Handle.Name, tool));
      return (IEnumerable<EditGraphicInfo>) list;
    }

    public object GetInternalObject()
    {
      return (object) this.toolBlock;
    }

    public IScriptObject GetScript(string scriptName)
    {
      return this.scripts.GetScript(scriptName);
    }

    // Throws NotSupportedException when the file does not hold a CogToolBlock and only logs a
    // warning for one with garbage collection enabled. Load does not call CanApplyToolBlock, so an
    // imported block replaces the current one whatever its terminals.
    public void ImportVpp(string filename)
    {
      CogToolBlock toolBlock = CogSerializer.LoadObjectFromFile(filename) as CogToolBlock;
      if (toolBlock == null)
        throw new NotSupportedException(Resources.ExceptionVppWrongTypeLoaded);
      if (toolBlock.GarbageCollectionEnabled)
        VisionProToolBlock.Log.Warn(Resources.WarningGarbageCollection);
      this.Load(toolBlock);
    }

    // When a tool block is being replaced, the pins are rebuilt from the incoming block's
    // terminals before it is stored. The tags are then recreated against it by RestoreTags rather
    // than updated in place, the exposed tool block tag receives the new object, and JobChanged
    // fires.
    public void Load(CogToolBlock toolBlock)
    {
      if (this.toolBlock != null)
      {
        this.toolBlock = (CogToolBlock) null;
        this.inputTerminalHandler.UpdateTerminals(toolBlock.Inputs);
        this.outputTerminalHandler.UpdateTerminals(toolBlock.Outputs);
      }
      this.toolBlock = toolBlock;
      this.RestoreTags();
      Designer.VisionPro.Internal.ToolBlock.ToolBlockTag tag = this.toolBlockTag;
      if (tag != null)
        tag.SetValue((object) this.toolBlock);
      EventHandler eventHandler = this.jobChanged;
      if (eventHandler == null)
        return;
      eventHandler((object) this, new EventArgs());
    }

    public void Removed()
    {
      this.Dispose();
    }

    // An unknown name is ignored; removal runs in the reverse order of AddTag: host tag, then
    // registry, then both dictionaries and the saved snapshot.
    public void RemoveTag(string name)
    {
      if (!this.tags.ContainsKey(name))
        return;
      VisionProTag tag = this.tags[name];
      Host.Tags.RemoveTag(tag.Handle);
      Host.Register.RemoveComponent((IApplicationComponent) tag);
      this.tags.Remove(name);
      this.TagList.Remove(name);
      this.UpdateTempTagData();
    }

    public void Removing()
    {
    }

    public object RunScript(string scriptName, params object[] args)
    {
      return this.scripts.RunScriptUnsafe(scriptName, args);
    }

    // The saved CurrentToolBlock may be null, in which case an empty CogToolBlock is loaded; the
    // finally block turns scripts back on even if Load throws.
    protected override void CompleteLoading()
    {
      base.CompleteLoading();
      this.UpdateToolBlockExposure();
      try
      {
        this.Load(this.CurrentToolBlock ?? new CogToolBlock());
      }
      finally
      {
        this.scripts.ScriptsEnabled = true;
      }
    }

    // Records are created right after the run and confirmed only after outputs reach the pins. An
    // error from the run stays in RunStatus and is rethrown only when SuppressError is false,
    // which is not the default. The finally block releases image locks on every path.
    protected override void ExecuteSequence()
    {
      try
      {
        this.LockInputImages();
        this.inputTerminalHandler.CopyPinsToTerminals();
        this.toolBlock.Run();
        this.recordHandler.CreateRecords(this.RecordCreationTime);
        this.outputTerminalHandler.CopyTerminalsToPins();
        this.recordHandler.ConfirmRecords(this.RecordCreationTime);
        if (!this.SuppressError && this.toolBlock.RunStatus.Exception != null)
          throw this.toolBlock.RunStatus.Exception;
      }
      finally
      {
        this.ReleaseInputImages();
      }
    }

    public void IgnoreDisposalRequests()
    {
      this.ignoreDisposal = true;
    }

    protected override void OnRegisterComplete()
    {
      base.OnRegisterComplete();
      this.recordHandler.RecordTagNames = this.recordTagNames;
    }

    // Takes the values of input pins that are ICogImage and locks them in hash-code order, so
    // blocks that share images acquire them in the same order. Each lock waits up to 10000 in
    // AcquireLock's units; on a timeout the locks already held are released before the exception.
    private void LockInputImages()
    {
      foreach (ICogImage current in this.Inputs.Values.Select<Pin, object>(pin => pin.Value).Where<object>(value => value is ICogImage).OrderBy<object, int>(value => value.GetHashCode()))
      {
        if (!this.imageAccessLocker.AcquireLock((object) current, 10000))
        {
          this.ReleaseInputImages();
          throw new Exception("Failed to acquire VisionPro image lock");
        }
        this.lockedImages.Push((object) current);
      }
    }

    void IVisionProTagHolder.ClearTags()
    {
      this.RemoveAllTags();
    }

    // The keys are copied first because RemoveTag changes tags, and a Dictionary cannot be changed
    // while it is being enumerated.
    private void RemoveAllTags()
    {
      string[] array = this.tags.Keys.ToArray<string>();
      for (int index = 0; index < array.Length; ++index)
      {
        string name = array[index];
        this.RemoveTag(name);
      }
    }

    // Does nothing if the tag already exists, so repeated exposure updates register it only once.
    private void RegisterToolBlockTag()
    {
      if (this.toolBlockTag != null)
        return;
      this.toolBlockTag = new Designer.VisionPro.Internal.ToolBlock.ToolBlockTag(this);
      Host.Register.RegisterComponent((IApplicationComponent) this.toolBlockTag, "VisionProToolBlockInstanceZeitgeistName", (IApplicationComponent) this);
      Host.Tags.AddTag((ITag) this.toolBlockTag, TagCreationOption.None);
    }

    // Skips disposing the tool block after IgnoreDisposalRequests, but always clears the
    // reference; Removed calls this as well.
    public void Dispose()
    {
      if (!this.ignoreDisposal)
      {
        CogToolBlock toolBlock = this.toolBlock;
        if (toolBlock != null)
          toolBlock.Dispose();
      }
      this.toolBlock = (CogToolBlock) null;
    }

    private void RestoreTags()
    {
      if (this.toolBlock == null)
        return;
      // Each RemoveTag rewrites TempTagData from TagList, so the saved TempTagData is taken
      // before the tags are removed.
      JobTag[] tempTagData = this.TempTagData;
      this.RemoveAllTags();
      // A tag list stored in the tool block's UserData under jobtags takes precedence over
      // TempTagData. It is removed once consumed, so later loads fall back to TempTagData, which
      // AddTag has just rebuilt.
      if (this.toolBlock.UserData.Contains((object) "jobtags"))
      {
        JobTag[] jobTagArray = (JobTag[]) this.toolBlock.UserData[(object) "jobtags"];
        foreach (JobTag jobTag in jobTagArray)
          this.AddTag(jobTag.Name, jobTag.Path);
        this.toolBlock.UserData.Remove((object) "jobtags");
      }
      else
      {
        if (tempTagData == null)
          return;
        foreach (JobTag jobTag in tempTagData)
          this.AddTag(jobTag.Name, jobTag.Path);
      }
    }

    private ScriptablePoint[] GetScriptPoints()
    {
      return new ScriptablePoint[0];
    }

    // Before the handle exists, the tool block tag can be neither registered nor unregistered.
    private void UpdateToolBlockExposure()
    {
      if (this.Handle == null)
        return;
      if (this.ExposeToolBlock)
        this.RegisterToolBlockTag();
      else
        this.UnregisterToolBlockTag();
    }

    // Called from the CurrentToolBlock setter with b equal to the newly stored tool block. A tag
    // whose Update throws is logged and skipped, so the remaining tags are still updated.
    private void ApplyToolBlock(CogToolBlock b)
    {
      this.inputTerminalHandler.UpdateTerminals(this.toolBlock.Inputs);
      this.outputTerminalHandler.UpdateTerminals(this.toolBlock.Outputs);
      EventHandler eventHandler = this.jobChanged;
      if (eventHandler != null)
        eventHandler((object) this, new EventArgs());
      foreach (KeyValuePair<string, VisionProTag> keyValuePair in this.tags)
      {
        try
        {
          keyValuePair.Value.Update(b);
        }
        catch (Exception ex)
        {
          VisionProToolBlock.Log.WarnException(Resources.ComponentHandlerUpdateException + keyValuePair.Value.Handle.Name + "): ", ex);
        }
      }
    }

    // A Stack enumerates newest first, so locks are released in reverse order of acquisition. Each
    // failure is swallowed so that every lock is attempted before the stack is cleared.
    private void ReleaseInputImages()
    {
      foreach (object current in this.lockedImages)
      {
        try
        {
          this.imageAccessLocker.ReleaseLock((ICogImage) current);
        }
        catch (Exception)
        {
        }
      }
      this.lockedImages.Clear();
    }

    private void UnregisterToolBlockTag()
    {
      if (this.toolBlockTag == null)
        return;
      Host.Tags.RemoveTag(this.toolBlockTag.Handle);
      Host.Register.RemoveComponent((IApplicationComponent) this.toolBlockTag);
      this.toolBlockTag = (Designer.VisionPro.Internal.ToolBlock.ToolBlockTag) null;
    }

    private void UpdateTempTagData()
    {
      this.TempTagData = this.TagList.Values.ToArray<JobTag>();
    }

    public bool CanCreateInputPin(Type type)
    {
      return true;
    }

    // Appends _1, _2 and so on until the name is unused among the inputs: with Image and Image_1
    // taken, Image becomes Image_2. The terminal is added to the tool block first, and the pin's
    // Index is its position among the inputs.
    public Pin CreateInputPin(Type t, string name)
    {
      string name1 = name;
      int index = 1;
      while (this.Inputs.Any<KeyValuePair<string, Pin>>(p => p.Key == name1))
        name1 = string.Format("{0}_{1}", (object) name, (object) index++);
      name1 = name1.Replace("VisionProToolBlockInstanceZeitgeistName", "");
      CogToolBlockTerminal toolBlockTerminal = new CogToolBlockTerminal(name1, t);
      this.CurrentToolBlock.Inputs.Add(toolBlockTerminal);
      ToolBlockPin toolBlockPin = new ToolBlockPin(toolBlockTerminal.Name, toolBlockTerminal.ValueType, (Block) this, toolBlockTerminal.Name);
      toolBlockPin.IsInput = true;
      toolBlockPin.Index = this.CurrentToolBlock.Inputs.IndexOf(toolBlockTerminal);
      return (Pin) toolBlockPin;
    }

    // Uses the same compare-and-swap subscription loop as JobChanged.
    public event ProtectionChangedEventHandler ProtectionChanged
    {
      add
      {
        ProtectionChangedEventHandler changedEventHandler1 = this.protectionChanged;
        ProtectionChangedEventHandler changedEventHandler2;
        do
        {
          changedEventHandler2 = changedEventHandler1;
          ProtectionChangedEventHandler changedEventHandler3 = (ProtectionChangedEventHandler) Delegate.Combine((Delegate) changedEventHandler2, (Delegate) value);
          changedEventHandler1 = Interlocked.CompareExchange<ProtectionChangedEventHandler>(ref this.protectionChanged, changedEventHandler3, changedEventHandler2);
        }
        while (changedEventHandler1 != changedEventHandler2);
      }
      remove
      {
        ProtectionChangedEventHandler changedEventHandler1 = this.protectionChanged;
        ProtectionChangedEventHandler changedEventHandler2;
        do
        {
          changedEventHandler2 = changedEventHandler1;
          ProtectionChangedEventHandler changedEventHandler3 = (ProtectionChangedEventHandler) Delegate.Remove((Delegate) changedEventHandler2, (Delegate) value);
          changedEventHandler1 = Interlocked.CompareExchange<ProtectionChangedEventHandler>(ref this.protectionChanged, changedEventHandler3, changedEventHandler2);
        }
        while (changedEventHandler1 != changedEventHandler2);
      }
    }

    public bool CanBeProtected
    {
      get
      {
        return true;
      }
    }

    public bool IsProtected
    {
      get
      {
        return this.protectionController.IsProtected;
      }
    }

    // Persists whatever the protection controller exposes as its EncryptedPassword, and assigning
    // it restores that state when the project loads.
    [Saved]
    public string SecurityKey
    {
      get
      {
        return this.protectionController.EncryptedPassword;
      }
      set
      {
        this.protectionController.EncryptedPassword = value;
      }
    }

    public bool IsPasswordValid(string password)
    {
      return this.protectionController.IsPasswordValid(password);
    }

    // The event carries the password given to Protect; Unprotect raises the same event with a null
    // password.
    public void Protect(string password)
    {
      this.protectionController.Protect(password);
      ProtectionChangedEventHandler handler = this.protectionChanged;
      if (handler == null)
        return;
      handler((object) this, new ProtectionChangedEventArgs(password));
    }

    public void Unprotect(string password)
    {
      this.protectionController.Unprotect(password);
      ProtectionChangedEventHandler handler = this.protectionChanged;
      if (handler == null)
        return;
      handler((object) this, new ProtectionChangedEventArgs((string) null));
    }
  }
}
