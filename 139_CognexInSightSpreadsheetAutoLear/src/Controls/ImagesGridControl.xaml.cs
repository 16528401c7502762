using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Diagnostics.Logging;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;

namespace Cognex.InSight.Spreadsheet.AutoLearn.WPF.Controls
{
    /// <summary>
    /// Interaction logic for ImagesGridControl.xaml
    /// </summary>
    public partial class ImagesGridControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImagesGridControl"/> class.
        /// </summary>
        public ImagesGridControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += ImagesGridControl_DataContextChanged;
        }

        /// <summary>
        /// Gets the AutoLearnClassifier.
        /// </summary>
        public AutoLearnClassifier Context { get; private set; }

        /// <summary>
        /// Handles the DataContextChanged event of the ImagesGridControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ImagesGridControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A direct cast, so any data context other than an AutoLearnClassifier, or null,
            // throws or leaves Context null.
            this.Context = (AutoLearnClassifier)this.DataContext;
        }

        /// <summary>
        /// Handle drop events.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private async void ImagesDisplayControl_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(typeof(AutoLearnClassifyImage)))
                {
                    // The effect is set to None and the event marked handled before the move, so
                    // the drag source does not remove the images itself; the classifier performs
                    // the move.
                    e.Effects = DragDropEffects.None;
                    e.Handled = true;

                    var imageList = (List<AutoLearnClassifyImage>)e.Data.GetData(typeof(AutoLearnClassifyImage));
                    if (imageList.Count() > 0)
                    {
                        // The sender must be an ImagesDisplayControl with a non-null Context,
                        // otherwise the cast or member access throws and is only logged below.
                        var displayControl = (ImagesDisplayControl)sender;
                        // The whole list is treated as labeled or unlabeled according to its first
                        // image.
                        var labeled = imageList.FirstOrDefault().IsLabeled;
                        var currentClass = displayControl.Context.ParentVm.ClassName;
                        var currentIsLabeled = displayControl.Context.IsLabeled;
                        await this.Context.AddDroppedImages(imageList, labeled, currentClass, currentIsLabeled);
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler is async void, so exceptions are caught and logged here rather than
                // escaping to the dispatcher.
                var log = LogManager.GetLogger(typeof(ImagesGridControl));
                log.LogException(LogLevel.Error, "Exception occured during drag and drop", ex);
            }
        }
    }
}
