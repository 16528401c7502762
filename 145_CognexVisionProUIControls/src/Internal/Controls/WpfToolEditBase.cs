/*
 * Generic base for tool edit controls, built around a Subject dependency property. Setting Subject
 * raises SubjectChanging, stores the value and raises SubjectChanged. Its change callback then
 * passes the new subject to ViewModel. When the view model replaces the subject itself, it raises
 * SubjectReplaced, and the control mirrors that with the same event arguments. The ViewModel
 * setter moves the SubjectReplaced subscription and a two-way SubjectInUse binding to the new view
 * model. DataContext changes tie tooltip visibility to an ITooltipServiceSupporter, and Dispose
 * undoes these links.
 */
using System;
using Cognex.VisionProUI.Controls.Internal.AttachedProperties;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    using System.Collections;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;
    using MivaNix;
    using NotSupportedException = System.NotSupportedException;
    using EventArgs = System.EventArgs;
    using Cognex.VisionProUI.Controls.Implementation;
    using Cognex.VisionProUI.Implementation.Internal;
    using ViewModels;
    using Utils;

    /// <summary>
    /// The base class for all WPF tool edit windows
    /// </summary>
    /// <typeparam name="T">The tool type the edit window was generated for.  Supports unsealed tools.</typeparam>
    public abstract class WpfToolEditBase<T> : WpfEditBase<IToolEditViewModel<T>>, IWpfToolEdit, IElectricRootControl, IMultiThreadedComponent, IDisposable
        where T : ITool
    {
        /// <summary>
        /// Identifies the <see cref="Subject"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SubjectProperty;

        public abstract double DesiredHeight { get; }
        public abstract double DesiredWidth { get; }

        public Queue DelegateQueue { get; set; } = new Queue();
        public Queue LoopSafeDelegateQueue { get; set; } = new Queue();

        /// <summary>
        /// The SetValue call triggers OnSubjectChanged, which writes the same subject back to
        /// ViewModel.Subject. Event arguments of any other type are ignored.
        /// </summary>
        private void OnViewModelSubjectReset(object sender, EventArgs e)
        {
            if (e is SubjectChangeEventArgs args)
            {
                this.RaiseSubjectChanging(args);
                this.SetValue(WpfToolEditBase<T>.SubjectProperty, args.NewSubject);
                this.RaiseSubjectChanged(args);
            }
        }

        /// <summary>
        /// Runs once for each closed T, so every tool type registers its own Subject property under
        /// its own owner type.
        /// </summary>
        static WpfToolEditBase()
        {
            WpfToolEditBase<T>.SubjectProperty = DependencyProperty.Register(nameof(Subject), typeof(T), typeof(WpfToolEditBase<T>), new PropertyMetadata(default(T), OnSubjectChanged));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WpfToolEditBase<T>), new FrameworkPropertyMetadata(typeof(WpfToolEditBase<T>)));
        }

        protected WpfToolEditBase()
        {
            var resource = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/Cognex.VisionProUI.Controls;component/Internal/Styles/WpfToolEditBaseStyle.xaml", UriKind.RelativeOrAbsolute)
            };
            // The style comes from the pack resource. If the key does not hold a Style, the cast
            // yields null.
            Style = resource["WpfToolEditBaseStyle"] as Style;
            SubjectInUse = false;

            DataContextChanged += WpfToolEditBase_DataContextChanged;
            Loaded += OnWindowLoaded;
        }

        /// <summary>
        /// RecordCollectionDisplay becomes null unless a child named DisplayControl is a
        /// RecordCollectionDisplayControl. Window.GetWindow returns null when the control is not
        /// inside a WPF Window.
        /// </summary>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            this.RecordCollectionDisplay = (this.FindChild("DisplayControl")) as RecordCollectionDisplayControl;
            Window window = Window.GetWindow(this);
            if (ViewModel != null)
            {
                ViewModel.Window = window;
                ViewModel.Visual = this;
            }
        }

        public override IToolEditViewModel<T> ViewModel
        {
            get => base.ViewModel;
            set
            {
                // The old view model is unhooked and its binding cleared before the swap, so the
                // old view model no longer receives SubjectInUse writes.
                if (base.ViewModel != null)
                {
                    base.ViewModel.SubjectReplaced -= OnViewModelSubjectReset;
                    BindingOperations.ClearBinding(this, WpfEditBase.SubjectInUseProperty);
                }

                base.ViewModel = value;

                if (base.ViewModel != null)
                {
                    base.ViewModel.SubjectReplaced += OnViewModelSubjectReset;
                    // Two-way, so the view model's SubjectInUse drives the inherited flag for
                    // every descendant, and local writes flow back to the view model.
                    Binding binding = new Binding("SubjectInUse")
                    {
                        Source = this.ViewModel,
                        Mode = BindingMode.TwoWay
                    };
                    SetBinding(WpfEditBase.SubjectInUseProperty, binding);
                }
            }
        }

        /// <summary>
        /// Unsubscribes from the previous context before subscribing to the new one. The new
        /// context's tooltip setting is applied at once.
        /// </summary>
        private void WpfToolEditBase_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            if (e.OldValue is ITooltipServiceSupporter oldServiceSupporter)
            {
                oldServiceSupporter.PropertyChanged -= this.TooltipService_PropertyChanged;
            }

            if (this.DataContext is ITooltipServiceSupporter newServiceSupporter)
            {
                VisionProTooltipService.SetShowTooltip(this, newServiceSupporter.ShowToolTips);
                newServiceSupporter.PropertyChanged += this.TooltipService_PropertyChanged;
            }
        }

        private void TooltipService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is ITooltipServiceSupporter source)
            {
                if (e.PropertyName == nameof(ITooltipServiceSupporter.ShowToolTips))
                {
                    VisionProTooltipService.SetShowTooltip(this, source.ShowToolTips);
                }
            }
        }

        protected RecordCollectionDisplayControl RecordCollectionDisplay
        {
            get;
            private set;
        }

        #region IWpfToolEdit
        public virtual double DesiredMinHeight => 530;

        public virtual double DesiredMinWidth => 570;

        public virtual double MinControlWidth => 550;

        private bool _enableDelegateQueuing;
        /// <summary>
        /// Only false is accepted. Setting true throws NotSupportedException and leaves the field
        /// unchanged.
        /// </summary>
        public bool EnableDelegateQueuing
        {
            get => _enableDelegateQueuing;
            set
            {
                if (value)
                    throw new NotSupportedException(string.Format(
                        @"Cannot set the ""{0}"" to ""{1}"". The tool does not support this function.",
                        nameof(EnableDelegateQueuing), value));
                _enableDelegateQueuing = value;
            }
        }

        public InUseFlag SafeFlag { get; set; }

        public event EventHandler SubjectChanging;
        public event EventHandler SubjectChanged;

        /// <summary>
        /// A tool that is not a T throws InvalidCastException on assignment.
        /// </summary>
        ITool IWpfToolEdit.Subject { get => Subject; set => Subject = (T)value; }

        protected void RaiseSubjectChanging()
        {
            SubjectChanging?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseSubjectChanged()
        {
            SubjectChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseSubjectChanging(SubjectChangeEventArgs args)
        {
            SubjectChanging?.Invoke(this, args);
        }

        protected void RaiseSubjectChanged(SubjectChangeEventArgs args)
        {
            SubjectChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Both events fire on every assignment, even when the subject is unchanged. These
        /// overloads pass EventArgs.Empty.
        /// </summary>
        public T Subject
        {
            get
            {
                return (T)GetValue(SubjectProperty);
            }
            set
            {
                RaiseSubjectChanging();
                SetValue(SubjectProperty, value);
                RaiseSubjectChanged();
            }
        }

        /// <summary>
        /// ViewModel must already be assigned when the subject changes.
        /// </summary>
        private static void OnSubjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is WpfToolEditBase<T> control && e.NewValue != e.OldValue)
            {
                control.ViewModel.Subject = (T)e.NewValue;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Assigning null goes through the ViewModel override, which detaches SubjectReplaced and
        /// clears the SubjectInUse binding.
        /// </summary>
        public virtual void Dispose()
        {
            (Template.FindName("DisplayControl", this) as RecordCollectionDisplayControl)?.Dispose();
            if (this.DataContext is ITooltipServiceSupporter serviceSupporter)
                serviceSupporter.PropertyChanged -= this.TooltipService_PropertyChanged;
            ViewModel = null;
        }

        #endregion
    }
}
