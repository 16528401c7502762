using System;
using System.ComponentModel;
using System.Composition;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Base of the IDE's tool windows: the title and content id the docking layout shows and keys on,
    /// and <see cref="OnDevEnvModeChanged"/> called on every change of the development mode.
    /// The docking layout sets <see cref="IsLayoutVisible"/>; windows listen on PropertyChanged for it.
    /// </summary>
    public class ToolViewModelBase : UserControl, INotifyPropertyChanged
    {
        private bool isLayoutVisible = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public ToolViewModelBase(IDevEnvModeProvider devEnvModeProvider)
        {
            this.ModeProvider = devEnvModeProvider ?? throw new ArgumentNullException(nameof(devEnvModeProvider));
        }

        /// <summary>
        /// For tool windows exported without an importing constructor: the container hands the
        /// mode provider over through <see cref="ModeProvider"/>.
        /// </summary>
        protected ToolViewModelBase()
        {
        }

        protected IDevEnvModeProvider DevEnvModeProvider { get; private set; }

        /// <summary>Sets the mode provider once and subscribes <see cref="OnDevEnvModeChanged"/> to it.</summary>
        [Import]
        public IDevEnvModeProvider ModeProvider
        {
            get { return this.DevEnvModeProvider; }
            set
            {
                if (this.DevEnvModeProvider == null && value != null)
                {
                    this.DevEnvModeProvider = value;
                    value.ModeChanged += this.OnDevEnvModeChanged;
                }
            }
        }

        /// <summary>Gets or sets the caption of the tool window.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets the id by which the layout finds the tool window.</summary>
        public string ContentId { get; set; }

        /// <summary>Gets or sets whether the user may hide the tool window.</summary>
        public bool CanHide { get; set; } = true;

        /// <summary>Gets or sets whether the window is shown in the docking layout (not hidden or collapsed).</summary>
        public bool IsLayoutVisible
        {
            get { return this.isLayoutVisible; }
            set
            {
                if (this.isLayoutVisible != value)
                {
                    this.isLayoutVisible = value;
                    this.RaisePropertyChanged(nameof(this.IsLayoutVisible));
                }
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when the active document editor changes; a tool window that follows the editor overrides it.
        /// </summary>
        protected virtual void OnEditorChanged()
        {
        }

        /// <summary>
        /// Called when the tool window is closed; a tool window that holds resources overrides it.
        /// </summary>
        protected virtual void OnClose()
        {
        }

        /// <summary>
        /// Releases the tool window: stops listening to the development mode; a tool window that holds more overrides it.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.DevEnvModeProvider != null)
            {
                this.DevEnvModeProvider.ModeChanged -= this.OnDevEnvModeChanged;
            }
        }
    }
}
