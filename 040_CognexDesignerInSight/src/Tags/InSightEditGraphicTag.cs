/*
 * Builds a caption label and a button for a cell that stands for an editable graphic. Pressing the
 * button runs a page-showing function owned by the page's first display control and passes it the
 * graphic's URL. Text and tooltip come from the cell in the same way as for a button cell. The
 * graphic is found by matching its text against this tag's handle name. The command is attached
 * only when both the graphic and the function are found. GetDisplay and GetEditableGraphics are
 * virtual, so derived tags can replace where the display and the graphic list come from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.Tags
{
    public class InSightEditGraphicTag : InSightTag, IZoneProvider
    {
        public InSightEditGraphicTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName, IFunctionManager functionManager) :
            base(register, creator, spreadsheetContainer, cellName, null)
        {
            _functionManager = functionManager;
        }

        /// <summary>
        /// Returns the first child component that is a CjsDisplayProxy, or null when the page has
        /// none.
        /// </summary>
        protected virtual WebElement GetDisplay(WebPage page)
        {
            return page.ChildComponents.FirstOrDefault(c => c is CjsDisplayProxy) as WebElement;
		}

		/// <summary>
		/// Searched for the display's page-showing function each time Create runs.
		/// </summary>
		protected readonly IFunctionManager _functionManager;

        protected override Type GetDataType()
        {
            return typeof(InSightEditGraphicTag);
        }

        protected override bool GetIsReadOnly()
        {
            return true;
        }

        public override WebElement[] Create(WebPage page, Point position, bool addCaption)
        {
            List<WebElement> result = new List<WebElement>();
            CjsLabelProxy c_label = null;

            if (addCaption)
            {
                c_label = CreateLabel(page, position);

                if (c_label != null)
                {
                    result.Add(c_label);
                    // Shifts the button to the right edge of the caption so the two do not
                    // overlap.
                    position.X += c_label.Width;
                }
            }

            CjsButtonProxy c_button = this.Create<CjsButtonProxy>(page, position);

            if (c_button != null)
            {
                GetUniqueControlName(page, c_button, Handle.ShortName);

                string l_text = String.Empty;

                // Uses the cell's own button text when the cell is a button cell, otherwise the
                // caption text, otherwise an empty string.
                SolmetorCellButton buttonTag = GetCell() as SolmetorCellButton;

                if (buttonTag != null)
                {
                    l_text = buttonTag.Text;
                }
                else if (c_label != null)
                {
                    l_text = c_label.Text;
                }

                c_button.Text = l_text;

                SolmetorCell cell = GetCell();
                SolmetorCellComment comment = (cell == null) ? null : cell.GetComment() as SolmetorCellComment;

                if (comment != null)
                {
                    c_button.ToolTip = comment.Text;
                }

                // When the page has no display, display is null, the filter below matches nothing
                // and no click command is set.
                var display = GetDisplay(page);

                // Keeps only functions whose parent is the display handle and whose last
                // dot-separated name segment equals Constants.ShowPage.
                var function = _functionManager.Functions.FirstOrDefault(f =>
                    display != null &&
                    ReferenceEquals(f.Handle.Parent, display.Handle) &&
                    f.Name != null &&
                    f.Name.Split('.').LastOrDefault() == Constants.ShowPage);

                // Takes the first graphic whose text equals the handle's full name. When several
                // match, the later ones are ignored.
                EditGraphicInfo editableGraphic = GetEditableGraphics().FirstOrDefault(c => c.Text == Handle.Name);

                if (editableGraphic != null && function != null)
                {
                    // The single parameter is keyed by the name of the function's first argument
                    // and carries the graphic's URL.
                    c_button.ClickCommand = new DynamicCommand()
                    {
                        Target = function.Name,
                        ParameterValues = new SortedDictionary<string, object>()
                        {
                            { function.Arguments.FirstOrDefault()?.Name, editableGraphic.Url }
                        }
                    };
                }

                // Formatting is applied only when no caption label was created alongside the
                // button.
                if (!addCaption)
                {
                    FormatControl(c_button);
                }

                result.Add(c_button);
            }

            foreach (WebElement control in result)
            {
                LoadControl(page, control);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Reads the list from the spreadsheet container each time it is called.
        /// </summary>
        protected virtual EditGraphicInfo[] GetEditableGraphics()
        {
            return this.SpreadsheetContainer.GetEditableGraphics();
        }
    }
}
