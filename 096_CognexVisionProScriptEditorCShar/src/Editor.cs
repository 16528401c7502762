using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alternet.Scripter;
using Cognex.VisionPro.ScriptEditor.CSharp.Properties;
using EasyPipes;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    /// <summary>
    /// The C# script editor window. Started by a host's RemoteScriptEditorControllerBase with --pipename=NAME, it edits
    /// the host's script: the host compiles and saves it, and reaches the editor through IRemoteHostAppController on the
    /// pipe named after this process. Started alone, it edits C# files and compiles and runs them itself.
    /// </summary>
    internal class Editor : Form, IRemoteHostAppController
    {
        #region Private Fields

        private const string PipeNameOption = "--pipename=";

        private readonly TextBox _codeBox = new TextBox();

        private readonly ListView _diagnosticsList = new ListView();

        private readonly TextBox _outputBox = new TextBox();

        private readonly ToolStripStatusLabel _statusLabel = new ToolStripStatusLabel();

        private readonly List<string> _references = new List<string>();

        private IRemoteScriptEditorController _host;

        private Server _server;

        private string _fileName;

        private string _configuration;

        private volatile bool _isAttached;

        #endregion Private Fields

        #region Public Constructors

        public Editor()
        {
            Text = "C# Script Editor";
            Location = Settings.Default.WindowLocation;
            Size = Settings.Default.WindowSize;
            StartPosition = FormStartPosition.Manual;

            _codeBox.Multiline = true;
            _codeBox.AcceptsTab = true;
            _codeBox.AcceptsReturn = true;
            _codeBox.WordWrap = false;
            _codeBox.ScrollBars = ScrollBars.Both;
            _codeBox.Dock = DockStyle.Fill;
            _codeBox.Font = Settings.Default.EditorFont ?? new Font(FontFamily.GenericMonospace, 10f);

            _diagnosticsList.View = View.Details;
            _diagnosticsList.FullRowSelect = true;
            _diagnosticsList.Dock = DockStyle.Fill;
            _diagnosticsList.Columns.Add("", 70);
            _diagnosticsList.Columns.Add("Line", 50);
            _diagnosticsList.Columns.Add("Column", 55);
            _diagnosticsList.Columns.Add("Code", 70);
            _diagnosticsList.Columns.Add("Message", 500);
            _diagnosticsList.DoubleClick += DiagnosticsList_DoubleClick;

            _outputBox.Multiline = true;
            _outputBox.ReadOnly = true;
            _outputBox.ScrollBars = ScrollBars.Both;
            _outputBox.Dock = DockStyle.Right;
            _outputBox.Width = 300;

            var results = new Panel { Dock = DockStyle.Bottom, Height = 150 };
            results.Controls.Add(_diagnosticsList);
            results.Controls.Add(_outputBox);

            var status = new StatusStrip();
            status.Items.Add(_statusLabel);
            _statusLabel.Text = Resources.ScriptNotCompiled;

            var menu = new MenuStrip();
            var file = new ToolStripMenuItem(Resources.File);
            file.AddItem(Resources.Open, null, Open_Click);
            file.AddItem(Resources.Save, null, Save_Click);
            file.AddItem(Resources.SaveAs, null, SaveAs_Click);
            file.AddItem(Resources.Exit, null, (sender, e) => Close());
            var edit = new ToolStripMenuItem(Resources.Edit);
            edit.AddItem(Resources.Undo, null, (sender, e) => _codeBox.Undo());
            edit.AddItem(Resources.Cut, null, (sender, e) => _codeBox.Cut());
            edit.AddItem(Resources.Copy, null, (sender, e) => _codeBox.Copy());
            edit.AddItem(Resources.Paste, null, (sender, e) => _codeBox.Paste());
            edit.AddItem(Resources.Font, null, Font_Click);
            var script = new ToolStripMenuItem(Resources.Script);
            script.AddItem(Resources.Compile, null, Compile_Click).ShortcutKeys = Keys.Control | Keys.F7;
            script.AddItem("Run", null, Run_Click).ShortcutKeys = Keys.F5;
            script.AddItem(Resources.AddRemoveReferences, null, References_Click);
            menu.Items.AddRange(new ToolStripItem[] { file, edit, script });

            Controls.Add(_codeBox);
            Controls.Add(results);
            Controls.Add(menu);
            Controls.Add(status);
            MainMenuStrip = menu;
            FormClosing += Editor_FormClosing;

            string pipeName = Environment.GetCommandLineArgs().Skip(1).FirstOrDefault(a => a.StartsWith(PipeNameOption, StringComparison.Ordinal));
            if (pipeName != null)
            {
                ConnectToHost(pipeName.Substring(PipeNameOption.Length), script, menu);
            }
        }

        #endregion Public Constructors

        #region IRemoteHostAppController

        /// <summary>
        /// True while a host's script is attached; the host hides the editor with DetachScript.
        /// </summary>
        public bool IsAttached => _isAttached;

        public void DetachScript()
        {
            _isAttached = false;
            // Called on the pipe's thread, possibly while the window's thread waits for the host.
            BeginInvoke((Action)Hide);
        }

        public void ReattachScript(string scriptText, string[] references, string buildMode)
        {
            BeginInvoke((Action)(() =>
            {
                _codeBox.Text = scriptText;
                _references.Clear();
                _references.AddRange(references ?? new string[0]);
                _configuration = buildMode;
                _isAttached = true;
                Show();
                Activate();
            }));
        }

        #endregion IRemoteHostAppController

        #region Private Methods

        /// <summary>
        /// Serves this window to the host on the pipe named after this process, takes the host's script, references and
        /// menus, and tells the host that it can connect.
        /// </summary>
        private void ConnectToHost(string pipeName, ToolStripMenuItem script, MenuStrip menu)
        {
            _server = new Server("ScriptEditor_PID_" + Process.GetCurrentProcess().Id);
            _server.RegisterService<IRemoteHostAppController>(this);
            _server.Start();

            _host = new Client(pipeName).GetServiceProxy<IRemoteScriptEditorController>();
            _codeBox.Text = _host.ScriptText;
            _configuration = _host.Configuration;
            _references.AddRange(_host.References ?? new string[0]);

            script.AddItem(Resources.ReadScriptFromTool, null, (sender, e) => _codeBox.Text = _host.ScriptText);
            foreach (MenuItem item in _host.ExtraMenuItems ?? new MenuItem[0])
            {
                if (item.IsSeparator)
                {
                    script.DropDownItems.Add(new ToolStripSeparator());
                    continue;
                }

                string method = item.MethodToInvoke;
                script.AddItem(item.MenuText, item.Image, (sender, e) => _host.InvokeMethod(method), item.ToolTip);
            }

            HelpMenuItem[] help = _host.HelpMenuItems ?? new HelpMenuItem[0];
            if (help.Length > 0)
            {
                var helpMenu = new ToolStripMenuItem(Resources.Help);
                AddHelpItems(helpMenu, help, _host.HelpMenuFallbackInfo ?? new HelpMenuFallbackInfo());
                menu.Items.Add(helpMenu);
            }

            _isAttached = true;
            _host.OnConnected();
        }

        private static void AddHelpItems(ToolStripMenuItem parent, HelpMenuItem[] items, HelpMenuFallbackInfo fallback)
        {
            foreach (HelpMenuItem item in items)
            {
                if (item.IsSeparator)
                {
                    parent.DropDownItems.Add(new ToolStripSeparator());
                    continue;
                }

                string url = item.Url;
                ToolStripMenuItem entry = parent.AddItem(item.Text, null, (sender, e) => OpenHelp(url, fallback));
                AddHelpItems(entry, item.Children ?? new HelpMenuItem[0], fallback);
            }
        }

        private static void OpenHelp(string url, HelpMenuFallbackInfo fallback)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception)
            {
                MessageBox.Show(fallback.Message, fallback.Title);
                if (!string.IsNullOrEmpty(fallback.FallbackUrl))
                {
                    Process.Start(fallback.FallbackUrl);
                }
            }
        }

        /// <summary>
        /// Compiles the text in the editor (through the host when there is one) and lists what the compiler found.
        /// True when there was no error; run is the compiled script when the editor compiled it itself.
        /// </summary>
        private bool CompileScript(out ScriptRun run)
        {
            _statusLabel.Text = Resources.Compiling;
            _diagnosticsList.Items.Clear();
            run = null;
            ScriptCompilationDiagnostic[] diagnostics;
            if (_host != null)
            {
                _host.ScriptText = _codeBox.Text;
                _host.References = _references.ToArray();
                diagnostics = _host.Compile(_configuration).Select(r => r.ToAlternet()).ToArray();
            }
            else
            {
                run = new ScriptRun();
                run.ScriptSource.FromScriptCode(_codeBox.Text);
                run.ScriptSource.WithDefaultReferences();
                _references.ForEach(run.ScriptSource.References.Add);
                run.Compile();
                diagnostics = run.ScriptHost.CompilerErrors;
            }

            foreach (ScriptCompilationDiagnostic diagnostic in diagnostics)
            {
                var row = _diagnosticsList.Items.Add(diagnostic.Kind.ToString());
                row.SubItems.Add(diagnostic.Line.ToString());
                row.SubItems.Add(diagnostic.Column.ToString());
                row.SubItems.Add(diagnostic.Code);
                row.SubItems.Add(diagnostic.Message);
                row.Tag = diagnostic;
            }

            bool failed = diagnostics.Any(d => d.Kind == ScriptCompilationDiagnosticKind.Error);
            _statusLabel.Text = failed ? Resources.CompileError : Resources.Compiled;
            return !failed;
        }

        private void Compile_Click(object sender, EventArgs e)
        {
            CompileScript(out _);
        }

        /// <summary>
        /// Compiles the script and, when it compiles, runs its Main here, showing what it writes to the console.
        /// With a host, the host runs its script itself, so this only compiles.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            if (!CompileScript(out ScriptRun run) || run == null)
            {
                return;
            }

            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                run.Run();
            }
            catch (Exception ex)
            {
                output.WriteLine(ex.GetType().Name + ": " + ex.Message);
            }
            finally
            {
                Console.SetOut(console);
            }

            _outputBox.Text = output.ToString();
        }

        /// <summary>
        /// Moves the caret to the line and column of the diagnostic that was double-clicked.
        /// </summary>
        private void DiagnosticsList_DoubleClick(object sender, EventArgs e)
        {
            if (_diagnosticsList.SelectedItems.Count == 0 || !(_diagnosticsList.SelectedItems[0].Tag is ScriptCompilationDiagnostic diagnostic) || diagnostic.Line < 1)
            {
                return;
            }

            int line = Math.Min(diagnostic.Line, _codeBox.Lines.Length) - 1;
            int start = _codeBox.GetFirstCharIndexFromLine(line);
            _codeBox.SelectionStart = start + Math.Max(0, Math.Min(diagnostic.Column - 1, _codeBox.Lines[line].Length));
            _codeBox.SelectionLength = 0;
            _codeBox.Focus();
        }

        private void References_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = Resources.NETAssemblyFilesStarDotDll, Multiselect = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _references.AddRange(dialog.FileNames.Except(_references));
                }
            }
        }

        private void Open_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = Resources.CSharpFilesDotCs })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _codeBox.Text = File.ReadAllText(dialog.FileName);
                    _fileName = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Saves the script back to the host, or alone to its file (asking for one the first time).
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            if (_host != null)
            {
                _statusLabel.Text = Resources.Saving;
                _statusLabel.Text = _host.Save(_codeBox.Text, _references.ToArray()) ? Resources.Saved : Resources.SaveError;
            }
            else if (_fileName == null)
            {
                SaveAs_Click(sender, e);
            }
            else
            {
                SaveToFile(_fileName);
            }
        }

        private void SaveAs_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = Resources.CSharpFilesDotCs })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SaveToFile(dialog.FileName);
                }
            }
        }

        private void SaveToFile(string fileName)
        {
            try
            {
                File.WriteAllText(fileName, _codeBox.Text);
                _fileName = fileName;
                _statusLabel.Text = Resources.Saved;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                _statusLabel.Text = Resources.SaveError;
            }
        }

        private void Font_Click(object sender, EventArgs e)
        {
            using (var dialog = new FontDialog { Font = _codeBox.Font })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _codeBox.Font = dialog.Font;
                    Settings.Default.EditorFont = dialog.Font;
                }
            }
        }

        /// <summary>
        /// With a host, a script that does not compile is closed only when the user agrees, and the host decides
        /// whether the editor closes or only hides (it hides it through DetachScript).
        /// </summary>
        private void Editor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_host != null && e.CloseReason == CloseReason.UserClosing)
            {
                if (_isAttached && !CompileScript(out _) &&
                    MessageBox.Show(this, Resources.EditorCloseCompileFailWarning, Text, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                if (!_host.OnClosing())
                {
                    e.Cancel = true;
                    return;
                }
            }

            _server?.Stop();
            Settings.Default.WindowLocation = Location;
            Settings.Default.WindowSize = Size;
            Settings.Default.Save();
        }

        #endregion Private Methods
    }
}
