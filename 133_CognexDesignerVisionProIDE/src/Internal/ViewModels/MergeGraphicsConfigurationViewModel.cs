/*
 * Backs a dialog for configuring a merge-graphics block: the user picks one source image and any
 * number of graphic records from the blocks of the enclosing sequence and its sub-tasks, and a
 * preview shows them combined. The constructor scans the sequence for image pins and graphic
 * records, then restores the block's saved image and graphics into the two observable selection
 * collections. Changes to those collections rebuild one shared record, whose content is the chosen
 * image and whose sub-records are the chosen graphics, and then decide whether the preview can be
 * shown. Running the task re-runs the sequence, rescans the lists and re-applies the previous
 * selection; Apply and Cancel only raise RequestClose.
 */
using System;
using System.Linq;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.Sequences;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.IDE.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation;
using Cognex.Designer.Core;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    using System;
    using System.Linq;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.VisionPro.IDE.Internal.Sequences;
    using Cognex.Diagnostics.Logging;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.VisionPro.IDE.Properties;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Input;
    using Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;

    internal class MergeGraphicsConfigurationViewModel : NotifyObject, IApplyCancelCommands, IRequestClose
    {
        private static readonly ILogger log =
            LogManager.GetLogger("Cognex.Designer.VisionPro.IDE.Internal.ViewModels.MergeGraphicsConfigurationViewModel");

        private readonly Sequence parent;

        private readonly string parentName;

        private readonly MergeGraphicsBlock mergeGraphicsBlock;

        private readonly SequenceRunner runner;

        /// <summary>
        /// Shown when no source image is chosen; GenerateMergedGraphicsPreview falls back to the
        /// bare NoPreviewAvailable text when an image is chosen but the graphics cannot all be
        /// shown.
        /// </summary>
        private readonly string noPreviewText = Resources.NoPreviewAvailable + Environment.NewLine +
                                                Environment.NewLine + Resources.PleaseSelectASourceImage;

        private MergeGraphicsImageViewModel? currentSelectedImage;

        private bool displayMergePreview;

        private ICommand graphicsSelectionChanged;

        private string previewDisplayText;

        /// <summary>
        /// Snapshot of SelectedGraphics taken just before the lists are rebuilt after a run, so
        /// that UpdateSelectableGraphics can mark the same entries as selected again.
        /// </summary>
        private IList<MergeGraphicsRecordViewModel> previousSelectedGraphics;

        private IList<MergeGraphicsRecordViewModel> selectableGraphicsList;

        private IList<MergeGraphicsImageViewModel> selectableImagesList;

        /// <summary>
        /// The preview record: its Content holds the chosen image, and its SubRecords hold the
        /// GraphicRecord of every selected graphic that has one. It is rebuilt in place rather than
        /// replaced, and MergeGraphicsRecord exposes it for display.
        /// </summary>
        private readonly ICogRecord mergeGraphicsRecord = new CogRecord();

        private ObservableCollection<MergeGraphicsRecordViewModel> selectedGraphics =
            new ObservableCollection<MergeGraphicsRecordViewModel>();

        private ObservableCollection<MergeGraphicsImageViewModel> selectedImages =
            new ObservableCollection<MergeGraphicsImageViewModel>();

        /// <summary>
        /// The steps run in a fixed order. The lists are built before the saved selection is
        /// matched against them. The handlers are attached before the restore calls, so restoring
        /// fires them. The image is restored before the graphics, so each graphic added already
        /// finds CurrentSelectedImage set and can rebuild the preview.
        /// </summary>
        public MergeGraphicsConfigurationViewModel(IBlock block)
        {
            // The cast gives null for any other block type; the restore methods and the preview
            // code use null-conditional access on it.
            mergeGraphicsBlock = block as MergeGraphicsBlock;
            parent = block.Parent as Sequence;
            parentName = (parent?.Handle)?.Name;

            runner = new SequenceRunner(parent);

            SelectableImagesList = GetSelectableImages(parent);
            SelectableGraphicsList = GetSelectableGraphics(parent);

            ApplyCommand = new RelayCommand(ApplyCommandExecute);
            CancelCommand = new RelayCommand(CancelCommandExecute);
            RunTaskCommand = new RelayCommand(RunTaskCommandExecute);

            SelectedImages.CollectionChanged += OnSelectedImageChanged;
            SelectedGraphics.CollectionChanged += OnSelectedGraphicsChanged;

            UpdateSelectableImages(block as MergeGraphicsBlock);
            UpdateSelectedGraphics(block as MergeGraphicsBlock);
        }

        public event RequestCloseEventHandler RequestClose;

        public ICommand ApplyCommand { get; }

        public ICommand CancelCommand { get; }

        public MergeGraphicsImageViewModel? CurrentSelectedImage
        {
            get => currentSelectedImage;
            private set
            {
                currentSelectedImage = value;
                OnPropertyChanged("CurrentSelectedImage");
            }
        }

        public bool DisplayMergePreview
        {
            get => displayMergePreview;
            set
            {
                displayMergePreview = value;
                OnPropertyChanged("DisplayMergePreview");
            }
        }

        public ICommand GraphicsSelectionChanged
        {
            get => graphicsSelectionChanged;
            set
            {
                if (Equals(value, graphicsSelectionChanged))
                {
                    return;
                }

                graphicsSelectionChanged = value;
                OnPropertyChanged(nameof(GraphicsSelectionChanged));
            }
        }

        public ICommand ImageSelectionChanged { get; }

        /// <summary>
        /// Besides SelectAllGraphicsCheckBoxText, this is re-notified only in
        /// OnSelectedGraphicsChanged, and that handler returns early when no image is chosen, so
        /// these notifications fire only while an image is selected.
        /// </summary>
        public bool IsAnyGraphicSelected => SelectedGraphics?.Count() > 0;

        public bool IsImageSelected => CurrentSelectedImage != null;

        public ICogRecord MergeGraphicsRecord => mergeGraphicsRecord;

        public string PreviewDisplayText
        {
            get => previewDisplayText;
            set
            {
                previewDisplayText = value;
                OnPropertyChanged(nameof(PreviewDisplayText));
            }
        }

        public ICommand RunTaskCommand { get; }

        public bool SelectableGraphicsExist => SelectableGraphicsList.Any();

        public IList<MergeGraphicsRecordViewModel> SelectableGraphicsList
        {
            get => selectableGraphicsList;
            private set
            {
                selectableGraphicsList = value;
                OnPropertyChanged(nameof(SelectableGraphicsList));
                OnPropertyChanged(nameof(SelectableGraphicsExist));
            }
        }

        public bool SelectableImagesExist => SelectableImagesList.Any();

        public IList<MergeGraphicsImageViewModel> SelectableImagesList
        {
            get => selectableImagesList;
            private set
            {
                selectableImagesList = value;
                OnPropertyChanged(nameof(SelectableImagesList));
                OnPropertyChanged(nameof(SelectableImagesExist));
            }
        }

        public string SelectAllGraphicsCheckBoxText =>
            !IsAnyGraphicSelected ? "Select all available graphics" : "Deselect all selected graphics";

        /// <summary>
        /// The collection-changed handlers are attached only to the instance present at
        /// construction; an instance assigned through this setter would not drive the preview.
        /// </summary>
        public ObservableCollection<MergeGraphicsRecordViewModel> SelectedGraphics
        {
            get => selectedGraphics;
            set => selectedGraphics = value;
        }

        public ObservableCollection<MergeGraphicsImageViewModel> SelectedImages
        {
            get => selectedImages;
            set => selectedImages = value;
        }

        /// <summary>
        /// Detaches both collection handlers before raising RequestClose, so that later changes to
        /// the collections no longer touch the preview record. Passes true from Apply and false
        /// from Cancel.
        /// </summary>
        protected virtual void OnRequestClose(bool? result)
        {
            SelectedImages.CollectionChanged -= OnSelectedImageChanged;
            SelectedGraphics.CollectionChanged -= OnSelectedGraphicsChanged;

            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        private void ApplyCommandExecute(object obj)
        {
            OnRequestClose(true);
        }

        /// <summary>
        /// Appends one selectable entry whose Path is the full dotted key. When that key is already
        /// used, the next free Index is taken and shown in brackets. The pin argument decides which
        /// key is stored: a block Pin sets PinKey, and a provider's key/value pair sets
        /// GraphicRecordKey. Any other type adds nothing.
        /// </summary>
        private void CollectGraphicsRecords(IList<MergeGraphicsRecordViewModel> list, ICogRecord record, string key,
                                            string blockPath,
                                            object pin)
        {
            var index = GetNextViableRecordIndex(list, key);
            var displayName = index == 0 ? key : $"{key}[{index}]";

            if (pin is Pin)
            {
                list.Add(new MergeGraphicsRecordViewModel
                {
                    GraphicRecord = record, BlockPath = blockPath, PinKey = ((Pin)pin).Name, Path = key, Index = index,
                    DisplayName = displayName
                });
            }
            else if (pin is KeyValuePair<string, ICogRecord>)
            {
                var context = (KeyValuePair<string, ICogRecord>)pin;
                list.Add(new MergeGraphicsRecordViewModel
                {
                    GraphicRecord = record, BlockPath = blockPath, GraphicRecordKey = context.Key, Path = key,
                    Index = index, DisplayName = displayName
                });
            }

            log.Debug($"Added {key} to list of Selectable Graphics");
        }

        /// <summary>
        /// Walks every pin of the block that carries an ICogRecord. The pin's own record is listed
        /// under "Block.Pin.RecordKey", but its sub-records are listed from "Block.Pin" downward.
        /// For example, with block "Find", pin "Graphics", record key "Root" and child "Line", the
        /// paths are "Find.Graphics.Root" and "Find.Graphics.Line".
        /// </summary>
        private void CollectGraphicsRecordsFromBlocks(IList<MergeGraphicsRecordViewModel> list,
                                                      IBlock block)
        {
            foreach (var item in SequenceHelper.GetPinsOfType<ICogRecord>(block, false, true))
            {
                var blockPath = RemoveSequenceFromBlockPath(block.Handle.Name);
                var blockAndPinPath = blockPath + "." + item.Name;
                var pinRecord = item.Value as ICogRecord;

                // Only records whose content is a graphic, a graphic collection or a display
                // method can be selected. Records of any other content are not listed, but their
                // sub-records are still searched below.
                if ((pinRecord?.Content is ICogGraphic || pinRecord?.Content is CogGraphicCollection ||
                     pinRecord?.Content is CogRecord.DisplayMethod))
                {
                    CollectGraphicsRecords(list, pinRecord, blockAndPinPath + @"." + pinRecord.RecordKey, blockPath,
                                           item);
                }

                CollectGraphicsRecordsFromSubRecords(pinRecord, list,
                                                     blockAndPinPath, blockPath, item);
            }
        }

        /// <summary>
        /// Recursive depth-first walk. It lists each qualifying sub-record and then descends into
        /// every sub-record, qualifying or not, and each level appends its RecordKey to the path,
        /// as in "A.B", then "A.B.C". A null record or null SubRecords ends that branch.
        /// </summary>
        private void CollectGraphicsRecordsFromSubRecords(ICogRecord record, IList<MergeGraphicsRecordViewModel> list,
                                                          string path, string blockPath, object pin)
        {
            if (record?.SubRecords == null)
            {
                return;
            }

            foreach (var subRecord in record.SubRecords.OfType<ICogRecord>())
            {
                if ((subRecord.Content is ICogGraphic || subRecord?.Content is CogGraphicCollection ||
                     subRecord?.Content is CogRecord.DisplayMethod))
                {
                    var subRecordPath = path + "." + subRecord.RecordKey;
                    CollectGraphicsRecords(list, subRecord, subRecordPath, blockPath, pin);
                }

                CollectGraphicsRecordsFromSubRecords(subRecord, list, path + "." + subRecord.RecordKey, blockPath,
                                                     pin);
            }
        }

        /// <summary>
        /// Adds one entry for each ICogImage pin of the block, with the path "Block.Pin". Entries
        /// start unselected, and Image holds the pin's current value, which may be null if the
        /// pin's value is not an ICogImage.
        /// </summary>
        private void CollectSourceImages(IList<MergeGraphicsImageViewModel> list, IBlock block)
        {
            foreach (var item in SequenceHelper.GetPinsOfType<ICogImage>(block, false, true))
            {
                var blockPath = RemoveSequenceFromBlockPath(block.Handle.Name);

                list.Add(
                    new MergeGraphicsImageViewModel
                    {
                        IsSelected = false, Path = blockPath + @"." + item.Name, BlockPath = blockPath,
                        PinKey = item.Name,
                        Image = item.Value as ICogImage,
                    });
            }
        }

        private void CancelCommandExecute(object obj)
        {
            OnRequestClose(false);
        }

        /// <summary>
        /// Returns the lowest index not yet used with this path. For example, if entries for "A.B"
        /// already hold Index 0 and 1, this returns 2 and the new entry is shown as "A.B[2]". The
        /// search scans the whole list for each step, so the cost grows with the list size.
        /// </summary>
        private int GetNextViableRecordIndex(IList<MergeGraphicsRecordViewModel> list, string key)
        {
            var index = 0;
            while (list.Any(g => g.Path == key && g.Index == index))
            {
                index++;
            }

            return index;
        }

        /// <summary>
        /// Strips the top-level sequence name and the following dot. For example, with parentName
        /// "Task1", "Task1.Blob" becomes "Blob". Paths that do not start with that name are
        /// returned unchanged. Recursive calls for sub-tasks still compare against this same
        /// top-level name.
        /// </summary>
        private string RemoveSequenceFromBlockPath(string path)
        {
            return !path.StartsWith(parentName) ? path : path.Remove(0, parentName.Length + 1);
        }

        /// <summary>
        /// Collects graphics from each non-merge block in two ways: first from the records a block
        /// publishes as an IGraphicsRecordProvider, then from its record-typed pins. Sub-tasks are
        /// then scanned recursively and their entries appended. The result is sorted by Path, so
        /// the order in the UI does not depend on the block order.
        /// </summary>
        private IList<MergeGraphicsRecordViewModel> GetSelectableGraphics(Sequence orderer)
        {
            var selectableGraphicsList = new List<MergeGraphicsRecordViewModel>();

            var blocks = orderer.Blocks.Where(b => !(b is MergeGraphicsBlock)).ToArray();

            foreach (var sequenceBlock in blocks)
            {
                if (sequenceBlock is IGraphicsRecordProvider)
                {
                    foreach (var record in ((IGraphicsRecordProvider)sequenceBlock).GraphicsRecords.ToArray())
                    {
                        var path = RemoveSequenceFromBlockPath(sequenceBlock.Handle.Name);
                        var graphicRecord = record.Value;
                        // Provider records are keyed "Block.Key" for the record itself and
                        // "Block.Key.Sub" for its children. Unlike pin records, the record's own
                        // RecordKey is not added to the path.
                        var blockAndGraphicRecordPath = path + "." + record.Key;

                        if ((graphicRecord?.Content is ICogGraphic || graphicRecord?.Content is CogGraphicCollection ||
                             graphicRecord?.Content is CogRecord.DisplayMethod))
                        {
                            CollectGraphicsRecords(selectableGraphicsList, graphicRecord, blockAndGraphicRecordPath,
                                                   path,
                                                   record);
                        }

                        CollectGraphicsRecordsFromSubRecords(graphicRecord, selectableGraphicsList,
                                                             blockAndGraphicRecordPath,
                                                             path, record);
                    }
                }

                CollectGraphicsRecordsFromBlocks(selectableGraphicsList, sequenceBlock);
            }

            foreach (var subTask in blocks.OfType<SubTask>())
            {
                selectableGraphicsList.AddRange(GetSelectableGraphics(subTask));
            }

            return selectableGraphicsList.OrderBy(g => g.Path).ToList();
        }

        /// <summary>
        /// Same pattern as GetSelectableGraphics, but it enumerates ChildComponents rather than
        /// Blocks, recursing into each SubTask and sorting by Path.
        /// </summary>
        private IList<MergeGraphicsImageViewModel> GetSelectableImages(Sequence orderer)
        {
            var images = orderer.ChildComponents.OfType<IBlock>().Where(b => !(b is MergeGraphicsBlock));

            var selectableImages = new List<MergeGraphicsImageViewModel>();

            foreach (var block in images)
            {
                CollectSourceImages(selectableImages, block);

                if (block is SubTask)
                {
                    selectableImages.AddRange(GetSelectableImages((SubTask)block));
                }
            }

            return selectableImages.OrderBy(i => i.Path).ToList();
        }

        /// <summary>
        /// Rebuilds the preview record's sub-records from the whole current selection on every
        /// change, not only from the items added or removed. Entries without a GraphicRecord are
        /// skipped, which are placeholders restored from saved settings that no current block
        /// provides. With nothing to draw on, no image means nothing to rebuild.
        /// </summary>
        private void OnSelectedGraphicsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CurrentSelectedImage == null)
            {
                return;
            }

            mergeGraphicsRecord.SubRecords.Clear();

            foreach (var graphic in SelectedGraphics)
            {
                if (graphic.GraphicRecord != null)
                {
                    mergeGraphicsRecord.SubRecords.Add(graphic.GraphicRecord);
                }
            }

            GenerateMergedGraphicsPreview();

            OnPropertyChanged(nameof(SelectAllGraphicsCheckBoxText));
            OnPropertyChanged(nameof(IsAnyGraphicSelected));
        }

        /// <summary>
        /// Only the first item of SelectedImages is used as the image. Clearing the selection
        /// empties the record's content and shows the prompt text. Choosing an image sets it as
        /// content and then reuses the graphics handler to refill the sub-records and refresh the
        /// preview.
        /// </summary>
        private void OnSelectedImageChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CurrentSelectedImage = SelectedImages?.FirstOrDefault();

            if (CurrentSelectedImage == null)
            {
                mergeGraphicsRecord.Content = null;
                mergeGraphicsRecord.ContentType = typeof(ICogImage);
                DisplayMergePreview = false;
                PreviewDisplayText = noPreviewText;

                return;
            }

            mergeGraphicsRecord.Content = CurrentSelectedImage.Image;
            mergeGraphicsRecord.ContentType = typeof(ICogImage);

            OnSelectedGraphicsChanged(sender, e);
        }

        /// <summary>
        /// Matches each saved source graphic to a scanned entry by Path and Index. A saved graphic
        /// that no current block offers gets a placeholder entry with no GraphicRecord, so it stays
        /// visible and selected. Each Add raises OnSelectedGraphicsChanged, which rebuilds the
        /// preview.
        /// </summary>
        private void UpdateSelectedGraphics(MergeGraphicsBlock? mergeBlock)
        {
            var sourceGraphics = mergeBlock?.SourceGraphics;

            if (sourceGraphics == null || !sourceGraphics.Any())
            {
                return;
            }

            foreach (var graphic in sourceGraphics)
            {
                var availableGraphic =
                    SelectableGraphicsList.FirstOrDefault(g => g.Path == graphic.Path && g.Index == graphic.Index);

                if (availableGraphic == null)
                {
                    availableGraphic = new MergeGraphicsRecordViewModel
                    {
                        Path = graphic.Path, BlockPath = graphic.BlockPath, PinKey = graphic.PinKey,
                        GraphicRecordKey = graphic.GraphicRecordKey, Index = graphic.Index,
                        DisplayName = graphic.Path + (graphic.Index != 0 ? $"[{graphic.Index}]" : string.Empty)
                    };

                    SelectableGraphicsList.Add(availableGraphic);
                }

                availableGraphic.IsSelected = true;
                SelectedGraphics.Add(availableGraphic);
            }
        }

        /// <summary>
        /// Re-applies the pre-run selection to a freshly scanned list, matching by Path and Index.
        /// It marks matches as selected and adds selected placeholders for entries that are gone.
        /// It changes only the IsSelected flags and the list; SelectedGraphics keeps its existing
        /// items.
        /// </summary>
        private IList<MergeGraphicsRecordViewModel> UpdateSelectableGraphics(
            IList<MergeGraphicsRecordViewModel> selectableGraphics)
        {
            if (previousSelectedGraphics == null || !previousSelectedGraphics.Any())
            {
                return selectableGraphics;
            }

            foreach (var selectedGraphic in previousSelectedGraphics)
            {
                var availableGraphic = selectableGraphics.FirstOrDefault(g =>
                                                                             g.Path == selectedGraphic.Path &&
                                                                             g.Index == selectedGraphic.Index);

                if (availableGraphic == null)
                {
                    availableGraphic = new MergeGraphicsRecordViewModel
                    {
                        Path = selectedGraphic.Path, BlockPath = selectedGraphic.BlockPath,
                        PinKey = selectedGraphic.PinKey,
                        GraphicRecordKey = selectedGraphic.GraphicRecordKey, Index = selectedGraphic.Index,
                        IsSelected = true, DisplayName = selectedGraphic.DisplayName
                    };

                    selectableGraphics.Add(availableGraphic);
                }
                else
                {
                    availableGraphic.IsSelected = true;
                }
            }

            return selectableGraphics;
        }

        /// <summary>
        /// Marks the freshly scanned entry matching the current image's path as selected. If no
        /// scanned entry matches, it appends a selected placeholder without an Image.
        /// CurrentSelectedImage and SelectedImages are left as they are.
        /// </summary>
        private IList<MergeGraphicsImageViewModel> RestoreSelectedImage(
            IList<MergeGraphicsImageViewModel> selectableImages)
        {
            if (CurrentSelectedImage == null)
            {
                return selectableImages;
            }

            var availableImage = selectableImages.FirstOrDefault(IsCurrentSelectedImage);

            if (availableImage == null)
            {
                selectableImages.Add(new MergeGraphicsImageViewModel
                {
                    BlockPath = CurrentSelectedImage.BlockPath,
                    PinKey = CurrentSelectedImage.PinKey,
                    Path = CurrentSelectedImage.Path,
                    IsSelected = true
                });
            }
            else
            {
                availableImage.IsSelected = true;
            }

            return selectableImages;
        }

        /// <summary>
        /// Restores the saved source image by path, adding a placeholder without an Image if no
        /// scanned pin matches. Adding it to SelectedImages fires OnSelectedImageChanged, which
        /// loads the image into the preview record. With no saved image, only the prompt text is
        /// set.
        /// </summary>
        private void UpdateSelectableImages(MergeGraphicsBlock? mergeBlock)
        {
            var sourceImage = mergeBlock?.SourceImage;

            if (sourceImage == null)
            {
                PreviewDisplayText = noPreviewText;
                return;
            }

            var availableImage =
                SelectableImagesList.FirstOrDefault(i => i.Path == sourceImage.Path);

            if (availableImage == null)
            {
                availableImage = new MergeGraphicsImageViewModel
                {
                    BlockPath = sourceImage.BlockPath,
                    PinKey = sourceImage.PinKey,
                    Path = sourceImage.Path
                };

                SelectableImagesList.Add(availableImage);
            }

            SelectedImages.Add(availableImage);
        }

        /// <summary>
        /// The order of steps is UpdateOrder, then run, then compare and rescan. The method is
        /// async void, so an exception from the run is caught and logged here, and the lists stay
        /// as they were.
        /// </summary>
        private async void RunTaskCommandExecute(object obj)
        {
            parent.UpdateOrder();

            try
            {
                await runner.Run();
            }
            catch (Exception ex)
            {
                log.WarnException("Issue calling RunTask - Needs Review!?!", ex);
                return;
            }

            var sourceImage = mergeGraphicsBlock?.SourceImage;

            // The block's own error is shown only when the dialog matches the block's saved
            // configuration: the same image path, and every saved graphic (by Path and Index)
            // currently selected. Otherwise the error may not describe what the user has chosen.
            if (sourceImage != null && sourceImage.Path == CurrentSelectedImage?.Path &&
                mergeGraphicsBlock.SourceGraphics.All(IsSourceGraphicSelected) &&
                mergeGraphicsBlock?.Status?.Result == BlockResultStatus.Error)
            {
                var status = mergeGraphicsBlock.Status.ErrorMessage;

                // Drops everything from the marker onward. For example, "Graphic missing Exception
                // at Record : X" becomes "Graphic missing ".
                if (status.Contains("Exception at Record :"))
                {
                    status = status.Remove(status.IndexOf("Exception at Record :", StringComparison.InvariantCulture));
                }

                DisplayMergePreview = false;
                PreviewDisplayText = status;
                return;
            }

            var selectableImages = GetSelectableImages(parent);
            // The snapshot is taken before the rescan so that the selection can be re-applied to
            // the new list objects.
            previousSelectedGraphics = SelectedGraphics.ToList();
            var selectableGraphics = GetSelectableGraphics(parent);

            SelectableImagesList = RestoreSelectedImage(selectableImages);
            SelectableGraphicsList = UpdateSelectableGraphics(selectableGraphics);

            GenerateMergedGraphicsPreview();
        }

        private bool IsCurrentSelectedImage(MergeGraphicsImageViewModel image)
        {
            return image.Path == CurrentSelectedImage?.Path;
        }

        private bool IsSourceGraphicSelected(MergeGraphicsSourceGraphic sourceGraphic)
        {
            return SelectedGraphics.Any(g => g.Path == sourceGraphic.Path && g.Index == sourceGraphic.Index);
        }

        /// <summary>
        /// The preview is shown only when the record holds an image and every selected graphic
        /// contributed a sub-record. For example, with 3 selected graphics, one a placeholder,
        /// there are 2 sub-records against a count of 3, so no preview is shown unless the block's
        /// IgnoreUnavailableGraphics is set. Re-notifying MergeGraphicsRecord lets the display
        /// redraw the record, which was changed in place.
        /// </summary>
        private void GenerateMergedGraphicsPreview()
        {
            if (mergeGraphicsRecord?.Content != null &&
                TypeHelper.IsSubType(mergeGraphicsRecord?.ContentType, typeof(ICogImage)))
            {
                var subRecordCount = mergeGraphicsRecord?.SubRecords?.OfType<ICogRecord>().Count();

                // IgnoreUnavailableGraphics overrides the count and null checks, but not the
                // requirement above that an image be present.
                if ((subRecordCount == SelectedGraphics.Count && SelectedGraphics.All(g => g.GraphicRecord != null)) ||
                    mergeGraphicsBlock.IgnoreUnavailableGraphics)
                {
                    DisplayMergePreview = true;
                    OnPropertyChanged(nameof(MergeGraphicsRecord));
                    return;
                }
            }

            if (CurrentSelectedImage == null)
            {
                DisplayMergePreview = false;
                PreviewDisplayText = noPreviewText;
                return;
            }

            DisplayMergePreview = false;
            PreviewDisplayText = Resources.NoPreviewAvailable;
        }
    }
}
