using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// The colours the EasyBuilder panes use; the simple scheme keeps the system colours of plain
  /// Windows controls.
  /// </summary>
  public sealed class EasyBuilderColorScheme
  {
    /// <summary>Plain Windows controls in the system colours.</summary>
    public static readonly EasyBuilderColorScheme Simple = new EasyBuilderColorScheme(true);

    private readonly bool mIsSimple;

    private EasyBuilderColorScheme(bool isSimple)
    {
      mIsSimple = isSimple;
    }

    /// <summary>True for the simple (system colour) scheme.</summary>
    public bool IsSimple { get { return mIsSimple; } }

    /// <summary>A scheme tests true when it is the simple one.</summary>
    public static implicit operator bool(EasyBuilderColorScheme scheme)
    {
      return scheme != null && scheme.mIsSimple;
    }
  }

  /// <summary>
  /// Makes the controls of the EasyBuilder panes; <see cref="Factory"/> is the one in use. This
  /// factory makes plain Windows Forms controls, so its colour scheme is the simple one.
  /// </summary>
  public class EasyBuilderControlFactory
  {
    private static EasyBuilderControlFactory sFactory = new EasyBuilderControlFactory();

    /// <summary>The factory the panes make their controls with.</summary>
    public static EasyBuilderControlFactory Factory
    {
      get { return sFactory; }
      set { sFactory = value ?? new EasyBuilderControlFactory(); }
    }

    /// <summary>The colour scheme of the factory in use.</summary>
    public static EasyBuilderColorScheme SimpleColorScheme
    {
      get { return sFactory.ColorScheme; }
    }

    /// <summary>The colour scheme that goes with this factory's controls.</summary>
    public virtual EasyBuilderColorScheme ColorScheme { get { return EasyBuilderColorScheme.Simple; } }

    public virtual EasyBuilderButton CreateButton() { return new WindowsButton(); }
    public virtual EasyBuilderComboBox CreateComboBox() { return new StandardComboBox(); }
    public virtual EasyBuilderGroupBox CreateGroupBox() { return new WindowsGroupBox(); }
    public virtual EasyBuilderLabel CreateLabel() { return new WindowsLabel(); }
    public virtual EasyBuilderPanel CreatePanel() { return new WindowsPanel(); }
    public virtual EasyBuilderTabControl CreateTabControl() { return new WindowsTabControl(); }
    public virtual EasyBuilderTextBox CreateTextBox() { return new WindowsTextBox(); }
    public virtual EasyBuilderUpDown CreateUpDown() { return new WindowsUpDown(); }
  }

  /// <summary>A caption beside an EasyBuilder editor.</summary>
  public abstract class EasyBuilderLabel : IEasyBuilderControl
  {
    public abstract string Name { get; set; }
    public abstract Point Location { get; set; }
    public abstract Size Size { get; set; }
    public abstract AnchorStyles Anchor { get; set; }
    public abstract object Tag { get; set; }
    public abstract string Text { get; set; }
    public abstract void AddToParent(Control parent);
    public abstract int GetPreferredWidth();
    public abstract Control RootControl { get; }
    public abstract void Dispose();
  }

  /// <summary>A drop-down list of items in an EasyBuilder pane.</summary>
  public abstract class EasyBuilderComboBox : IEasyBuilderControl
  {
    public abstract string Name { get; set; }
    public abstract Point Location { get; set; }
    public abstract Size Size { get; set; }
    public abstract AnchorStyles Anchor { get; set; }
    public abstract object Tag { get; set; }
    public abstract bool Enabled { get; set; }
    public abstract int SelectedIndex { get; set; }
    public abstract object SelectedItem { get; set; }
    public abstract event EventHandler SelectedIndexChanged;
    /// <summary>Adds the items, in order; each shows its ToString().</summary>
    public abstract void AddRange(IEnumerable items);
    public abstract void AddToParent(Control parent);
    public abstract int GetPreferredWidth();
    public abstract Control RootControl { get; }
    public abstract void Dispose();
  }

  /// <summary>A captioned frame whose children the designer drops onto it.</summary>
  public abstract class EasyBuilderGroupBox
  {
    public abstract string Text { get; set; }
    public abstract DockStyle Dock { get; set; }
    public abstract void AddToParent(Control parent);
    /// <summary>The children of the frame.</summary>
    public abstract Control.ControlCollection GetControls();
    public abstract void Dispose();
  }

  /// <summary>A panel of editors, each in a row beside its label.</summary>
  public abstract class EasyBuilderPanel : IEasyBuilderControl
  {
    public abstract string Name { get; set; }
    public abstract Point Location { get; set; }
    public abstract Size Size { get; set; }
    public abstract AnchorStyles Anchor { get; set; }
    public abstract object Tag { get; set; }
    public abstract DockStyle Dock { get; set; }
    public abstract bool Visible { get; set; }
    /// <summary>Lays out labels[i] beside controls[i], one row each.</summary>
    public abstract void AddControls(IEasyBuilderControl[] labels, IEasyBuilderControl[] controls);
    /// <summary>The editors laid out so far, in their order.</summary>
    public abstract IEnumerable<IEasyBuilderControl> EditControls { get; }
    public abstract void AddToParent(Control parent);
    public abstract int GetPreferredWidth();
    public abstract Control RootControl { get; }
    public abstract void Dispose();
  }

  /// <summary>Plain Windows Forms label.</summary>
  public class WindowsLabel : EasyBuilderLabel
  {
    private readonly System.Windows.Forms.Label mLabel = new System.Windows.Forms.Label { AutoSize = true };

    public override string Name { get { return mLabel.Name; } set { mLabel.Name = value; } }
    public override Point Location { get { return mLabel.Location; } set { mLabel.Location = value; } }
    public override Size Size { get { return mLabel.Size; } set { mLabel.Size = value; } }
    public override AnchorStyles Anchor { get { return mLabel.Anchor; } set { mLabel.Anchor = value; } }
    public override object Tag { get { return mLabel.Tag; } set { mLabel.Tag = value; } }
    public override string Text { get { return mLabel.Text; } set { mLabel.Text = value; } }
    public override Control RootControl { get { return mLabel; } }
    public override void AddToParent(Control parent) { parent.Controls.Add(mLabel); }
    public override int GetPreferredWidth() { return mLabel.PreferredWidth; }
    public override void Dispose() { mLabel.Dispose(); }
  }

  /// <summary>
  /// Plain Windows Forms drop-down list. SelectedIndexChanged is re-raised with this adapter as
  /// sender, so handlers can cast the sender back to <see cref="EasyBuilderComboBox"/>.
  /// </summary>
  public class WindowsComboBox : EasyBuilderComboBox
  {
    private readonly ComboBox mComboBox;

    public WindowsComboBox()
    {
      mComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
      mComboBox.SelectedIndexChanged += mComboBox_SelectedIndexChanged;
    }

    public override string Name { get { return mComboBox.Name; } set { mComboBox.Name = value; } }
    public override Point Location { get { return mComboBox.Location; } set { mComboBox.Location = value; } }
    public override Size Size { get { return mComboBox.Size; } set { mComboBox.Size = value; } }
    public override AnchorStyles Anchor { get { return mComboBox.Anchor; } set { mComboBox.Anchor = value; } }
    public override object Tag { get { return mComboBox.Tag; } set { mComboBox.Tag = value; } }
    public override bool Enabled { get { return mComboBox.Enabled; } set { mComboBox.Enabled = value; } }
    public override int SelectedIndex { get { return mComboBox.SelectedIndex; } set { mComboBox.SelectedIndex = value; } }
    public override object SelectedItem { get { return mComboBox.SelectedItem; } set { mComboBox.SelectedItem = value; } }
    public override Control RootControl { get { return mComboBox; } }

    public override event EventHandler SelectedIndexChanged;

    private void mComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      EventHandler handler = SelectedIndexChanged;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    public override void AddRange(IEnumerable items)
    {
      mComboBox.BeginUpdate();
      foreach (object item in items)
      {
        mComboBox.Items.Add(item);
      }
      mComboBox.EndUpdate();
    }

    public override void AddToParent(Control parent) { parent.Controls.Add(mComboBox); }

    /// <summary>The widest item's text plus room for the drop-down button.</summary>
    public override int GetPreferredWidth()
    {
      int width = 0;
      using (Graphics graphics = mComboBox.CreateGraphics())
      {
        foreach (object item in mComboBox.Items)
        {
          width = Math.Max(width, (int)graphics.MeasureString(mComboBox.GetItemText(item), mComboBox.Font).Width);
        }
      }
      return width + SystemInformation.VerticalScrollBarWidth + 8;
    }

    public override void Dispose()
    {
      mComboBox.SelectedIndexChanged -= mComboBox_SelectedIndexChanged;
      mComboBox.Dispose();
    }
  }

  /// <summary>Plain Windows Forms group box.</summary>
  public class WindowsGroupBox : EasyBuilderGroupBox
  {
    private readonly GroupBox mGroupBox = new GroupBox();

    public override string Text { get { return mGroupBox.Text; } set { mGroupBox.Text = value; } }
    public override DockStyle Dock { get { return mGroupBox.Dock; } set { mGroupBox.Dock = value; } }
    public override void AddToParent(Control parent) { parent.Controls.Add(mGroupBox); }
    public override Control.ControlCollection GetControls() { return mGroupBox.Controls; }
    public override void Dispose() { mGroupBox.Dispose(); }
  }

  /// <summary>Plain Windows Forms panel laying out its rows with <see cref="ControlTableHelper"/>.</summary>
  public class WindowsPanel : EasyBuilderPanel
  {
    private readonly Panel mPanel = new Panel();
    private readonly List<IEasyBuilderControl> mEditControls = new List<IEasyBuilderControl>();

    public override string Name { get { return mPanel.Name; } set { mPanel.Name = value; } }
    public override Point Location { get { return mPanel.Location; } set { mPanel.Location = value; } }
    public override Size Size { get { return mPanel.Size; } set { mPanel.Size = value; } }
    public override AnchorStyles Anchor { get { return mPanel.Anchor; } set { mPanel.Anchor = value; } }
    public override object Tag { get { return mPanel.Tag; } set { mPanel.Tag = value; } }
    public override DockStyle Dock { get { return mPanel.Dock; } set { mPanel.Dock = value; } }
    public override bool Visible { get { return mPanel.Visible; } set { mPanel.Visible = value; } }
    public override Control RootControl { get { return mPanel; } }

    public override void AddControls(IEasyBuilderControl[] labels, IEasyBuilderControl[] controls)
    {
      mEditControls.AddRange(controls);
      TableLayoutPanel table = ControlTableHelper.CreateControlTable(controls, labels);
      mPanel.Controls.Add(table);
      ControlTableHelper.ResizeTableToParent(table, mPanel);
    }

    public override IEnumerable<IEasyBuilderControl> EditControls { get { return mEditControls; } }
    public override void AddToParent(Control parent) { parent.Controls.Add(mPanel); }
    public override int GetPreferredWidth() { return mPanel.PreferredSize.Width; }
    public override void Dispose() { mPanel.Dispose(); }
  }
}
