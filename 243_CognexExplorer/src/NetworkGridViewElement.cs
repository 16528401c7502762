/*
 * Grid element for the network grid that creates the template whose Cut only copies.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    internal class NetworkGridViewElement : RadGridViewElement
    {
        /// <summary>
        /// Reporting the base type lets themes styled for RadGridViewElement apply to this
        /// subclass.
        /// </summary>
        protected override Type ThemeEffectiveType { get { return typeof(RadGridViewElement); } }

        protected override MasterGridViewTemplate CreateTemplate()
        {
            return new MasterNetworkGridViewTemplate();
        }

        protected override void DisposeManagedResources()
        {
            // Exceptions from base cleanup are caught and dropped, so they never propagate out of
            // disposal.
            try
            {
                base.DisposeManagedResources();
            }
            catch
            {
            }
        }

        protected override void DisposeUnmanagedResources()
        {
            try
            {
                base.DisposeUnmanagedResources();
            }
            catch
            {
            }
        }
    }
}
