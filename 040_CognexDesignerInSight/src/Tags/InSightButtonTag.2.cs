/*
 * Builds the web HMI button for a spreadsheet button cell and returns it with an optional caption
 * label. Create places the label first when a caption is asked for, shifts the button right by the
 * label's width, then names the button, copies its text and tooltip from the cell and wires its
 * click to a function from the function manager. IsClickFunction picks that function: its handle's
 * parent must be this tag and its dotted name must end in "0". Each created element is then loaded
 * into the page, the label before the button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using System.Windows;

namespace Cognex.Designer.InSight.Tags
{
	public class InSightButtonTag : InSightTag, IZoneProvider
	{
		public InSightButtonTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName, IFunctionManager functionManager)
			: base(register, creator, spreadsheetContainer, cellName, null)
		{
			this.functionManager = functionManager;
		}

		protected override Type GetDataType()
		{
			return typeof(InSightButtonTag);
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
				cjsLabelProxy = this.CreateLabel(page, position);
				if (cjsLabelProxy != null)
				{
					list.Add(cjsLabelProxy);
					// The button starts where the label ends, e.g. a label at X=10 with width 80
					// puts the button at X=90.
					position.X += cjsLabelProxy.Width;
				}
			}
			CjsButtonProxy cjsButtonProxy = this.Create<CjsButtonProxy>(page, position);
			if (cjsButtonProxy != null)
			{
				this.GetUniqueControlName(page, cjsButtonProxy, base.Handle.ShortName);
				string text = string.Empty;
				SolmetorCellButton solmetorCellButton = base.GetCell() as SolmetorCellButton;
				// Button cell text wins; otherwise the caption text is reused, and with neither
				// the button text stays empty.
				if (solmetorCellButton != null)
				{
					text = solmetorCellButton.Text;
				}
				else if (cjsLabelProxy != null)
				{
					text = cjsLabelProxy.Text;
				}
				cjsButtonProxy.Text = text;
				SolmetorCell cell = base.GetCell();
				SolmetorCellComment comment = (cell != null) ? cell.GetComment() : null;
				if (comment != null)
				{
					cjsButtonProxy.ToolTip = comment.Text;
				}
				IEnumerable<FunctionDescriptor> functions = this.functionManager.Functions;
				// FirstOrDefault gives null when no function matches, and the button is then left
				// without a click command.
				FunctionDescriptor function = functions.FirstOrDefault(new Func<FunctionDescriptor, bool>(this.IsClickFunction));
				if (function != null)
				{
					cjsButtonProxy.ClickCommand = new DynamicCommand
					{
						Target = function.Name,
						ParameterValues = new SortedDictionary<string, object>()
					};
				}
				// Formatting only applies to a bare button; with a caption it is skipped.
				if (!addCaption)
				{
					this.FormatControl(cjsButtonProxy);
				}
				list.Add(cjsButtonProxy);
			}
			foreach (WebElement webElement in list)
			{
				this.LoadControl(page, webElement);
			}
			return list.ToArray();
		}

		private bool IsClickFunction(FunctionDescriptor c)
		{
			// Only the last dot segment is compared, so "a.b.0" matches while "a.b.10" does not; a
			// null name fails before Split is reached.
			return c.Handle.Parent == this.Handle && c.Name != null && c.Name.Split(new char[]
			{
				'.'
			}).LastOrDefault<string>() == "0";
		}

		private readonly IFunctionManager functionManager;
	}
}
