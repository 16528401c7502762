using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.ToolBlock
{
    /// <summary>
    /// This interface is implemented by the user in order to host the VTS
    /// inside their application
    /// </summary>
    public interface ITypeSelectorDialog
    {
        /// <summary>
        /// This method gets called once by the <see cref="CogToolBlockEditV2" /> to show
        /// the host application's modal Type Select dialog.  If the user cancels the dialog,
        /// this method should return DialogResult.Cancel.  If the user selects a type from the
        /// dialog, this method should return DialogResult.OK.
        /// </summary>
        /// <returns>
        /// DialogResult.Cancel if the user canceled the dialog, otherwise DialogResult.OK if
        /// the user selected a type.
        /// </returns>
        DialogResult ShowDialog();

        /// <summary>
        /// This method gets called by the <see cref="CogToolBlockEditV2" /> once if the call to
        /// <see cref="ShowDialog" /> returned DialogResult.OK.
        /// </summary>
        /// <remarks>
        /// <para> The returned value should be dispose in the unmanaged C++ implementation.
        ///        The object has an affinity to the assembly in which it is declared.
        /// </para>
        /// </remarks>
        /// <returns>
        /// The selected type returned as a VisionPro.ToolBlock.CogSelectedType class.
        /// </returns>
        CogSelectedType SelectedType();
    }
}
