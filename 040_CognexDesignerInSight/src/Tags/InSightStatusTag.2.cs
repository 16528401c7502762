/*
 * Builds read-only status indicators for a cell whose value is typed as an int. After an optional
 * caption label, the runtime cell type decides the control. A status light becomes a single status
 * control with fixed colors for negative, zero and positive values. A multi-status cell becomes a
 * bit-field control whose start bit, bit count, colors and order are copied from the cell. Both
 * controls bind the same formatted expression on the handle name to the same property. Any other
 * cell type, or a null cell, yields only the label, or an empty array when no caption is
 * requested. Every created element is loaded in list order.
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
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;
using Cognex.InSight.Locate;

namespace Cognex.Designer.InSight.Tags
{
    public class InSightStatusTag : InSightTag, IZoneProvider
    {
        public InSightStatusTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName)
            : base(register, creator, spreadsheetContainer, cellName, 0)
        {
        }

        protected override Type GetDataType()
        {
            return typeof(int);
        }

        protected override bool GetIsReadOnly()
        {
            return true;
        }

        public override WebElement[] Create(WebPage page, Point position, bool addCaption)
        {
            List<WebElement> list = new List<WebElement>();
            CjsLabelProxy cjsLabelProxy = null;
            if (addCaption)
            {
                cjsLabelProxy = CreateLabel(page, position);
                if (cjsLabelProxy != null)
                {
                    list.Add(cjsLabelProxy);
                    position.X += cjsLabelProxy.Width;
                }
            }
            // The cell is fetched once, and its type is checked in order: the status light test
            // runs before the multi-status test.
            SolmetorCell solmetorCell = GetCell();
            if (solmetorCell is SolmetorCellStatusLight)
            {
                CjsStatusProxy cjsStatusProxy = Create<CjsStatusProxy>(page, position);
                if (cjsStatusProxy != null)
                {
                    GetUniqueControlName(page, cjsStatusProxy, base.Handle.ShortName);
                    ExpressionData expression = new ExpressionData
                    {
                        Expression = string.Format(Res.GetString(5192), base.Handle.Name)
                    };
                    cjsStatusProxy.AddBinding(Res.GetString(5222), expression);
                    // The comment is read from the same cell instance that picked this branch, so
                    // the tooltip matches the bound cell.
                    SolmetorCellComment comment = solmetorCell.GetComment();
                    if (comment != null)
                    {
                        cjsStatusProxy.ToolTip = comment.Text;
                    }
                    // Arguments go in alpha, red, green, blue order, as the multi-status branch
                    // shows, so negative values show opaque red, zero shows opaque yellow and
                    // positive shows opaque green.
                    cjsStatusProxy.NegativeColor = new CjsColor(byte.MaxValue, byte.MaxValue, 0, 0);
                    cjsStatusProxy.ZeroColor = new CjsColor(byte.MaxValue, byte.MaxValue, byte.MaxValue, 0);
                    cjsStatusProxy.PositiveColor = new CjsColor(byte.MaxValue, 0, byte.MaxValue, 0);
                    list.Add(cjsStatusProxy);
                }
            }
            else if (solmetorCell is SolmetorCellMultiStatus solmetorCellMultiStatus)
            {
                CjsMultiStatusProxy cjsMultiStatusProxy = Create<CjsMultiStatusProxy>(page, position);
                if (cjsMultiStatusProxy != null)
                {
                    GetUniqueControlName(page, cjsMultiStatusProxy, base.Handle.ShortName);
                    ExpressionData expression2 = new ExpressionData
                    {
                        Expression = string.Format(Res.GetString(5192), base.Handle.Name)
                    };
                    cjsMultiStatusProxy.AddBinding(Res.GetString(5222), expression2);
                    SolmetorCellComment comment2 = solmetorCell.GetComment();
                    if (comment2 != null)
                    {
                        cjsMultiStatusProxy.ToolTip = comment2.Text;
                    }
                    // Start bit and bit count are taken unchanged from the cell, so the control
                    // shows the same bit range the cell defines.
                    cjsMultiStatusProxy.StartBit = solmetorCellMultiStatus.StartBit;
                    cjsMultiStatusProxy.Count = solmetorCellMultiStatus.NumBits;
                    // Each cell color is copied channel by channel into a new CjsColor, with
                    // Color0 used for off bits and Color1 for on bits.
                    cjsMultiStatusProxy.OffColor = new CjsColor(solmetorCellMultiStatus.Color0.A, solmetorCellMultiStatus.Color0.R, solmetorCellMultiStatus.Color0.G, solmetorCellMultiStatus.Color0.B);
                    cjsMultiStatusProxy.OnColor = new CjsColor(solmetorCellMultiStatus.Color1.A, solmetorCellMultiStatus.Color1.R, solmetorCellMultiStatus.Color1.G, solmetorCellMultiStatus.Color1.B);
                    cjsMultiStatusProxy.ReverseOrder = solmetorCellMultiStatus.ReverseOrder;
                    list.Add(cjsMultiStatusProxy);
                }
            }
            // When neither branch creates a control, only the caption label, if any, is loaded and
            // returned.
            foreach (WebElement current in list)
            {
                LoadControl(page, current);
            }
            return list.ToArray();
        }
    }
}
