/*
 * Builds the web controls for a writable bool spreadsheet cell: an optional caption label followed
 * by a checkbox whose Checked property is bound to the cell. Create lays out the label first and
 * moves the position past it. It then names, captions, tooltips and binds the checkbox, and
 * finally loads every created control onto the page.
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
    
    public class InSightCheckboxTag : InSightTag, IZoneProvider
    {
        /// <summary>
        /// The final base argument is false, which matches the bool data type reported below.
        /// </summary>
        public InSightCheckboxTag(IRegister register, IWebElementCreator creator,
            ISpreadsheetContainer spreadsheetContainer, string cellName) : base(register, creator, spreadsheetContainer, cellName, false)
        {
        }

        protected override Type GetDataType()
        {
            return typeof(bool);
        }

        protected override bool GetIsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// Returns the label first and the checkbox second. Either one is left out when its
        /// creation yields null, so the array holds zero, one or two elements.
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

                // The checkbox is placed to the right of its caption.
                position.X = position.X + label.Width;
            }

            var cb = this.Create<CjsCheckboxProxy>(page, position);

            if (cb != null)
            {
                this.GetUniqueControlName(page, cb, this.Handle.ShortName);

                // The caption comes from the cell's own text when the cell is a
                // SolmetorCellCheckBox, otherwise from the label, and stays empty if neither
                // exists.
                string caption = string.Empty;

                var cell = this.GetCell() as SolmetorCellCheckBox;
                if (cell != null)
                {
                    caption = cell.Text;
                }
                else if (label != null)
                {
                    caption = label.Text;
                }

                cb.Text = caption;

                var cellComment = (this.GetCell())?.GetComment();

                if (cellComment != null)
                {
                    cb.ToolTip = cellComment.Text;
                }

                var expressionData = new ExpressionData {Expression = string.Format(SolmetorControlDrawerSettings.BindingFormatString, this.Handle.Name)};

                cb.AddBinding("Checked", expressionData);

                if (!addCaption)
                {
                    // Without a caption the checkbox takes the tag's formatting itself. The tick
                    // color is copied only after formatting, so it matches the formatted font
                    // color.
                    this.FormatControl(cb);
                    cb.TickColor = cb.FontColor;
                }

                wcs.Add(cb);
            }

            // Load every control created for this tag.
            foreach (var wc in wcs)
            {
                this.LoadControl(page, wc);
            }

            return wcs.ToArray();
        }
    }
}
