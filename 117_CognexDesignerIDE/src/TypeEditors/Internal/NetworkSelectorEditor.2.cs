/*
 * Combo-box type editor registered as network whose item list is replaced, after the base attach,
 * with the IP address strings from NetworkUtils.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Utils;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("network")]
    internal class NetworkSelectorEditor : ComboBoxEditor
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            List<string> ips = NetworkUtils.GetIpAddresses();
            Editor.ItemsSource = ips;
        }
    }
}
