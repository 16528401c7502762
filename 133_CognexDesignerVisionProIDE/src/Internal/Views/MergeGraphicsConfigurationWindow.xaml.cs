/*
 * Shows a dialog that previews merge graphics in a custom image display placed inside the window.
 * The constructor creates the display and subscribes to the DataContext and Loaded events. When
 * the data context changes, the close and property-change subscriptions move from the old view
 * model to the new one. The preview is drawn on load, and again each time the view model raises
 * DisplayMergePreview while it is true. A close request from the view model sets DialogResult and
 * closes the window.
 */
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
	/// <summary>
	/// Interaction logic for MergeGraphicsConfigurationWindow.xaml
	/// </summary>
	internal partial class MergeGraphicsConfigurationWindow : DesignerDialogWindow
	{
		static readonly ILogger s_logger = LogManager.GetLogger(typeof(MergeGraphicsConfigurationWindow));

		#region Constructor

		bool m_hasBeenLoaded = false;
		/// <summary>
		/// Created in InitializeMergePreviewDisplay and null before that call, which is why
		/// EnsureNoScrollbars checks it for null.
		/// </summary>
		private Cognex.Designer.VisionPro.Controls.Internal.CustomImageDisplay PreviewDisplay;

        public MergeGraphicsConfigurationWindow()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it assigns into
            // MergeGraphicsPreviewDisplay, an element declared in the XAML.
            this.InitializeMergePreviewDisplay();

            // only register the event handlers once
            if (m_hasBeenLoaded)
                return;

            m_hasBeenLoaded = true;

            this.DataContextChanged += this.MergeGraphicsConfigurationWindow_DataContextChanged;
            this.Loaded += this.MergeGraphicsConfigurationWindow_Loaded;
        }

        /// <summary>
        /// Handles the DataContextChanged event of the MergeGraphicsConfigurationWindow control.
        /// </summary>
        void MergeGraphicsConfigurationWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing from the replaced context stops an old view model from closing or
            // redrawing this window.
            IRequestClose oldValue = e.OldValue as IRequestClose;

            if (oldValue != null)
                oldValue.RequestClose -= this.CloseRequestHandler;

            if (e.OldValue is MergeGraphicsConfigurationViewModel oldVm)
                oldVm.PropertyChanged -= this.MergeGraphicsConfigurationWindow_PropertyChanged;

            if (sender is MergeGraphicsConfigurationWindow mergeWindow)
            {
                // DataContext already holds the new value when this event fires, so this reads the
                // same object as e.NewValue.
                MergeGraphicsConfigurationViewModel vm = mergeWindow.DataContext as MergeGraphicsConfigurationViewModel;
                if (vm != null)
                {
                    vm.PropertyChanged += this.MergeGraphicsConfigurationWindow_PropertyChanged;
                }
            }

            IRequestClose newValue = e.NewValue as IRequestClose;

            if (newValue != null)
                newValue.RequestClose += this.CloseRequestHandler;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the MergeGraphicsConfigurationViewModel.
        /// </summary>
        void MergeGraphicsConfigurationWindow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is MergeGraphicsConfigurationViewModel vm)
            {
                // Only a change that leaves DisplayMergePreview true redraws; switching it off
                // keeps the last preview on screen.
                if (e.PropertyName == nameof(MergeGraphicsConfigurationViewModel.DisplayMergePreview) && vm.DisplayMergePreview)
                  this.DrawRecordWithBaseImage(vm.MergeGraphicsRecord);
            }
        }

        /// <summary>
        /// Handles the RequestClose event of the data context.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The event args.</param>
        void CloseRequestHandler(object source, RequestCloseEventArgs e)
        {
            // DialogResult is set before Close so the code that opened the dialog gets the result
            // carried by the view model's request.
            DialogResult = e.DialogResult;
            Close();
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Handles the Loaded event of the MergeGraphicsConfigurationWindow control.
        /// </summary>
        void MergeGraphicsConfigurationWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Repeated here because the display's Created flag can still be false during
            // construction, when the first call changes nothing.
            this.EnsureNoScrollbars();
            MergeGraphicsConfigurationViewModel vm = this.DataContext as MergeGraphicsConfigurationViewModel;
            if (vm != null && vm.DisplayMergePreview)
                this.DrawRecordWithBaseImage(vm.MergeGraphicsRecord);
        }

        private void InitializeMergePreviewDisplay()
        {
            this.PreviewDisplay = new Cognex.Designer.VisionPro.Controls.Internal.CustomImageDisplay();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewDisplay)).EndInit();
            // Placing the control as the child of the XAML element is what puts it on screen.
            this.MergeGraphicsPreviewDisplay.Child = this.PreviewDisplay;
            this.EnsureNoScrollbars();
        }

        private void EnsureNoScrollbars()
        {
            if (this.PreviewDisplay == null)
                return;

            try
            {
                // Scrollbars are changed only once the control reports it has been created. Any
                // exception is logged and not rethrown, so loading and drawing go on.
                if (this.PreviewDisplay.Created)
                {
                    if (this.PreviewDisplay.HorizontalScrollBar)
                        this.PreviewDisplay.HorizontalScrollBar = false;
                    if (this.PreviewDisplay.VerticalScrollBar)
                        this.PreviewDisplay.VerticalScrollBar = false;
                }
            }
            catch (Exception ex)
            {
                s_logger.TraceException("Unable to hide scrollbars on MergePreviewDisplay.", ex);
            }
        }

        #endregion

        /// <summary>
        /// Draws the specified merge graphics record including its base drawing.
        /// </summary>
        /// <param name="mergeGraphicsRecord">The merge graphics record.</param>
        private void DrawRecordWithBaseImage(object mergeGraphicsRecord)
        {
            // If reading DrawingEnabled throws, this default of false is what the finally block
            // restores.
            bool drawingEnabled = false;
            try
            {
                drawingEnabled = this.PreviewDisplay.DrawingEnabled;
                // Drawing stays off while the image or record is replaced. The finally block
                // restores the saved state even if an assignment throws.
                this.PreviewDisplay.DrawingEnabled = false;
                this.PreviewDisplay.AutoFit = true;

                // Null clears the image. ICogImage is tested before ICogRecord, so an object that
                // implements both is shown as an image. An object that is neither leaves the
                // display as it was.
                if (mergeGraphicsRecord == null)
                {
                    this.PreviewDisplay.Image = null;
                }
                else if (mergeGraphicsRecord is Cognex.VisionPro.ICogImage cogImageBase)
                {
                    this.PreviewDisplay.Image = cogImageBase;
                }
                else if (mergeGraphicsRecord is Cognex.VisionPro.ICogRecord cogRecord)
                {
                    this.PreviewDisplay.Record = cogRecord;
                }
            }
            finally
            {
                this.EnsureNoScrollbars();
                this.PreviewDisplay.DrawingEnabled = drawingEnabled;
            }
        }
    }
}
