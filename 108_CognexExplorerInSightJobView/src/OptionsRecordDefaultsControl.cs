// Written from its callers: no part holds this control. The explorer's options page for the job view's
// record defaults (108 SolmetorInSightJobViewInfo adds it beside OptionsJobViewControl): a plain page
// implementing IOptionsRecordDefaultsView over the built OptionsRecordDefaultsController.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer.InSight.JobView
{
  internal class OptionsRecordDefaultsControl : OptionsControl, IOptionsRecordDefaultsView
  {
    private readonly OptionsRecordDefaultsController mController;
    private readonly TextBox txtRecordFolder = new TextBox { Dock = DockStyle.Fill };
    private readonly NumericUpDown numRecordMax = new NumericUpDown { Minimum = 1, Dock = DockStyle.Fill };
    private readonly ComboBox cboResolution = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
    private readonly ComboBox cboBitDepth = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
    private readonly ComboBox cboFilenameFormat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
    private readonly ComboBox cboFilenameType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
    private readonly TextBox txtFilenamePrefix = new TextBox { Dock = DockStyle.Fill };
    private readonly Label lblFilenameExample = new Label { AutoSize = true };
    private readonly ErrorProvider errorProvider = new ErrorProvider();
    private string mRecordFolderErrorInfo = string.Empty;
    private string mFilenamePrefixErrorInfo = string.Empty;
    private string mImageCountWarningInfo = string.Empty;
    private bool mIsValid = true;

    public OptionsRecordDefaultsControl()
    {
      var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
      AddRow(table, "Record folder:", txtRecordFolder);
      AddRow(table, "Maximum images:", numRecordMax);
      AddRow(table, "Resolution:", cboResolution);
      AddRow(table, "Bit depth:", cboBitDepth);
      AddRow(table, "File format:", cboFilenameFormat);
      AddRow(table, "File name:", cboFilenameType);
      AddRow(table, "File name prefix:", txtFilenamePrefix);
      AddRow(table, string.Empty, lblFilenameExample);
      Controls.Add(table);

      mController = new OptionsRecordDefaultsController(this);
      txtRecordFolder.TextChanged += (s, e) => mController.OnRecordFolderChanged(txtRecordFolder.Text);
      txtFilenamePrefix.TextChanged += (s, e) => mController.OnFilenamePrefixChanged(txtFilenamePrefix.Text);
      cboFilenameType.SelectedIndexChanged += (s, e) => mController.OnFilenameTypeChanged();
      cboFilenameFormat.SelectedIndexChanged += (s, e) => mController.OnFilenameFormatChanged();
    }

    private static void AddRow(TableLayoutPanel table, string text, Control control)
    {
      table.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
      table.Controls.Add(control);
    }

    /// <summary>
    /// The options object underlying the page.
    /// </summary>
    public JobViewOptions Options
    {
      get { return mController.Options; }
      set { mController.Options = value; }
    }

    public override string Category
    {
      get { return Cognex.InSight.JobView.Resources.JobView.Options_RecordDefaultsCategory; }
    }

    public override void Init()
    {
      mController.Init();
    }

    public override void RestoreDefaults()
    {
      mController.RestoreDefaults();
    }

    public override void Apply()
    {
      mController.Apply();
    }

    public override bool IsValid
    {
      get { return mIsValid; }
    }

    public void FireOptionsChanged()
    {
      OnOptionsChanged();
    }

    public void SetIsRecordDataValid(bool isValid)
    {
      mIsValid = isValid;
    }

    public string RecordFolder
    {
      get { return txtRecordFolder.Text; }
      set { txtRecordFolder.Text = value; }
    }

    public int RecordMaxLimit
    {
      set { numRecordMax.Maximum = Math.Max(value, 1); }
    }

    public int RecordMax
    {
      get { return (int)numRecordMax.Value; }
      set { numRecordMax.Value = Math.Max(numRecordMax.Minimum, Math.Min(numRecordMax.Maximum, value)); }
    }

    public int RecordImageCount { get; set; }

    public SolmetorImageResolution RecordResolution
    {
      get { return cboResolution.SelectedItem is SolmetorImageResolution ? (SolmetorImageResolution)cboResolution.SelectedItem : default(SolmetorImageResolution); }
      set { cboResolution.SelectedItem = value; }
    }

    public RecordFilenameFormat FilenameFormat
    {
      get { return cboFilenameFormat.SelectedItem is RecordFilenameFormat ? (RecordFilenameFormat)cboFilenameFormat.SelectedItem : default(RecordFilenameFormat); }
      set { cboFilenameFormat.SelectedItem = value; }
    }

    public RecordFilenameType FilenameType
    {
      get { return cboFilenameType.SelectedItem is RecordFilenameType ? (RecordFilenameType)cboFilenameType.SelectedItem : default(RecordFilenameType); }
      set { cboFilenameType.SelectedItem = value; }
    }

    public bool FilenameTypeEnabled
    {
      get { return cboFilenameType.Enabled; }
      set { cboFilenameType.Enabled = value; }
    }

    public string FilenamePrefix
    {
      get { return txtFilenamePrefix.Text; }
      set { txtFilenamePrefix.Text = value; }
    }

    public string FilenameExampleString
    {
      set { lblFilenameExample.Text = value; }
    }

    // The defaults page records no live sensor: the record mode and watch cell are kept, not shown.
    public SolmetorRecordMode CurrentRecordMode { get; set; }

    public string WatchCellValue { get; set; }

    public bool EnableWatchCellGroupBoxWidgets { get; set; }

    public bool EnableClearRecordFolder { get; set; }

    public bool EnableClearGoodBadFolders { get; set; }

    public bool SelectCellEnabled
    {
      set { }
    }

    public bool ImageResolutionEnabled
    {
      get { return cboResolution.Enabled; }
      set { cboResolution.Enabled = value; }
    }

    public SolmetorColorBitDepth BitDepth
    {
      get { return cboBitDepth.SelectedItem is SolmetorColorBitDepth ? (SolmetorColorBitDepth)cboBitDepth.SelectedItem : default(SolmetorColorBitDepth); }
      set { cboBitDepth.SelectedItem = value; }
    }

    public bool BitDepthEnabled
    {
      set { cboBitDepth.Enabled = value; }
    }

    public string RecordFolderErrorInfo
    {
      get { return mRecordFolderErrorInfo; }
      set { mRecordFolderErrorInfo = value ?? string.Empty; errorProvider.SetError(txtRecordFolder, mRecordFolderErrorInfo); }
    }

    public string FilenamePrefixErrorInfo
    {
      get { return mFilenamePrefixErrorInfo; }
      set { mFilenamePrefixErrorInfo = value ?? string.Empty; errorProvider.SetError(txtFilenamePrefix, mFilenamePrefixErrorInfo); }
    }

    public string ImageCountWarningInfo
    {
      get { return mImageCountWarningInfo; }
      set { mImageCountWarningInfo = value ?? string.Empty; errorProvider.SetError(numRecordMax, mImageCountWarningInfo); }
    }

    public void SetRecordResolutions(IEnumerable<SolmetorImageResolution> resolutions)
    {
      Fill(cboResolution, resolutions);
    }

    public void SetFilenameFormats(IEnumerable<RecordFilenameFormat> formats)
    {
      Fill(cboFilenameFormat, formats);
    }

    public void SetFilenameTypes(IEnumerable<RecordFilenameType> types)
    {
      Fill(cboFilenameType, types);
    }

    public void SetBitDepths(IEnumerable<SolmetorColorBitDepth> depths)
    {
      Fill(cboBitDepth, depths);
    }

    private static void Fill<T>(ComboBox box, IEnumerable<T> items)
    {
      box.Items.Clear();
      foreach (T item in items)
      {
        box.Items.Add(item);
      }
    }
  }
}
