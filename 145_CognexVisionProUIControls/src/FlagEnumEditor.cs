using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Property-grid editor of a [Flags] enumeration (no part held it; written from its caller,
    /// RegionEditAllowedShapeConstants): drops down a list with a check box for each flag and gives
    /// back the flags that are checked.
    /// </summary>
    public class FlagEnumEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider == null ? null
                : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (service == null || value == null || !value.GetType().IsEnum)
                return value;
            Type type = value.GetType();
            long current = Convert.ToInt64(value);
            CheckedListBox list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
            foreach (object flag in Enum.GetValues(type))
            {
                long bits = Convert.ToInt64(flag);
                list.Items.Add(flag, bits != 0 && (current & bits) == bits);
            }
            list.Height = Math.Min(list.ItemHeight * (list.Items.Count + 1), 300);
            service.DropDownControl(list);
            long result = 0;
            foreach (object flag in list.CheckedItems)
                result |= Convert.ToInt64(flag);
            return Enum.ToObject(type, result);
        }
    }
}
