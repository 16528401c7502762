using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cognex.Controls;
using Cognex.InSight.Controls.Display.Properties;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Output control for bank lights on a Zebra Torch setup.
  /// </summary>
  internal class ZebraTorchBankControl : LightBankUserControl
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel panel1;
    private Cognex.Controls.CheckBox chkWest;
    private Cognex.Controls.CheckBox chkEast;
    private Cognex.Controls.CheckBox chkSouth;
    private Cognex.Controls.CheckBox chkNorth;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

    /// <summary>
    /// Initializes a new instance of the <see cref="ZebraTorchBankControl"/> class.
    /// </summary>
    public ZebraTorchBankControl()
    {
      InitializeComponent();

      // Set all light bank check boxes to trigger OnBankEnablesChanged method when their
      // checked state changed.

      foreach (Cognex.Controls.CheckBox checkBox in panel1.Controls.OfType<Cognex.Controls.CheckBox>())
      {
        // All four boxes share one handler, so any single toggle raises BankEnablesChanged once.
        checkBox.CheckedChanged += checkBox_CheckedChanged;
        // The boxes have no text, so a focus cue must be drawn for keyboard users to see which one
        // has focus.
        checkBox.DrawFocusOnEmptyText = true;
      }
    }

    /// <summary>
    /// Gets or sets the specifically-created bitmap image to draw for the light.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Image LightImage
    {
      get { return panel1.BackgroundImage; }
      set { panel1.BackgroundImage = value; }
    }

    /// <summary>
    /// Gets or sets the set of enables for each of the four light banks.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override LightBankEnabledFlags BankEnables
    {
      get { return GetFlags(); }
      set
      {
        // The mapping is Bank1=North, Bank2=East, Bank3=West, Bank4=South. GetFlags must use the
        // same mapping. Each assignment can raise BankEnablesChanged, up to four times for one
        // set.
        chkNorth.Checked = value.HasFlag(LightBankEnabledFlags.Bank1);
        chkEast.Checked = value.HasFlag(LightBankEnabledFlags.Bank2);
        chkWest.Checked = value.HasFlag(LightBankEnabledFlags.Bank3);
        chkSouth.Checked = value.HasFlag(LightBankEnabledFlags.Bank4);
      }
    }

    /// <summary>
    /// Returns an image of the light for use by LightBankUserControl
    /// </summary>
    /// <returns>Image of light</returns>
    protected override Image GetLightImage()
    {
      return Properties.Resources.ZebraTorch;
    }


    /// <summary>
    /// Gets enabled flags based on checked state of light bank check boxes.
    /// </summary>
    /// <returns>A set of flags indicating the enables sets of the light banks.</returns>
    private LightBankEnabledFlags GetFlags()
    {
      // Builds the flags from the boxes. For example, North and West checked gives Bank1 | Bank3,
      // and none checked gives None.
      LightBankEnabledFlags flags = LightBankEnabledFlags.None;
      if (chkNorth.Checked)
      {
        flags |= LightBankEnabledFlags.Bank1;
      }
      if (chkEast.Checked)
      {
        flags |= LightBankEnabledFlags.Bank2;
      }
      if (chkWest.Checked)
      {
        flags |= LightBankEnabledFlags.Bank3;
      }
      if (chkSouth.Checked)
      {
        flags |= LightBankEnabledFlags.Bank4;
      }
      return flags;
    }

    #region Event Handlers

    /// <summary>
    /// Handles the CheckedChanged event of the checkBox control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">Event Arguments</param>
    private void checkBox_CheckedChanged(object sender, EventArgs e)
    {
      // The checkbox's EventArgs is passed on, with this control as the sender.
      OnBankEnablesChanged(e);
    }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The designer container is released first. The base class then disposes the cached light
      // images.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZebraTorchBankControl));
      this.panel1 = new System.Windows.Forms.Panel();
      this.chkWest = new Cognex.Controls.CheckBox();
      this.chkEast = new Cognex.Controls.CheckBox();
      this.chkSouth = new Cognex.Controls.CheckBox();
      this.chkNorth = new Cognex.Controls.CheckBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.chkWest);
      this.panel1.Controls.Add(this.chkEast);
      this.panel1.Controls.Add(this.chkSouth);
      this.panel1.Controls.Add(this.chkNorth);
      this.panel1.Name = "panel1";
      // 
      // chkWest
      // 
      resources.ApplyResources(this.chkWest, "chkWest");
      this.chkWest.BackColor = System.Drawing.Color.FromArgb(203, 202, 206);
      this.chkWest.Name = "chkWest";
      this.chkWest.UseVisualStyleBackColor = false;
      // 
      // chkEast
      // 
      resources.ApplyResources(this.chkEast, "chkEast");
      this.chkEast.BackColor = System.Drawing.Color.FromArgb(203, 202, 206);
      this.chkEast.Name = "chkEast";
      this.chkEast.UseVisualStyleBackColor = false;
      // 
      // chkSouth
      // 
      resources.ApplyResources(this.chkSouth, "chkSouth");
      this.chkSouth.BackColor = System.Drawing.Color.FromArgb(203, 202, 206);
      this.chkSouth.Name = "chkSouth";
      this.chkSouth.UseVisualStyleBackColor = false;
      // 
      // chkNorth
      // 
      resources.ApplyResources(this.chkNorth, "chkNorth");
      this.chkNorth.BackColor = System.Drawing.Color.FromArgb(203, 202, 206);
      this.chkNorth.Name = "chkNorth";
      this.chkNorth.UseVisualStyleBackColor = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // ZebraTorchBankControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "ZebraTorchBankControl";
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
