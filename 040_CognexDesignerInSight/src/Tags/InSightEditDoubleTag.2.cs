using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;
using Insight = Cognex.InSight.Remoting.Insight;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// This datasource creates edit tags for editable double cells.
    /// </summary>
    public class InSightEditDoubleTag : InSightTag, IZoneProvider
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="register">IRegister implementation.</param>
        /// <param name="creator">IWebElementCreator implementation.</param>
        /// <param name="spreadsheetContainer">ISpreadsheetContainer implementation.</param>
        /// <param name="cellName">Cell name associated to the tag.</param>
        public InSightEditDoubleTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName)
            : base(register, creator, spreadsheetContainer, cellName, 0.0)
        {
        }
        
        /// <summary>
        /// Get the double type.
        /// </summary>
        /// <returns>Data type.</returns>
        protected override Type GetDataType()
        {
            return typeof(double);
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
        /// Creates a label and a NumericEntry to show float value.
        /// </summary>
        /// <param name="page">WebPage used to create elements.</param>
        /// <param name="position">Element position.</param>
        /// <param name="addCaption">Add caption if true.</param>
        /// <returns>Array of WebElements.</returns>
        public override WebElement[] Create(WebPage page, Point position, bool addCaption)
        {
            List<WebElement> content = new List<WebElement>();

            CjsLabelProxy label = null;
            CjsNumericEntryProxy editBox = null;

            if (addCaption)
                label = CreateLabel(page, position);

            if (label != null)
            {
                content.Add(label);
                // Shift the entry box right by the label width so the caption sits in front of it.
                position.X += label.Width;
            }

            editBox = Create<CjsNumericEntryProxy>(page, position);
            if (editBox != null)
            {
                GetUniqueControlName(page, editBox, Handle.ShortName);
                ExpressionData data = new ExpressionData() { Expression = string.Format(Resources.InSightEditTag, Handle.Name) };
                // Decimal places follow the cell's display format; with no cell or no format the
                // entry falls back to 3 places.
                editBox.MaxDecimals = GetCell()?.CellResult.GetCellFormat()?.DecimalPlaces ?? 3;
                editBox.AddBinding(Resources.InSightEditTagValue, data);
                
                // Limits are copied only from SolmetorCellEditFloat cells; other cell types leave the
                // entry's default limits.
                SolmetorCellEditFloat cell = GetCell() as SolmetorCellEditFloat;
                if (cell != null)
                {
                    editBox.Min = cell.MinValue;
                    editBox.Max = cell.MaxValue;
                }

                // A tooltip is set only when the cell has a comment.
                var comment = GetCell()?.GetComment();
                if (comment != null)
                {
                    editBox.ToolTip = comment.Text;
                }
                
                // Default control formatting is applied only when no caption is created.
                if (!addCaption)
                    FormatControl(editBox);
                content.Add(editBox);
            }

            // The caption, when present, is loaded before the entry box because of list order.
            foreach (WebElement element in content)
                LoadControl(page, element);

            return content.ToArray();
        }
    }
}
