/*
 * Builds the web page controls for a writable floating-point InSight tag. It can add a caption
 * label first, then a numeric entry bound to the tag through an expression on its handle name. The
 * entry's limits come from the spreadsheet cell: decimal places from the cell's format, and min
 * and max only when the cell is an edit-float cell. Every element created is loaded onto the page
 * before the array is returned.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.InSight;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Remoting.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.InSight.Tags
{
	public class InSightEditDoubleTag : InSightTag, IZoneProvider
	{
		public InSightEditDoubleTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName) : base(register, creator, spreadsheetContainer, cellName, 0.0)
		{
		}

		protected override Type GetDataType()
		{
			return typeof(double);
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
				CjsLabelProxy item = CreateLabel(page, position);
				if (item != null)
				{
					list.Add(item);
					// Point is a struct, so this shift affects only the local copy. It places the
					// entry just right of the caption without moving the caller's position.
					position.X += item.Width;
				}
			}
			CjsNumericEntryProxy cjsNumericEntryProxy = Create<CjsNumericEntryProxy>(page, position);
			if (cjsNumericEntryProxy != null)
			{
				GetUniqueControlName(page, cjsNumericEntryProxy, base.Handle.ShortName);
				ExpressionData binding = new ExpressionData
				{
					Expression = string.Format("{{pos @{0}}}", base.Handle.Name)
				};
				SolmetorCell cell = GetCell();
				// Falls back to 3 decimals when there is no cell or the cell result has no format.
				// For example, a format with 2 decimal places gives MaxDecimals = 2.
				int maxDecimals = ((cell == null) ? null : ((SolmetorCogCellResult)cell.CellResult).GetCellFormat()?.DecimalPlaces) ?? 3;
				cjsNumericEntryProxy.MaxDecimals = maxDecimals;
				cjsNumericEntryProxy.AddBinding("SelectedValue", binding);
				// For any other cell type, Min and Max are left as the proxy's own defaults.
				SolmetorCellEditFloat solmetorCellEditFloat = GetCell() as SolmetorCellEditFloat;
				if (solmetorCellEditFloat != null)
				{
					cjsNumericEntryProxy.Min = solmetorCellEditFloat.MinValue;
					cjsNumericEntryProxy.Max = solmetorCellEditFloat.MaxValue;
				}
				SolmetorCellComment comment = GetCell()?.GetComment();
				if (comment != null)
				{
					cjsNumericEntryProxy.ToolTip = comment.Text;
				}
				// Formatting is applied only when the entry stands alone without a caption.
				if (!addCaption)
				{
					FormatControl(cjsNumericEntryProxy);
				}
				list.Add(cjsNumericEntryProxy);
			}
			// Loading comes after all properties and bindings are set, and it includes the caption
			// label.
			foreach (WebElement item2 in list)
			{
				LoadControl(page, item2);
			}
			return list.ToArray();
		}
	}
}
