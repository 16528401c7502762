/*
 * A results panel that forwards its two dependency properties, the OCR result and the record, into
 * a private ResultsTabViewModel. That view model is the DataContext of the root container. Each
 * property's change callback copies the new value across, so bindings on this control drive the
 * view model.
 */
using System.Windows;
using System.Windows.Controls;
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.Messages;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel;
using MivaNix.MiroDor;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public partial class ResultsControl : UserControl
    {
        /// <summary>
        /// The default is null. Every later change is pushed into the view model's Model through
        /// ResultChanged.
        /// </summary>
        public static readonly DependencyProperty ResultsProperty = DependencyProperty.Register(nameof(Results), typeof(OCRResult), typeof(ResultsControl), new PropertyMetadata(null, ResultChanged));

        public static readonly DependencyProperty RecordProperty =
            DependencyProperty.Register( nameof( Record ), typeof(Record), typeof(ResultsControl), new PropertyMetadata(null, LastRunRecordChanged));

        /// <summary>
        /// Created in the constructor before any property callback can run, so the callbacks can
        /// use it without a null check.
        /// </summary>
        private readonly ResultsTabViewModel _viewModel;

        public OCRResult Results
        {
            get => (OCRResult)GetValue( ResultsProperty );
            set => SetValue( ResultsProperty, value );
        }

        private static void ResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ResultsControl control))
                return;

            // Reads the property's current value, which equals e.NewValue at this point.
            control._viewModel.Model = control.Results;
        }

        public Record Record
        {
            get => (Record)GetValue( RecordProperty );
            set => SetValue( RecordProperty, value );
        }

        private static void LastRunRecordChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            if( !( d is ResultsControl control ) )
                return;

            // Forwards the record that bindings set on this control to the view model.
            control._viewModel.Record = control.Record;
        }

        public ResultsControl()
        {
            InitializeComponent();
            _viewModel = new ResultsTabViewModel();
            // The DataContext is set on the root container rather than on the control. Bindings
            // placed on the control itself therefore still resolve against its own parent.
            RootContainer.DataContext = _viewModel;
        }
    }
}
