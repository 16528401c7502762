/*
 * Builds one VisionPro record that carries a source image from another block's output pin, with
 * selected graphic sub-records from other blocks attached to it, and publishes it on a "Record"
 * output pin. The saved configuration (one image source and a list of graphic sources) is only
 * held as requested values until registration completes; OnRegisterComplete then turns it into
 * models that need the register and the parent name. On each run, ExecuteSequence resolves the
 * image through the register, creates a new record, and has MergeGraphics find each graphic either
 * through a block output pin or through a graphics record provider. Each missing graphic gives one
 * error message, and the IgnoreUnavailableGraphics flag decides whether those messages throw or
 * are only logged.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Display attributes take their text from the VisionPro Resources class chosen by the alias
    /// above, so the keys must exist in that resource set.
    /// </summary>
    [CategoryAttribute(typeof(Resources), "Vision", "Tool")]
    [DescriptionAttribute(typeof(Resources), "TaskBlockForMergingVisionProToolBlockGraphicsIntoASingle")]
    [DisplayNameAttribute(typeof(Resources), "MergeGraphics")]
    [TypeNameAttribute("MergeGraphics")]
    public class MergeGraphicsBlock : Block, IDynamicPropertyProvider
    {
        #region Data members

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger s_logger = LogManager.GetLogger(typeof(MergeGraphicsBlock));

        /// <summary>
        /// Editable block properties keyed by property name, filled once by reflection in the
        /// constructor and read by the dynamic property provider methods.
        /// </summary>
        private readonly Dictionary<string, BlockPropertyAccessor> m_blockProperties;
        /// <summary>
        /// Register used to check for and fetch sibling blocks by their full name, which is the
        /// parent name, a dot and the block path.
        /// </summary>
        private readonly IRegister m_register;

        private bool m_ignoreUnavailableGraphics = true;

        /// <summary>
        /// Set by OnRegisterComplete; until then, the setters only store the requested source image
        /// and graphics, because building models needs the parent name and the register.
        /// </summary>
        private bool m_registrationComplete;

        /// <summary>
        /// Output pin that the Record setter keeps in step with m_record, so downstream blocks see
        /// each newly merged record.
        /// </summary>
        private GenericPin<ICogRecord> m_recordPin;
        private ICogRecord m_record;

        // Serializable properties
        private SourceGraphicModel[] m_graphicsModels;
        /// <summary>
        /// Raw saved graphic sources. The getter returns them only while no models have been built
        /// from them in m_graphicsModels.
        /// </summary>
        private MergeGraphicsSourceGraphic[] m_sourceGraphics;
        /// <summary>
        /// Saved image source as requested. m_sourceImage holds the model built from it after
        /// registration, and the getter prefers that model.
        /// </summary>
        private MergeGraphicsSourceImage m_requestedSourceImage;
        private SourceImageModel m_sourceImage;

        // Link to the PropertyListChanged delegate
        private EventHandler<EventArgs> m_propertyListChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MergeGraphicsBlock" /> class.
        /// </summary>
        /// <param name="register">The service provider used for component lookup.</param>
        [ImportingConstructor]
        public MergeGraphicsBlock(IRegister register)
        {
            // Only properties marked with BlockPropertyAttribute are collected; Dictionary.Add
            // throws if two collected accessors share a name.
            m_blockProperties = new Dictionary<string, BlockPropertyAccessor>();
            foreach (PropertyInfo propertyInfo in ObjectExplorer.GetProperties(this.GetType(), typeof(BlockPropertyAttribute)))
            {
                BlockPropertyAccessor accessor = new BlockPropertyAccessor(this, propertyInfo);

                m_blockProperties.Add(accessor.Name, accessor);
            }

            m_register = register;

            // The pin is created once here and only its value changes afterwards, through the
            // Record setter.
            m_recordPin = CreateOutputPin<ICogRecord>("Record");
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the property list is changed.
        /// </summary>
        public event EventHandler<EventArgs> PropertyListChanged
        {
            add
            {
                // Lock-free subscribe: read the field, combine, then swap it in only if no other
                // thread changed it meanwhile; otherwise retry with the value CompareExchange
                // returned.
                EventHandler<EventArgs> propertyListChanged = m_propertyListChanged;
                EventHandler<EventArgs> current;

                do
                {
                    current = propertyListChanged;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>)Delegate.Combine(current, value);
                    // CompareExchange returns the field's value before the swap, so equality with
                    // current means this thread's update took effect and the loop ends.
                    propertyListChanged = System.Threading.Interlocked.CompareExchange(ref m_propertyListChanged, updated, current);
                }
                while (propertyListChanged != current);
            }

            remove
            {
                // Same compare-and-swap retry loop as add, using Delegate.Remove instead of
                // Combine.
                EventHandler<EventArgs> propertyListChanged = m_propertyListChanged;
                EventHandler<EventArgs> current;

                do
                {
                    current = propertyListChanged;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>)Delegate.Remove(current, value);
                    propertyListChanged = System.Threading.Interlocked.CompareExchange(ref m_propertyListChanged, updated, current);
                }
                while (propertyListChanged != current);
            }
        }

        #endregion

        #region Properties

        [BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
        [DisplayName("IgnoreUnavailableGraphics")]
        [Published]
        [Category(typeof(Resources), "Common")]
        [Saved]
        public bool IgnoreUnavailableGraphics
        {
            get
            {
                return m_ignoreUnavailableGraphics;
            }

            set
            {
                // Changing this flag raises PropertyListChanged rather than PropertyChanged, so
                // listeners reread the whole property list.
                m_ignoreUnavailableGraphics = value;

                OnPropertyListChanged(EventArgs.Empty);
            }
        }

        [Published]
        [System.ComponentModel.ReadOnly(true)]
        public ICogRecord Record
        {
            get
            {
                return m_record;
            }

            set
            {
                m_record = value;

                // The pin value is updated together with the field, so reading the property and
                // reading the output pin give the same record.
                m_recordPin.Value = value;

                OnPropertyChanged("Record");
            }
        }

        [Saved]
        public MergeGraphicsSourceGraphic[] SourceGraphics
        {
            get
            {
                // Returns the graphics held by the built models after registration, otherwise the
                // raw saved array; either may be null.
                return GetSourceGraphics();
            }

            set
            {
                // Always stores the raw array; models are rebuilt immediately only when
                // registration has already completed.
                SetSourceGraphicsBackingField(value);
            }
        }

        [Saved]
        public MergeGraphicsSourceImage SourceImage
        {
            get
            {
                // Returns the built model's source image when one exists, otherwise the requested
                // value.
                return GetSourceImage();
            }

            set
            {
                SetSourceImage(value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a value indicating whether the specified property is owned by this provider.
        /// </summary>
        /// <param name="propertyName">The name of the property to check.</param>
        /// <returns>
        /// <c>true</c> if the provider contains the specified property; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">propertyName</exception>
        public bool ContainsProperty(string propertyName)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            // A name that is present but not editable is reported as not contained, matching what
            // GetProperties returns.
            return m_blockProperties.ContainsKey(propertyName) && m_blockProperties[propertyName].IsEditable;
        }

        /// <summary>
        /// Gets all the properties this provider contains.
        /// </summary>
        /// <returns>
        /// Every <see cref="Cognex.Designer.Core.ICustomProperty" /> this provider contains.
        /// </returns>
        public ICustomProperty[] GetProperties()
        {
            // Only editable accessors are exposed; the order follows the dictionary's enumeration.
            return (from item in m_blockProperties
                    where item.Value.IsEditable
                    select item.Value.CustomProperty).ToArray();
        }

        /// <summary>
        /// Gets the details of a dynamic property.
        /// </summary>
        /// <param name="propertyName">The name of the property to get.</param>
        /// <returns>
        /// The details of the dynamic property.
        /// </returns>
        public ICustomProperty GetProperty(string propertyName)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            // Unlike ContainsProperty, this does not check IsEditable, and an unknown name throws
            // KeyNotFoundException from the dictionary indexer.
            return m_blockProperties[propertyName].CustomProperty;
        }

        /// <summary>
        /// Perform a single execution of the <see cref="Block" />.
        /// </summary>
        protected override void ExecuteSequence()
        {
            // With neither source configured the run does nothing and leaves Record at its
            // previous value.
            if (SourceImage == null && SourceGraphics == null)
            {
                return;
            }

            // GetSourceImage reports failure through a non-empty message; when only graphics are
            // configured, the missing image gives the "not correctly defined" message and the run
            // throws.
            ICogImage inputImage = GetSourceImage(out var imageBlockPath);
            if (!string.IsNullOrEmpty(imageBlockPath))
            {
                throw new Exception(Resources.MergeGraphics + ": " + imageBlockPath + Environment.NewLine + Environment.NewLine + Resources.ResolveErrorsAndEnsureMergeGraphicsBlockIsLocatedAtEndOfTask);
            }

            // A fresh record is built on every run, so sub-records from earlier runs are never
            // carried over.
            ICogRecord record = new CogRecord();

            SetRecordContent(record, inputImage);

            // Matching graphics are added to the record as sub-records while errors are collected,
            // so a partial merge still keeps whatever was found.
            var errors = MergeGraphics(record);

            if (errors.Any())
            {
                string errorText = string.Join(Environment.NewLine, errors);

                // With the flag cleared, any unresolved graphic aborts the run before Record is
                // updated.
                if (! IgnoreUnavailableGraphics)
                {
                    throw new Exception(Resources.MergeGraphics + ": " + Environment.NewLine + errorText + Environment.NewLine + Environment.NewLine + Resources.ResolveErrorsAndEnsureMergeGraphicsBlockIsLocatedAtEndOfTask);
                }

                // With the flag set (the default), errors only go to the trace log, and the partly
                // merged record is still published below.
                s_logger.Trace("Warning: Unable to Find Graphics: " + Handle.Name + ": " + Environment.NewLine + errorText);
            }

            Record = record;
        }

        /// <summary>
        /// Called when property list is changed.
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnPropertyListChanged(EventArgs e)
        {
            // The field is copied to a local first, so a concurrent unsubscribe between the null
            // check and the call cannot leave a null delegate.
            EventHandler<EventArgs> eventHandler = m_propertyListChanged;

            if (eventHandler == null)
            {
                return;
            }

            // ReSharper disable once UseIndexedProperty
            eventHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when registration for the current process is complete.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // Set before building the models so that setter calls made from now on build their
            // models immediately.
            m_registrationComplete = true;

            // Builds the model for any image source saved before registration; a null request
            // leaves m_sourceImage unset.
            if (m_requestedSourceImage != null)
            {
                SetSourceImageModel(m_requestedSourceImage);
            }

            if (m_sourceGraphics != null)
            {
                SetSourceGraphics(m_sourceGraphics);
            }
        }

        /// <summary>
        /// Finds the sub-record that sourceGraphic refers to inside the record taken from a block
        /// and adds it to selectRecord. Returns an empty string on success or a formatted error
        /// message.
        /// </summary>
        private string CheckGraphic(ICogRecord record, MergeGraphicsSourceGraphic sourceGraphic, ICogRecord selectRecord)
        {
            string input = GetRecordString(sourceGraphic);

            if (record == null)
            {
                return string.Format(Resources.SavedSourceGraphic0DoesNotYetExist, input);
            }

            ICogRecord selectedSubRecord = null;

            // When both PinKey and GraphicRecordKey are set, PinKey wins, matching the branch
            // order in MergeGraphics, so the search key is built from the same source kind that
            // supplied the record.
            if (sourceGraphic.BlockPath != null && sourceGraphic.PinKey != null)
            {
                selectedSubRecord = SelectSubRecord(record, sourceGraphic, sourceGraphic.BlockPath + '.' + sourceGraphic.PinKey);
            }
            else if (sourceGraphic.BlockPath != null && sourceGraphic.GraphicRecordKey != null)
            {
                selectedSubRecord = SelectSubRecord(record, sourceGraphic, sourceGraphic.BlockPath + '.' + sourceGraphic.GraphicRecordKey);
            }

            if (selectedSubRecord == null)
            {
                return string.Format(Resources.SavedSourceGraphic0WasNotFound, input);
            }

            // The found record is added by reference into the merged record's sub-records.
            selectRecord.SubRecords.Add(selectedSubRecord);

            return string.Empty;
        }

        private MergeGraphicsSourceGraphic[] GetSourceGraphics()
        {
            // For example, after registration with two saved graphics, this returns the two
            // Graphic objects held by the models rather than the raw array.
            return m_graphicsModels?.Select(model => (MergeGraphicsSourceGraphic)model.Graphic).ToArray() ?? m_sourceGraphics;
        }

        private MergeGraphicsSourceImage GetSourceImage()
        {
            return m_sourceImage?.SourceImage ?? m_requestedSourceImage;
        }

        private string GetRecordString(MergeGraphicsSourceGraphic model)
        {
            // Used for error messages. With Path "Block1.Out.Circle" and Index 2 the text is the
            // parent name followed by ".Block1.Out.Circle[2]"; with Index 0 it is just the Path.
            return model.Index != 0 ? string.Format("{0}.{1}[{2}]", GetParentName(), model.Path, model.Index) : model.Path;
        }

        /// <summary>
        /// Depth-first search for the record whose dotted key path equals sourceGraphic.Path, where
        /// recordKey is the path of record's parent.
        /// </summary>
        private ICogRecord SelectSubRecord(ICogRecord record, MergeGraphicsSourceGraphic sourceGraphic, string recordKey)
        {
            // Lets the starting record itself match; for example, with recordKey "Block1.Out",
            // RecordKey "Graphics" and Path "Block1.Out.Graphics", the top record is returned.
            if (recordKey + '.' + record.RecordKey == sourceGraphic.Path)
            {
                return record;
            }

            if (record.SubRecords != null)
            {
                // The counter only counts matching siblings at this level; Index picks which of
                // several same-keyed siblings is returned, so Index 1 skips the first match and
                // returns the second.
                int index = 0;

                // OfType skips entries that are not records, so they are neither matched nor
                // searched.
                foreach (var subRecord in record.SubRecords.OfType<ICogRecord>())
                {
                    string subRecordKey = recordKey + '.' + subRecord.RecordKey;

                    if (subRecordKey == sourceGraphic.Path)
                    {
                        if (index == sourceGraphic.Index)
                        {
                            return subRecord;
                        }

                        index++;
                    }

                    // Each child is searched as soon as it is visited, so a deeper match inside an
                    // earlier child wins over a later sibling match.
                    ICogRecord selectedRecord = SelectSubRecord(subRecord, sourceGraphic, subRecordKey);

                    if (selectedRecord != null)
                    {
                        return selectedRecord;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves every configured graphic and adds it to record, returning one error message for
        /// each graphic that could not be resolved; the list is empty on full success or when no
        /// graphics are configured.
        /// </summary>
        private List<string> MergeGraphics(ICogRecord record)
        {
            List<string> errors = new List<string>();

            if (SourceGraphics is MergeGraphicsSourceGraphic[] sourceGraphics && sourceGraphics.Any())
            {
                foreach (var graphic in sourceGraphics)
                {
                    var message = GetRecordString(graphic);

                    // Pin-based source: the block's output pin must hold an ICogRecord in which
                    // the graphic is searched.
                    if (graphic.BlockPath != null && graphic.PinKey != null && graphic.Path != null)
                    {
                        // The existence check comes before GetComponent; a component that exists
                        // but is not an IBlock also falls through to the "block not found"
                        // message.
                        if (m_register.Exists(GetParentName() + "." + graphic.BlockPath))
                        {
                            if (m_register.GetComponent(GetParentName() + "." + graphic.BlockPath) is IBlock block)
                            {
                                if (block.Outputs.ContainsKey(graphic.PinKey))
                                {
                                    // A missing pin object and a pin value that is not a record
                                    // both give the "record not found" message.
                                    if (block.Outputs[graphic.PinKey]?.Value is ICogRecord sourceRecord)
                                    {
                                        // Check the graphic before adding
                                        string result = CheckGraphic(sourceRecord, graphic, record);

                                        if (string.IsNullOrEmpty(result))
                                        {
                                            continue;
                                        }

                                        errors.Add(result);
                                        continue;
                                    }

                                    errors.Add(string.Format(Resources.BlockPinRecordNotFoundFor0, message));
                                    continue;
                                }

                                errors.Add(string.Format(Resources.BlockPinNotFoundFor0, message));
                                continue;
                            }
                        }

                        errors.Add(string.Format(Resources.BlockNotFoundFor0, message));
                    }
                    else if (graphic.BlockPath != null && graphic.GraphicRecordKey != null && graphic.Path != null)
                    {
                        // Provider-based source: the block must implement IGraphicsRecordProvider,
                        // otherwise it is reported as not found.
                        if (m_register.Exists(GetParentName() + "." + graphic.BlockPath))
                        {
                            if (m_register.GetComponent(GetParentName() + "." + graphic.BlockPath) is IGraphicsRecordProvider graphicsRecordProvider)
                            {
                                // Takes the first provider entry whose key equals
                                // GraphicRecordKey.
                                var sourceRecord = graphicsRecordProvider.GraphicsRecords.FirstOrDefault(r => r.Key == graphic.GraphicRecordKey).Value;

                                if (sourceRecord != null)
                                {
                                    // Check the graphic before adding
                                    string result = CheckGraphic(sourceRecord, graphic, record);

                                    if (string.IsNullOrEmpty(result))
                                    {
                                        continue;
                                    }

                                    errors.Add(result);
                                    continue;
                                }

                                errors.Add(string.Format(Resources.GraphicsRecordNotFoundFor0, message));
                                continue;
                            }
                        }

                        errors.Add(string.Format(Resources.BlockNotFoundFor0, message));
                    }
                    else
                    {
                        // Entries without a Path, or without a BlockPath paired with a PinKey or
                        // GraphicRecordKey, cannot be resolved and are reported as badly defined.
                        errors.Add(string.Format(Resources.SavedSourceGraphic0NotCorrectlyDefined, message));
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// The merged record's own content is the source image, and its sub-records carry the
        /// graphics added later.
        /// </summary>
        private void SetRecordContent(ICogRecord record, ICogImage inputImage)
        {
            record.Content = inputImage;

            record.ContentType = typeof(ICogImage);
        }

        private void SetSourceGraphics(MergeGraphicsSourceGraphic[] graphics)
        {
            if (graphics != null)
            {
                // Each saved graphic gets a model built with the current parent name and register,
                // replacing any previous models.
                m_graphicsModels = graphics.Select(this.CreateSourceGraphicModel).ToArray();

                return;
            }

            m_graphicsModels = null;
        }

        /// <summary>
        /// The setter used by the Saved property; deserialisation can call it before registration,
        /// which is why model building is deferred.
        /// </summary>
        private void SetSourceGraphicsBackingField(MergeGraphicsSourceGraphic[] graphics)
        {
            m_sourceGraphics = graphics;

            if (m_registrationComplete)
            {
                SetSourceGraphics(graphics);
            }
        }

        /// <summary>
        /// Same deferral as SetSourceGraphicsBackingField: store now, build the model only once
        /// registration is complete.
        /// </summary>
        private void SetSourceImage(MergeGraphicsSourceImage model)
        {
            m_requestedSourceImage = model;

            if (m_registrationComplete)
            {
                SetSourceImageModel(model);
            }
        }

        private void SetSourceImageModel(MergeGraphicsSourceImage model)
        {
            // A null request clears the model, after which the SourceImage getter falls back to
            // the null request.
            m_sourceImage = model != null ? new SourceImageModel(model, GetParentName(), m_register) : null;
        }

        /// <summary>
        /// Checks the image source in order (definition, registered block, IBlock type, pin key,
        /// pin value type) and stops at the first failure with its message; success returns the
        /// image with an empty message.
        /// </summary>
        private ICogImage GetSourceImage(out string errorMessage)
        {
            MergeGraphicsSourceImage imageBlock = SourceImage;
            // All three of Path, BlockPath and PinKey are required; Path is used only for
            // messages, while BlockPath and PinKey locate the image.
            if (imageBlock == null || imageBlock.Path == null || imageBlock.BlockPath == null || imageBlock.PinKey == null)
            {
                errorMessage = Resources.SavedSourceImageNotCorrectlyDefined;

                return null;
            }

            if (! m_register.Exists(GetParentName() + "." + imageBlock.BlockPath))
            {
                errorMessage = string.Format(Resources.BlockNotFoundFor0, GetParentName() + "." + imageBlock.Path);

                return null;
            }

            IBlock block = m_register.GetComponent(GetParentName() + "." + imageBlock.BlockPath) as IBlock;
            if (block == null)
            {
                errorMessage = string.Format(Resources.BlockNotFoundFor0, GetParentName() + "." + imageBlock.Path);

                return null;
            }

            if (! block.Outputs.ContainsKey(imageBlock.PinKey))
            {
                errorMessage = string.Format(Resources.BlockPinNotFoundFor0, GetParentName() + "." + imageBlock.Path);

                return null;
            }

            var pin = block.Outputs[imageBlock.PinKey];
            // A null pin and a value that is not an ICogImage are treated alike and give the
            // "image not found" message.
            ICogImage sourceImage = (pin == null) ? null : pin.Value as ICogImage;

            if (sourceImage == null)
            {
                errorMessage = string.Format(Resources.BlockPinImageNotFoundFor0, GetParentName() + "." + imageBlock.Path);

                return null;
            }

            errorMessage = string.Empty;

            return sourceImage;
        }

        private string GetParentName()
        {
            // Block paths in the saved configuration are relative to this parent, so every
            // register lookup prefixes them with this name.
            return Handle.Parent.Name;
        }

        /// <summary>
        /// Used as the projection in SetSourceGraphics so that each model gets the same parent name
        /// and register.
        /// </summary>
        private SourceGraphicModel CreateSourceGraphicModel(MergeGraphicsSourceGraphic graphic)
        {
            return new SourceGraphicModel(graphic, this.GetParentName(), m_register);
        }

        #endregion
    }
}
