/*
 * Wraps an ObjectEditorBase in a top-level form that fills its client area, and passes Subject and
 * SyncObject straight through to it. Setting Subject also renames the window after the subject's
 * runtime type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation
{
  /// <summary>
  /// Summary description for ObjectEditor.
  /// </summary>
  public class ObjectEditor : Form
  {
    private ObjectEditorBase _cogObjectEditorBase;
    private System.ComponentModel.Container _components;

    public ObjectEditor()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if ((_components != null) && disposing)
      {
        _components.Dispose();
      }

      base.Dispose(disposing);
    }


    public object Subject
    {
      get
      {
        return _cogObjectEditorBase.Subject;
      }
      set
      {
        // A null subject gets the generic title; otherwise the type name is prefixed, e.g. a
        // string subject gives "String Object Editor".
        if (value == null)
        {
          Text = "Object Editor";
        }
        else
        {
          Text = string.Format("{0} Object Editor", value.GetType().Name);
        }
        _cogObjectEditorBase.Subject = value;
      }
    }

    public SyncObject SyncObject
    {
      set
      {
        _cogObjectEditorBase.SyncObject = value;
      }
      get
      {
        return _cogObjectEditorBase.SyncObject;
      }
    }

    /// <summary>
    /// Also sets the window icon from the ObjectEditor image resource.
    /// </summary>
    private void InitializeComponent()
    {
      _cogObjectEditorBase = new ObjectEditorBase();
      SuspendLayout();
      // 
      // cogObjectEditorBase1
      // 
      this._cogObjectEditorBase.Dock = System.Windows.Forms.DockStyle.Fill;
      this._cogObjectEditorBase.Location = new System.Drawing.Point(0, 0);
      this._cogObjectEditorBase.Name = "_cogObjectEditorBase";
      this._cogObjectEditorBase.Size = new System.Drawing.Size(520, 366);
      this._cogObjectEditorBase.Subject = null;
      this._cogObjectEditorBase.SyncObject = null;
      this._cogObjectEditorBase.TabIndex = 0;
      this.AutoScaleBaseSize = new Size(6, 16);
      this.ClientSize = new Size(520, 366);
      this.Controls.Add(this._cogObjectEditorBase);
      this.Name = "ObjectEditor";
      this.Text = "ObjectEditor";
      this.Icon = StaticUtilities.ConvertImageToIcon(Resources.ObjectEditor);
      this.ResumeLayout(false);

    }
  }
}
