using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MivaNix;
using InvalidOperationException = System.InvalidOperationException;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// The region edit of a tool: a RegionEdit over the tool's region property named by Path (by default "Region");
    /// a region made in the editor is written back to that property. No part held it: written from its callers (the
    /// line-max edit), on the model of the older tool region edit.
    /// </summary>
    [ToolboxItem(true)]
    public class ToolRegionEdit : EditControlBase
    {
        private readonly RegionEdit mRegionEdit;
        private string mPath = "Region";

        public ToolRegionEdit() : this(false, false)
        {
        }

        public ToolRegionEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            mRegionEdit = new RegionEdit { Name = "mRegionEdit", Dock = DockStyle.Fill };
            mRegionEdit.SubjectChanged += mRegionEdit_SubjectChanged;
            Controls.Add(mRegionEdit);
            RegisterComponent(mRegionEdit);
            RegisterSubcontrolPath(mRegionEdit, mPath);
            SubjectInUse = subjectInUse;
        }

        /// <summary>The region shapes that can be edited.</summary>
        public RegionEditAllowedShapeConstants AllowedShapes
        {
            get { return mRegionEdit.AllowedShapes; }
            set { mRegionEdit.AllowedShapes = value; }
        }

        /// <summary>The dotted path of the subject's region property; at run time it can change only before a subject is set.</summary>
        public string Path
        {
            get { return mPath; }
            set
            {
                if (Subject != null && !DesignMode)
                    throw new InvalidOperationException(Properties.Resources.RkToolRegionEditPathErr);
                if (mPath == value)
                    return;
                mPath = value;
                UnregisterSubcontrolPath(mRegionEdit);
                RegisterSubcontrolPath(mRegionEdit, mPath);
            }
        }

        /// <summary>The image shown in the region editor.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IImage Image
        {
            get { return mRegionEdit.Image; }
            set { mRegionEdit.Image = value; }
        }

        /// <summary>The tool whose region is edited.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITool Subject
        {
            get { return GetSubject() as ITool; }
            set { SetSubject(value); }
        }

        /// <summary>Writes the editor's new region into the tool at Path (nothing without a tool or where a step is missing).</summary>
        private void mRegionEdit_SubjectChanged(object sender, System.EventArgs e)
        {
            object target = Subject;
            if (target == null)
                return;
            string[] names = mPath.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < names.Length && target != null; i++)
            {
                PropertyInfo property = target.GetType().GetProperty(names[i]);
                if (property == null)
                    return;
                if (i < names.Length - 1)
                    target = property.GetValue(target, null);
                else
                    property.SetValue(target, mRegionEdit.Subject, null);
            }
        }
    }
}
