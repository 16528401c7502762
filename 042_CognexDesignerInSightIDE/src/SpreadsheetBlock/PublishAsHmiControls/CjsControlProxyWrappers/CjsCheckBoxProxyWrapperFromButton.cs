using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
    /// <summary>
    /// Provides a CJS checkbox control that represents an InSight cell.
    /// </summary>
    public class CjsCheckBoxProxyWrapperFromButton : CjsSingleControlProxyWrapperBase, ICjsControlProxyWrapper
    {
        /// <summary>
        /// Proxy generator specific to this wrapper.
        /// </summary>
        private static readonly CjsCheckBoxProxyGeneratorFromButton m_proxyGenerator;
        /// <summary>
        /// One generator, created once, serves every instance of this wrapper.
        /// </summary>
        static CjsCheckBoxProxyWrapperFromButton()
        {
            m_proxyGenerator = new CjsCheckBoxProxyGeneratorFromButton();
        }
    }

}
