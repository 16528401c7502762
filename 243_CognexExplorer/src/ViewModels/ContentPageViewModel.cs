/*
 * Abstract base for content pages, where subclasses supply the title, tooltip, icon, active,
 * attention and change state, along with the close check and saving. Close does nothing unless it
 * is overridden, and Identifier is a plain stored string.
 */
using System.Windows.Media;

namespace Cognex.Explorer.ViewModels
{
    internal abstract class ContentPageViewModel : ViewModelBase, IContentPageViewModel
    {
        private string _identifier;

        public abstract bool IsActive { get; set; }

        public virtual void Close()
        {
        }

        public abstract bool IsRequestingAttention { get; }

        public abstract bool CanClose();

        public abstract string Title { get; }

        public abstract string ToolTip { get; }

        public abstract ImageSource Icon { get; }

        public abstract bool HasChanges { get; }

        public abstract void SaveChanges();

        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
    }
}
