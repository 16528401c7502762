using System.Windows.Forms;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    ///<summary>
    /// Interface for contorls that can be added to reference group to allow user to define required properties of underlying iimage source.
    ///</summary>
    public interface ICogDesignerGUIItem
    {
        ///<summary>
        /// Determines of data on control is valid.
        ///</summary>
        bool IsValid();

    }
}
