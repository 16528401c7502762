/*
 * Pushes an encoder configuration and a statistics snapshot into a view in one call. Enabled is
 * write-only and Visible is read-only.
 */
using Cognex.InSight.Internal;
namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IEncoderDiagnosticView
    {
        void UpdateDiagnostics(SolmetorEncoderConfig config, SolmetorEncoderStatistics stats);

        bool Enabled
        {
            set;
        }

        bool Visible
        {
            get;
        }

    }
}
