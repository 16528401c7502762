/*
 * Base classes for edit user controls. The non-generic class declares an inheritable attached
 * SubjectInUse flag, so a value set on an ancestor reaches its descendants, and forwards each
 * change to an overridable hook on WpfEditBase instances. The generic class holds a view model and
 * ties its event flow to loading: events resume on Loaded and are suspended on Unloaded.
 */
namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.VisionProUI.Controls.Internal.ViewModels;

    public abstract class WpfEditBase : UserControl
    {
        // A lock to safely work with SubjectInUse property
        private readonly object _subjectInUseLock = new();

        /// <summary>
        /// Because of Inherits, the callback also fires when a WpfEditBase's value changes through
        /// an ancestor and not only when set locally.
        /// </summary>
        public static readonly DependencyProperty SubjectInUseProperty =
            DependencyProperty.RegisterAttached("SubjectInUse", typeof(bool), typeof(WpfEditBase),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, SubjectInUse_Changed));

        private static void SubjectInUse_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is WpfEditBase control)
            {
                control.OnSubjectInUseChanged(d, e);
            }
        }

        protected virtual void OnSubjectInUseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public bool SubjectInUse
        {
            get
            {
                // The lock only serialises these accessors on this instance. WPF still requires
                // GetValue and SetValue to be called on the control's own thread.
                lock (this._subjectInUseLock)
                {
                    return (bool)this.GetValue(SubjectInUseProperty);
                }
            }
            set
            {
                lock (this._subjectInUseLock)
                {
                    this.SetValue(SubjectInUseProperty, value);
                }
            }
        }
    }

    /// <summary>
    /// Base class for WPF edit controls
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class WpfEditBase<T> : WpfEditBase where T : ISubjectEventListener
    {
        public virtual T ViewModel { get; set; }

        /// <summary>
        /// A view model assigned after Loaded gets no ResumeEvents call until the next load.
        /// </summary>
        protected WpfEditBase()
        {
            Loaded += (s, e) => ViewModel?.ResumeEvents();
            Unloaded += (s, e) => ViewModel?.SuspendEvents();
        }
    }
}
