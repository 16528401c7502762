/*
 * Hosts a group box obtained from EasyBuilderControlFactory, docked to fill the control, and
 * forwards the Text and Controls properties to it so that text and child controls set on this
 * control end up inside that box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Cognex.InSight.EZBuilderView.Controls {

  /// <summary>
  /// ParentControlDesigner lets the forms designer treat this control as a container for dropped
  /// children.
  /// </summary>
  [Designer(typeof(ParentControlDesigner))]
  public class EZGroupBox : UserControl {
    #region Fields

    private EasyBuilderGroupBox mGroupBox;
    private IContainer components;

    #endregion Fields

    #region Properties

    [Category("Appearance"), 
     Localizable(true), 
     DefaultValue("Text"), 
     Description("Gets or sets the text of the group box."),
     Bindable(true), 
     SettingsBindable(true), 
     EditorBrowsable(EditorBrowsableState.Always), 
     Browsable(true), 
     DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text {
      get { return mGroupBox.Text; }
      set { mGroupBox.Text = value; }
    }

    /// <summary>
    /// Hides the base Controls with the inner box's collection, so added children go into
    /// mGroupBox; Content serialization writes those children out.
    /// </summary>
    [Browsable(false), 
     DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new ControlCollection Controls { get { return mGroupBox.GetControls(); } }

    #endregion Properties

    #region Constructors & Destructor

    public EZGroupBox() {
      InitializeComponent();

      // mGroupBox is null until this line, and Text and Controls both read through it.
      mGroupBox = EasyBuilderControlFactory.Factory.CreateGroupBox();
      mGroupBox.Dock = DockStyle.Fill;
      // Matches DefaultValue("Text"), so the designer serializes Text only when it differs.
      mGroupBox.Text = "Text";
      mGroupBox.AddToParent(this);
    }

    #endregion Constructors & Destructor

    #region Deconstructors & Dispose

    #region IDisposable Members

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose (bool disposing) {
      if (disposing) {
        if (components != null)
          components.Dispose();
      } 

      base.Dispose(disposing);
    }

    #endregion IDisposable Members

    #endregion Deconstructors & Dispose

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "EZGroupBox";
      this.Size = new System.Drawing.Size(150, 85);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
