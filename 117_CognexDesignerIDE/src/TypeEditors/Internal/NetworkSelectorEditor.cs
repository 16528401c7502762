/*
 * Offers a combo box of the addresses returned by NetworkUtils.GetIpAddresses, queried again on
 * every Attach after the base setup.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Windows.Controls;

    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.Utils;

    using Xceed.Wpf.Toolkit;

    [ExportTypeEditor("network")]
    internal class NetworkSelectorEditor : ComboBoxEditor
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            ((ItemsControl)this.Editor).ItemsSource = NetworkUtils.GetIpAddresses();
        }
    }
}
