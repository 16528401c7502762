/*
 * Builds the web controls for a writable string spreadsheet cell: an optional caption label
 * followed by a text box bound to the cell's value. Create places the label and moves the position
 * past its width. It then sets the text box's name, initial text, binding, length limit and
 * tooltip, and finally loads every created control onto the page.
 */
namespace Cognex.Designer.InSight.Tags
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Cognex.Designer.Core.Expressions;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.WebHMI;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display;

    public class InSightEditStringTag : InSightTag, IZoneProvider
    {
        /// <summary>
        /// The final base argument is an empty string, which matches the string data type reported
        /// below.
        /// </summary>
        public InSightEditStringTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName) : base(register, creator, spreadsheetContainer, cellName, string.Empty)
        {
        }

        protected override Type GetDataType()
        {
            return typeof(string);
        }

        protected override bool GetIsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// Returns the label before the text box. A null from either creation just leaves that
        /// element out of the array.
        /// </summary>
        public override WebElement[] Create(WebPage page, Point position, bool addCaption)
        {
            var wcs = new List<WebElement>();

            CjsLabelProxy label = null;
            if (addCaption)
            {
                    label = this.CreateLabel(page, position);
            }

            if (label != null)
            {
                wcs.Add(label);

                // The text box is placed to the right of its caption.
                position.X = position.X + label.Width;
            }

            var tb = this.Create<CjsTextBoxProxy>(page, position);

            if (tb != null)
            {
                this.GetUniqueControlName(page, tb, this.Handle.ShortName);
                
                // Edit strings hold text, so the binding expression is built by concatenation.
                var expressionData = new ExpressionData();
                expressionData.Expression = string.Concat(SolmetorControlDrawerSettings.BindingFormatString, this.Handle.Name);

                // The initial text is the tag's current value passed through the same binding
                // format string.
                tb.Text = string.Format(SolmetorControlDrawerSettings.BindingFormatString, this.GetValue());

                tb.AddBinding("Value", expressionData);

                // The cell is fetched once and reused for the length limit and the tooltip. A null
                // cell leaves both unset.
                var cell = this.GetCell();

                if (cell is SolmetorCellEditString)
                {
                    // Update max chars based on cell type.
                    tb.MaxLength = ((SolmetorCellEditString)cell).MaxChars;
                }

                var comment = cell?.GetComment();

                if (comment != null)
                {
                    tb.ToolTip = comment.Text;
                }

                if (!addCaption)
                {
                    // Only a text box without a caption gets the tag's own formatting.
                    this.FormatControl(tb);
                }

                wcs.Add(tb);
            }

            foreach (var wc in wcs)
            {
                this.LoadControl(page, wc);
            }

            return wcs.ToArray();
        }
    }
}
