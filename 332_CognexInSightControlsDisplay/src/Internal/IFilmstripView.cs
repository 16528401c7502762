/*
 * Exposes a filmstrip view's SolmetorInSight session and filmstrip, both read-only. Its display,
 * mode and the flag for whether filtering is supported can all be set.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Filmstrip;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFilmstripView
    {
        SolmetorInSight InSight
        { get; }

        IJobViewDisplay Display
        {
            get;
            set;
        }

        SolmetorFilmstripMode Mode
        {
            get;
            set;
        }

        SolmetorFilmstrip Filmstrip
        { get; }

        bool FilterSupported
        {
            get;
            set;
        }
    }
}
