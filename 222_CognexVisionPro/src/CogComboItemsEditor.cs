/*
 * Opens CogComboItemsDialog as a modal property-grid editor for a CogComboBox, through the Windows
 * Forms editor service. The dialog edits the combo's lists in place, so EditValue returns the same
 * object it received.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The editor for editing items of a combo box control
    /// </summary>
    public class CogComboItemsEditor : UITypeEditor
    {
        public CogComboItemsEditor()
            : base()
        {
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The modal style is offered only when there is an instance to edit.
            if (context != null && context.Instance != null)
                return UITypeEditorEditStyle.Modal;
            else
                return base.GetEditStyle(context);
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            IWindowsFormsEditorService srv = null;
            if (context != null && context.Instance != null
                && provider != null)
            {
                srv = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (srv != null)
                {
                    // The instance is cast to CogComboBox, so any other type throws
                    // InvalidCastException.
                    CogComboBox source = (CogComboBox)context.Instance;
                    using (CogComboItemsDialog dlg = new CogComboItemsDialog(source))
                    {
                        DialogResult dlgResult = srv.ShowDialog(dlg);
                        if (dlgResult == DialogResult.OK)
                        {
                            // The dialog has already changed the combo in place. This call tells
                            // the designer to serialize the component again.
                            context.OnComponentChanged();  // Cause the serializer to be called

                            return value;
                        }
                    }
                }
            }

            return value;
        }
    }
}
