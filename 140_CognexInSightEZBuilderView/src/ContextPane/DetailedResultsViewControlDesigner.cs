/*
 * Customizes how the control appears in the Windows Forms designer. After the base designer fills
 * the property and event tables, it deletes a fixed set of appearance entries so they no longer
 * show in the property grid or events list. Dispose, Initialize and OnPaintAdornments only forward
 * to the base class.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal class DetailedResultsViewControlDesigner : ControlDesigner
    {
        public DetailedResultsViewControlDesigner()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }


        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            base.OnPaintAdornments(pe);
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            // The base call must run first, since it fills the dictionary that the removals below
            // act on. Removing a name that is not present does nothing.
            base.PreFilterProperties(properties);
            
            properties.Remove("BackgroundImage");
            properties.Remove("RightToLeft");
            properties.Remove("FlatAppearance");
            properties.Remove("Options");
            properties.Remove("FlatStyle");
            properties.Remove("UseVisualStyleBackColor");
            properties.Remove("BorderStyle");
            properties.Remove("BackColor");
        }

        protected override void PreFilterEvents(IDictionary events)
        {
            base.PreFilterEvents(events);
            
            // Events are filtered the same way, after the base has added them.
            events.Remove("ForeColorChanged");
            events.Remove("BackColorChanged");
            events.Remove("BorderStyleChanged");
        }
    }
}
