using System.Windows.Media;


namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// Describes a content page ViewModel.
    /// </summary>
    interface IContentPageViewModel
    {
        /// <summary>
        /// True when this page is the shown one.
        /// </summary>
        bool IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// True when the page wants the user's attention.
        /// </summary>
        bool IsRequestingAttention
        {
            get;
        }

        /// <summary>
        /// Key for the page; it can be set after the page is made.
        /// </summary>
        string Identifier
        {
            get;
            set;
        }

        /// <summary>
        /// Title of the content page.
        /// </summary>
        string Title
        {
            get;
        }

        /// <summary>
        /// Tool tip of the content header.
        /// </summary>
        string ToolTip
        {
            get;
        }

        /// <summary>
        /// Icon of the content page.
        /// </summary>
        ImageSource Icon
        {
            get;
        }

        /// <summary>
        /// If true, the page can be closed.
        /// </summary>
        /// <returns>If true, the page can be closed.</returns>
        bool CanClose();
        
        
        /// <summary>
        /// Closes the content page.
        /// </summary>
        void Close();

        /// <summary>
        /// True while there are unsaved edits; SaveChanges saves them.
        /// </summary>
        bool HasChanges
        {
            get;
        }

        /// <summary>
        /// Saves changes (if any). If no changes, nothing is done.
        /// </summary>
        void SaveChanges();

    }
}
