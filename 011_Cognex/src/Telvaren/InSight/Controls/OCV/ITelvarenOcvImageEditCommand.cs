using System.Windows.Forms;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// This is the base image edit interface.  Every edit the image editor does must implement this interface.
    /// </summary>
    public interface ITelvarenOcvImageEditCommand
    {
        /// <summary>
        /// Executes the edit done method
        /// </summary>
        void Do();
        /// <summary>
        /// Executes the edit undo method.
        /// </summary>
        void Undo();
    }
}
