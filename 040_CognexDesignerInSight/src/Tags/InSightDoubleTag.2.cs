/*
 * Builds the controls that show a cell's decimal value as a read-only tag on a web page: an
 * optional caption label, then a value label to its right. The value label gets an initial text
 * and a Text binding expression. Both use one decimal-place count, read from the cell's format or
 * set to three when it is missing. The cell's comment becomes the tooltip, and each created
 * element goes to LoadControl only after all of them are built.
 */
using Cognex.Designer.WebHMI;
using System;
using System.Windows;
using System.Collections.Generic;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// Represents a decimal number tag provided by a cell.
    /// </summary>
    public class InSightDoubleTag : Internal.InSightTag, Cognex.Designer.Core.Internal.IZoneProvider
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="register">The register of application components.</param>
        /// <param name="creator">The web element creator.</param>
        /// <param name="spreadsheetContainer">The container of the data</param>
        /// <param name="cellName">Name of the cell providing the tag.</param>
        public InSightDoubleTag(
            Cognex.Designer.Core.Internal.IRegister register,
            IWebElementCreator creator,
            ISpreadsheetContainer spreadsheetContainer,
            string cellName)
            : base(register, creator, spreadsheetContainer, cellName, 0.0)
        {
        }

        /// <inheritdoc cref="InSightTag.GetDataType"/>
        protected override Type GetDataType()
        {
            return typeof(double);
        }

        /// <inheritdoc cref="InSightTag.GetIsReadOnly"/>
        protected override bool GetIsReadOnly()
        {
            return true;
        }

        /// <inheritdoc cref="InSightTag.Create(Cognex.Designer.WebHMI.Controls.WebPage,System.Windows.Point,bool)"/>
        public override WebElement[] Create(WebPage page, Point position, bool addCaption)
        {
            List<WebElement> controls = new List<WebElement>();

            if (addCaption)
            {
                var captionLabel = CreateLabel(page, position);

                if (captionLabel != null)
                {
                    controls.Add(captionLabel);
                    // Point is a struct, so this shift moves only the local copy, which places the
                    // value label directly right of the caption.
                    position.X += captionLabel.Width;
                }
            }
            var label = this.Create<CjsLabelProxy>(page, position);

            if (label != null)
            {
                int decimalPlaces;
                var cell = GetCell();

                if (cell != null)
                {
                    int? resultDecimalPlaces = cell.CellResult.GetCellFormat()?.DecimalPlaces;

                    // The count falls back to three when the cell's format is missing or its
                    // DecimalPlaces is missing.
                    decimalPlaces = resultDecimalPlaces ?? 3;
                }
                else
                {
                    decimalPlaces = 3;
                }

                GetUniqueControlName(page, label, this.Handle.ShortName);

                var data = new ExpressionData
                {
                    Expression = string.Format(
                        "%Handle.<{0}>.Value:F{1}%",
                        Handle.Name,
                        decimalPlaces)
                };

                // The inner format escapes its braces, so with 2 places it yields "{0:F2}" and a
                // value of 1.2345 shows as "1.23", matching the F2 suffix in the binding
                // expression.
                label.Text = string.Format(string.Format("{{0:F{0}}}", decimalPlaces), GetValue());
                label.AddBinding("Text", data);

                var commentCell = GetCell();
                var comment = commentCell != null ? commentCell.GetComment() : null;
                if (comment != null)
                {
                    label.ToolTip = comment.Text;
                }

                // FormatControl is applied only to a value label that stands alone, and is skipped
                // when a caption was requested.
                if (!addCaption)
                {
                    FormatControl(label);
                }

                controls.Add(label);
            }

            // If the value label could not be created, the result holds only the caption or is
            // empty.
            foreach (WebElement element in controls)
            {
                LoadControl(page, element);
            }

            return controls.ToArray();
        }
    }
}
