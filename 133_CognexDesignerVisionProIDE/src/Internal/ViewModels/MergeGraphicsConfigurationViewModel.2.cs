/*
 * Backs a dialog for configuring a merge-graphics block: it collects the image pins and graphic
 * records of the other blocks in the block's parent sequence, recursing into SubTask blocks, and
 * restores the block's saved source image and source graphics as selections. A preview record
 * holds the chosen image as content and the chosen graphics as sub-records. The image command sets
 * the current image and the graphics command rebuilds the sub-records, and both end in
 * DisplayImageNull, which decides whether the preview or a message is shown. Running the sequence
 * rebuilds both lists and marks the earlier selections in them again, keeping entries that no
 * longer exist as placeholders. Apply and Cancel raise RequestClose with true or false.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation;
using Cognex.Designer.VisionPro.IDE.Internal.Sequences;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    internal class MergeGraphicsConfigurationViewModel : NotifyObject, IApplyCancelCommands, IRequestClose
    {
        #region Private Fields

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(MergeGraphicsConfigurationViewModel).FullName);
        private readonly Sequence Sequence;
        /// <summary>
        /// Handle name of the sequence that contains the block; GetUpLevelPath strips this prefix
        /// plus one separator character from block names so paths are relative to that sequence.
        /// </summary>
        private readonly string ParentBlock;
        private readonly MergeGraphicsBlock MergeGraphicsBlock;
        private readonly SequenceRunner SequenceRunner;
        /// <summary>
        /// Message shown while no source image is chosen; DisplayImageNull shows the shorter
        /// NoPreviewAvailable text when an image exists but the preview cannot be built.
        /// </summary>
        private readonly string EmptyPreview;
        private MergeGraphicsImageViewModel _currentSelectedImage;
        private bool _displayMergePreview;
        private ICommand _graphicsSelectionChanged;
        private string _previewDisplayText;
        /// <summary>
        /// Copy of SelectedGraphics taken in RunTask before the lists are rebuilt;
        /// MergeGraphicRecords uses it to mark those graphics as selected again in the new list.
        /// </summary>
        private IList<MergeGraphicsRecordViewModel> OriginalSelectedGraphics;
        private IList<MergeGraphicsRecordViewModel> _selectableGraphicsList;
        private IList<MergeGraphicsImageViewModel> _selectableImagesList;
        private bool _selectAllGraphics;

        #endregion

        #region Protected Events

        /// <summary>
        /// The delegate is copied to a local first so that a handler removed between the null check
        /// and the call cannot cause a null reference. Apply passes true, Cancel passes false.
        /// </summary>
        protected virtual void OnRequestClose(bool? result)
        {
            var handler = RequestClose;
            handler?.Invoke(this, new RequestCloseEventArgs(result));
        }

        #endregion Protected Events

        #region Private Methods

        private readonly ICommand _applyCommand;
        private readonly ICommand _cancelCommand;
        private readonly ICommand _imageChanged;
        /// <summary>
        /// Preview record: its Content is the current image and its SubRecords are rebuilt from
        /// SelectedGraphics by SetSelectedGraphics.
        /// </summary>
        private readonly Cognex.VisionPro.ICogRecord _mergeGraphicsRecord;
        private readonly ICommand _runTask;
        private IList<MergeGraphicsRecordViewModel> _selectedGraphics;
        private IList<MergeGraphicsImageViewModel> _selectedImages;
        public event RequestCloseEventHandler RequestClose;
        public ICommand ApplyCommand
        {
            get { return _applyCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        public MergeGraphicsImageViewModel CurrentSelectedImage
        {
            get { return _currentSelectedImage; }
            private set
            {
                _currentSelectedImage = value;
                OnPropertyChanged("CurrentSelectedImage");
            }
        }

        public bool DisplayMergePreview
        {
            get { return _displayMergePreview; }

            set
            {
                _displayMergePreview = value;
                OnPropertyChanged("DisplayMergePreview");
            }
        }

        public ICommand GraphicsSelectionChanged
        {
            get { return _graphicsSelectionChanged; }

            set
            {
                // Assigning the same command again raises no change notification;
                // SelectAllGraphics relies on this setter when it swaps the command out and back.
                if (Equals(value, _graphicsSelectionChanged))
                {
                    return;
                }

                _graphicsSelectionChanged = value;
                OnPropertyChanged("GraphicsSelectionChanged");
            }
        }

        public ICommand ImageSelectionChanged
        {
            get { return _imageChanged; }
        }

        /// <summary>
        /// Computed from CurrentSelectedImage; its change notification is raised only in
        /// DisplayImageNull when the preview is shown.
        /// </summary>
        public bool IsImageSelected
        {
            get { return CurrentSelectedImage != null; }
        }

        public Cognex.VisionPro.ICogRecord MergeGraphicsRecord
        {
            get { return _mergeGraphicsRecord; }
        }

        public string PreviewDisplayText
        {
            get { return _previewDisplayText; }
            set
            {
                _previewDisplayText = value;
                OnPropertyChanged("PreviewDisplayText");
            }
        }

        public ICommand RunTaskCommand
        {
            get { return _runTask; }
        }

        public bool SelectableGraphicsExist
        {
            get
            {
                return SelectableGraphicsList.Any();
            }
        }

        public IList<MergeGraphicsRecordViewModel> SelectableGraphicsList
        {
            get { return _selectableGraphicsList; }

            // SelectableGraphicsExist depends on this list, so both notifications are raised
            // together.
            private set
            {
                _selectableGraphicsList = value;
                OnPropertyChanged("SelectableGraphicsList");
                OnPropertyChanged("SelectableGraphicsExist");
            }
        }

        public bool SelectableImagesExist
        {
            get
            {
                return SelectableImagesList.Any();
            }
        }

        public IList<MergeGraphicsImageViewModel> SelectableImagesList
        {
            get { return _selectableImagesList; }

            // SelectableImagesExist depends on this list, so both notifications are raised
            // together.
            private set
            {
                _selectableImagesList = value;
                OnPropertyChanged("SelectableImagesList");
                OnPropertyChanged("SelectableImagesExist");
            }
        }

        public bool SelectAllGraphics
        {
            get { return _selectAllGraphics; }
            // While every item's IsSelected is changed, GraphicsSelectionChanged is set to null
            // and then restored, so any reader of the command during the loop gets null instead of
            // the selection handler.
            set
            {
                if (value == _selectAllGraphics)
                {
                    return;
                }
                _selectAllGraphics = value;
                OnPropertyChanged("SelectedGraphics");
                var oldValue = GraphicsSelectionChanged;
                GraphicsSelectionChanged = null;
                foreach (var graphic in SelectableGraphicsList)
                {
                    graphic.IsSelected = _selectAllGraphics;
                }

                GraphicsSelectionChanged = oldValue;
            }
        }

        /// <summary>
        /// Has no change notification; within this class it is set only by the constructor and then
        /// appended to by SelectedContent and read by the preview and comparison logic.
        /// </summary>
        public IList<MergeGraphicsRecordViewModel> SelectedGraphics
        {
            get { return _selectedGraphics; }
            set
            {
                _selectedGraphics = value;
            }
        }

        public IList<MergeGraphicsImageViewModel> SelectedImages
        {
            get { return _selectedImages; }
            set
            {
                _selectedImages = value;
            }
        }

        /// <summary>
        /// Order matters: ParentBlock must be set before GetImages and GetRecords, because
        /// GetUpLevelPath reads it, and both lists must exist before SelectedImageContent and
        /// SelectedContent look up saved entries in them. GetRecords runs while SelectAllGraphics
        /// is still false, so nothing is preselected there.
        /// </summary>
        public MergeGraphicsConfigurationViewModel(IBlock block)
        {
            EmptyPreview = Properties.Resources.NoPreviewAvailable + Environment.NewLine + Environment.NewLine +
                           Properties.Resources.PleaseSelectASourceImage;
            _mergeGraphicsRecord = new CogRecord();
            SelectedGraphics = new List<MergeGraphicsRecordViewModel>();
            SelectedImages = new List<MergeGraphicsImageViewModel>();
            // Null when the block is not a MergeGraphicsBlock; SelectedImageContent and
            // SelectedContent then restore nothing.
            MergeGraphicsBlock = block as MergeGraphicsBlock;
            Sequence = block.Parent as Sequence;
            ParentBlock = Sequence?.Handle?.Name; //to strip name off graphics.
            SequenceRunner = new SequenceRunner(Sequence);
            SelectableImagesList = GetImages(Sequence);
            SelectableGraphicsList = GetRecords(Sequence);
            _applyCommand = new RelayCommand(ApplyChanges);
            _cancelCommand = new RelayCommand(CancelChanges);
            _runTask = new RelayCommand(RunTask);
            _imageChanged = new RelayCommand<MergeGraphicsImageViewModel>(SetRecordToImage);
            GraphicsSelectionChanged = new RelayCommand<MergeGraphicsRecordViewModel>(SetSelectedGraphics);
            SelectedImageContent(MergeGraphicsBlock);
            SelectedContent(MergeGraphicsBlock);
            // Written to the field so the setter's loop over every item does not run; for example
            // 3 selectable and 3 restored graphics give true.
            _selectAllGraphics = SelectableGraphicsList.Count == SelectedGraphics.Count;
        }

        /// <summary>
        /// The kind of item decides which key is stored: a Pin sets PinKey, a string-to-record pair
        /// sets GraphicRecordKey, and any other item adds nothing, though the log line is still
        /// written. Example: if "Blk/Out/A" is already listed with Index 0, the new entry gets
        /// Index 1 and the display name "Blk/Out/A (1)".
        /// </summary>
        private void AddGraphicToList(IList<MergeGraphicsRecordViewModel> list, ICogRecord graphic, string path,
            string blockPath, object item)
        {
            // The graphics list may have items with the same path. This is most likely due to the graphic being contained in
            // a collection. Here we calculate the index of this graphic to retain uniqueness.
            var index = GetIndex(list, path);
            var displayName = index == 0 ? path : $"{path} ({index})";
            switch (item)
            {
                case Pin pin:
                    list.Add(new MergeGraphicsRecordViewModel()
                    {
                        GraphicRecord = graphic,
                        Path = path,
                        BlockPath = blockPath,
                        PinKey = pin.Name,
                        Index = index,
                        DisplayName = displayName
                    });
                    break;
                case KeyValuePair<string, ICogRecord> graphicRecord:
                    list.Add(new MergeGraphicsRecordViewModel()
                    {
                        GraphicRecord = graphic,
                        Path = path,
                        BlockPath = blockPath,
                        GraphicRecordKey = graphicRecord.Key,
                        Index = index,
                        DisplayName = displayName
                    });
                    break;
            }
            Logger.Debug(nameof(AddGraphicToList) + "(): " + path + " added to graphics list.");
        }

        /// <summary>
        /// For each record pin, the record itself is listed under "block/pin/recordKey" only when
        /// its content is a graphic, a graphic collection or a display method, while its
        /// sub-records are searched starting from "block/pin", without the record key.
        /// </summary>
        private void AddRecordsToList(IList<MergeGraphicsRecordViewModel> selectableGraphicsList, IBlock block)
        {
            foreach (var pin in block.GetPinsOfType<ICogRecord>(false, true))
            {
                var upLevelPath = GetUpLevelPath(block.Handle.Name);
                var fullPath = upLevelPath + '/' + pin.Name;
                // A pin whose value is not an ICogRecord yields null; the null-conditional tests
                // then skip adding it and AddSubRecords returns at once.
                var record = (pin.Value as ICogRecord);

                if ((record?.Content is ICogGraphic ||
                    record?.Content is CogGraphicCollection ||
                    record?.Content is CogRecord.DisplayMethod))
                {
                    AddGraphicToList(selectableGraphicsList, record, fullPath + '/' + record.RecordKey, upLevelPath, pin);
                }
                AddSubRecords(record, selectableGraphicsList, fullPath, upLevelPath, pin);
            }
        }

        /// <summary>
        /// Every image pin is listed unselected; Image is null when the pin's value is not an
        /// ICogImage.
        /// </summary>
        private void AddImagesToList(IList<MergeGraphicsImageViewModel> selectableImagesList, IBlock block)
        {
            foreach (var pin in block.GetPinsOfType<ICogImage>(false, true))
            {
                var upLevelPath = GetUpLevelPath(block.Handle.Name);
                selectableImagesList.Add(new MergeGraphicsImageViewModel()
                {
                    IsSelected = false,
                    Path = upLevelPath + '/' + pin.Name,
                    BlockPath = upLevelPath,
                    PinKey = pin.Name,
                    Image = (pin.Value as ICogImage)
                });
            }
        }

        private void ApplyChanges(object param)
        {
            OnRequestClose(true);
        }

        private void CancelChanges(object param)
        {
            OnRequestClose(false);
        }

        /// <summary>
        /// Finds the index of a graphic with a matching path
        /// </summary>
        /// <param name="list">list to search in</param>
        /// <param name="path">path to search for</param>
        /// <returns></returns>
        private int GetIndex(IList<MergeGraphicsRecordViewModel> list, string path)
        {
            var index = 0;
            if (list.Any(g => g.Path == path))
            {
                while (list.Any(g => g.Path == path && g.Index == index))
                {
                    index++;
                }
            }
            return index;
        }

        private string GetUpLevelPath(string path)
        {
            // Example: with ParentBlock "Task1", the name "Task1.Blk" becomes "Blk"; names that do
            // not start with the prefix, or any name when ParentBlock is null, are returned
            // unchanged.
            return ParentBlock == null || !path.StartsWith(ParentBlock)
                ? path : path.Remove(0, ParentBlock.Length + 1);
        }

        /// <summary>
        /// Gathers graphics from two sources per block: the entries of an IGraphicsRecordProvider
        /// (path "block/key") and the block's record pins. Merge-graphics blocks are excluded, so
        /// the block being configured does not list its own output.
        /// </summary>
        private IList<MergeGraphicsRecordViewModel> GetRecords(Sequence sequence)
        {
            var selectableGraphicsList = new List<MergeGraphicsRecordViewModel>();
            var blocksToSearch =
                sequence.Blocks.Where(b => !(b is MergeGraphicsBlock)).ToArray();
            foreach (var block in blocksToSearch)
            {
                if (block is IGraphicsRecordProvider blockGraphicRecordPairs)
                {
                    // The provider's entries are copied to an array before iterating, so the loop
                    // does not enumerate the provider's collection directly while adding to the
                    // list.
                    foreach (var graphicRecordPair in blockGraphicRecordPairs.GraphicsRecords.ToArray())
                    {
                        var upLevelPath = GetUpLevelPath(block.Handle.Name);
                        var graphicsRecord = graphicRecordPair.Value;
                        var fullPath = upLevelPath + '/' + graphicRecordPair.Key;


                        if (graphicsRecord?.Content is ICogGraphic ||
                            graphicsRecord?.Content is CogGraphicCollection ||
                            graphicsRecord?.Content is CogRecord.DisplayMethod)
                        {
                            AddGraphicToList(selectableGraphicsList, graphicsRecord, fullPath, upLevelPath, graphicRecordPair);
                        }

                        AddSubRecords(graphicsRecord, selectableGraphicsList, fullPath, upLevelPath,
                            graphicRecordPair);
                    }
                }

                AddRecordsToList(selectableGraphicsList, block);
            }

            // Each SubTask's graphics are gathered by a recursive call with its own list, so
            // duplicate indices are computed only within that sub-task's list.
            foreach (var subTask in blocksToSearch.OfType<SubTask>())
            {
                selectableGraphicsList.AddRange(GetRecords(subTask));
            }

            // After a run with every graphic selected, the rebuilt list starts fully selected.
            if (SelectAllGraphics)
            {
                foreach (var selectableGraphic in selectableGraphicsList)
                {
                    selectableGraphic.IsSelected = true;
                }
            }
            // OrderBy is a stable sort, so entries with the same path keep their insertion order,
            // which is ascending Index.
            return selectableGraphicsList.OrderBy(g => g.Path).ToList();
        }

        private IList<MergeGraphicsImageViewModel> GetImages(Sequence sequence)
        {
            // Reads ChildComponents filtered to blocks, whereas GetRecords reads Blocks;
            // merge-graphics blocks are excluded here too.
            var blocksToSearch =
                sequence.ChildComponents.OfType<IBlock>().Where(b => !(b is MergeGraphicsBlock));

            var imageViewModels = new List<MergeGraphicsImageViewModel>();
            foreach (var block in blocksToSearch)
            {
                AddImagesToList(imageViewModels, block);
                if (block is SubTask subTask)
                {
                    // Sub-task images are appended right after the sub-task's own pins; the final
                    // sort orders everything by path.
                    imageViewModels.AddRange(GetImages(subTask));
                }
            }
            return imageViewModels.OrderBy(i => i.Path).ToList();
        }

        /// <summary>
        /// Restores the block's saved graphics by matching Path and Index. A saved graphic that no
        /// longer exists becomes a placeholder without a GraphicRecord, appended unsorted to
        /// SelectableGraphicsList and selected, so SetSelectedGraphics skips it and
        /// DisplayImageNull hides the preview unless unavailable graphics are ignored.
        /// </summary>
        private void SelectedContent(MergeGraphicsBlock mergeGraphicsBlock)
        {
            var sourceGraphics = mergeGraphicsBlock != null
                ? mergeGraphicsBlock.SourceGraphics
                : Array.Empty<MergeGraphicsSourceGraphic>();
            // SourceGraphics itself may be null; only a missing block is replaced with an empty
            // array.
            if (sourceGraphics == null)
            {
                return;
            }
            foreach (var sourceGraphic in sourceGraphics)
            {
                var displayName = sourceGraphic.Index == 0 ? sourceGraphic.Path : $"{sourceGraphic.Path} ({sourceGraphic.Index})";
                MergeGraphicsRecordViewModel record = new MergeGraphicsRecordViewModel()
                {
                    Path = sourceGraphic.Path,
                    BlockPath = sourceGraphic.BlockPath,
                    PinKey = sourceGraphic.PinKey,
                    GraphicRecordKey = sourceGraphic.GraphicRecordKey,
                    Index = sourceGraphic.Index,
                    DisplayName = displayName
                };

                var graphic = SelectableGraphicsList.FirstOrDefault(g => g.Path == sourceGraphic.Path && g.Index == sourceGraphic.Index);
                if (graphic != null)
                {
                    SelectedGraphics.Add(graphic);
                }
                else
                {
                    SelectableGraphicsList.Add(record);
                    SelectedGraphics.Add(record);
                }
            }
        }

        /// <summary>
        /// With no block or no saved image, only the message is set and SelectedImages stays empty.
        /// CurrentSelectedImage is not set here; it stays null until the image command runs.
        /// </summary>
        private void SelectedImageContent(MergeGraphicsBlock mergeGraphicsBlock)
        {
            var sourceImage = mergeGraphicsBlock?.SourceImage;
            if (sourceImage == null)
            {
                PreviewDisplayText = EmptyPreview;
                return;
            }

            var selectedImage = SelectableImagesList.FirstOrDefault(i => i.Path == sourceImage.Path);
            if (selectedImage == null)
            {
                // The saved image no longer exists, so a placeholder without an Image is listed
                // and selected, keeping the saved path visible.
                selectedImage = new MergeGraphicsImageViewModel()
                {
                    BlockPath = sourceImage.BlockPath,
                    PinKey = sourceImage.PinKey,
                    Path = sourceImage.Path
                };
                SelectableImagesList.Add(selectedImage);
            }
            SelectedImages.Add(selectedImage);
        }

        /// <summary>
        /// Does nothing until an image is chosen. The preview's sub-records are cleared and rebuilt
        /// from SelectedGraphics, skipping placeholders whose GraphicRecord is null, before the
        /// preview is re-evaluated.
        /// </summary>
        private void SetSelectedGraphics(MergeGraphicsRecordViewModel graphic)
        {
            if (CurrentSelectedImage == null)
            {
                return;
            }

            MergeGraphicsRecord.SubRecords.Clear();
            foreach (var selectedGraphic in SelectedGraphics)
            {
                if (selectedGraphic.GraphicRecord != null)
                {
                    MergeGraphicsRecord.SubRecords.Add(selectedGraphic.GraphicRecord);
                }
            }
            DisplayImageNull();

            // Example: 4 selectable and 4 selected give true. The field is written directly so the
            // SelectAllGraphics setter's loop does not run, and the notification is raised by
            // hand.
            var allSelected = SelectableGraphicsList.Count == SelectedGraphics.Count;
            if (allSelected != _selectAllGraphics)
            {
                _selectAllGraphics = allSelected;
                OnPropertyChanged("SelectAllGraphics");
            }
        }

        private void SetRecordToImage(MergeGraphicsImageViewModel selectedImage)
        {
            // When more than one image is selected, only the image passed in keeps IsSelected;
            // other images are touched only if they are currently selected.
            if (SelectedImages != null && SelectedImages.Count > 1)
            {
                foreach (var image in SelectableImagesList)
                {
                    // only one image may stay selected
                    if (image.IsSelected || image == selectedImage)
                    {
                        image.IsSelected = (image == selectedImage);
                    }
                }
            }
            // The current image is the first entry of SelectedImages, not the argument.
            CurrentSelectedImage = SelectedImages?.FirstOrDefault();
            if (CurrentSelectedImage == null)
            {
                // Without an image the preview content is cleared and the prompt is shown; the
                // content type is still set to ICogImage.
                MergeGraphicsRecord.Content = null;
                MergeGraphicsRecord.ContentType = typeof(ICogImage);
                DisplayMergePreview = false;
                PreviewDisplayText = EmptyPreview;
                return;
            }
            MergeGraphicsRecord.Content = CurrentSelectedImage.Image;
            MergeGraphicsRecord.ContentType = typeof(ICogImage);
            SetSelectedGraphics(null);
        }

        /// <summary>
        /// Depth-first walk: every sub-record is descended into whatever its content, so graphics
        /// nested below non-graphic records are still found. Example: from "Blk/Out", a sub-record
        /// "A" with child "B" gives "Blk/Out/A" and "Blk/Out/A/B". blockPath and item pass through
        /// unchanged, so nested entries keep the top-level pin or key.
        /// </summary>
        private void AddSubRecords(ICogRecord graphicsRecord, IList<MergeGraphicsRecordViewModel> selectableGraphics, string path, string blockPath, object item)
        {
            if (graphicsRecord?.SubRecords == null)
            {
                return;
            }

            foreach (var subRecord in graphicsRecord.SubRecords.OfType<ICogRecord>())
            {
                if ((subRecord.Content is ICogGraphic ||
                    subRecord.Content is CogGraphicCollection ||
                    subRecord.Content is CogRecord.DisplayMethod))
                {
                    string newPath = path + '/' + subRecord.RecordKey;
                    AddGraphicToList(selectableGraphics, subRecord, newPath, blockPath, item);
                }
                //now do over again for all the children.
                AddSubRecords(subRecord, selectableGraphics, path + '/' + subRecord.RecordKey, blockPath, item);
            }
        }

        /// <summary>
        /// Marks each graphic from the snapshot as selected in the freshly built list, matching by
        /// Path and Index, and appends unsorted placeholders, without a GraphicRecord, for those no
        /// longer found. The same list instance is changed and returned.
        /// </summary>
        private IList<MergeGraphicsRecordViewModel> MergeGraphicRecords(IList<MergeGraphicsRecordViewModel> recordList)
        {
            if (OriginalSelectedGraphics is null || !OriginalSelectedGraphics.Any())
            {
                //no records
                return recordList;
            }

            foreach (var originalRecord in OriginalSelectedGraphics)
            {
                var matchingRecord =
                    recordList.FirstOrDefault(g =>
                    {
                        return g.Path == originalRecord.Path && g.Index == originalRecord.Index;
                    });

                if (matchingRecord == null)
                {
                    matchingRecord = new MergeGraphicsRecordViewModel()
                    {
                        Path = originalRecord.Path,
                        BlockPath = originalRecord.BlockPath,
                        PinKey = originalRecord.PinKey,
                        GraphicRecordKey = originalRecord.GraphicRecordKey,
                        Index = originalRecord.Index,
                        IsSelected = true,
                        DisplayName = originalRecord.DisplayName,
                    };

                    recordList.Add(matchingRecord);
                }
                else
                {
                    matchingRecord.IsSelected = true;
                }
            }

            return recordList;
        }

        /// <summary>
        /// Same merge for the current image: the rebuilt list holds new objects, so the entry with
        /// the current image's path is marked selected, or a placeholder without an Image is
        /// appended.
        /// </summary>
        private IList<MergeGraphicsImageViewModel> MergeImageRecords(IList<MergeGraphicsImageViewModel> imageList)
        {
            if (CurrentSelectedImage == null)
            {
                return imageList;
            }

            var matchingImage = imageList.FirstOrDefault(i => i.Path == CurrentSelectedImage?.Path);
            if (matchingImage == null)
            {
                matchingImage = new MergeGraphicsImageViewModel()
                {
                    BlockPath = CurrentSelectedImage.BlockPath,
                    PinKey = CurrentSelectedImage.PinKey,
                    Path = CurrentSelectedImage.Path,
                    IsSelected = true
                };

                // new record with current selection state
                imageList.Add(matchingImage);
            }
            else
            {
                matchingImage.IsSelected = true;
            }

            return imageList;
        }

        /// <summary>
        /// The order of steps matters: the block order is updated before running, and a failed run
        /// is logged and leaves all lists unchanged. Because the method is async void, exceptions
        /// are handled only by this catch.
        /// </summary>
        private async void RunTask(object param)
        {
            Sequence.UpdateOrder();
            try
            {
                await SequenceRunner.Run();
            }
            catch (Exception ex)
            {
                Logger.WarnException($"{nameof(MergeGraphicsConfigurationViewModel)}.{nameof(RunTask)}(): Running sequence", ex);
                return;
            }

            var sourceImage = MergeGraphicsBlock?.SourceImage;
            // The block's error is shown only while the preview matches the block's saved setup:
            // same image path and every saved graphic selected. A non-null sourceImage implies
            // MergeGraphicsBlock is not null for the later checks.
            if (sourceImage != null &&
                sourceImage.Path == CurrentSelectedImage?.Path &&
                MergeGraphicsBlock.SourceGraphics.All(IsSourceGraphicSelected) &&
                MergeGraphicsBlock?.Status?.Result == BlockResultStatus.StatusError)
            {
                var errorMessage = MergeGraphicsBlock.Status.ErrorMessage;
                var marker = BlockResultStatus.StatusError.ToString();
                // The message is cut at the first occurrence of the status name; example: "Bad
                // input StatusError details" becomes "Bad input ".
                if (errorMessage.Contains(marker))
                {
                    errorMessage = errorMessage.Remove(errorMessage.IndexOf(marker, StringComparison.InvariantCulture));
                }
                DisplayMergePreview = false;
                PreviewDisplayText = errorMessage;
                return;
            }

            var images = GetImages(Sequence);
            // record original graphics locations for later merge.
            OriginalSelectedGraphics = SelectedGraphics.ToList();
            var graphics = GetRecords(Sequence);
            SelectableImagesList = MergeImageRecords(images);
            SelectableGraphicsList = MergeGraphicRecords(graphics);
            DisplayImageNull();
        }

        /// <summary>
        /// Matches by Path and Index, the same key used when restoring and merging selections.
        /// </summary>
        private bool IsSourceGraphicSelected(MergeGraphicsSourceGraphic sourceGraphic)
        {
            return SelectedGraphics.Any(g => g.Path == sourceGraphic.Path && g.Index == sourceGraphic.Index);
        }

        /// <summary>
        /// Shows the preview only when the record holds image content and either the sub-record
        /// count equals SelectedGraphics.Count with every selected graphic live, or the block
        /// ignores unavailable graphics. Example: 3 selected with one placeholder give 2
        /// sub-records, so the preview is hidden unless that flag is set.
        /// </summary>
        private void DisplayImageNull()
        {
            if (MergeGraphicsRecord?.Content != null &&
                TypeHelper.IsSubType(MergeGraphicsRecord?.ContentType, typeof(ICogImage)))
            {
                var subRecordCount = MergeGraphicsRecord?.SubRecords?.OfType<ICogRecord>().Count();
                if (((subRecordCount == SelectedGraphics.Count) &&
                    SelectedGraphics.All(g => g.GraphicRecord != null)) ||
                    MergeGraphicsBlock.IgnoreUnavailableGraphics)
                {
                    DisplayMergePreview = true;
                    OnPropertyChanged(nameof(IsImageSelected));
                    return;
                }
            }
            // Hidden preview: the prompt appears when no image is chosen, otherwise the shorter
            // no-preview text.
            DisplayMergePreview = false;
            PreviewDisplayText = CurrentSelectedImage == null
                ? EmptyPreview
                : Properties.Resources.NoPreviewAvailable;
        }
        #endregion Private Methods
    }
}
