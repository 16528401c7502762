/*
 * Shows a read-only string InSight tag as a text label on a web page. An optional caption label is
 * placed first, and the value label is then shifted right by the caption's width. The value label
 * starts with the tag's current value, gets a Text binding to an expression on the handle name,
 * and takes the cell comment as its tooltip when one exists. Each created label is loaded onto the
 * page before the array is returned.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.InSight;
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
	public class InSightStringTag : InSightTag, IZoneProvider
	{
		public InSightStringTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName) : base(register, creator, spreadsheetContainer, cellName, string.Empty)
		{
		}

		protected override Type GetDataType()
		{
			return typeof(string);
		}

		protected override bool GetIsReadOnly()
		{
			return true;
		}

		public override WebElement[] Create(WebPage page, Point position, bool addCaption)
		{
			List<WebElement> list = new List<WebElement>();
			if (addCaption)
			{
				CjsLabelProxy result = CreateLabel(page, position);
				if (result != null)
				{
					list.Add(result);
					position.X += result.Width;
				}
			}
			CjsLabelProxy cjsLabelProxy = Create<CjsLabelProxy>(page, position);
			if (cjsLabelProxy != null)
			{
				GetUniqueControlName(page, cjsLabelProxy, base.Handle.ShortName);
				ExpressionData value = new ExpressionData
				{
					Expression = string.Format("{{pos @{0}}}", base.Handle.Name)
				};
				// Gives the label the tag's current value as its text at creation. The Text
				// binding is attached afterward.
				cjsLabelProxy.Text = GetValue().ToString();
				cjsLabelProxy.AddBinding("Text", value);
				SolmetorCell cell = GetCell();
				// The cell may be null, so no tooltip is set when there is no cell or no comment.
				SolmetorCellComment comment = cell?.GetComment();
				if (comment != null)
				{
					cjsLabelProxy.ToolTip = comment.Text;
				}
				if (!addCaption)
				{
					FormatControl(cjsLabelProxy);
				}
				list.Add(cjsLabelProxy);
			}
			foreach (WebElement item in list)
			{
				LoadControl(page, item);
			}
			return list.ToArray();
		}
	}
}
