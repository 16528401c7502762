/*
 * Builds a writable web HMI checkbox for a spreadsheet checkbox cell, typed as bool. Create
 * follows the same layout as the button tag: an optional caption label shifts the checkbox right
 * by its width. The checkbox takes its text from the cell or the caption and its tooltip from the
 * cell comment. Its CheckValue is bound to an expression naming this tag's handle.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using System.Windows;

namespace Cognex.Designer.InSight.Tags
{
	public class InSightCheckboxTag : InSightTag, IZoneProvider
	{
		public InSightCheckboxTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName)
			: base(register, creator, spreadsheetContainer, cellName, false)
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
					position.X += cjsLabelProxy.Width;
				}
			}
			CjsCheckboxProxy cjsCheckboxProxy = this.Create<CjsCheckboxProxy>(page, position);
			if (cjsCheckboxProxy != null)
			{
				this.GetUniqueControlName(page, cjsCheckboxProxy, base.Handle.ShortName);
				string text = string.Empty;
				// Checkbox cell text wins; otherwise the caption text is reused, and with neither
				// the text stays empty.
				SolmetorCellCheckBox solmetorCellCheckBox = base.GetCell() as SolmetorCellCheckBox;
				if (solmetorCellCheckBox != null)
				{
					text = solmetorCellCheckBox.Text;
				}
				else if (cjsLabelProxy != null)
				{
					text = cjsLabelProxy.Text;
				}
				cjsCheckboxProxy.Text = text;
				SolmetorCell cell = base.GetCell();
				SolmetorCellComment comment = (cell != null) ? cell.GetComment() : null;
				if (comment != null)
				{
					cjsCheckboxProxy.ToolTip = comment.Text;
				}
				ExpressionData expressionData = new ExpressionData();
				// A handle named Cell1 gives the expression "@Cell1".
				expressionData.Expression = string.Format("@{0}", base.Handle.Name);
				cjsCheckboxProxy.AddBinding("CheckValue", expressionData);
				if (!addCaption)
				{
					this.FormatControl(cjsCheckboxProxy);
					// The tick color is set after FormatControl, so it picks up the font color
					// that formatting gave.
					cjsCheckboxProxy.TickColor = cjsCheckboxProxy.FontColor;
				}
				list.Add(cjsCheckboxProxy);
			}
			// Elements are loaded only after all have been created, label first.
			foreach (WebElement webElement in list)
			{
				this.LoadControl(page, webElement);
			}
			return list.ToArray();
		}
	}
}
