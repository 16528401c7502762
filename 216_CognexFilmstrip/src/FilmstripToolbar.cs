using System.Windows;
using System.Windows.Controls;

namespace Cognex.Filmstrip
{
    /// <summary>
    /// The filmstrip's toolbar area. Extensions (<see cref="IFilmstripToolBarExtensionProvider"/>) add their
    /// toolbars to it and follow the playback controller it works on.
    /// </summary>
    public class FilmstripToolbar : ToolBarTray
    {
        public static readonly DependencyProperty ControllerProperty =
            DependencyProperty.Register(nameof(Controller), typeof(PlaybackController), typeof(FilmstripToolbar));

        public PlaybackController Controller
        {
            get => (PlaybackController)GetValue(ControllerProperty);
            set => SetValue(ControllerProperty, value);
        }
    }
}
