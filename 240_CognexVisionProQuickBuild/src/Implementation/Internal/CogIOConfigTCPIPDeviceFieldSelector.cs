using System;
using System.Reflection;
using System.Windows.Forms;

using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  /// <summary>
  /// The floating window in which 240's TCP/IP device page picks the output fields of a job: the job's tool in a
  /// property tree, the selected member's terminal path and a format string, and Append (a new field) and Apply
  /// (to the field selected in the monitored list) buttons. No part held it.
  /// </summary>
  internal class CogIOConfigTCPIPDeviceFieldSelector : Form
  {
    private readonly CogPropertyGrid mGrid = new CogPropertyGrid();
    private readonly TextBox mFormat = new TextBox();
    private readonly Button mAppend = new Button();
    private readonly Button mApply = new Button();
    private CogJob mJob;
    private ListView mMonitored;

    /// <summary>Raised by the Append button.</summary>
    public event EventHandler AppendClicked;
    /// <summary>Raised by the Apply button.</summary>
    public event EventHandler ApplyClicked;

    public CogIOConfigTCPIPDeviceFieldSelector(CogJob job)
    {
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      ShowInTaskbar = false;
      ClientSize = new System.Drawing.Size(360, 460);
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
      mAppend.Text = "Append";
      mApply.Text = "Apply";
      mAppend.Click += delegate { if (AppendClicked != null) AppendClicked(this, EventArgs.Empty); };
      mApply.Click += delegate { if (ApplyClicked != null) ApplyClicked(this, EventArgs.Empty); };
      buttons.Controls.Add(mAppend);
      buttons.Controls.Add(mApply);
      mFormat.Dock = DockStyle.Bottom;
      mGrid.Dock = DockStyle.Fill;
      mGrid.SelectedPropertyChanged += delegate { UpdateButtons(); };
      Controls.Add(mGrid);
      Controls.Add(mFormat);
      Controls.Add(buttons);
      Subject = job;
    }

    /// <summary>The job whose tool is browsed.</summary>
    public CogJob Subject
    {
      get { return mJob; }
      set
      {
        mJob = value;
        mGrid.Subject = value == null ? null : value.VisionTool;
        ChangeJobName(value == null ? "" : value.Name);
      }
    }

    /// <summary>The job being edited (the subject).</summary>
    public CogJob JobEdit
    {
      get { return mJob; }
    }

    /// <summary>Shows the job's (new) name in the title.</summary>
    public void ChangeJobName(string name)
    {
      Text = name;
    }

    /// <summary>The terminal path of the selected member, null when none; set, it selects the member the path names.</summary>
    public string SelectedPath
    {
      get
      {
        MemberInfo[] chain = mGrid.SelectedProperty.Path;
        return chain == null || chain.Length == 0 ? null : CogToolTerminals.ConvertMemberInfosToPath(chain);
      }
      set
      {
        MemberInfo[] chain = null;
        if (!string.IsNullOrEmpty(value) && mGrid.Subject != null)
        {
          try
          {
            chain = CogToolTerminals.ConvertPathToMemberInfos(mGrid.Subject, value);
          }
          catch (Exception)
          {
            chain = null;
          }
        }
        mGrid.SelectedProperty = chain == null ? null : new CogPropertyGrid.CogPropertyPath(mGrid.Subject, chain);
      }
    }

    /// <summary>The format the selected field is written with.</summary>
    public string SelectedFormatString
    {
      get { return mFormat.Text; }
      set { mFormat.Text = value ?? ""; }
    }

    /// <summary>Follows the list's selection: Apply is enabled while a field of it is selected (null stops).</summary>
    public void MonitorSelection(ListView list)
    {
      if (mMonitored != null)
        mMonitored.SelectedIndexChanged -= Monitored_SelectedIndexChanged;
      mMonitored = list;
      if (mMonitored != null)
        mMonitored.SelectedIndexChanged += Monitored_SelectedIndexChanged;
      UpdateButtons();
    }

    private void Monitored_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateButtons();
    }

    private void UpdateButtons()
    {
      bool selected = SelectedPath != null;
      mAppend.Enabled = selected;
      mApply.Enabled = selected && mMonitored != null && mMonitored.SelectedItems.Count > 0;
    }
  }
}
