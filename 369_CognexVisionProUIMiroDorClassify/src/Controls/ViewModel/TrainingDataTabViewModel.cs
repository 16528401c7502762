/*
 * View model for a classification training-data tab: it mirrors the inherited Pattern's classes as
 * one CategorizedImages row per class and sorts predicted (unlabeled) and labeled images into
 * those rows. The view supplies the current selections through SelectedLabeledItems and
 * SelectedUnLabeledItems, and the commands act on them by editing Pattern between
 * SuspendChangedEvent and ResumeAndRaiseChangedEvent. Pattern changes arrive in
 * OnPatternValuesChanged, whose state flags decide which rows are rebuilt and when confidence is
 * recomputed. After each image rebuild, the column widths are recomputed from the list width and
 * the largest per-class image count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.Models;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Controls.CreateTrainingImages;

namespace Cognex.VisionProUI.MiroDor.Classify.Controls.Controls.ViewModel
{
    /// <summary>
    /// Shares Pattern, Parent and SetBackingField with ClassifyViewModel, and adds per-class image
    /// rows, selection-driven commands and column sizing.
    /// </summary>
    public class TrainingDataTabViewModel : ClassifyViewModel
    {
        /// <summary>
        /// One entry per class, in Pattern.Classes order; it is cleared and refilled whenever the
        /// Classes flag arrives, and GetCategoryByClassName can append to it during image rebuilds.
        /// </summary>
        private ObservableCollection<CategorizedImages> _imageCategories = new ObservableCollection<CategorizedImages>();
        public ObservableCollection<CategorizedImages> ImageCategories
        {
            get { return _imageCategories; }
            set
            {
                SetBackingField(ref _imageCategories, value, nameof(ImageCategories));
            }
        }

        /// <summary>
        /// Class names in the same order as ImageCategories, so an index into this list matches
        /// SelectedClassIndex.
        /// </summary>
        private ObservableCollection<string> _allClasses = new ObservableCollection<string>();
        public ObservableCollection<string> AllClasses
        {
            get { return _allClasses; }
            set
            {
                SetBackingField(ref _allClasses, value, nameof(AllClasses));
            }
        }

        private string _selectedClass;
        public string SelectedClass
        {
            get
            {
                return _selectedClass;
            }
            set
            {
                SetBackingField(ref _selectedClass, value, nameof(SelectedClass));
            }
        }

        /// <summary>
        /// After a class rebuild this is set to the previous class's new position, or 0 when that
        /// class is gone.
        /// </summary>
        private int _selectedClassIndex;
        public int SelectedClassIndex
        {
            get { return _selectedClassIndex; }

            set
            {
                SetBackingField(ref _selectedClassIndex, value, nameof(SelectedClassIndex));
            }
        }

        /// <summary>
        /// Starts true and is recomputed only when an image-related flag arrives; it is true when
        /// any category holds at least one unlabeled or labeled image.
        /// </summary>
        private bool _hasData = true;
        public bool HasData
        {
            get
            {
                return _hasData;
            }
            set
            {
                SetBackingField(ref _hasData, value, nameof(HasData));
            }
        }

        private double _confidence;
        public double Confidence 
        {
            get => _confidence;
            set
            {
                SetBackingField(ref _confidence, value, nameof(Confidence));
            }
        }

        /// <summary>
        /// Turns ModelHealth into a percentage, e.g. 0.873 becomes 87.3. A missing Pattern or
        /// TrainResult yields null, which GetValueOrDefault maps to 0, and NaN or infinite results
        /// are also shown as 0.
        /// </summary>
        private void UpdateConfidence()
        {
            var confidence = Pattern?.TrainResult?.ModelHealth * 100;
            Confidence = confidence.GetValueOrDefault() is var result && !double.IsInfinity(result) && !double.IsNaN(result) ? result : 0;

            // True only when labeled images cover at least two distinct ClassIds; five images all
            // in one class form one group and give false, and a null LabeledImages makes the
            // pattern match fail, which also gives false.
            SufficientDataForModelHealth = Pattern?.LabeledImages?.GroupBy(trainItem => trainItem.ClassId).Count() is int labeledImageCount && labeledImageCount > 1;
        }

        private bool _sufficientDataForModelHealth;
        public bool SufficientDataForModelHealth
        {
            get
            {
                return _sufficientDataForModelHealth;
            }
            set
            {
                SetBackingField(ref _sufficientDataForModelHealth, value, nameof(SufficientDataForModelHealth));
            }
        }

        private RelayCommand _assignClassCommand;
        /// <summary>
        /// Created on first access and reused; it can execute only while some labeled or unlabeled
        /// image is selected.
        /// </summary>
        public ICommand AssignClassCommand =>
            _assignClassCommand ?? (_assignClassCommand = new RelayCommand(_ => this.AssignClass(), _ => AreImagesSelected()));

        /// <summary>
        /// Assigns SelectedClass to the selected images, looking up the class Id by name. An
        /// unlabeled selection takes precedence, so when both lists hold items only the unlabeled
        /// images are labeled. Already labeled images are relabeled by removing their train item
        /// and adding a new one. Failures go to the parent's error dialog.
        /// </summary>
        private void AssignClass()
        {
            if (Pattern == null || string.IsNullOrEmpty(SelectedClass))
                return;
            try
            {
                if (SelectedUnLabeledItems != null && SelectedUnLabeledItems.Count > 0)
                {
                    var classId = Pattern.Classes?.FirstOrDefault(className => className.Class == SelectedClass)?.Id;
                    if (classId == null)
                        return;
                    Pattern.SuspendChangedEvent();
                    foreach (var item in SelectedUnLabeledItems)
                    {
                        Pattern.AddTrainItem(item.ImageItem.Id, classId);
                    }
                    // The assigned images are no longer unlabeled, so the unlabeled selection
                    // index is cleared.
                    Pattern.SelectedUnlabeledImage = -1;
                }
                else if (SelectedLabeledItems != null && SelectedLabeledItems.Count > 0)
                {
                    var classId = Pattern.Classes?.FirstOrDefault(className => className.Class == SelectedClass)?.Id;
                    if (classId == null)
                        return;
                    Pattern.SuspendChangedEvent();
                    foreach (var item in SelectedLabeledItems)
                    {
                        Pattern.RemoveTrainItemUsingImageId(item.ImageItem.Id);
                        // The old train item is removed first so each image keeps a single label.
                        Pattern.AddTrainItem(item.ImageItem.Id, classId);
                    }
                }
            }
            catch (Exception e)
            {
                Parent.ShowErrorDialog(e);
            }
            finally
            {
                // Runs on success and on failure, so the changes batched since SuspendChangedEvent
                // are announced once after the loop and not once per image.
                Pattern.ResumeAndRaiseChangedEvent();
            }
        }

        /// <summary>
        /// Set by the view when the selection changes. The commands read and clear this list, so it
        /// must be a writable list.
        /// </summary>
        public IList<LabeledImage> SelectedLabeledItems { get; set; }

        public IList<UnlabeledImage> SelectedUnLabeledItems { get; set; }

        private RelayCommand _removeSelectedCommand;
        public RelayCommand RemoveSelectedCommand =>
            _removeSelectedCommand ?? (_removeSelectedCommand = new RelayCommand(_ => this.RemoveSelected(), _ => AreImagesSelected()));

        /// <summary>
        /// Deletes the selected image items from Pattern, not only their labels. As in AssignClass,
        /// an unlabeled selection takes precedence over a labeled one. The matching selection index
        /// is reset before removal, and the list is emptied afterwards so AreImagesSelected becomes
        /// false.
        /// </summary>
        public void RemoveSelected()
        {
            if (Pattern == null || (SelectedLabeledItems == null && SelectedUnLabeledItems == null))
                return;
            try
            {
                if (SelectedUnLabeledItems != null && SelectedUnLabeledItems.Count > 0)
                {
                    Pattern.SuspendChangedEvent();
                    Pattern.SelectedUnlabeledImage = -1;
                    foreach (var unlabeledImage in SelectedUnLabeledItems)
                    {
                        Pattern.RemoveImageItem(unlabeledImage.ImageItem);
                    }
                    SelectedUnLabeledItems.Clear();
                }
                else if (SelectedLabeledItems != null && SelectedLabeledItems.Count > 0)
                {
                    Pattern.SuspendChangedEvent();
                    Pattern.SelectedLabeledImage = -1;
                    foreach (var labeledImage in SelectedLabeledItems)
                    {
                        Pattern.RemoveImageItem(labeledImage.ImageItem);
                    }
                    SelectedLabeledItems.Clear();
                }
            }
            catch (Exception e)
            {
                Parent.ShowErrorDialog(e);
            }
            finally
            {
                Pattern.ResumeAndRaiseChangedEvent();
            }

        }

        private RelayCommand _unassignClassCommand;
        /// <summary>
        /// Can execute only for a labeled selection. Unlabeled selections play no part here.
        /// </summary>
        public RelayCommand UnassignClassCommand =>
            _unassignClassCommand ?? (_unassignClassCommand = new RelayCommand(_ => this.UnassignClass(), _ => SelectedLabeledItems != null && SelectedLabeledItems.Any()));

        /// <summary>
        /// Removes only the train items of the selected labeled images, so the images themselves
        /// stay in Pattern. The labeled selection is then reset and emptied.
        /// </summary>
        public void UnassignClass()
        {
            if (Pattern == null || SelectedLabeledItems == null)
                return;
            try
            {
                Pattern.SuspendChangedEvent();
                Pattern.SelectedLabeledImage = -1;
                foreach (var labeledImage in SelectedLabeledItems)
                {
                    Pattern.RemoveTrainItemUsingImageId(labeledImage.ImageItem.Id);
                }
                SelectedLabeledItems.Clear();
            }
            catch (Exception e)
            {
                Parent.ShowErrorDialog(e);
            }
            finally
            {
                Pattern.ResumeAndRaiseChangedEvent();
            }
        }

        /// <summary>
        /// Shared can-execute test for the assign and remove commands; either selection list with
        /// at least one item is enough.
        /// </summary>
        private bool AreImagesSelected()
        {
            return (SelectedLabeledItems != null && SelectedLabeledItems.Any()) ||
                (SelectedUnLabeledItems != null && SelectedUnLabeledItems.Any());
        }

        /// <summary>
        /// Chooses the selected item with the lowest HighestScore as the one to report, because
        /// OrderBy sorts ascending. It stores that image's position in Pattern.UnlabeledImages, or
        /// -1 when UnlabeledImages is null. selectedItems must not be null, since OrderBy is called
        /// on it directly.
        /// </summary>
        public void OnUnlabeledSelectionChanged(List<UnlabeledImage> selectedItems)
        {
            if (Pattern == null)
                return;
            var selectedIndex = -1;
            if (Pattern.UnlabeledImages != null)
            {
                var unlabeledImage = selectedItems.OrderBy(item => item.HighestScore).FirstOrDefault();
                selectedIndex = Pattern.UnlabeledImages.IndexOf(unlabeledImage?.ImageItem.Id);
            }

            Pattern.SelectedUnlabeledImage = selectedIndex;
        }

        /// <summary>
        /// Looks for the first entry in Pattern.LabeledImages whose ImageId matches the first
        /// selected item, using a linear scan that skips null entries. The index stays -1 when
        /// there is no match.
        /// </summary>
        public void OnLabeledSelectionChanged(List<LabeledImage> selectedItems)
        {
            if (Pattern == null)
                return;
            var selectedIndex = -1;
            if (Pattern.LabeledImages != null)
            {
                for (var i = 0; i < Pattern.LabeledImages.Count; i++)
                {
                    if (Pattern.LabeledImages[i] != null)
                    {
                        if (Pattern.LabeledImages[i].ImageId == selectedItems.FirstOrDefault()?.ImageItem.Id)
                        {
                            selectedIndex = i;
                            break;
                        }
                    }
                }
            }

            Pattern.SelectedLabeledImage = selectedIndex;
        }

        /// <summary>
        /// Reacts to one change event that may carry several flags. A Classes change rebuilds the
        /// rows first, so later image flags fill the fresh rows. An Images change rebuilds both
        /// image kinds and returns early, so the UnlabeledImages and LabeledImages branches are
        /// skipped. That branch is the only one that calls UpdateConfidence.
        /// </summary>
        protected override void OnPatternValuesChanged(object sender, ChangedEventArgs args)
        {
            if (Pattern == null)
                return;

            if (args.StateFlags.HasFlag(StateFlags.Classes))
            {
                ImageCategories.Clear();
                // Captured before AllClasses is cleared, so the earlier choice can be found again
                // in the rebuilt list.
                string selectedClass = SelectedClass;
                AllClasses.Clear();
                if (Pattern.Classes == null)
                    return;
                foreach (var className in Pattern.Classes)
                {
                    ImageCategories.Add(new CategorizedImages { ClassName = className.Class });
                    AllClasses.Add(className.Class);
                }
                SelectedClassIndex = AllClasses.Contains(selectedClass) ? AllClasses.IndexOf(selectedClass) : 0;
            }

            if (args.StateFlags.HasFlag(StateFlags.Images))
            {
                RepopulateUnlabeledImages();
                RepopulateLabeledImages();
                ResizeImageColumnHeaders();
                HasData = ImageCategories.Select(category => category.HasUnlabeledImages || category.HasLabeledImages).Any(e => e);
                UpdateConfidence();
                return;
            }

            if (args.StateFlags.HasFlag(StateFlags.UnlabeledImages))
            {
                RepopulateUnlabeledImages();
                ResizeImageColumnHeaders();
                HasData = ImageCategories.Select(category => category.HasUnlabeledImages || category.HasLabeledImages).Any(e => e);
            }

            if (args.StateFlags.HasFlag(StateFlags.LabeledImages))
            {
                RepopulateLabeledImages();
                ResizeImageColumnHeaders();
                HasData = ImageCategories.Select(category => category.HasUnlabeledImages || category.HasLabeledImages).Any(e => e);
            }
        }

        /// <summary>
        /// Rebuilds each category's unlabeled list from Pattern.PredictedResults, grouped by each
        /// image's highest-scoring class. If any required Pattern collection is missing, every
        /// unlabeled list is emptied instead.
        /// </summary>
        private void RepopulateUnlabeledImages()
        {
            if (Pattern == null || Pattern.Images == null || Pattern.Classes == null || Pattern.PredictedResults == null)
            {
                foreach (var categoryImage in ImageCategories)
                {
                    categoryImage.UnlabeledImages.Clear();
                }
                return;
            }

            // Null results, and results for which no image can be created, are dropped before
            // grouping. ToList makes the grouping run once and not once per class below.
            var unlabeledImagesByClass = Pattern.PredictedResults
                .Where(result => result != null)
                .Select(result => CreateUnlabeledImageFromId(result.ImageId))
                .Where(image => image != null)
                .GroupBy(image => image.HighestScoreClass) 
                .ToList();

            // Only classes in Pattern.Classes get images, so a prediction whose top class is not
            // listed appears in no row.
            foreach (var className in Pattern.Classes.Select(item => item.Class))
            {
                var category = GetCategoryByClassName(className);
                category.UnlabeledImages.Clear();
                var group = unlabeledImagesByClass.FirstOrDefault(group => group.Key == className);
                if (group != null)
                {
                    // Ascending HighestScore puts the lowest-scoring prediction first in each row.
                    foreach (var item in group.OrderBy(image => image.HighestScore))
                    {
                        category.UnlabeledImages.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Same rebuild as RepopulateUnlabeledImages, but it takes train items from
        /// Pattern.LabeledImages, groups them by assigned ClassName and sorts each row by ascending
        /// ClassScore.
        /// </summary>
        private void RepopulateLabeledImages()
        {
            if (Pattern == null || Pattern.LabeledImages == null || Pattern.Images == null || Pattern.Classes == null)
            {
                foreach (var categoryImage in ImageCategories)
                {
                    categoryImage.LabeledImages.Clear();
                }
                return;
            }

            var labeledImagesByClass = Pattern.LabeledImages
                .Where(trainItem => trainItem != null)
                .Select(trainItem => CreateLabeledImageFromId(trainItem.ImageId))
                .Where(image => image != null)
                .GroupBy(image => image.ClassName)
                .ToList();

            foreach (var className in Pattern.Classes.Select(item => item.Class))
            {
                var category = GetCategoryByClassName(className);
                category.LabeledImages.Clear();
                var group = labeledImagesByClass.FirstOrDefault(group => group.Key == className);
                if (group != null)
                {
                    foreach (var item in group.OrderBy(image => image.ClassScore))
                    {
                        category.LabeledImages.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row for a class name, creating and appending an empty one when none exists,
        /// so the image rebuilds never get a null row.
        /// </summary>
        private CategorizedImages GetCategoryByClassName(string className)
        {
            var category = ImageCategories.FirstOrDefault(category => category.ClassName == className);
            if (category == null)
            {
                category = new CategorizedImages { ClassName = className };
                ImageCategories.Add(category);
            }

            return category;
        }

        /// <summary>
        /// Each image needs 190 units of column width, and a column never asks for less than 200;
        /// e.g. 3 images need 570 and 1 image needs 200.
        /// </summary>
        private const int MinHeaderWidth = 200;
        private const int HeaderWidthPerImage = 190;

        private double _listViewWidth;
        public double ListViewWidth
        {
            get { return _listViewWidth; }

            set
            {
                // Uses the old value, so a resize runs only when the width first becomes positive;
                // later width changes do not resize here.
                bool recalculationNeeded = _listViewWidth <= 0;
                SetBackingField(ref _listViewWidth, value, nameof(ListViewWidth));
                if (recalculationNeeded)
                    ResizeImageColumnHeaders();
            }
        }
        /// <summary>
        /// Fixed share taken off the list width before the image columns are split.
        /// </summary>
        private double _classHeaderWidth = 150;
        public double ClassHeaderWidth
        {
            get { return _classHeaderWidth; }


            set
            {
                SetBackingField(ref _classHeaderWidth, value, nameof(ClassHeaderWidth));
            }
        }

        private double _unlabeledImageHeaderWidth = 200;
        public double UnlabeledImageHeaderWidth
        {
            get { return _unlabeledImageHeaderWidth; }
            set
            {
                SetBackingField(ref _unlabeledImageHeaderWidth, value, nameof(UnlabeledImageHeaderWidth));
            }

        }

        private double _labeledImageHeaderWidth = 200;
        public double LabeledImageHeaderWidth
        {
            get { return _labeledImageHeaderWidth; }

            set
            {
                SetBackingField(ref _labeledImageHeaderWidth, value, nameof(LabeledImageHeaderWidth));
            }
        }

        /// <summary>
        /// Splits the list width, less the class column and 30 more units, 3:2 between the
        /// unlabeled and labeled columns. When only one column needs less than its share, that
        /// column gets its required width and the other gets the rest. For example, width 1180 with
        /// a 150 class column leaves 1000, so the default shares are 600 and 400. If the largest
        /// unlabeled row holds 4 images (needs 760) and the largest labeled row holds 1 (needs
        /// 200), the result is 800 and 200.
        /// </summary>
        public void ResizeImageColumnHeaders()
        {
            var remainingWidth = ListViewWidth - ClassHeaderWidth - 30;            
            double defaultUnlabeledHeaderWidth = remainingWidth * 3 / 5;
            double defaultLabeledHeaderWidth = remainingWidth * 2 / 5;

            if (ImageCategories == null || ImageCategories.Count == 0)
            {
                UnlabeledImageHeaderWidth = defaultUnlabeledHeaderWidth;
                LabeledImageHeaderWidth  = defaultLabeledHeaderWidth;                
                return;
            }

            // Max is safe here because the empty case returned above.
            var maxUnlabeledImagesCount = ImageCategories.Select(category => category.UnlabeledImages.Count).Max();
            var maxLabeledImagesCount = ImageCategories.Select(category => category.LabeledImages.Count).Max();
            double requiredUnlabeledHeaderWidth = Math.Max(MinHeaderWidth, maxUnlabeledImagesCount * HeaderWidthPerImage);
            double requiredLabeledHeaderWidth = Math.Max(MinHeaderWidth, maxLabeledImagesCount * HeaderWidthPerImage);
            
            if (defaultLabeledHeaderWidth > requiredLabeledHeaderWidth && defaultUnlabeledHeaderWidth > requiredUnlabeledHeaderWidth)
            {
                // expand both columns to take up extra space as there is enough room to expand both of them
                UnlabeledImageHeaderWidth = defaultUnlabeledHeaderWidth;
                LabeledImageHeaderWidth = defaultLabeledHeaderWidth;
            }
            else if (defaultLabeledHeaderWidth >  requiredLabeledHeaderWidth)
            {
                // expand unlabeled images column and keep Labeled images header at its required width
                LabeledImageHeaderWidth = requiredLabeledHeaderWidth;
                // The unlabeled column takes whatever is left, so the two widths still add up to
                // remainingWidth.
                UnlabeledImageHeaderWidth = remainingWidth - LabeledImageHeaderWidth;
            }
            else if (defaultUnlabeledHeaderWidth > requiredUnlabeledHeaderWidth)
            {
                // expand Labeled images column and keep unlabeled images header at its required width
                UnlabeledImageHeaderWidth = requiredUnlabeledHeaderWidth;
                // Mirror of the case above: the labeled column takes the remainder, e.g. needs of
                // 200 and 1140 in 1000 give 200 and 800.
                LabeledImageHeaderWidth = remainingWidth - UnlabeledImageHeaderWidth;
            }
            else
            {
                // Its too small, so lets set default header widths for both
                UnlabeledImageHeaderWidth = defaultUnlabeledHeaderWidth;
                LabeledImageHeaderWidth = defaultLabeledHeaderWidth;                
            }
        }
    }
}
