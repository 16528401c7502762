/*
 * Gives an OCR tool a WPF editor view backed by an AdvancedFieldingViewModel that the view creates
 * itself. An OCR tool assigned to Subject is passed on to that view model. When the view model
 * raises FieldingChanged, the view calls Set on whatever FieldingChangeObserver is bound. The XAML
 * root container, the Subject callback and the ViewModel property all share the one view model
 * instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel;

using OCRTool = MivaNix.MiroDor.OCRTool;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    /// <summary>
    /// AdvancedFieldingView.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancedFieldingView : WpfEditBase<AdvancedFieldingViewModel>, IFieldingView
    {
        /// <summary>
        /// Created once in the constructor and never replaced.
        /// </summary>
        private readonly AdvancedFieldingViewModel _viewModel;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static AdvancedFieldingView()
        {
            // Registered in the static constructor and binds two-way by default, so a binding on
            // it needs no explicit mode.
            FieldingChangeObserverProperty = DependencyProperty.Register("FieldingChangeObserver", typeof(FieldingChangeObserver), typeof(AdvancedFieldingView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        }

        public AdvancedFieldingView()
        {
            _viewModel = new AdvancedFieldingViewModel();
            // Routes fielding edits in the view model to the bound observer through
            // OnFieldingChanged.
            _viewModel.FieldingChanged += OnFieldingChanged;
            InitializeComponent();
            // The view model becomes the data context of the root container, not of the control
            // itself, so bindings set on the control's own Subject and observer properties still
            // resolve against the outer context.
            AdvancedRootContainer.DataContext = _viewModel;
        }

        private void OnFieldingChanged(object sender, EventArgs e)
        {
            // With no observer bound, the change notification is dropped.
            if (FieldingChangeObserver != null)
            {
                FieldingChangeObserver.Set();
            }
        }

        #region Dependency Properties

        #region FieldingChangeObserverProperty

        public FieldingChangeObserver FieldingChangeObserver
        {
            get => (FieldingChangeObserver)GetValue(FieldingChangeObserverProperty);
            set => SetValue(FieldingChangeObserverProperty, value);
        }

        public static readonly DependencyProperty FieldingChangeObserverProperty;

        #endregion FieldingChangeObserverProperty

        #region SubjectProperty

        public OCRTool Subject
        {
            get => (OCRTool)GetValue(SubjectProperty);
            set => SetValue(SubjectProperty, value);
        }

        public static readonly DependencyProperty SubjectProperty =
            DependencyProperty.Register("Subject", typeof(OCRTool), typeof(AdvancedFieldingView), new PropertyMetadata(null, Subject_Changed));

        private static void Subject_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdvancedFieldingView ctrl)
            {
                // A null value, or any value that is not an OCRTool, reaches the view model as
                // null, because "as" yields null.
                ctrl._viewModel.Subject = e.NewValue as OCRTool;
            }
        }

        #endregion SubjectProperty

        #endregion Dependency Properties

        #region IWpfSubjectEditor implementation

        /// <summary>
        /// Returns the instance built in the constructor.
        /// </summary>
        public override AdvancedFieldingViewModel ViewModel => _viewModel;

        #endregion IWpfSubjectEditor implementation

    }
}
