/*
 * A drop-down menu item that hosts the filter tree element and passes population, checked-value
 * reads, key presses and scrolling straight through to it. It measures to a fixed height of 40. On
 * arrange it gives the tree the client area minus the menu's left column, so the tree lines up
 * with other items' text. Any other child is arranged over the full final size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Cognex.Explorer
{   
    class NetworkGridFilterTreeMenuItem : RadMenuItemBase
    {
        protected override Type ThemeEffectiveType => typeof(RadMenuItem);
        
        NetworkGridFilterTreeElement tree;
        
        public bool IsFilterApplied => tree.IsFilterApplied;
        
        public void Populate(IEnumerable<string> allValues, IEnumerable<string> checkedValues)
        {
            tree.Populate(allValues, checkedValues);
        }

        public string[] GetCheckedValues()
        {
            return tree.GetCheckedValues();
        }

        public void ProcessKey(KeyEventArgs keys)
        {
            tree.ProcessKey(keys);
        }

        public void ScrollTo(int delta)
        {
            tree.ScrollTo(delta);
        }

        protected override void InitializeFields()
        {
            base.InitializeFields();
            
            this.Padding = new Padding(5, 5, 5, 0);
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();

            tree = new NetworkGridFilterTreeElement();
            this.Children.Add(tree);
        }

        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            base.MeasureOverride(availableSize);
            // The base measure still runs for the children, but the item asks for width 0 and
            // height 40 whatever the available size.
            return new SizeF(0, 40);
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            foreach (RadElement child in this.Children)
            {
                // Arrange not visible
                RectangleF rect = new RectangleF(PointF.Empty, finalSize);

                if (child == tree)
                {
                    rect = this.GetClientRectangle(finalSize);
                    RadDropDownMenuLayout layout = this.FindAncestor<RadDropDownMenuLayout>();
                    if (layout != null)
                    {
                        // In right-to-left layout X is left unchanged and only the width is
                        // reduced.
                        rect.X += this.RightToLeft ? 0 : layout.LeftColumnWidth;
                        rect.Width -= layout.LeftColumnWidth;
                    }
                    
                    tree.SetTreeSize(rect.Size.ToSize());
                }

                child.Arrange(rect);
            }

            return finalSize;
        }
    }
}
