/*
 * Models one class on the classify images sheet: its name with an inline rename workflow, two
 * image lists split into labeled and unlabeled, prediction state, and a child pass/fail result
 * view model. It subscribes to the parent AutoLearnClassifier's PropertyChanged to refresh the
 * add-image command and to leave rename mode when IsOnline changes; Dispose detaches that handler
 * and disposes the child. Adding an image either hands off to the tool's live labeling or runs a
 * label, train, refresh and sheet-run sequence through the classify service. ToggleRenameMode and
 * AcceptRename push a trimmed new name to the tool.
 */
using Cognex.Common;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.PropertySheets.AutoLearn;
using Cognex.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels
{
    /// <summary>
    /// Represents a Class on the Classify Images PropertySheet, by combining an AutoLearnClassifyImageListViewModel with the checkbox
    /// and the predict button, and some other stuff
    /// </summary>
    public class AutoLearnClassViewModel : BaseViewModel, IDisposable
    {
        private readonly AutoLearnClassifyImageListViewModel _unlabeledImages;
        private readonly AutoLearnClassifyImageListViewModel _labeledImages;
        private bool _isInRenameMode;
        private bool _isPredicted;
        private double _predictedScore;
        private string _className;

        /// <summary>
        /// Assigned in the constructor only after both image lists are built, so it is still null
        /// while those lists are constructed with this instance.
        /// </summary>
        public readonly AutoLearnClassifier ParentTool;

        public AutoLearnClassViewModel(string className, AutoLearnClassifier parentTool, bool isPredicted =false)
        {
            ClassName = className;
            // NewClassName starts equal to ClassName so that AcceptRename treats an untouched box
            // as no change.
            NewClassName = ClassName;
            _unlabeledImages = new AutoLearnClassifyImageListViewModel(false, this);
            _labeledImages = new AutoLearnClassifyImageListViewModel(true, this);
            ParentTool = parentTool;
            ParentTool.PropertyChanged += OnParentToolPropertyChanged;
 
            AddImageCommand = new AsyncDelegateCommand(AddImage, () => ParentTool.CanAddImage);
            ToggleRenameModeCommand = new AsyncDelegateCommand(ToggleRenameMode);
            AcceptRenameCommand = new AsyncDelegateCommand(AcceptRename);
            CancelRenameCommand = new DelegateCommand(CancelRename);

            IsPredicted = isPredicted;
            // Created last because the result view model subscribes to ParentTool.PropertyChanged
            // in its constructor, which needs ParentTool already set.
            ClassResult = new AutoLearnClassResultViewModel(this);
        }

        private void OnParentToolPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // CanAddImage gates AddImageCommand, so the command's can-execute state is re-queried
            // whenever it changes.
            if (e.PropertyName == nameof(AutoLearnClassifier.CanAddImage))
            {
                (AddImageCommand as BaseDelegateCommand)?.RaiseCanExecuteChanged();
            }
            // Any change to IsOnline closes an open rename without accepting it; NewClassName
            // keeps whatever was typed.
            if (e.PropertyName == nameof(AutoLearnClassifier.IsOnline))
            {
                IsInRenameMode = false;
                this.FirePropertyChangedExplicit(nameof(IsOnline));
            }
            
        }
        public bool IsOnline => ParentTool.IsOnline;
        public AutoLearnClassifyImageListViewModel UnlabeledImages => _unlabeledImages;
        public AutoLearnClassifyImageListViewModel LabeledImages => _labeledImages;
        public bool IsInRenameMode
        {
            get { return _isInRenameMode; }
            set { SetField(ref _isInRenameMode, value); }
        }

        /// <summary>
        /// Builds a new two-element array on each read, labeled list first.
        /// </summary>
        public IEnumerable<AutoLearnClassifyImageListViewModel> AllImageViewModels => new AutoLearnClassifyImageListViewModel[]{ LabeledImages,
                                                                                                      UnlabeledImages};
        /// <summary>
        /// Return the total number of images active (so that the renaming etc. all works
        /// </summary>
        public int AllImageCount
        {
            // Counts both lists, whereas ImageCount counts only the labeled images.
            get { return UnlabeledImages.Count + LabeledImages.Count; }
        }
        /// <summary>
        /// Both count properties are raised together because ImageCount is part of AllImageCount.
        /// </summary>
        public void NotifyImageCountChanged()
        {
            RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(AllImageCount)));
            RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(ImageCount)));
        }

        public void SetLabeledImages(IEnumerable<AutoLearnClassifyImage> images)
        {
            LabeledImages.UpdateImages(images);
            NotifyImageCountChanged();
            RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(LabeledImages)));
        }
        public void SetUnlabeledImages(IEnumerable<AutoLearnClassifyImage> images)
        {
            UnlabeledImages.UpdateImages(images);
            NotifyImageCountChanged();
            RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(UnlabeledImages)));
        }


        public AsyncDelegateCommand AddImageCommand { get; private set; }
        public AsyncDelegateCommand ToggleRenameModeCommand { get; private set; }
        public AsyncDelegateCommand AcceptRenameCommand { get; private set; }
        public DelegateCommand CancelRenameCommand { get; private set; }


        /// <summary>
        /// Indicates whether the current class is the class predicted for the current image
        /// </summary>
        public bool IsPredicted
        {
            get { return _isPredicted; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged, unlike
            // the SetField-based setters.
            set { _isPredicted = value;
                this.RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(IsPredicted)));
            }
        }

        /// <summary>
        /// The predicted score if this class was predicted
        /// </summary>
        public double PredictedScore
        {
            get { return _predictedScore; }
            set { _predictedScore = value;
                this.RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(PredictedScore)));
            }
        }

        public string ClassName
        {
            get { return _className; }
            set { SetField(ref _className, value); }
        }

        /// <summary>
        /// This holds the name that the user is typing into the textbox, but not yet accepted
        /// </summary>
        public string NewClassName { get; set; }

        public int ImageCount
        {
            // Falls back to 0 when LabeledImages is null.
            get { return LabeledImages?.Count ?? 0; }
        }

        public AutoLearnClassResultViewModel ClassResult { get; private set; }

        public async Task AddImage()
        {
            // With LiveLabel on, labeling is left entirely to the tool; otherwise the steps below
            // run under a blocking progress scope.
            if (ParentTool.LiveLabel)
            {
                await ParentTool.LabelCurrentImage(this);
            }
            else
            {
                // The null-conditional gives null when the tool has no progress manager, and using
                // on null is allowed in C#, so the steps still run without a progress display.
                using (ParentTool.OperationProgressManager?.StartBlockingOperation(Resources.ApplyingLabel))
                {
                    // The label is set first, then the model is retrained, then both lists are
                    // refreshed and the sheet rerun; NotifyImageCountChanged comes after the
                    // refreshes so bindings read the new counts.
                    await ParentTool.AutoLearnClassifyService.SetClassLabel(ParentTool.CurrentImageName, ClassName);
                    await ParentTool.AutoLearnClassifyService.Train();
                    await ParentTool.RefreshUnlabeledImages();
                    await ParentTool.RefreshLabeledImages();
                    await ParentTool.RunSheet();
                    NotifyImageCountChanged();
                }
                // Moves to the next image only after the blocking scope has closed.
                await ParentTool.NextImage();
            }
        }

        public async Task ToggleRenameMode()
        {
            // Acts as a toggle: leaving rename mode this way accepts the typed name rather than
            // cancelling it.
            if (IsInRenameMode)
            {
                await AcceptRename();
            }
            else
            {
                NewClassName = ClassName;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(NewClassName)));
                this.IsInRenameMode = true;
            }
        }

        public async Task AcceptRename()
        {
            // Rename mode is left before any check, so a rejected or empty name also closes the
            // editor.
            this.IsInRenameMode = false;
            // Compared untrimmed, so a name that differs only by surrounding spaces passes this
            // check and is trimmed below.
            if (NewClassName == ClassName)
            {
                return;
            }

            // A null or whitespace-only name is ignored, and NewClassName is left as typed.
            if ((NewClassName != null) && (NewClassName.Trim().Length > 0))
            {

                // The trimmed name is checked against the tool's ClassNames; e.g. typing " Good "
                // when Good exists skips the rename but still resets the box to the current name
                // below.
                if (!ParentTool.ClassNames.Contains(NewClassName.Trim()))
                {
                    // A null or empty current name blocks the rename.
                    if ((_className != null) && (_className.Length > 0))
                    {
                        string oldClassName = _className;
                        // The old name is captured before ClassName changes so the tool can still
                        // find the class by it.
                        ClassName = NewClassName.Trim();
                        await ParentTool.RenameClass(oldClassName, NewClassName.Trim());
                        await ParentTool.RunSheet();
                    }
                }

                // Reset after both success and rejection, so the box shows the name actually in
                // effect.
                NewClassName = ClassName;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(NewClassName)));
            }
        }

        public void CancelRename()
        {
            NewClassName = ClassName;
            RaisePropertyChangedEvent(new PropertyChangedEventArgs(nameof(NewClassName)));
            this.IsInRenameMode = false;
        }

        public void Dispose()
        {
            if(ParentTool != null)
            {
                ParentTool.PropertyChanged -= OnParentToolPropertyChanged;
            }

            // ClassResult is cleared after disposal so a second Dispose does not dispose it again.
            ClassResult?.Dispose();
            ClassResult = null;
        }
    }
}
