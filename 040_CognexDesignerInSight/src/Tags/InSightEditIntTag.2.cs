using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;
using Cognex.InSight.Cell.Filtering;
using Cognex.InSight.Remoting.Serialization;
using Insight = Cognex.InSight.Remoting.Insight;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// This datasource creates edit tags for editable int cells.
    /// </summary>
    public class InSightEditIntTag : InSightTag, IZoneProvider
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="register">IRegister implementation.</param>
        /// <param name="creator">IWebElementCreator implementation.</param>
        /// <param name="spreadsheetContainer">ISpreadsheetContainer implementation.</param>
        /// <param name="cellName">Cell name associated to the tag.</param>
        public InSightEditIntTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName)
            : base(register, creator, spreadsheetContainer, cellName, 0)
        {
        }
        
        /// <summary>
        /// Get the int type.
        /// </summary>
        /// <returns>Data type.</returns>
        protected override Type GetDataType()
        {
            return typeof(int);
        }

        /// <summary>
        /// Returns if tag is read only.
        /// </summary>
        /// <returns>Returns false for Edit Tags.</returns>
        protected override bool GetIsReadOnly()
        {
            return false;
        }       
        
        /// <summary>
        /// Creates a label and a NumericEntry to show int value.
        /// Creates a SelectionBox if the cell is a ListBox.
        /// </summary>
        /// <param name="page">WebPage used to create elements.</param>
        /// <param name="position">Element position.</param>
        /// <param name="addCaption">Add caption if true.</param>
        /// <returns>Array of WebElements.</returns>
        public override WebElement[] Create(WebPage page, Point position, bool addCaption)
        {
            List<WebElement> result = new List<WebElement>();

            CjsLabelProxy label = null;
            CjsNumericEntryProxy editBox = null;
            CjsSelectionBoxProxy selectionBox = null;

            if (addCaption)
                label = CreateLabel(page, position);

            if (label != null)
            {
                result.Add(label);
                // Shift the control right by the label width so the caption sits in front of it
                // instead of overlapping.
                position.X += label.Width;
            }

            var cell = GetCell();
            // An int tag may sit on a list-box cell; any other cell type yields no control, so the
            // result holds at most the caption.
            if (cell is SolmetorCellEditInt)
            {
                editBox = Create<CjsNumericEntryProxy>(page, position);
            }
            else if (cell is SolmetorCellListBox)
            {
                selectionBox = Create<CjsSelectionBoxProxy>(page, position);
            }

            if (editBox != null)
            {
                GetUniqueControlName(page, editBox, Handle.ShortName);

                ExpressionData data = new ExpressionData() { Expression = string.Format(Resources.InSightEditTag, Handle.Name) };
                editBox.AddBinding(Resources.InSightEditTagValue, data);
                // Integer cells accept no fractional digits.
                editBox.MaxDecimals = 0;
                // Default control formatting is applied only when no caption is created.
                if (!addCaption)
                    FormatControl(editBox);
                result.Add(editBox);

                // Safe cast: this branch is reached only when the cell is a SolmetorCellEditInt.
                SolmetorCellEditInt cell2 = cell as SolmetorCellEditInt;
                editBox.Min = cell2.MinValue;
                editBox.Max = cell2.MaxValue;

                var comment = cell.GetComment();
                if (comment != null)
                {
                    editBox.ToolTip = comment.Text;
                }
            }
            else if (selectionBox != null)
            {
                GetUniqueControlName(page, selectionBox, Handle.ShortName);

                ExpressionData data = new ExpressionData() { Expression = string.Format(Resources.InSightEditTag, Handle.Name) };
                selectionBox.AddBinding(Resources.InSightEditTagValue, data);
                var listBox = cell as SolmetorCellListBox;
                List<string[]> items = new List<string[]>();
                // Only the first NumSelections items become rows; each row pairs the item text
                // with its position as a string, e.g. ["Low", "0"], ["High", "1"].
                for (int i = 0; i < listBox.NumSelections; i++)
                    items.Add(new string[] { (string)listBox.Items[i], i.ToString() });
                selectionBox.Content = new Cognex.Designer.Database.TableData(new string[] { Resources.InSightMenuItemItemName, Resources.InSightMenuItemItemIndex }, items.ToArray());
                if (!addCaption)
                    FormatControl(selectionBox);
                int value = listBox.Value;
                // An out-of-range cell value, including any negative one, maps to -1 so nothing is
                // preselected rather than indexing past the item list.
                int index = (value >= 0 && value < items.Count) ? value : -1;
                selectionBox.SelectedIndex = index;
                // The selected value is the index string stored in the second column of each row,
                // or empty when nothing is selected.
                selectionBox.SelectedValue = index == -1 ? "" : items[index][1];

                var comment = cell.GetComment();
                if (comment != null)
                {
                    selectionBox.ToolTip = comment.Text;
                }
                // The selector is added only after its content and selection are set, unlike the
                // int entry box which is added before its limits.
                result.Add(selectionBox);
            }

            // Every created element, caption included, is loaded in the order it was added.
            foreach (WebElement element in result)
                LoadControl(page, element);

            return result.ToArray();
        }
    }
}
