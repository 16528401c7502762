using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cognex.VisionPro.ScriptEditor.CSharp;
using Xunit;

namespace Tests.ScriptEditor
{
    [Collection("Windows")]
    public class ScriptEditorTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        readonly Form editor = (Form)Activator.CreateInstance(typeof(ScriptCompilationResult).Assembly.GetType("Cognex.VisionPro.ScriptEditor.CSharp.Editor"), true);

        public void Dispose()
        {
            editor.Dispose();
        }

        T Get<T>(string name) => (T)editor.GetType().GetField(name, Any).GetValue(editor);

        void Click(string handler) => editor.GetType().GetMethod(handler, Any).Invoke(editor, new object[] { editor, EventArgs.Empty });

        string Status => Get<ToolStripStatusLabel>("_statusLabel").Text;

        ListView Diagnostics => Get<ListView>("_diagnosticsList");

        [Fact]
        public void WindowOpens()
        {
            editor.Show();
            Application.DoEvents();
            Assert.True(editor.Visible);
            Assert.Equal("Script not compiled", Status);
            Assert.Equal(new[] { "File", "Edit", "Script" }, editor.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void TypedScriptCompilesAndRuns()
        {
            Get<TextBox>("_codeBox").Text = "using System;\nclass Script\n{\n    static void Main()\n    {\n        Console.WriteLine(\"sum \" + (20 + 22));\n    }\n}\n";
            Click("Run_Click");
            Assert.Equal("Compilation succeeded", Status);
            Assert.Empty(Diagnostics.Items);
            Assert.Equal("sum 42", Get<TextBox>("_outputBox").Text.Trim());
        }

        [Fact]
        public void ScriptWithAnErrorIsReportedAndNotRun()
        {
            Get<TextBox>("_codeBox").Text = "using System;\nclass Script\n{\n    static void Main() { int n = \"text\"; Console.WriteLine(\"ran\"); }\n}\n";
            Click("Run_Click");
            Assert.Equal("Compilation errors found.", Status);
            var row = Diagnostics.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
            Assert.Equal(new[] { "Error", "4", "34", "CS0029" }, row.Take(4));
            Assert.Contains("string", row[4]);
            Assert.Equal("", Get<TextBox>("_outputBox").Text);
        }

        // A host starts the editor's exe with its pipe's name; the editor connects back, and the host hides the editor
        // (it detaches) and hands it its script again (it reattaches) over the editor's own pipe.
        sealed class Host : RemoteScriptEditorControllerBase
        {
            public Host() : base("ScriptEditorTests_" + Guid.NewGuid().ToString("N"), "class Script { static void Main() { } }", new string[0])
            {
            }

            public static Process Editor => ScriptEditorProcess;

            public bool Attached() => ((IRemoteHostAppController)typeof(RemoteScriptEditorControllerBase).GetField("_editorAppController", Any).GetValue(this))?.IsAttached == true;

            public override ScriptCompilationResult[] Compile(string configuration) => new ScriptCompilationResult[0];

            public override bool Save(string scriptText, string[] references) => true;

            protected override void HideEditorHook()
            {
            }

            protected override void KillEditorHook()
            {
            }
        }

        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }

        [Fact]
        public void HostLaunchesDetachesAndReattachesTheEditor()
        {
            using (var host = new Host())
            {
                try
                {
                    Assert.True(host.TryLaunchEditor(out Process process));
                    WaitFor(host.Attached);
                    host.HideEditor();
                    Assert.False(host.Attached());
                    Assert.True(host.TryLaunchEditor(out Process again));
                    Assert.Same(process, again);
                    WaitFor(host.Attached);
                }
                finally
                {
                    Host.Editor?.Kill();
                }
            }
        }

        [Fact]
        public void DisposingAHostThatNeverLaunchedKeepsTheEditorForTheHostUsingIt()
        {
            WaitFor(() => Host.Editor == null);
            using (var host = new Host())
            {
                try
                {
                    Assert.True(host.TryLaunchEditor(out Process process));
                    WaitFor(host.Attached);
                    new Host().Dispose();
                    using (var other = new Host())
                    {
                        Assert.False(other.TryLaunchEditor(out Process none));
                    }
                }
                finally
                {
                    Host.Editor?.Kill();
                    WaitFor(() => Host.Editor == null);
                }
            }
        }

        [Fact]
        public void ASecondHostGetsTheHiddenEditorWithItsScript()
        {
            WaitFor(() => Host.Editor == null);
            using (var host = new Host())
            using (var other = new Host())
            {
                try
                {
                    Assert.True(host.TryLaunchEditor(out Process process));
                    WaitFor(host.Attached);
                    host.HideEditor();
                    Assert.True(other.TryLaunchEditor(out Process again));
                    WaitFor(other.Attached);
                }
                finally
                {
                    Host.Editor?.Kill();
                    WaitFor(() => Host.Editor == null);
                }
            }
        }
    }
}
