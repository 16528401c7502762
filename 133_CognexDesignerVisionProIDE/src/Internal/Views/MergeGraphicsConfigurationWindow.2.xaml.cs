/*
 * Dialog that shows a preview of merged graphics in a hosted CustomImageDisplay and closes itself
 * when its view model asks. The constructor builds the display, hides its scroll bars and attaches
 * the DataContextChanged and Loaded handlers once. On each DataContext change, the window moves
 * its RequestClose and PropertyChanged subscriptions from the old context to the new one. When the
 * view model reports that DisplayMergePreview has become true, the window loads
 * MergeGraphicsRecord into the display as an image, as a record or as a cleared image, with
 * drawing suspended during the update.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Controls.Internal;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    internal partial class MergeGraphicsConfigurationWindow : DesignerDialogWindow
    {
        public MergeGraphicsConfigurationWindow()
        {
            this.InitializeComponent();
            this.Initialize();
            this.SubscribeEvents();
        }

        private void Initialize()
        {
            this.QuerySupportView = new CustomImageDisplay();
            // The BeginInit/EndInit pair completes the display's initialization before it is set
            // as the host's child.
            this.QuerySupportView.BeginInit();
            this.QuerySupportView.EndInit();
            this.MergeGraphicsPreviewDisplay.Child = this.QuerySupportView;

            // The display may not be Created yet at this point, in which case nothing is hidden;
            // the Loaded handler calls this again for that reason.
            this.SynchronizeScrollBars();
        }

        private void SubscribeEvents()
        {
            // Guards against attaching the same handlers twice, which would make each event run
            // its handler twice.
            if (this.eventsSubscribed)
                return;

            this.eventsSubscribed = true;
            this.DataContextChanged += this.MergeGraphicsConfigurationWindow_DataContextChanged;
            this.Loaded += this.MergeGraphicsConfigurationWindow_Loaded;
        }

        private void SynchronizeScrollBars()
        {
            if (this.QuerySupportView == null)
                return;

            try
            {               
                // The scroll-bar properties are touched only after the underlying control exists.
                // Any exception is logged and swallowed, so a display failure never aborts
                // construction or loading.
                if (this.QuerySupportView.Created)
                {
                    if (this.QuerySupportView.HorizontalScrollBar)
                        this.QuerySupportView.HorizontalScrollBar = false;

                    if (this.QuerySupportView.VerticalScrollBar)
                        this.QuerySupportView.VerticalScrollBar = false;
                }
            }
            catch (Exception ex)
            {
                Log.TraceException("Error synchronize scrollbars in TransformGraphics display", ex);
            }
        }

        private void UpdatePreview(object record)
        {
            // Starts false, so if reading DrawingEnabled throws, the finally block leaves drawing
            // disabled.
            var previosDrawingEnabled = false;

            try
            {
                previosDrawingEnabled = this.QuerySupportView.DrawingEnabled;
                // Drawing stays off while AutoFit and the content change. The finally block
                // restores it on every path, including the early returns.
                this.QuerySupportView.DrawingEnabled = false;

                this.QuerySupportView.AutoFit = true;

                var image = record as Cognex.VisionPro.ICogImage;
                if (image != null)
                {
                    this.QuerySupportView.Image = image;
                    return;
                }

                var rec = record as Cognex.VisionPro.ICogRecord;
                if (rec != null)
                {
                    this.QuerySupportView.Record = rec;
                    return;
                }

                // Any value that is not an image, a record or null leaves the display's current
                // content unchanged.
                if (record == null)
                {
                    this.QuerySupportView.Image = null;
                    return;
                }
            }
            finally
            {
                this.SynchronizeScrollBars();
                this.QuerySupportView.DrawingEnabled = previosDrawingEnabled;
            }

        }

        private void vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var vm = sender as MergeGraphicsConfigurationViewModel;
            if (vm == null)
                return;

            // The preview refreshes only when DisplayMergePreview changes and is true. A change to
            // MergeGraphicsRecord alone does not update the display.
            if (e.PropertyName == nameof(MergeGraphicsConfigurationViewModel.DisplayMergePreview))
            {
                if (vm.DisplayMergePreview)
                    this.UpdatePreview(vm.MergeGraphicsRecord);
            }
        }

        private void MergeGraphicsConfigurationWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var modal = sender as MergeGraphicsConfigurationWindow;
            // This reads the sender's current DataContext, which is the same object as e.NewValue.
            var viewModel = modal != null ? modal.DataContext as MergeGraphicsConfigurationViewModel : null;

            // Detaching from the old context first means a replaced view model can no longer close
            // this window.
            if (e.OldValue is IRequestClose)
                ((IRequestClose)(e.OldValue)).RequestClose -= this.MergeGraphicsConfigurationWindow_RequestClose;

            if (e.NewValue is IRequestClose)
                ((IRequestClose)e.NewValue).RequestClose += this.MergeGraphicsConfigurationWindow_RequestClose;

            // This handler is moved from the old view model to the new one on every context
            // change.
            var oldViewModel = e.OldValue as MergeGraphicsConfigurationViewModel;
            if (oldViewModel != null)
                oldViewModel.PropertyChanged -= this.vm_PropertyChanged;

            if (viewModel != null)
                viewModel.PropertyChanged += this.vm_PropertyChanged;
        }

        private void MergeGraphicsConfigurationWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.SynchronizeScrollBars();
        }

        private void MergeGraphicsConfigurationWindow_RequestClose(object sender, RequestCloseEventArgs e)
        {
            // The view model's requested result becomes the dialog's result before the window
            // closes.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        private static readonly ILogger Log = LogManager.GetLogger(typeof(MergeGraphicsConfigurationWindow));
        /// <summary>
        /// Created in Initialize and used by all of the preview and scroll-bar code, so Initialize
        /// must run before any of it.
        /// </summary>
        private CustomImageDisplay QuerySupportView;
        /// <summary>
        /// Set by SubscribeEvents so that its handlers are attached at most once per window.
        /// </summary>
        private bool eventsSubscribed;
    }
}
