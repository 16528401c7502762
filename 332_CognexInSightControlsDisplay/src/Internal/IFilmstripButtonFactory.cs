/*
 * Declares a single method that supplies an IFilmstripButton to callers.
 */
using Cognex.InSight.Controls.Filmstrip;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFilmstripButtonFactory
    {
        IFilmstripButton CreateButton();
    }
}
