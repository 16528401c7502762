/*
 * Builds the designer web controls for an editable string cell. It can add a caption label, then
 * always tries to add a text box bound to the cell through an expression and filled with the
 * current value. The box is limited to the cell's maximum character count and shows the cell
 * comment as its tooltip. The tag reports a string data type and is writable. Every created
 * element is loaded onto the page in list order, label first, before the array is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Zones;
using Cognex.Designer.InSight.Tags;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Common;

namespace Cognex.Designer.InSight.Tags
{
    public class InSightEditStringTag : InSightTag, IZoneProvider
    {
        protected override Type GetDataType()
        {
            return typeof(string);
        }

        protected override bool GetIsReadOnly()
        {
            return false;
        }

        public override WebElement[] Create(WebPage page, Point position, bool addCaption)
        {
            List<WebElement> list = new List<WebElement>();
            if (addCaption)
            {
                CjsLabelProxy cjsLabelProxy = CreateLabel(page, position);
                if (cjsLabelProxy != null)
                {
                    list.Add(cjsLabelProxy);
                    // Moving X by the label width puts the text box to the right of the caption
                    // rather than on top of it.
                    position.X += cjsLabelProxy.Width;
                }
            }
            CjsTextBoxProxy cjsTextBoxProxy = Create<CjsTextBoxProxy>(page, position);
            if (cjsTextBoxProxy != null)
            {
                // The control gets its unique name, based on the handle's short name, before any
                // binding is added.
                GetUniqueControlName(page, cjsTextBoxProxy, base.Handle.ShortName);
                ExpressionData expression = new ExpressionData
                {
                    Expression = Res.GetString(5236) + base.Handle.Name
                };
                // The initial text is the current value run through a resource format string, so
                // the box shows a value before the binding takes effect.
                cjsTextBoxProxy.Text = string.Format(Res.GetString(594), GetValue());
                cjsTextBoxProxy.AddBinding(Res.GetString(5242), expression);
                SolmetorCell solmetorCell = GetCell();
                SolmetorCellEditString solmetorCellEditString = solmetorCell as SolmetorCellEditString;
                // Only an edit-string cell has a maximum character count; other cell types leave
                // MaxLength as Create set it.
                if (solmetorCellEditString != null)
                {
                    cjsTextBoxProxy.MaxLength = solmetorCellEditString.MaxChars;
                }
                SolmetorCellComment solmetorCellComment = null;
                if (solmetorCell != null)
                {
                    solmetorCellComment = solmetorCell.GetComment();
                }
                if (solmetorCellComment != null)
                {
                    cjsTextBoxProxy.ToolTip = solmetorCellComment.Text;
                }
                // Extra formatting is applied only when no caption label was requested.
                if (!addCaption)
                {
                    FormatControl(cjsTextBoxProxy);
                }
                list.Add(cjsTextBoxProxy);
            }
            // Loading runs after all setup; if the text box could not be created, the label is
            // still loaded and returned on its own.
            foreach (WebElement item in list)
            {
                LoadControl(page, item);
            }
            return list.ToArray();
        }
    }
}
