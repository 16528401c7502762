using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.ContextPane;
using Telerik.WinControls.UI;
using Xunit;

namespace Tests.EZBuilderView
{
    public class SetUpProtocolTests
    {
        class Robot : EasyBuilderDevice
        {
            public override string DeviceType => "Robot";
            public override string Manufacturer => "Maker";
            public override string ManufacturerBrowseName => "Maker";
            public override bool IsSupportedProtocol(EasyBuilderProtocolMgr protocolMgr) => true;
        }

        class RobotProtocolMgr : EasyBuilderProtocolMgr
        {
            public override string DisplayName => "Robot protocol";
            public override string Instructions => "";
            public override string BrowseName => "Robot protocol";
            public override string GetSnippet(EasyBuilderDevice device) => null;
            public override bool IsSupportedDevice(EasyBuilderDevice device) => device is Robot;
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Picking the trailing Other maker offers the protocols of the listed makers' devices.</summary>
        [Fact]
        public void OtherManufacturerListsTheProtocolsOfTheListedDevices()
        {
            var system = new EasyBuilderSystem();
            var mgr = new RobotProtocolMgr();
            typeof(EasyBuilderSystem).GetField("mProtocolMgrs", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(system, new List<EasyBuilderProtocolMgr> { mgr });
            // The pane's designer resources are not embedded here, so its controls are made one by one.
            var pane = (SetUpProtocol)FormatterServices.GetUninitializedObject(typeof(SetUpProtocol));
            GC.SuppressFinalize(pane);
            foreach (FieldInfo field in typeof(SetUpProtocol).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null))
            {
                field.SetValue(pane, Activator.CreateInstance(field.FieldType));
            }
            pane.EZSystem = system;
            var manufacturers = Field<DropDownList>(pane, "cboManufacturer");
            manufacturers.Items.Add(new RadListDataItem("Maker", new Robot()));
            manufacturers.Items.Add(new RadListDataItem("Other", "Other"));
            manufacturers.SelectedIndex = 1;

            typeof(SetUpProtocol).GetMethod("cboManufacturer_SelectedIndexChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(pane, new object[] { manufacturers, EventArgs.Empty });

            Assert.Equal(new object[] { mgr }, Field<DropDownList>(pane, "cboProtocol").Items.Select(i => i.Value).ToArray());
        }
    }
}
