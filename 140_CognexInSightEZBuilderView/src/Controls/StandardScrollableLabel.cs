/*
 * Adapts a ScrollableLabel to the EasyBuilderScrollableLabel contract by forwarding each property,
 * the Click event and parenting to the one wrapped label, which RootControl exposes. The wrapper
 * keeps no state of its own beyond that label, and Dispose releases it.
 */
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{

   public class StandardScrollableLabel : EasyBuilderScrollableLabel
   {
      private readonly ScrollableLabel label;

      public StandardScrollableLabel()
      {
         label = new ScrollableLabel();
      }

      public override void Dispose()
      {
         label.Dispose();
      }

      public override Point Location
      {
         get { return label.Location; }
         set { label.Location = value; }
      }

      public override bool SunkenBorder
      {
         // True only for Fixed3D; setting false chooses None, so any other border style the label
         // had is replaced either way.
         get { return label.Border == BorderStyle.Fixed3D; }
         set { label.Border = value ? BorderStyle.Fixed3D : BorderStyle.None; }
      }

      public override Size Size
      {
         get { return label.Size; }
         set { label.Size = value; }
      }

      public override object Tag
      {
         get { return label.Tag; }
         set { label.Tag = value; }
      }

      public override void AddToParent(Control parent)
      {
         // Setting Parent places the label in the parent's Controls collection.
         label.Parent = parent;
      }

      public override int GetPreferredWidth()
      {
         // Eight pixels of padding plus the measured text width truncated to an int; text
         // measuring 57.6 pixels gives 8 + 57 = 65.
         int width = 8;
         // The Graphics is created from the label so the text is measured with its font on its
         // surface, and the using block releases it.
         using (Graphics graphics = label.CreateGraphics())
         {
            SizeF textSize = graphics.MeasureString(label.Text, label.Font);
            width += (int) textSize.Width;
         }
         return width;
      }

      public override Control RootControl { get { return label; } }
      public override string Text { get { return label.Text; } set { label.Text = value; } }
      public override int TabIndex { get { return label.TabIndex; } set { label.TabIndex = value; } }
      public override string Name { get { return label.Name; } set { label.Name = value; } }
      public override AnchorStyles Anchor { get { return label.Anchor; } set { label.Anchor = value; } }
      public override Color BackColor { get { return label.BackColor; } set { label.BackColor = value; } }
      public override Color ForeColor { get { return label.ForeColor; } set { label.ForeColor = value; } }
      public override bool Visible { get { return label.Visible; } set { label.Visible = value; } }
      public override event System.EventHandler Click { add { label.Click += value; } remove { label.Click -= value; } }
      public override DockStyle Dock { get { return label.Dock; } set { label.Dock = value; } }
   }

}
