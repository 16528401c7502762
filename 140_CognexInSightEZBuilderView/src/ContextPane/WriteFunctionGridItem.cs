using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Controls.ViewModel;
using Cognex.InSight;
using Cognex.InSight.Resources;
using Cognex.InSight.Controls.Common;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView;
using Cognex.InSight.Controls.Display;
using DrawingRes = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    #region WriteGridItem implementation
    /// <summary>
    /// Entries used to populate rows of the WriteImageFunctionContextView Grid.
    /// </summary>
    internal class WriteFunctionGridItem : BaseViewModel
    {
        #region Public Properties

        /// <summary>
        /// If true the Write Image Function should write.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageEnabled), ColumnWidth = 60)]
        public bool Enabled { get => GetField<bool>(); set => SetField(value); }

        /// <summary>
        /// The name of this Write Image Function.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageName), ColumnWidth = 160)]
        public string Name { get => GetField<string>(); set => SetField(value); }

        /// <summary>
        /// The conditional statement that must evaluate to true to cause the function to write.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageCondition), ColumnWidth = 120)]
        public string Condition { get => GetField<string>(); set => SetField(value); }

        /// <summary>
        /// Filename prefix for saved images.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageFileName), ColumnWidth = 80)]
        public string FileName { get => GetField<string>(); set => SetField(value); }

        /// <summary>
        /// The filenaming convention for saving multiple images.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageFileFormat), ColumnWidth = 80)]
        public FileFormatIndexItem FileFormat { get => GetField<FileFormatIndexItem>(); set => SetField(value); }

        /// <summary>
        /// The image format saved to disk.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageFileType), ColumnWidth = 80)]
        public FileTypeItem FileType { get => GetField<FileTypeItem>(); set => SetField(value); }

        /// <summary>
        /// The size of the image saved to disk.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageImageSize), ColumnWidth = 80)]
        public ImageResolutionItem ImageSize { get => GetField<ImageResolutionItem>(); set => SetField(value); }

        /// <summary>
        /// Flag to include or exclude graphics in the saved image.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageSaveGraphics), ColumnWidth = 100)]
        public bool SaveGraphics { get => GetField<bool>(); set => SetField(value); }

        /// <summary>
        /// The file IO operation used to write the image.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageWriteType), ColumnWidth = 80)]
        public WriteTypeItem WriteType { get => GetField<WriteTypeItem>(); set => SetField(value); }

        /// <summary>
        /// The desired storage device when saving images.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageDevice), ColumnWidth = 80)]
        public int Device { get => GetField<int>(); set => SetField(value); }

        /// <summary>
        /// Flag to append a timestamp to images.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageAppendTimestamp), ColumnWidth = 80)]
        public bool AppendTimestamp { get => GetField<bool>(); set => SetField(value); }

        /// <summary>
        /// Flag to append a counter to images.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageAppendCounter), ColumnWidth = 80)]
        public bool AppendCounter { get => GetField<bool>(); set => SetField(value); }

        /// <summary>
        /// Flag to append a tag to images.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageAppendTag), ColumnWidth = 80)]
        public bool AppendLink { get => GetField<bool>(); set => SetField(value); }

        /// <summary>
        /// The labels appended to timestamp and counter values.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageAppendedTag), ColumnWidth = 150)]
        public string AppendedLink { get => GetField<string>(); set => SetField(value); }

        /// <summary>
        /// The format applied to the timestamp.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageDateTimeFormat), ColumnWidth = 120)]
        public TimeStampFormat DateTimeFormat { get => GetField<TimeStampFormat>(); set => SetField(value); }

        /// <summary>
        /// The maximum number value of the counter.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageMaxAppendValue), ColumnWidth = 100)]
        public int MaxAppendVal { get => GetField<int>(); set => SetField(value); }

        /// <summary>
        /// Property to provide a preview of the actual filename.
        /// </summary>
        [GridViewProperty(nameof(DrawingRes.WriteImageActualFileName), ColumnWidth = 250)]
        public string ActualFileName { get => GetField<string>(); set => SetField(value); }

        /// <summary>
        /// A flag indicating the filename value is not valid.
        /// </summary>
        internal bool FileNameError { get; set; } = false;

        /// <summary>
        /// Range of the Write Image Function's snippet in the SOLMETOR editor.
        /// </summary>
        internal SolmetorCellRange SnippetRange { get; set; }

        #endregion
    }
    #endregion
}
