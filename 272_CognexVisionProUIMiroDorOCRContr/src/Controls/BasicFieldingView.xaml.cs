/*
 * A WPF edit control that owns its own view model and connects it to the outside through two
 * dependency properties. Data flows in through Subject, whose change callback pushes the new tool
 * into the view model. Change notices flow out when the view model raises FieldingChanged, which
 * the control forwards by calling Set on whatever FieldingChangeObserver is bound. Nothing is
 * forwarded while no observer is bound.
 */
using System;
using System.Windows;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel;
using Cognex.VisionProUI.Controls.Internal.Controls;
using System.Windows.Controls;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    /// <summary>
    /// Interaction logic for BasicFieldingView.xaml
    /// </summary>
    public partial class BasicFieldingView : WpfEditBase<BasicFieldingViewModel>, IFieldingView
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so the static Subject callback and
        /// the ViewModel override always reach the same instance.
        /// </summary>
        private readonly BasicFieldingViewModel _viewModel;
        public static readonly DependencyProperty SubjectProperty = DependencyProperty.Register(
            nameof(Subject),
            typeof(MivaNix.MiroDor.OCRTool),
            typeof(BasicFieldingView),
            new PropertyMetadata(null, new PropertyChangedCallback(SubjectPropertyChangedCallback)));

        public FieldingChangeObserver FieldingChangeObserver
        {
            get => (FieldingChangeObserver)GetValue(FieldingChangeObserverProperty);
            set => SetValue(FieldingChangeObserverProperty, value);
        }
        public static readonly DependencyProperty FieldingChangeObserverProperty = DependencyProperty.Register(
            nameof(FieldingChangeObserver),
            typeof(FieldingChangeObserver),
            typeof(BasicFieldingView),
            new PropertyMetadata(null, new PropertyChangedCallback(OnFieldingChnageObserverChanged)));


        private static void OnFieldingChnageObserverChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
          
        }

        private static void SubjectPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is BasicFieldingView view)
            {
                // The as cast means null, or a value that is not an OCRTool, clears the view
                // model's Subject instead of throwing.
                view._viewModel.Subject = e.NewValue as MivaNix.MiroDor.OCRTool;
            }
        }

        public MivaNix.MiroDor.OCRTool Subject
        {
            get => (MivaNix.MiroDor.OCRTool)GetValue(SubjectProperty);
            set => SetValue(SubjectProperty, value);
        }

        public BasicFieldingView()
        {
            InitializeComponent();
            // This runs after InitializeComponent because root must already exist.
            _viewModel = new BasicFieldingViewModel();
            _viewModel.FieldingChanged += _viewModel_FieldingChanged;
            // The DataContext is set on root rather than on the control itself, so a parent's
            // bindings to Subject and FieldingChangeObserver still resolve against the parent's
            // own context.
            this.root.DataContext = _viewModel;
        }

        private void _viewModel_FieldingChanged(object sender, EventArgs e)
        {
            // Without a bound observer, the change notice is dropped.
            if (FieldingChangeObserver != null)
                FieldingChangeObserver.Set();
        }

        public override BasicFieldingViewModel ViewModel => _viewModel;
    }
}
