/*
 * Builds the controls that show a cell's text value as a read-only tag on a web page: an optional
 * caption label, then a value label to its right. The value label gets the current value as its
 * initial text and a Text binding to the handle's value expression. The cell's comment becomes its
 * tooltip. Each created element is passed to LoadControl once all of them are built.
 */
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// Represents a string tag provided by a cell.
    /// </summary>
    public class InSightStringTag : Internal.InSightTag, Cognex.Designer.Core.Internal.IZoneProvider
    {
        /// <inheritdoc cref="InSightTag.GetDataType"/>
        protected override Type GetDataType()
        {
            return typeof(string);
        }

        /// <inheritdoc cref="InSightTag.GetIsReadOnly"/>
        protected override bool GetIsReadOnly()
        {
            return true;
        }

        /// <inheritdoc cref="InSightTag.Create(Cognex.Designer.WebHMI.Controls.WebPage,System.Windows.Point,bool)"/>
        public override WebElement[] Create(
            WebPage page,
            Point position,
            bool addCaption)
        {
            List<WebElement> controls = new List<WebElement>();

            if (addCaption)
            {
                CjsLabelProxy captionLabel = CreateLabel(page, position);

                if (captionLabel != null)
                {
                    controls.Add(captionLabel);
                    // Point is a struct, so moving X affects only the local copy that is used to
                    // place the value label after the caption.
                    position.X += captionLabel.Width;
                }
            }

            var label = this.Create<CjsLabelProxy>(page, position);

            if (label != null)
            {
                GetUniqueControlName(page, label, this.Handle.ShortName);

                var data = new ExpressionData
                {
                    Expression = string.Format(
                        "%Handle.<{0}>.Value%",
                        Handle.Name)
                };

                // The binding expression carries no format suffix, so the initial text uses plain
                // ToString to match it.
                label.Text = GetValue().ToString();
                label.AddBinding("Text", data);

                var cell = GetCell();
                var comment = cell != null ? cell.GetComment() : null;
                if (comment != null)
                {
                    label.ToolTip = comment.Text;
                }

                // FormatControl is applied only when no caption was requested.
                if (!addCaption)
                {
                    FormatControl(label);
                }

                controls.Add(label);
            }

            foreach (WebElement element in controls)
            {
                LoadControl(page, element);
            }

            return controls.ToArray();
        }
    }
}
