/*
 * Merges the output image and graphic records of other blocks in the same parent task into one
 * VisionPro record and publishes it on the "Record" output pin. On execution the configured source
 * image is resolved through the register and becomes the record content, then each configured
 * source graphic is looked up and its record is added as a sub-record. Source settings are stored
 * raw when set and wrapped in model objects only once registration completes, because the models
 * need the parent name and the register. Lookup failures either throw or are logged, depending on
 * IgnoreUnavailableGraphics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.VisionPro.Properties;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Composition;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation
{
    /// <summary>
    /// Block that builds a single record from one image and any number of graphic records. It also
    /// exposes its BlockProperty-tagged properties as dynamic custom properties.
    /// </summary>
    [Description(typeof(Resources), "TaskBlockForMergingVisionProToolBlockGraphicsIntoASingle")]
    [TypeName("MergeGraphics")]
    [Category(typeof(Resources), "Vision", "Tool")]
    [DisplayName(typeof(Resources), "MergeGraphics")]

    public class MergeGraphicsBlock : Block, IDynamicPropertyProvider
    {
        #region Fields
        private static readonly ILogger logger = LogManager.GetLogger(typeof(MergeGraphicsBlock));

        /// <summary>
        /// Maps each property name to its accessor, filled once in the constructor.
        /// </summary>
        private readonly Dictionary<string, BlockPropertyAccessor> properties = new Dictionary<string, BlockPropertyAccessor>();

        /// <summary>
        /// Used to check for and fetch sibling blocks by a full path of the form parent name,
        /// Services.EntryPath, block path.
        /// </summary>
        private readonly IRegister register;

        #region private

        private bool _ignoreUnavailableGraphics = true;

        /// <summary>
        /// Set by OnRegisterComplete; until then the source setters only store their raw values.
        /// </summary>
        private bool isRegisterComplete;

        private GenericPin<ICogRecord> outputPin;

        private ICogRecord _record;

        private SourceGraphicModel[] _sourceGraphics;

        /// <summary>
        /// The raw source graphics as last assigned; the SourceGraphics getter falls back to them
        /// while no models exist.
        /// </summary>
        private MergeGraphicsSourceGraphic[] _comfortableSourceGraphics;

        private MergeGraphicsSourceImage _comfortableSourceImage;

        private SourceImageModel _sourceImage;

        #endregion

        #endregion



        #region Constructors


        [ImportingConstructorAttribute]
        public MergeGraphicsBlock(IRegister register)
        { 
            // Adding to the dictionary throws if two tagged properties yield the same accessor
            // name.
            foreach (var propertyInfo in ObjectExplorer.GetProperties(GetType(), new[] { typeof(BlockPropertyAttribute) }))
            {
                var accessor = new BlockPropertyAccessor(this, propertyInfo);
                properties.Add(accessor.Name, accessor);
            }

            outputPin = CreateOutputPin<ICogRecord>("Record");
            this.register = register;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns true only for a known property that is also editable, so non-editable properties
        /// are reported as absent.
        /// </summary>
        public bool ContainsProperty(string propertyName)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            if (this.properties.ContainsKey(propertyName))
            {
                return this.properties[propertyName].IsEditable;
            }

            return false;
        }

        public ICustomProperty[] GetProperties()
        {
            return this.properties
                .Where(item => item.Value.IsEditable)
                .Select(item => item.Value.CustomProperty)
                .ToArray();
        }

        /// <summary>
        /// Unlike ContainsProperty, this does not filter on IsEditable, and an unknown name throws
        /// KeyNotFoundException from the dictionary indexer.
        /// </summary>
        public ICustomProperty GetProperty(string propertyName)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            return this.properties[propertyName].CustomProperty;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// With neither an image nor graphics configured, this returns early and Record keeps its
        /// previous value.
        /// </summary>
        protected override void ExecuteSequence()
        {
            if (SourceGraphics == null && SourceImage == null)
            {
                return;
            }

            var record = new CogRecord();

            // The image is resolved before any graphics. Any non-empty message aborts the run,
            // including the preset not-correctly-defined message returned when no usable image is
            // configured.
            var img = GetSourceImage(out var imagePath);

            if (!string.IsNullOrEmpty(imagePath))
            {
                throw new Exception(
                    $"{Resources.MergeGraphics}\r\n" +
                    $"{imagePath}{Environment.NewLine}" +
                    $"{Environment.NewLine}" +
                    $"{Resources.ResolveErrorsAndEnsureMergeGraphicsBlockIsLocatedAtEndOfTask}");
            }

            PutImage(record, img);

            // Graphic records are appended as sub-records of the same record that holds the image.
            var consolidationMessages = GetAndCopyGraphicsToSource(record);

            if (consolidationMessages.Any())
            {
                var messages = string.Join(Environment.NewLine, consolidationMessages);

                // Problems are collected for every source graphic first, so the exception or the
                // trace entry lists all of them together.
                if (!IgnoreUnavailableGraphics)
                {
                    throw new Exception(
                        $"{Resources.MergeGraphics}\r\n" +
                        $"{Environment.NewLine}{messages}{Environment.NewLine}" +
                        $"{Environment.NewLine}" +
                        $"{Resources.ResolveErrorsAndEnsureMergeGraphicsBlockIsLocatedAtEndOfTask}");
                }

                logger.Trace($"Block {Handle.Name} ignored unavailable graphics:{Environment.NewLine}{messages}");
            }

            // Assigned only after every check has passed, so a failed run leaves the previous
            // Record and pin value in place.
            Record = record;
        }

        /// <summary>
        /// Builds the deferred model wrappers from any raw values assigned before registration.
        /// After this, the setters build them immediately.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            isRegisterComplete = true;

            if (_comfortableSourceImage != null)
            {
                CreateFacade(_comfortableSourceImage);
            }

            if (_comfortableSourceGraphics != null)
            {
                CreateFacade(_comfortableSourceGraphics);
            }
        }
        #endregion

        #region Properties
        [System.ComponentModel.ReadOnly(true)]
        [Published]
        public ICogRecord Record
        {
            get => _record;
            // Also pushes the value to the output pin so downstream blocks see the same record.
            set
            {
                _record = value;
                outputPin.Value = value;
                OnPropertyChanged(nameof(Record));
            }
        }


        [DisplayName(nameof(IgnoreUnavailableGraphics))]
        [BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
        [Category(typeof(Resources), "Common")]
        [Saved]

        [Published]
        public bool IgnoreUnavailableGraphics
        {
            get => _ignoreUnavailableGraphics;
            // Raises PropertyListChanged rather than a plain property change.
            set
            {
                _ignoreUnavailableGraphics = value;
                OnPropertyListChanged(EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> PropertyListChanged;

        [Saved]
        public MergeGraphicsSourceGraphic[] SourceGraphics
        {
            // Prefers the graphics held by the models built after registration; before then it
            // returns the raw array as assigned.
            get
            {
                var sourceGraphics = _sourceGraphics?
                    .Select(model => model.Graphic)
                    .ToArray();

                sourceGraphics = sourceGraphics ?? _comfortableSourceGraphics;

                return sourceGraphics;
            }
            set => SetGraphics(value);
        }

        [Saved]
        public MergeGraphicsSourceImage SourceImage
        {
            // Like SourceGraphics, this returns the model's image when one exists and otherwise
            // the raw value.
            get
            {
                var sourceImage = _sourceImage?.SourceImage;

                sourceImage = sourceImage ?? _comfortableSourceImage;

                return sourceImage;
            }
            set => SetImage(value);
        }

        private string ParentName => Handle.Parent.Name;
        #endregion

        #region Private methods

        #region +

        protected virtual void OnPropertyListChanged(EventArgs e)
        {
            PropertyListChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region -

        /// <summary>
        /// Returns an empty string on success, after adding the found record to result.SubRecords;
        /// otherwise it returns a user message. Both kinds of source graphic are searched the same
        /// way, starting from block path, Services.EntryPath and either the pin key or the graphic
        /// record key.
        /// </summary>
        private string Format(ICogRecord record, MergeGraphicsSourceGraphic sourceGraphic, ICogRecord result)
        {
            var msg = GetErrorMessage(sourceGraphic);

            if (record == null)
            {
                return $"{string.Format(Resources.SavedSourceGraphic0DoesNotYetExist, msg)}";
            }

            ICogRecord newRecord = null;
            if (sourceGraphic.BlockPath != null && sourceGraphic.PinKey != null)
            {
                /* record pin */
                newRecord = GetRecordFromPin(record, sourceGraphic, $"{sourceGraphic.BlockPath}{Services.EntryPath}{sourceGraphic.PinKey}");
            }
            else if (sourceGraphic.BlockPath != null && sourceGraphic.GraphicRecordKey != null)
            {
                /* graphic record */
                newRecord = GetRecordFromPin(record, sourceGraphic, $"{sourceGraphic.BlockPath}{Services.EntryPath}{sourceGraphic.GraphicRecordKey}");
            }

            if (newRecord == null)
            {
                return $"{string.Format(Resources.SavedSourceGraphic0WasNotFound, msg)}";
            }

            result.SubRecords.Add(newRecord);
            return string.Empty;
        }

        /// <summary>
        /// A zero index gives the bare path. A nonzero index gives, for example, parent name, path
        /// and "[2]", which identifies the second-numbered occurrence in the task.
        /// </summary>
        private string GetErrorMessage(MergeGraphicsSourceGraphic gr)
        {
            return gr.Index != 0
                ? string.Format("{0} {1} [{2}]", ParentName, gr.Path, gr.Index)
                : gr.Path;
        }

        /// <summary>
        /// Depth-first search for the record whose full path (the prefix, Services.EntryPath, then
        /// record key) equals sourceGraphic.Path. The root record itself matches regardless of
        /// Index.
        /// </summary>
        private ICogRecord GetRecordFromPin(ICogRecord record, MergeGraphicsSourceGraphic sourceGraphic, string path)
        {
            if ($"{path}{Services.EntryPath}{record.RecordKey}" == sourceGraphic.Path)
            {
                return record;
            }

            if (record.SubRecords == null)
            {
                return null;
            }

            // Counts matches among this record's direct children only. With Index 1, the first
            // matching child bumps the counter to 1 and the second matching child is returned.
            var index = 0;
            foreach (var recordRecord in record.SubRecords.OfType<ICogRecord>())
            {
                if ($"{path}{Services.EntryPath}{recordRecord.RecordKey}" == sourceGraphic.Path)
                {
                    if (index == sourceGraphic.Index)
                    {
                        return recordRecord;
                    }

                    index++;
                }

                // Every child, whether or not it matched, is searched further with its own key
                // appended to the path.
                var newRecord = GetRecordFromPin(recordRecord, sourceGraphic, $"{path}{Services.EntryPath}{recordRecord.RecordKey}");
                if (newRecord != null)
                {
                    return newRecord;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves every configured source graphic and returns one message per graphic that could
        /// not be merged. An empty list means all were added.
        /// </summary>
        private List<string> GetAndCopyGraphicsToSource(ICogRecord record)
        {
            var consolidationMessages = new List<string>();

            var copySourceGraphics = SourceGraphics;

            if (copySourceGraphics == null || !copySourceGraphics.Any())
            {
                return consolidationMessages;
            }

            foreach (var sourceGraphic in copySourceGraphics)
            {
                var prefix = GetErrorMessage(sourceGraphic);

                // Pin-based source: the block's output pin value must be a record.
                if (sourceGraphic.BlockPath != null && sourceGraphic.PinKey != null && sourceGraphic.Path != null)
                {
                    // Block paths are relative to the parent task, so the parent name is prefixed
                    // before querying the register.
                    if (this.register.Exists($"{ParentName}{Services.EntryPath}{sourceGraphic.BlockPath}"))
                    {
                        var block = this.register.GetComponent($"{ParentName}{Services.EntryPath}{sourceGraphic.BlockPath}") as IBlock;

                        // A component that exists but is not an IBlock falls through to the
                        // block-not-found message below.
                        if (block != null)
                        {
                            if (block.Outputs.ContainsKey(sourceGraphic.PinKey))
                            {
                                var subRecord = block.Outputs[sourceGraphic.PinKey]?.Value as ICogRecord;

                                if (subRecord != null)
                                {
                                    var cr = Format(subRecord, sourceGraphic, record);
                                    if (string.IsNullOrEmpty(cr))
                                    {
                                        continue;
                                    }
                                    consolidationMessages.Add(cr);
                                    continue;
                                }

                                consolidationMessages.Add(string.Format(Resources.BlockPinRecordNotFoundFor0, prefix));
                                continue;
                            }

                            consolidationMessages.Add(string.Format(Resources.BlockPinNotFoundFor0, prefix));
                            continue;
                        }
                    }

                    consolidationMessages.Add(string.Format(Resources.BlockNotFoundFor0, prefix));
                }
                else if (sourceGraphic.BlockPath != null && sourceGraphic.GraphicRecordKey != null && sourceGraphic.Path != null)
                {
                    if (this.register.Exists($"{ParentName}{Services.EntryPath}{sourceGraphic.BlockPath}"))
                    {
                        var block = this.register.GetComponent($"{ParentName}{Services.EntryPath}{sourceGraphic.BlockPath}") as IGraphicsRecordProvider;

                        if (block != null)
                        {
                            var subRecord = block.GraphicsRecords.FirstOrDefault(r => r.Key == sourceGraphic.GraphicRecordKey).Value;

                            // A null record value yields the graphics-record-not-found message.
                            if (subRecord != null)
                            {
                                var crr = Format(subRecord, sourceGraphic, record);
                                if (string.IsNullOrEmpty(crr))
                                {
                                    continue;
                                }
                                consolidationMessages.Add(crr);
                                continue;
                            }

                            consolidationMessages.Add(string.Format(Resources.GraphicsRecordNotFoundFor0, prefix));
                            continue;
                        }
                    }

                    consolidationMessages.Add(string.Format(Resources.BlockNotFoundFor0, prefix));
                }
                else
                {
                    consolidationMessages.Add(string.Format(Resources.SavedSourceGraphic0NotCorrectlyDefined, prefix));
                }
            }

            return consolidationMessages;
        }

        private void PutImage(ICogRecord record, ICogImage image)
        {
            // The record's content type is always ICogImage, even when image is null.
            record.Content = image;
            record.ContentType = typeof(ICogImage);
        }

        /// <summary>
        /// Before registration only the raw value is kept; OnRegisterComplete builds the models
        /// later.
        /// </summary>
        private void SetGraphics(MergeGraphicsSourceGraphic[] sourceGraphic)
        {
            _comfortableSourceGraphics = sourceGraphic;

            if (isRegisterComplete)
            {
                CreateFacade(sourceGraphic);
            }
        }

        private void SetImage(MergeGraphicsSourceImage sourceImage)
        {
            _comfortableSourceImage = sourceImage;

            if (isRegisterComplete)
            {
                CreateFacade(sourceImage);
            }
        }

        private void CreateFacade(MergeGraphicsSourceImage sourceImage)
        {
            // A null image clears the model, so the getter then returns the raw value, which is
            // also null.
            _sourceImage = sourceImage != null ? new SourceImageModel(sourceImage, ParentName, this.register) : null;
        }

        private void CreateFacade(MergeGraphicsSourceGraphic[] sourceGraphics)
        {
            // One model per source graphic, each bound to the current parent name and register.
            _sourceGraphics = sourceGraphics?.Select(gr => new SourceGraphicModel(gr, ParentName, this.register)).ToArray();
        }

        private ICogImage GetSourceImage(out string msg)
        {
            // The preset message is what the caller receives when the image settings are
            // incomplete or absent. Only a successful lookup replaces it with an empty string.
            msg = Resources.SavedSourceImageNotCorrectlyDefined;

            var image = SourceImage;

            if (image?.BlockPath == null || image.Path == null || image.PinKey == null)
            {
                return null;
            }

            if (!this.register.Exists($"{ParentName}{Services.EntryPath}{image.BlockPath}"))
            {
                // Failure messages use the image's Path under the parent name rather than its
                // BlockPath.
                msg = string.Format(Resources.BlockNotFoundFor0, $"{ParentName}{Services.EntryPath}{image.Path}");
                return null;
            }

            if (!(this.register.GetComponent($"{ParentName}{Services.EntryPath}{image.BlockPath}") is IBlock block))
            {
                msg = string.Format(Resources.BlockNotFoundFor0, $"{ParentName}{Services.EntryPath}{image.Path}");
                return null;
            }

            if (!block.Outputs.ContainsKey(image.PinKey))
            {
                msg = string.Format(Resources.BlockPinNotFoundFor0, $"{ParentName}{Services.EntryPath}{image.Path}");
                return null;
            }

            var value = block.Outputs[image.PinKey]?.Value;
            // Any pin value that is not an ICogImage, including null, is reported as
            // image-not-found.
            if (value is ICogImage img)
            {
                msg = string.Empty;
                return img;
            }

            msg = string.Format(Resources.BlockPinImageNotFoundFor0, $"{ParentName}{Services.EntryPath}{image.Path}");
            return null;
        }
        #endregion

        #endregion
    }
}
