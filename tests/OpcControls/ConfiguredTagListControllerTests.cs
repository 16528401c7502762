using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Cognex.InSight.Opc.Controls;
using Cognex.InSight.Opc.Server;
using Xunit;

namespace Tests.OpcControls
{
    // The configured tags list's controller (part 068) over its list view, as the tag list control joins it: the tags
    // of one sensor are shown, the user selects, copies and removes rows.
    public class ConfiguredTagListControllerTests : IDisposable
    {
        // The list's view (an internal interface of the library): it records the selection changes the controller reports.
        class View : RealProxy
        {
            public readonly List<TagListSelectionChangedEventArgs> Selections = new List<TagListSelectionChangedEventArgs>();

            public View(Type type) : base(type) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                if (method.Name == "FireTagSelectionChange")
                    Selections.Add((TagListSelectionChangedEventArgs)call.Args[0]);
                object result = method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        readonly ListView list = new ListView();
        readonly View view;
        readonly object controller;
        readonly OpcInSightConfig sensor = new OpcInSightConfig();

        public ConfiguredTagListControllerTests()
        {
            // The list's selection needs its window.
            list.CreateControl();
            Assembly library = typeof(OpcOptions).Assembly;
            view = new View(library.GetType("Cognex.InSight.Opc.Controls.Internal.IConfiguredTagListView"));
            controller = Activator.CreateInstance(library.GetType("Cognex.InSight.Opc.Controls.Internal.ConfiguredTagListController"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { view.GetTransparentProxy(), list }, null);
            // A sensor named like a dotted host name.
            sensor.Name = "cam.line1";
            foreach (string name in new[] { "Alpha", "Beta" })
                sensor.Add(new OpcTagConfig { Name = name, Access = OpcAccessRights.Read, DataType = OpcTag.DataType.Integer });
            var config = new OpcServerConfiguration();
            config.Add(sensor);
            Set("Subject", config);
            Set("ActiveSensor", sensor);
            Call("ShowActiveSensorsTags");
        }

        public void Dispose() => list.Dispose();

        void Set(string property, object value) => controller.GetType().GetProperty(property).SetValue(controller, value);

        object Call(string method) => controller.GetType().GetMethod(method, Type.EmptyTypes).Invoke(controller, null);

        void Select(string name)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Text == name;
        }

        [Fact]
        public void RemovingATagKeepsTheOtherTagsNames()
        {
            Select("Beta");
            Call("OnRemoveSelectedTags");
            Assert.Equal(new[] { "Alpha" }, sensor.Tags.Select(t => t.Name));
        }

        [Fact]
        public void RemovingATagKeepsTheCopiedTagsForPaste()
        {
            Select("Alpha");
            Assert.Equal(1, Call("OnCopySelectedTags"));
            Select("Beta");
            Call("OnRemoveSelectedTags");
            Assert.Equal(1, view.Selections.Last().NumberCopiedTags);
        }
    }
}
