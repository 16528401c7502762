/*
 * Builds read-only display controls for an int status cell: an optional caption label followed by
 * one status control whose kind depends on the cell's type. Create places the label and shifts the
 * position past it, then picks a single-light or multi-bit control. It names that control, binds
 * its Value to the cell, copies the cell comment as the tooltip and sets its colors. Finally it
 * loads every created control onto the page.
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

    public class InSightStatusTag : InSightTag, IZoneProvider
    {
        public InSightStatusTag(IRegister register, IWebElementCreator creator,
            ISpreadsheetContainer spreadsheetContainer, string cellName)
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

        /// <summary>
        /// Returns at most two elements, with the label first. When the cell is neither a status
        /// light nor a multi status cell, no status control is created and only the label, if any,
        /// is returned.
        /// </summary>
        public override WebElement[] Create(WebPage page, Point position, bool addCaption)
        {
            var wcs = new List<WebElement>();

            if (addCaption)
            {
                var label = this.CreateLabel(page, position);

                if (label != null)
                {
                    wcs.Add(label);

                    // The status control is placed to the right of its caption.
                    position.X = position.X + label.Width;
                }
            }

            var cell = this.GetCell();

            // A status light cell gets a CjsStatus control, a multi status cell gets a CjsMultiStatus control.
            if (cell is SolmetorCellStatusLight)
            {
                var status = this.Create<CjsStatusProxy>(page, position);

                if (status != null)
                {
                    this.GetUniqueControlName(page, status, this.Handle.ShortName);

                    var statusBinding = new Core.Expressions.ExpressionData();
                    statusBinding.Expression = string.Format(SolmetorControlDrawerSettings.BindingFormatString, this.Handle.Name);
                    
                    // Add the Value binding
                    ((WebElement)status).AddBinding("Value", statusBinding);

                    var tip = cell.GetComment();

                    if (tip != null)
                    {
                        status.ToolTip = tip.Text;
                    }

                    // Colors are given in A, R, G, B order, as the multi status colors below show.
                    // NegativeColor is opaque red, ZeroColor is opaque yellow and PositiveColor is
                    // opaque green.
                    status.NegativeColor = new CjsColor(255, 255, 0, 0);
                    status.ZeroColor = new CjsColor(255, 255, 255, 0);
                    status.PositiveColor = new CjsColor(255, 0, 255, 0);

                    wcs.Add(status);
                }
            }
            else if (cell is SolmetorCellMultiStatus)
            {
                var multiStatus = this.Create<CjsMultiStatusProxy>(page, position);

                if (multiStatus != null)
                {
                    this.GetUniqueControlName(page, multiStatus, base.Handle.ShortName);

                    var multiStatusBinding = new ExpressionData();
                    multiStatusBinding.Expression = string.Format(SolmetorControlDrawerSettings.BindingFormatString, this.Handle.Name);
                    multiStatus.AddBinding("Value", multiStatusBinding);

                    var tipTxt = cell.GetComment();
                    if (tipTxt != null)
                    {
                        multiStatus.ToolTip = tipTxt.Text;
                    }

                    // The cast cannot yield null here because the enclosing branch has already
                    // checked the cell's type.
                    var multiStatusCell = cell as SolmetorCellMultiStatus;
                    // The bit range and both colors come straight from the cell. The control
                    // covers NumBits bits starting at StartBit, drawn in Color1 when on and in
                    // Color0 when off.
                    multiStatus.StartBit = multiStatusCell.StartBit;
                    multiStatus.Count = multiStatusCell.NumBits;
                    multiStatus.OffColor = new CjsColor(multiStatusCell.Color0.A, multiStatusCell.Color0.R, multiStatusCell.Color0.G, multiStatusCell.Color0.B);
                    multiStatus.OnColor = new CjsColor(multiStatusCell.Color1.A, multiStatusCell.Color1.R, multiStatusCell.Color1.G, multiStatusCell.Color1.B);
                    multiStatus.ReverseOrder = multiStatusCell.ReverseOrder;

                    wcs.Add(multiStatus);
                }
            }

            foreach (WebElement wc in wcs)
            {
                this.LoadControl(page, wc);
            }

            return wcs.ToArray();
        }
    }
}
