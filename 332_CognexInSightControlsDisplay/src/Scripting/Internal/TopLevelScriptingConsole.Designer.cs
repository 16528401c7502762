using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.Explorer.Framework.Timers;
using Cognex.Threading;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  partial class TopLevelScriptingConsole
  {
    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    public override string CaptionTextID
    {
      get { return "ScriptConsoleOutput"; }
    }

    public override int Icon
    {
      get { return 499; }
    }

    public override DockingSite InitialSite
    {
      get { return DockingSite.FarBottom; }
    }

    public override int InitialSize
    {
      get { return 380; }
    }

    public override bool InitiallyVisible
    {
      get { return false; }
    }
    #region Component Designer generated code

    private void InitializeComponent()
    {
      ctlConsole = new ScriptingConsoleControl();
      tableLayoutPanel1 = new TableLayoutPanel();
      tableLayoutPanel1.SuspendLayout();
      SuspendLayout();
      // 
      // ctlConsole
      // 
      tableLayoutPanel1.SetColumnSpan(ctlConsole, 3);
      ctlConsole.Dock = DockStyle.Fill;
      ctlConsole.Location = new System.Drawing.Point(3, 3);
      ctlConsole.Name = "ctlConsole";
      ctlConsole.Size = new System.Drawing.Size(877, 215);
      ctlConsole.TabIndex = 0;
      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.ColumnCount = 3;
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.Controls.Add(ctlConsole, 0, 1);
      tableLayoutPanel1.Dock = DockStyle.Fill;
      tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 2;
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.Size = new System.Drawing.Size(883, 221);
      tableLayoutPanel1.TabIndex = 1;
      // 
      // TopLevelScriptingConsole
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tableLayoutPanel1);
      Name = "TopLevelScriptingConsole";
      Size = new System.Drawing.Size(883, 221);
      tableLayoutPanel1.ResumeLayout(false);
      ResumeLayout(false);
    }

    #endregion

    private readonly SingletonTask mAsyncConsoleRequest;
    private readonly SolmetorInSightDisplay mDisplay;
    private IScriptConsoleServiceModel mConsoleService;
    private readonly ThrottledTimer mThrottledTimer;
    private IContainer components;
    private ScriptingConsoleControl ctlConsole;
    private TableLayoutPanel tableLayoutPanel1;
  }
}
