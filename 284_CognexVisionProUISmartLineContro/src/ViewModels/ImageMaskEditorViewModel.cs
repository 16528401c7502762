/*
 * Manages a single image mask editor window for a SmartLine tool and copies the edited mask back
 * to the tool. A request to show the editor either brings the existing window to the front or
 * creates, wires and shows a new one, and a request to hide it goes through Dispose. When the
 * window applies, the mask and its X and Y offsets are written to the subject at once, or queued
 * on the property provider's delegate queue while the subject is in use. Changes to SubjectInUse
 * switch the window's button states.
 */
using EventArgs = System.EventArgs;
using System;
using System.ComponentModel;
using MivaNix;
using Cognex.VisionProUI.Controls;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using MivaNix.SmartLine;

namespace Cognex.VisionProUI.SmartLine.Controls.ViewModels
{
    /// <summary>
    /// View model for ImageMaskEditor
    /// </summary>
    public sealed class ImageMaskEditorViewModel : MultiThreadedViewModel, IDisposable
    {
        #region Private Fields

        private SmartLineTool _subject;
        private SmartLineIMEForm _imageMaskEditorWindow;
        private readonly IPropertyProvider _mPropertyProvider;
        #endregion

        /// <summary>
        /// ImageMaskEditor Window Closed event
        /// </summary>
        public EventHandler ImageMaskEditorWindowClosed;

        public ImageMaskEditorViewModel()
        {
            _mPropertyProvider = new UiToolPropertyProvider();
            // The view model listens to its own notifications so that a change of SubjectInUse
            // reaches an open window.
            PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SubjectInUse))
            {
                // The buttons are enabled only while the subject is not in use.
                _imageMaskEditorWindow?.ChangeButtonStates(!SubjectInUse);
            }
        }

        /// <summary>
        /// Subject to be displayed in the SmartLine Property Page
        /// </summary>
        public SmartLineTool Subject
        {
            get => _subject;
            set => SetBackingField(ref _subject, value, nameof(Subject));
        }

        /// <summary>
        /// Are the prerequisites for the image mask editor tool met?
        /// </summary>
        public bool ArePrerequisitesReadyForImageMaskEditor()
        {
            // The editor needs a subject with an input image, and the subject must not be in use.
            return _subject != null && _subject.InputImage != null && !_subjectInUse;
        }
        
        /// <summary>
        /// Handling the IME window using dialog or non-dialog mode
        /// </summary>
        /// <param name="showImageMaskEditor"></param>
        /// <param name="showToolTips"></param>
        public void HandleImageMaskEditorWindow(bool showImageMaskEditor, bool showToolTips)
        {
            if (showImageMaskEditor == false)
            {
                CloseImageMaskEditor();
                return;
            }

            OpenImageMaskEditor(showToolTips);
        }

        #region ImageMaskEditorHelper
        private void OpenImageMaskEditor(bool showToolTips)
        {
            // At most one window is kept; a second open request only activates the existing one
            // and keeps its tooltip setting.
            if (_imageMaskEditorWindow != null)
            {
                //Bring the form to the front of other application Z orders if it is not activate
                _imageMaskEditorWindow.Activate();
                return;
            }
            _imageMaskEditorWindow = new SmartLineIMEForm();
            _imageMaskEditorWindow.Apply += ImageMaskEditorWindowOnApply; 
            _imageMaskEditorWindow.Closed += ImageMaskEditorWindowOnClosed; 
            // The subject is handed to the window before it is shown.
            _imageMaskEditorWindow.SetSubjectAndInitialize(_subject);
            _imageMaskEditorWindow.ShowToolTips = showToolTips;
            _imageMaskEditorWindow.Show();
        }
        private void ImageMaskEditorWindowOnClosed(object sender, EventArgs e)
        {
            // Closing the window only raises ImageMaskEditorWindowClosed; _imageMaskEditorWindow
            // stays set until Dispose runs.
            ImageMaskEditorWindowClosed?.Invoke(this, EventArgs.Empty);
        }

        private void CloseImageMaskEditor()
        {
            Dispose();
        }

        private void ImageMaskEditorWindowOnApply(object sender, EventArgs e)
        {
            // The mask and offsets are read when Apply is raised, so a queued update carries the
            // values from that moment.
            var internalMask = _imageMaskEditorWindow.imeControl.MaskImage;
            _imageMaskEditorWindow.imeControl.GetXyOffsets(out var offsetX, out var offsetY);
            if (_subjectInUse)
            {
                // While the subject is in use, the write is queued for the property provider's
                // delegate queue instead of changing the subject directly.
                _mPropertyProvider.DelegateQueue.Enqueue(
                    new DelegateQueueItem(
                        new Action<Image8Grey, int, int>(ApplyImageMaskEditorData),
                        internalMask, offsetX, offsetY));
            }
            else
            {
                ApplyImageMaskEditorData(internalMask, offsetX, offsetY);
            }
        }

        private void ApplyImageMaskEditorData(Image8Grey mask, int offsetX, int offsetY)
        {
            // A subject cleared before a queued item runs makes the update do nothing.
            if (_subject == null)
            {
                return;
            }
            _subject.InputImageMask = mask;
            _subject.InputImageMaskOffsetX = offsetX;
            _subject.InputImageMaskOffsetY = offsetY;
        }

        public void Dispose()
        {
            if (_imageMaskEditorWindow == null)
            {
                return;
            }
            // The subject is detached and the handlers removed before Close, so this programmatic
            // close does not raise ImageMaskEditorWindowClosed.
            _imageMaskEditorWindow.SetSubjectAndInitialize(null);
            _imageMaskEditorWindow.Apply -= ImageMaskEditorWindowOnApply;
            _imageMaskEditorWindow.Closed -= ImageMaskEditorWindowOnClosed;
            _imageMaskEditorWindow.Close();
            _imageMaskEditorWindow.Dispose();
            // Clearing the field makes a later Dispose return at once and lets the next open
            // request create a new window.
            _imageMaskEditorWindow = null;
        }
        #endregion
    }
}
