namespace Cognex.Designer.VisionPro
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.VisionPro;
    using Cognex.Diagnostics;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.ToolBlock;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Cognex.Diagnostics.Logging;
    using Cognex.Designer.VisionPro.Internal.ToolBlock;
    using Cognex.Designer.VisionPro.Internal;
    using System.Linq;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.VisionPro.Common.Web;
    using Cognex.Designer.VisionPro.Common.Web.Internal;
    using Cognex.Designer.VisionPro.Interfaces;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.VisionPro.Common;
    using Cognex.Designer.Implementation.ObjectModel;

    /// <summary>
    /// A block which contains a VisionPro Tool Block, so that many tools can be grouped together.
    /// </summary>
    [Description(typeof(Properties.Resources), "VisionProToolBlockSequenceBlockWhichEnablesThe")]
    [Icon("CogToolGroup.png", "Cognex.Designer.VisionPro")]
    [DisplayName(typeof(Properties.Resources), "VisionProToolBlock")]
    [Category(typeof(Properties.Resources), "Vision", "Tool")]
    [TypeName("VisionProToolBlock")]
    public sealed class VisionProToolBlock : Block, IVisionProTagHolder, IInternalObjectAccess, IInputPinCreator, IProtectable, IApplicationComponent, IGraphicsRecordProvider, IEditableGraphicsProvider, INotifyProjectComponent, IProjectComponent, IDisposable, IDisposalIgnorer
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(VisionProToolBlock));

        private EventHandler jobChanged;

        private readonly IImageAccessLocker imageAccessLocker;

        private readonly IToolEditingService editingService;

        /// <summary>
        /// The pins which holds the input values of the encapsulated ToolBlock.
        /// </summary>
        private readonly ToolBlockTerminalHandler inputTerminalHandler;

        /// <summary>
        /// Images locked while the block is running.
        /// </summary>
        private readonly Stack<object> imagesAcquiredInPins = new Stack<object>();

        /// <summary>
        /// The pins to which the VisionPro ToolBlock outputs its tool values.
        /// </summary>
        private readonly ToolBlockTerminalHandler outputTerminalHandler;

        /// <summary>
        /// The class that handles the item protection for this class
        /// </summary>
        private readonly ProtectionController protector = new ProtectionController();

        private readonly ToolBlockRecordHandler recordHandler;

        private readonly Dictionary<string, VisionProTag> nestedTags = new Dictionary<string, VisionProTag>();

        /// <summary>
        /// The VisionPro ToolBlock which this block encapsulates.
        /// </summary>
        private CogToolBlock currentToolBlock;

        /// <summary>
        /// Value indicating whether the ToolBlock should expose its tags.
        /// </summary>
        private bool exposeToolBlock;

        /// <summary>
        /// Indicates whether the next assigned tool block is accepted without a compatibility check.
        /// </summary>
        private bool acceptAnyToolBlock;

        /// <summary>
        /// When the run record graphics are generated.
        /// </summary>
        private RecordGraphicsCreationType recordCreationType;

        /// <summary>
        /// The names of records for which to generate graphics.
        /// </summary>
        private string[] recordTagNames;

        private ScriptObjectCollection scripts = new ScriptObjectCollection { ScriptsEnabled = true };

        private bool suppressError = true;

        private ToolBlockTag toolBlockTag;

        private bool ignoreDisposalRequests;

        /// <summary>
        /// The job tags created for this block, by name.
        /// </summary>
        private readonly Dictionary<string, JobTag> tags = new Dictionary<string, JobTag>();

        /// <summary>
        /// A saved copy of the job tags, used to restore the tags when loading.
        /// </summary>
        private JobTag[] tempTagData;

        private ProtectionChangedEventHandler protectionChanged;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="accessLocker">The locker used to lock the input images while running.</param>
        /// <param name="editingService"></param>
        public VisionProToolBlock(IImageAccessLocker accessLocker, IToolEditingService editingService)
        {
            this.imageAccessLocker = accessLocker;
            this.editingService = editingService;
            this.inputTerminalHandler = new ToolBlockTerminalHandler(this, this.Inputs, true);
            this.outputTerminalHandler = new ToolBlockTerminalHandler(this, this.Outputs, false);
            // Load is called before recordHandler exists and while currentToolBlock is null, so
            // the terminal handlers are not updated from this block here.
            this.Load(new CogToolBlock());

            this.recordHandler = new ToolBlockRecordHandler(this);

            // we always want to have a default input.
            this.CurrentToolBlock.Inputs.Add(new CogToolBlockTerminal("InputImage", typeof(ICogImage), false));
            // Set after the constructor's own Load, so the first CurrentToolBlock assignment, such
            // as the saved value during loading, replaces the default block without a
            // compatibility check.
            this.acceptAnyToolBlock = true;
        }

        /// <summary>
        /// Fired when the job changes.
        /// </summary>
        public event EventHandler JobChanged
        {
            // Handlers are combined in a compare-exchange loop, so concurrent subscriptions are
            // never lost; the loop retries until the field still holds the value the update was
            // built from.
            add
            {
                EventHandler handler;
                EventHandler current = this.jobChanged;
                do
                {
                    handler = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange(ref this.jobChanged, updated, handler);
                }
                while (handler != current);
            }

            remove
            {
                EventHandler handler;
                EventHandler current = this.jobChanged;
                do
                {
                    handler = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange(ref this.jobChanged, updated, handler);
                }
                while (handler != current);
            }
        }

        /// <summary>
        /// Gets the graphics records.
        /// </summary>
        public IReadOnlyDictionary<string, ICogRecord> GraphicsRecords
        {
            get
            {
                return this.recordHandler.CurrentRecords;
            }
        }

        /// <summary>
        /// Gets or sets the current ToolBlock.
        /// </summary>
        [Saved]
        public CogToolBlock CurrentToolBlock
        {
            get
            {
                return this.currentToolBlock;
            }

            set
            {
                // A rejected tool block leaves the current one in place without any error. The
                // one-time acceptAnyToolBlock flag is cleared on both paths, so only the first
                // assignment after construction skips the compatibility check.
                if (!this.CanApplyToolBlock(this.currentToolBlock, value))
                {
                    this.acceptAnyToolBlock = false;
                    return;
                }

                this.currentToolBlock = value;
                this.UpdateToolBlockProperties(this.currentToolBlock);
                this.acceptAnyToolBlock = false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the internal components of the VisionProToolBlock can be accessed by other applications.
        /// </summary>
        [Saved]
        public bool ExposeToolBlock
        {
            get
            {
                return this.exposeToolBlock;
            }

            set
            {
                this.exposeToolBlock = value;
                this.CreateOrRemoveToolBlockTag();
            }
        }

        /// <summary>
        /// Gets or sets the record creation time.
        /// </summary>
        [Description(typeof(Properties.Resources), "WhenTheRunRecordGraphicShouldBeGenerated")]
        [Editable(NonEditableReason.ChangePropertyValueAndItemConfigureable)]
        [DisplayName(typeof(Properties.Resources), "RecordGraphics")]
        [Category(typeof(Properties.Resources), "Common")]
        [Published]
        [Saved]
        public RecordGraphicsCreationType RecordCreationTime
        {
            get
            {
                return this.recordCreationType;
            }

            set
            {
                this.recordCreationType = value;
                this.OnPropertyChanged("RecordCreationTime");
            }
        }

        /// <summary>
        /// Gets or sets if errors should be suppressed when exceptions happen when running.
        /// </summary>
        [Category(typeof(Properties.Resources), "Common")]
        [DisplayName(typeof(Properties.Resources), "SuppressError")]
        [Description(typeof(Properties.Resources), "SuppressErrorDescription")]
        [Editable(NonEditableReason.ChangePropertyValueAndItemConfigureable)]
        [Published]
        [Saved]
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

        /// <summary>
        /// Gets or sets the selected record names to which graphics will be added.
        /// </summary>
        [Saved]
        public string[] RecordTagNames
        {
            // The getter reads the record handler, while the setter only stores the names until
            // registration completes.
            get
            {
                return this.recordHandler.RecordTagNames;
            }

            set
            {
                this.recordTagNames = value;
            }
        }

        /// <summary>
        /// Gets the points on this block which can be manipulated using scripts.
        /// </summary>
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                return this.GetScriptPoints();
            }
        }

        /// <summary>
        /// Gets or sets the scripts for this block.
        /// </summary>
        public ScriptObjectCollection Scripts
        {
            get
            {
                return this.scripts;
            }

            set
            {
                // A null assignment is replaced by an empty collection, so script calls never see
                // a null.
                this.scripts = value ?? new ScriptObjectCollection();
            }
        }

        /// <summary>
        /// Gets the subject being encapsulated by this object.
        /// </summary>
        public object Subject
        {
            get
            {
                return this.currentToolBlock;
            }
        }

        /// <summary>
        /// Gets the list of Job Tags created for this tool group.
        /// </summary>
        public Dictionary<string, JobTag> TagList
        {
            get
            {
                return this.tags;
            }
        }

        /// <summary>
        /// Gets or sets the saved copy of the job tags.
        /// </summary>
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

        /// <summary>
        /// Called when the block is added to the project.
        /// </summary>
        public void Added()
        {
        }

        /// <summary>
        /// Called when the block is about to be added to the project.
        /// </summary>
        public void Adding()
        {
        }

        public void AddTag(string name, string path)
        {
            // A duplicate name is ignored. A path that cannot be resolved is logged and skipped,
            // so a bad saved tag does not stop loading and is not saved again.
            if (this.nestedTags.ContainsKey(name))
            {
                return;
            }

            VisionProTag nested;
            try
            {
                nested = new VisionProTag(this, this.currentToolBlock, path);
            }
            catch (Exception e1)
            {
                SystemLog.LogStartupError($"Unable to create tag handler for '{this.Handle.Name}' via '{name}' at '{path}'.  Perhaps it is an ambiguous name, or there's a typo?", e1, "8A761C4B-8185-4573-A568-27B8CD00DC04");
                return;
            }

            JobTag tag = new JobTag { Name = name, Path = path };

            // TagList and TempTagData are updated before host registration so the saved copy
            // always matches TagList.
            this.TagList.Add(tag.Name, tag);
            this.UpdateTempTagData();

            this.nestedTags.Add(name, nested);
            Host.Register.RegisterComponent(nested, name, this);
            Host.Tags.AddTag(nested);
        }

        /// <summary>
        /// Hooks up scripts to events on the internal tool block.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        /// <param name="script">The script object.</param>
        /// <param name="scriptDefinition">The definition of the script.</param>
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            this.scripts.AttachScript(scriptName, script, scriptDefinition);
        }

        /// <summary>
        /// Removes all scripts hooked up to a particular script.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        public void DetachScript(string scriptName)
        {
            this.scripts.DetachScript(scriptName);
        }

        /// <summary>
        /// Export the ToolBlock as a VPP file to a specified file.
        /// </summary>
        /// <param name="filename">Name of the file.</param>
        public void ExportVpp(string filename)
        {
            CogSerializer.SaveObjectToFile(this.currentToolBlock, filename);
        }

        /// <summary>
        /// Get the definition of a given script.
        /// </summary>
        /// <param name="scriptName">The script name.</param>
        /// <returns>The definition of the script. If the script doesn't exist, this returns null.</returns>
        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.scripts.GetDefinition(scriptName);
        }

        /// <summary>
        /// Gets the editable graphics.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<EditGraphicInfo> GetEditableGraphics()
        {
            List<EditGraphicInfo> graphics = new List<EditGraphicInfo>();

            foreach (var tool in this.currentToolBlock.Tools.OfType<ICogTool>())
            {
                graphics.AddRange(this.editingService.GetEditableGraphics(this.Handle.Name, tool));
            }

            return graphics;
        }

        /// <summary>
        /// Gets the internal ToolBlock.
        /// </summary>
        /// <returns>The internal ToolBlock.</returns>
        public object GetInternalObject()
        {
            return this.currentToolBlock;
        }

        /// <summary>
        /// Get a specific script for this block.
        /// </summary>
        /// <param name="scriptName">The script name.</param>
        /// <returns>The script. If the script doesn't exist, this returns null.</returns>
        public IScriptObject GetScript(string scriptName)
        {
            return this.scripts.GetScript(scriptName);
        }

        /// <summary>
        /// Import a VPP file into this ToolBlock.
        /// </summary>
        /// <param name="filename">Filename of the VPP.</param>
        public void ImportVpp(string filename)
        {
            CogToolBlock toolBlock = CogSerializer.LoadObjectFromFile(filename) as CogToolBlock;
            if (toolBlock != null)
            {
                // A block with garbage collection enabled is still imported; only a warning is
                // logged.
                if (toolBlock.GarbageCollectionEnabled)
                {
                    logger.Warn("GarbageCollection is activated on the imported toolblock.  This could cause unexpected behavior and proper dispose continuation in the sequence editor");
                }

                this.Load(toolBlock);
            }
            else
            {
                // Any file whose root object is not a CogToolBlock is rejected and the current
                // block is kept.
                throw new NotSupportedException("The file specified does not contain a ToolBlock.");
            }
        }

        /// <summary>
        /// Loads this class with the specified ToolBlock.
        /// </summary>
        /// <param name="toolBlock">The VPP to use.</param>
        public void Load(CogToolBlock toolBlock)
        {
            // currentToolBlock is cleared before the terminals are rebuilt from the new block's
            // inputs and outputs, so nothing reads the old block during the update. On first use
            // the field is null and the terminals are not updated here.
            if (this.currentToolBlock != null)
            {
                this.currentToolBlock = null;
                this.inputTerminalHandler.UpdateTerminals(toolBlock.Inputs);
                this.outputTerminalHandler.UpdateTerminals(toolBlock.Outputs);
            }

            this.currentToolBlock = toolBlock;
            // Tags are rebuilt against the new block before the exposed tag and JobChanged
            // listeners see it.
            this.Load();

            if (this.toolBlockTag != null)
            {
                this.toolBlockTag.SetValue(this.currentToolBlock);
            }

            if (this.jobChanged != null)
            {
                this.jobChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when the block is removed from the project.
        /// </summary>
        public void Removed()
        {
            this.Dispose();
        }

        /// <summary>
        /// Removes a tag from the list of tags.
        /// </summary>
        /// <param name="name">Name of the tag.</param>
        public void RemoveTag(string name)
        {
            if (this.nestedTags.ContainsKey(name))
            {
                VisionProTag tag = this.nestedTags[name];
                Host.Tags.RemoveTag(tag.Handle);
                Host.Register.RemoveComponent(tag);
                this.nestedTags.Remove(name);
                this.TagList.Remove(name);
                this.UpdateTempTagData();
            }
        }

        /// <summary>
        /// Called immediately before the block is removed from the project.
        /// </summary>
        public void Removing()
        {
        }

        /// <summary>
        /// Runs a script on the ToolBlock.
        /// </summary>
        /// <param name="scriptName">The script name.</param>
        /// <param name="args">The arguments to the script</param>
        /// <returns>The return value of the script.</returns>
        public object RunScript(string scriptName, params object[] args)
        {
            return this.scripts.RunScriptUnsafe(scriptName, args);
        }

        /// <summary>
        /// Tags are created after base loading, when Handle can be set. A missing saved block is
        /// replaced by an empty one so that Load always runs, and the finally block forces scripts
        /// on even if Load throws.
        /// </summary>
        protected override void CompleteLoading()
        {
            base.CompleteLoading();
            this.CreateOrRemoveToolBlockTag();

            // It seems as if the ToolBlock always has scripts enabled.  Thus regardless of what has been set by the
            // user, we want to force this to be enabled when we load the VisionProToolBlock.
            try
            {
                CogToolBlock toolBlock = this.CurrentToolBlock;
                if (toolBlock == null)
                {
                    toolBlock = new CogToolBlock();
                }

                this.Load(toolBlock);
            }
            finally
            {
                // This runs even if Load throws, so scripts are always enabled after loading.
                this.scripts.ScriptsEnabled = true;
            }
        }

        /// <summary>
        /// The method which executes the functionality of the block.
        /// </summary>
        protected override void ExecuteSequence()
        {
            try
            {
                // The order matters: inputs are locked before pins are copied into terminals,
                // records are created right after the run, and outputs reach the pins before the
                // records are confirmed. The finally block releases the locks even when the run or
                // the rethrown exception fails.
                this.AcquireImages();
                this.inputTerminalHandler.CopyPinsToTerminals();
                this.currentToolBlock.Run();

                this.recordHandler.CreateRecords(this.RecordCreationTime);
                this.outputTerminalHandler.CopyTerminalsToPins();
                this.recordHandler.ConfirmRecords(this.RecordCreationTime);

                // With SuppressError set, a tool failure is left in RunStatus and the block
                // completes normally; otherwise the tool block's own exception is rethrown after
                // the outputs have been copied.
                if (!this.SuppressError && this.currentToolBlock.RunStatus.Exception != null)
                {
                    throw this.currentToolBlock.RunStatus.Exception;
                }
            }
            finally
            {
                this.ReleaseImages();
            }
        }

        /// <summary>
        /// Acquires locks for all images flowing into the VisionProToolBlock.
        /// </summary>
        /// <exception cref="System.Exception">If it can't acquire the image locks.</exception>
        private void AcquireImages()
        {
            // Images are locked in a fixed order by hash code, so that blocks locking overlapping
            // image sets take the locks in the same order. Each lock waits up to 10000 ms; on
            // timeout every lock already taken is released before throwing, so a failed run holds
            // no image.
            foreach (object input in this.Inputs.Values.Select(x => x.Value).Where(value => value is ICogImage).OrderBy(value => value.GetHashCode()))
            {
                ICogImage image = (ICogImage)input;
                if (!this.imageAccessLocker.AcquireLock(image, 10000))
                {
                    this.ReleaseImages();
                    throw new Exception(Cognex.Designer.VisionPro.Properties.Resources.TheGroupWasUnableToAcquireTheInputImage);
                }

                // Only images whose lock succeeded are pushed, so ReleaseImages releases exactly
                // what was acquired, in reverse order.
                this.imagesAcquiredInPins.Push(image);
            }
        }

        #region IVisionProTagHolder Interface

        /// <summary>
        /// Clears all tags. (interface contract).
        /// </summary>
        void IVisionProTagHolder.ClearTags()
        {
            this.ClearTags();
        }

        /// <summary>
        /// Clears all tags.
        /// </summary>
        private void ClearTags()
        {
            // The keys are copied first because RemoveTag changes nestedTags during the loop.
            string[] tagNames = this.nestedTags.Keys.ToArray();
            foreach (string tagName in tagNames)
            {
                this.RemoveTag(tagName);
            }
        }

        #endregion IVisionProTagHolder Interface

        /// <summary>
        /// Adds or removes the tag exposing the tool block, depending on <see cref="ExposeToolBlock"/>.
        /// </summary>
        private void CreateOrRemoveToolBlockTag()
        {
            // Without a handle no tag name can be formed, so ExposeToolBlock set during
            // deserialization takes effect later in CompleteLoading.
            if (this.Handle == null)
            {
                return;
            }

            if (this.ExposeToolBlock)
            {
                this.AddToolBlockTag();
            }
            else
            {
                this.RemoveToolBlockTag();
            }
        }

        /// <summary>
        /// Creates and registers the tool block tag, unless it already exists.
        /// </summary>
        private void AddToolBlockTag()
        {
            if (this.toolBlockTag != null)
            {
                return;
            }

            this.toolBlockTag = new ToolBlockTag(this);
            // The tag is registered under "2." followed by the block's handle name, and it is
            // created only once however often exposure is turned on.
            Host.Register.RegisterComponent(this.toolBlockTag, $"2.{this.Handle.Name}", this);
            Host.Tags.AddTag(this.toolBlockTag);
        }

        /// <summary>
        /// Gets the script points on this object.
        /// </summary>
        /// <returns>The script points.</returns>
        /// <remarks><para>Currently the VisionPro ToolBlock does not support script points, thus this returns no points.</para></remarks>
        private ScriptablePoint[] GetScriptPoints()
        {
            return new ScriptablePoint[0];
        }

        /// <summary>
        /// Removes the tool block tag and cleans up.
        /// </summary>
        private void RemoveToolBlockTag()
        {
            if (this.toolBlockTag == null)
            {
                return;
            }

            Host.Tags.RemoveTag(this.toolBlockTag.Handle);
            Host.Register.RemoveComponent(this.toolBlockTag);
            this.toolBlockTag = null;
        }

        /// <summary>
        /// Checks to see if a tool block can be used to replace another one.
        /// </summary>
        /// <param name="currentToolBlock">The current tool block being used.</param>
        /// <param name="newToolBlock">The new tool block.</param>
        /// <returns>True if it can; false if it can't.</returns>
        /// <remarks>
        /// <para>The new tool block must have the same inputs and outputs, with compatible types, as the current one,
        /// unless the next tool block is to be accepted without a check.</para>
        /// </remarks>
        internal bool CanApplyToolBlock(CogToolBlock currentToolBlock, CogToolBlock newToolBlock)
        {
            // The counts are compared first, so each name lookup below only has to prove that
            // every current terminal has a same-named, type-compatible match. For example, a block
            // with the same two inputs but one extra output is rejected.
            if (this.acceptAnyToolBlock)
            {
                return true;
            }

            if (newToolBlock.Outputs.Count != currentToolBlock.Outputs.Count)
            {
                return false;
            }

            if (newToolBlock.Inputs.Count != currentToolBlock.Inputs.Count)
            {
                return false;
            }

            foreach (CogToolBlockTerminal terminal in currentToolBlock.Outputs)
            {
                if (!newToolBlock.Outputs.Contains(terminal.Name))
                {
                    return false;
                }
                else if (!TypeHelper.IsTypeCompatible(newToolBlock.Outputs[terminal.Name].ValueType, terminal.ValueType))
                {
                    return false;
                }
            }

            foreach (CogToolBlockTerminal terminal in currentToolBlock.Inputs)
            {
                if (!newToolBlock.Inputs.Contains(terminal.Name))
                {
                    return false;
                }
                else if (!TypeHelper.IsTypeCompatible(newToolBlock.Inputs[terminal.Name].ValueType, terminal.ValueType))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the block to expose the the provided tool block.
        /// </summary>
        /// <param name="toolBlock">The new tool block.</param>
        private void UpdateToolBlockProperties(CogToolBlock toolBlock)
        {
            this.inputTerminalHandler.UpdateTerminals(this.currentToolBlock.Inputs);
            this.outputTerminalHandler.UpdateTerminals(this.currentToolBlock.Outputs);

            if (this.jobChanged != null)
            {
                this.jobChanged(this, new EventArgs());
            }

            // A nested tag that fails to rebind to the new block is logged and kept, so one stale
            // path does not stop the others from updating.
            foreach (KeyValuePair<string, VisionProTag> tag in this.nestedTags)
            {
                try
                {
                    tag.Value.Update(toolBlock);
                }
                catch (Exception e1)
                {
                    logger.WarnException("FailedUpdatingReferenceIn" + tag.Value.Handle.Name + ".", e1);
                }
            }
        }

        /// <summary>
        /// Release all of the images that are currently acquired.
        /// </summary>
        private void ReleaseImages()
        {
            // Locks are popped in reverse order of acquisition. A failing release is swallowed so
            // the remaining images are still released and the stack ends empty.
            while (this.imagesAcquiredInPins.Count > 0)
            {
                object image = this.imagesAcquiredInPins.Pop();

                try
                {
                    this.imageAccessLocker.ReleaseLock(image);
                }
                catch (Exception)
                {
                }
            }

            imagesAcquiredInPins.Clear();
        }

        /// <summary>
        /// Stores a copy of the current job tags.
        /// </summary>
        private void UpdateTempTagData()
        {
            this.TempTagData = this.TagList.Values.ToArray();
        }

        /// <summary>
        /// Recreates the tags from the tool block's data member, UserData, or else from the saved tag data.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is different than the other Load because this also adds tags.
        /// </para>
        /// </remarks>
        private void Load()
        {
            if (this.currentToolBlock == null)
            {
                return;
            }

            // All nested tags are removed first, so a reload never keeps tags bound to the
            // previous tool block.
            JobTag[] savedTags = this.TempTagData;
            this.ClearTags();

            JobTag[] jobTags;

            // Tags stored in the tool block's UserData take precedence over TempTagData and are
            // removed after use, so they are applied only once. AddTag refreshes TempTagData,
            // which keeps the restored tags for later saves.
            if (this.currentToolBlock.UserData.Contains(VisionProTag.SavedTempTagKey))
            {
                jobTags = (JobTag[])this.currentToolBlock.UserData[VisionProTag.SavedTempTagKey];

                for (int i = 0; i < jobTags.Length; i++)
                {
                    JobTag newTag = jobTags[i];

                    this.AddTag(newTag.Name, newTag.Path);
                }

                this.currentToolBlock.UserData.Remove(VisionProTag.SavedTempTagKey);
            }
            else if (savedTags != null)
            {
                jobTags = savedTags;

                for (int i = 0; i < jobTags.Length; i++)
                {
                    JobTag newTag = jobTags[i];

                    this.AddTag(newTag.Name, newTag.Path);
                }
            }
        }

        /// <summary>
        /// Fired when then object is being disposed.
        /// </summary>
        public void Dispose()
        {
            // After IgnoreDisposalRequests the tool block is only dropped, not disposed, so
            // whoever holds it can keep using it. Either way the block no longer holds it, and
            // Removed goes through this path.
            if (!this.ignoreDisposalRequests)
            {
                this.currentToolBlock?.Dispose();
            }

            this.currentToolBlock = null;
        }

        /// <summary>
        /// Makes later disposal requests leave the encapsulated tool block undisposed.
        /// </summary>
        public void IgnoreDisposalRequests()
        {
            this.ignoreDisposalRequests = true;
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();

            // The record names are applied only after registration, so the setter merely stores
            // them until the record handler can use them.
            this.recordHandler.RecordTagNames = this.recordTagNames;
        }

        #region IInputPinCreator Members

        /// <summary>
        /// Determines whether this instance [can create input pin] the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can create input pin] the specified type; otherwise, <c>false</c>.
        /// </returns>
        public bool CanCreateInputPin(Type type)
        {
            return true;
        }

        /// <summary>
        /// Creates the input pin.
        /// </summary>
        /// <param name="t">The t.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public Pin CreateInputPin(Type t, string name)
        {
            string appendage = "_";
            string uniqueName = name;
            int i = 1;

            // number the name until it has no conflicts
            while (Inputs.Any(p => p.Key == uniqueName.Replace(appendage, "")))
            {
                uniqueName = string.Format("{0}{1}", name, i++);
            }

            uniqueName = uniqueName.Replace(appendage, "");

            CogToolBlockTerminal terminal = new CogToolBlockTerminal(uniqueName, t);
            CurrentToolBlock.Inputs.Add(terminal);
            var pin = new ToolBlockPin(terminal.Name, terminal.ValueType, this, terminal.Name);
            pin.IsInput = true;
            // The pin index is the terminal's position in the tool block's input collection, which
            // is its last position after Add.
            pin.Index = CurrentToolBlock.Inputs.IndexOf(terminal);
            return pin;
        }

        #endregion IInputPinCreator Members

        #region IProtectable Members

        /// <summary>
        /// Sent when the protection status of this object has changed.
        /// </summary>
        public event ProtectionChangedEventHandler ProtectionChanged
        {
            add
            {
                this.protectionChanged += value;
            }

            remove
            {
                this.protectionChanged -= value;
            }
        }

        /// <summary>
        /// Gets if the item can be protected.
        /// </summary>
        public bool CanBeProtected
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this
        /// instance is protected.
        /// </summary>
        public bool IsProtected
        {
            get
            {
                return this.protector.IsProtected;
            }
        }

        /// <summary>
        /// Gets or sets the encrypted password of this sequence block.
        /// </summary>
        [Saved]
        public string SecurityKey
        {
            get
            {
                return this.protector.EncryptedPassword;
            }

            set
            {
                this.protector.EncryptedPassword = value;
            }
        }

        /// <summary>
        /// Determines if the given password can
        /// unprotect this instance.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns>
        /// <c>true</c> if the password is correct.
        /// </returns>
        public bool IsPasswordValid(string password)
        {
            return this.protector.IsPasswordValid(password);
        }

        /// <summary>
        /// Protects this instance with the specified
        /// password.
        /// </summary>
        /// <param name="password">The password.</param>
        public void Protect(string password)
        {
            this.protector.Protect(password);

            ProtectionChangedEventHandler handler = this.protectionChanged;
            if (handler != null)
            {
                // Subscribers receive the password on protect and null on unprotect.
                handler(this, new ProtectionChangedEventArgs(password));
            }
        }

        /// <summary>
        /// Unprotects this instance with the specified
        /// password.
        /// </summary>
        /// <param name="password">The password.</param>
        public void Unprotect(string password)
        {
            this.protector.Unprotect(password);

            ProtectionChangedEventHandler handler = this.protectionChanged;
            if (handler != null)
            {
                handler(this, new ProtectionChangedEventArgs(null));
            }
        }

        #endregion IProtectable Members
    }
}
