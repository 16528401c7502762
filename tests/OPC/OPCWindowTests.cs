using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OPCAutomation;
using Xunit;

namespace Tests.OPC
{
    // The two OPC client windows (449 in C#, 164 from VB) share their handlers' names, so each job runs on both. The
    // windows connect to every registered server whose name holds their PARTIAL_SERVER_NAME; the servers are in memory.
    [Collection("Windows")]
    public abstract class OPCWindowTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        readonly Form form;
        readonly string serverName;

        protected OPCWindowTests(Form form)
        {
            this.form = form;
            serverName = form.GetType().GetField("PARTIAL_SERVER_NAME", Any).GetRawConstantValue() + " " + Guid.NewGuid();
        }

        public void Dispose()
        {
            OPCMemoryServer.Unregister(serverName);
            form.Dispose();
        }

        protected object Call(string name, params object[] args)
        {
            try
            {
                return form.GetType().GetMethods(Any).Single(m => m.Name == name && m.DeclaringType == form.GetType()).Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        protected T Get<T>(string name)
        {
            var property = form.GetType().GetProperty(name, Any);
            return (T)(property != null ? property.GetValue(form) : form.GetType().GetField(name, Any).GetValue(form));
        }

        ListBox Sensors => Get<ListBox>("lstSensors");

        ListView Tags => Get<ListView>("lstTags");

        string[] Row(int index) => Tags.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(s => s.Text).ToArray();

        protected Form Form => form;

        protected OPCMemoryServer StartServer()
        {
            var server = OPCMemoryServer.Register(serverName);
            server.SetItem("CamA.Exposure", 12);
            server.SetItem("CamA.Status", "Ready", OPCAccessRights.OPCReadable);
            server.SetItem("CamB.Gain", 1.5f);
            form.Show();
            return server;
        }

        [Fact]
        public void ConnectsBrowsesAndReadsTheSelectedSensorsTags()
        {
            StartServer();
            Assert.True(Get<bool>("m_bServerConnected"));
            Assert.Equal(new[] { "CamA", "CamB" }, Sensors.Items.Cast<string>());
            Sensors.SetSelected(0, true);
            Assert.Equal(2, Tags.Items.Count);
            Assert.Equal(new[] { "CamA.Exposure", "Read/Write", "Integer", "12", "Good" }, Row(0));
            Assert.Equal(new[] { "CamA.Status", "Read Only", "String", "Ready", "Good" }, Row(1));
            Sensors.SetSelected(1, true);
            Assert.Equal(new[] { "CamB.Gain", "Read/Write", "Float", "1.5", "Good" }, Row(2));
            Assert.True(Get<TextBox>("txtValue").Enabled);
        }

        [Fact]
        public void WrittenValueIsReadBackAndReadOnlyTagsAreSkipped()
        {
            StartServer();
            Sensors.SetSelected(0, true);
            Tags.Items[0].Selected = true;
            Tags.Items[1].Selected = true;
            Get<TextBox>("txtValue").Text = "42";
            Call("cmdWrite_Click", form, EventArgs.Empty);
            Assert.Equal("42", Row(0)[3]);
            Assert.Equal("Ready", Row(1)[3]);
            Call("cmdRefresh_Click", form, EventArgs.Empty);
            Assert.Equal("42", Row(0)[3]);
            var client = new OPCServerClass();
            client.Connect(serverName);
            client.OPCGroups.Add("check").OPCItems.AddItem("CamA.Exposure", 0).Read(1, out object value, out _, out _);
            Assert.Equal(42, value);
        }

        [Fact]
        public void TagWithoutValueIsListedWithTheOthers()
        {
            StartServer().SetItem("CamA.Result", null);
            // An error box would wait for a click: it is closed, and the list is checked.
            using (var boxes = new Timer { Interval = 300, Enabled = true })
            {
                boxes.Tick += (o, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
                Sensors.SetSelected(0, true);
            }
            Assert.Equal(3, Tags.Items.Count);
            Assert.Equal(new[] { "CamA.Result", "Read/Write", "", "", "Good" }, Row(1));
        }

        [Fact]
        public void ConnectingAgainDisconnectsFirst()
        {
            StartServer();
            var server = Get<OPCServer>("m_oServer");
            string other = serverName + " other";
            OPCMemoryServer.Register(other).SetItem("CamC.Width", 640);
            try
            {
                Call("ConnectToServer", other, "");
                Assert.Same(server, Get<OPCServer>("m_oServer"));
                Call("RefreshSensorList");
                Assert.Equal(new[] { "CamC" }, Sensors.Items.Cast<string>());
            }
            finally
            {
                OPCMemoryServer.Unregister(other);
            }
        }

        [Fact]
        public void ServerShutdownClearsTheTagsAndTheConnection()
        {
            StartServer();
            Sensors.SetSelected(0, true);
            OPCMemoryServer.Unregister(serverName);
            Assert.False(Get<bool>("m_bServerConnected"));
            Assert.Empty(Tags.Items);
        }

        [Fact]
        public void ServerThatIsNotThereLeavesTheWindowDisconnected()
        {
            form.Show();
            Assert.False(Get<bool>("m_bServerConnected"));
            Assert.Empty(Sensors.Items);
            var e = Assert.Throws<COMException>(() => Call("ConnectToServer", serverName, ""));
            Assert.Equal(unchecked((int)0x800401F3), e.ErrorCode);
            Assert.False(Get<bool>("m_bServerConnected"));
        }
    }

    public class OPCSampleTests : OPCWindowTests
    {
        public OPCSampleTests() : base(new OPCSample.frmMain())
        {
        }

        [Fact]
        public void ClosingTheWindowDisconnects()
        {
            StartServer();
            var server = Get<OPCServer>("m_oServer");
            Form.Close();
            Assert.Equal((int)OPCServerState.OPCDisconnected, server.ServerState);
        }
    }

    public class OPCExampleTests : OPCWindowTests
    {
        public OPCExampleTests() : base(new OPCExample.frmMain())
        {
        }
    }
}
