/*
 * Builds the controls for an edit-graphic tag: a button, optionally preceded by a caption label,
 * whose click runs the page display's ShowImageFromUrl function with the URL of the matching
 * editable graphic. Create asks two virtual hooks, GetDisplay and GetEditableGraphics, which
 * display to search and which graphics list to read, so a subclass can point the same logic at
 * another display type. The tag always reports itself as read-only.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ExpressionCalculator.Internal;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// Create controls for edit graphic tags.
    /// </summary>
    public class InSightEditGraphicTag : InSightTag, IZoneProvider
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="register">ObjectModel register</param>
        /// <param name="creator">Element creator.</param>
        /// <param name="spreadsheetContainer">Spreadsheet container for acquiring tag's source InspectionObject and Cell.</param>
        /// <param name="cellName">The cell name.</param>
        /// <param name="functionManager">Function Manager for getting function parameters.</param>
        public InSightEditGraphicTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName, IFunctionManager functionManager)
            :base(register, creator, spreadsheetContainer, cellName, null)
        {
            // The function manager is kept only here and the base constructor gets null; Create
            // later uses it to look up the display's ShowImageFromUrl function.
            _functionManager = functionManager;
        }

        protected override Type GetDataType()
        {
            return typeof(InSightEditGraphicTag);
        }

        protected override bool GetIsReadOnly()
        {
            return true;
        }

        /// <summary>
        /// Returns the page's first CjsDisplayProxy child, or null when there is none, in which
        /// case Create attaches no click command.
        /// </summary>
        protected virtual WebElement GetDisplay(WebPage page)
        {
            return page.ChildComponents.FirstOrDefault(c => c is CjsDisplayProxy) as WebElement;
        }

        /// <summary>
        /// Create searches this list for the entry whose Text equals the tag's Handle.Name.
        /// </summary>
        protected virtual EditGraphicInfo[] GetEditableGraphics()
        {
            return SpreadsheetContainer.GetEditableGraphics();
        }

        public override Cognex.Designer.WebHMI.WebElement[] Create(Cognex.Designer.WebHMI.Controls.WebPage page, System.Windows.Point position, bool addCaption)
        {
            var result = new List<WebElement>();
            CjsLabelProxy label = null;

            if (addCaption)
            {
                label = CreateLabel(page, position);
                if (label != null)
                {
                    result.Add(label);
                    // The button is placed to the right of the caption, so with position X 10 and
                    // a label width of 80 the button starts at X 90.
                    position.X += label.Width;
                }
            }

            var button = this.Create<CjsButtonProxy>(page, position);
            if (button != null)
            {
                GetUniqueControlName(page, button, Handle.ShortName);

                // Button text comes from the cell's own button text first, then from the caption
                // label, and is empty otherwise.
                var buttonExtender = (GetCell() as Cognex.InSight.Cell.SolmetorCellButton);
                string buttonText;
                if (buttonExtender != null)
                    buttonText = buttonExtender.Text;
                else if (label != null)
                    buttonText = label.Text;
                else
                    buttonText = string.Empty;

                button.Text = buttonText;

                var comment = (GetCell() as Cognex.InSight.Cell.SolmetorCell)?.GetComment();

                if (comment != null)
                    button.ToolTip = comment.Text;

                var display = GetDisplay(page);
                // A function matches only if its parent is the display and the last dot-separated
                // part of its name is ShowImageFromUrl, so "A.B.ShowImageFromUrl" matches.
                var function = _functionManager.Functions.FirstOrDefault(f =>
                {
                    if (display == null || f.Handle.Parent != display.Handle)
                        return false;
                    return f.Name?.Split('.').LastOrDefault() is "ShowImageFromUrl";
                });

                var info = this.GetEditableGraphics().FirstOrDefault(c => c.Text == Handle.Name);
                // The click command is set only when both a graphic and a display function were
                // found; otherwise the button does nothing on click.
                if (info != null && function != null)
                {
                    button.ClickCommand = new DynamicCommand()
                    {
                        Target = function.Name,
                        ParameterValues = new System.Collections.Generic.SortedDictionary<string, object>
                        {
                            { function.Arguments.FirstOrDefault()?.Name, info.Url }
                        }
                    };
                }

                // FormatControl is applied only when no caption label was added.
                if (!addCaption)
                    FormatControl(button);

                result.Add(button);
            }

            // Label and button are loaded only after both exist, in the order they were added.
            foreach (var element in result)
                LoadControl(page, element);

            return result.ToArray();
        }
    }
}
