using System;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Base of the IDE's tool windows: the title and content id the docking layout shows and keys on,
    /// and <see cref="OnDevEnvModeChanged"/> called on every change of the development mode.
    /// </summary>
    public class ToolViewModelBase : UserControl
    {
        public ToolViewModelBase(IDevEnvModeProvider devEnvModeProvider)
        {
            this.DevEnvModeProvider = devEnvModeProvider ?? throw new ArgumentNullException(nameof(devEnvModeProvider));
            this.DevEnvModeProvider.ModeChanged += this.OnDevEnvModeChanged;
        }

        protected IDevEnvModeProvider DevEnvModeProvider { get; }

        /// <summary>Gets or sets the caption of the tool window.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets the id by which the layout finds the tool window.</summary>
        public string ContentId { get; set; }

        /// <summary>Gets or sets whether the user may hide the tool window.</summary>
        public bool CanHide { get; set; } = true;

        protected virtual void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
        }
    }
}
