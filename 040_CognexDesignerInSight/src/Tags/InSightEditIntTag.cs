/*
 * Builds web page controls for a writable integer InSight tag, choosing the control from the
 * spreadsheet cell's type. An edit-int cell yields a numeric entry limited to whole numbers and to
 * the cell's min and max. A list-box cell yields a selection box whose rows are the cell's items.
 * Both controls are bound to the tag through an expression on its handle name. An optional caption
 * label comes first, and all created elements are loaded onto the page.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.Tags;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.InSight.Tags
{
	public class InSightEditIntTag : InSightTag, IZoneProvider
	{
		public InSightEditIntTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName) : base(register, creator, spreadsheetContainer, cellName, 0)
		{
		}

		protected override Type GetDataType()
		{
			return typeof(int);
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
				CjsLabelProxy label = CreateLabel(page, position);
				if (label != null)
				{
					list.Add(label);
					position.X += label.Width;
				}
			}
			// If the cell is neither an edit-int cell nor a list box, no value control is made.
			// Only the caption, if any, is returned.
			SolmetorCell cell = GetCell();
			if (cell is SolmetorCellEditInt)
			{
				CjsNumericEntryProxy cjsNumericEntryProxy = Create<CjsNumericEntryProxy>(page, position);
				if (cjsNumericEntryProxy != null)
				{
					GetUniqueControlName(page, cjsNumericEntryProxy, base.Handle.ShortName);
					ExpressionData binding2 = new ExpressionData
					{
						Expression = string.Format("{{pos @{0}}}", base.Handle.Name)
					};
					// Zero decimals keeps the entry to whole numbers, matching the int data type.
					cjsNumericEntryProxy.MaxDecimals = 0;
					cjsNumericEntryProxy.AddBinding("SelectedValue", binding2);
					SolmetorCellComment comment2 = cell.GetComment();
					if (comment2 != null)
					{
						cjsNumericEntryProxy.ToolTip = comment2.Text;
					}
					SolmetorCellEditInt solmetorCellEditInt = cell as SolmetorCellEditInt;
					cjsNumericEntryProxy.Min = solmetorCellEditInt.MinValue;
					cjsNumericEntryProxy.Max = solmetorCellEditInt.MaxValue;
					if (!addCaption)
					{
						FormatControl(cjsNumericEntryProxy);
					}
					list.Add(cjsNumericEntryProxy);
				}
			}
			else if (cell is SolmetorCellListBox)
			{
				CjsSelectionBoxProxy cjsSelectionBoxProxy = Create<CjsSelectionBoxProxy>(page, position);
				if (cjsSelectionBoxProxy != null)
				{
					GetUniqueControlName(page, cjsSelectionBoxProxy, base.Handle.ShortName);
					ExpressionData binding = new ExpressionData
					{
						Expression = string.Format("{{pos @{0}}}", base.Handle.Name)
					};
					SolmetorCellComment comment = cell.GetComment();
					if (comment != null)
					{
						cjsSelectionBoxProxy.ToolTip = comment.Text;
					}
					SolmetorCellListBox solmetorCellListBox = cell as SolmetorCellListBox;
					// Each row pairs the item text with its index as a string, so the selected
					// "Data" value is the integer index. For example, items "Low" and "High" give
					// the rows ["Low","0"] and ["High","1"].
					string[] content = new string[2] { "Items", "Data" };
					List<string[]> list2 = new List<string[]>();
					// Only the first NumSelections entries of Items are read.
					for (int i = 0; i < solmetorCellListBox.NumSelections; i++)
					{
						list2.Add(new string[2]
						{
							solmetorCellListBox.Items[i],
							i.ToString()
						});
					}
					cjsSelectionBoxProxy.Content = new TableData(content, list2.ToArray());
					int num = solmetorCellListBox.Value;
					// A value outside the built rows means nothing is selected. For example, a
					// value of 5 with 2 rows becomes -1, and SelectedValue becomes "".
					if (num < 0 || num >= list2.Count)
					{
						num = -1;
					}
					cjsSelectionBoxProxy.SelectedIndex = num;
					cjsSelectionBoxProxy.SelectedValue = ((num == -1) ? "" : list2[num][1]);
					// The initial selection is set before the binding is attached.
					cjsSelectionBoxProxy.AddBinding("SelectedValue", binding);
					if (!addCaption)
					{
						FormatControl(cjsSelectionBoxProxy);
					}
					list.Add(cjsSelectionBoxProxy);
				}
			}
			foreach (WebElement item in list)
			{
				LoadControl(page, item);
			}
			return list.ToArray();
		}
	}
}
