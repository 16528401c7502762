namespace Cognex.Filmstrip
{
    using System.Windows.Controls;

    public interface IFilmstripToolBarExtensionProvider
    {
        /// <summary>
        /// The extension receives the filmstrip toolbar it is added to.
        /// </summary>
        ToolBar GetToolBar(FilmstripToolbar filmstripToolbar);

        /// <summary>
        /// Order in which this toolbar will be shown on the toolbar area. 1 is default. 
        /// Anything bigger is farther on the right on LTR languages
        /// </summary>
        uint Order { get; }
    }
}
