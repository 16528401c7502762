/*
 * Builds the web HMI controls for a spreadsheet button cell: an optional caption label, then a
 * button placed directly to its right. The button's text comes from the cell when it is a button
 * cell, otherwise from the caption. Its tooltip comes from the cell comment, and its click command
 * from a registered function whose parent handle is this tag. Each created control is then loaded
 * onto the page and returned, label first.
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

namespace Cognex.Designer.InSight.Tags
{
    public class InSightButtonTag : InSightTag, IZoneProvider
    {
        public InSightButtonTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName, IFunctionManager functionManager) :
            base (register, creator, spreadsheetContainer, cellName, null)
        {
            _functionManager = functionManager;
        }

        /// <summary>
        /// Source of the registered functions that are searched for this tag's click function when
        /// the button is created.
        /// </summary>
        private readonly IFunctionManager _functionManager;

        protected override Type GetDataType()
        {
            return typeof(InSightButtonTag);
        }

        /// <summary>
        /// Always read-only, so the tag offers no value for writing.
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            return true;
        }

        public override WebElement[] Create(Cognex.Designer.WebHMI.Controls.WebPage page, System.Windows.Point position, bool addCaption)
        {
            List<WebElement> result = new List<WebElement>();
            CjsLabelProxy c_label = null;

            if (addCaption)
            {
                c_label = CreateLabel(page, position);

                if (c_label != null)
                {
                    result.Add(c_label);
                    // Moves the button right by the label width. With a label at X = 10 and width
                    // 80, the button starts at X = 90.
                    position.X += c_label.Width;
                }
            }

            CjsButtonProxy c_button = this.Create<CjsButtonProxy>(page, position);

            if (c_button != null)
            {
                // Gives the button a name based on the handle's short name that does not clash
                // with other controls on the page.
                GetUniqueControlName(page, c_button, Handle.ShortName);

                string l_text = string.Empty;

                // The text falls back to the caption only when the cell is not a button cell. With
                // neither, the button keeps an empty string.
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

                // Matches on the last dot-separated segment of the function name. For example,
                // "Tag.Click" yields "Click", which is compared with Constants.ClickButton.
                // Functions owned by other handles are ignored.
                var function = _functionManager.Functions.FirstOrDefault(f =>
                    ReferenceEquals(f.Handle.Parent, Handle) &&
                    f.Name != null &&
                    f.Name.Split('.').LastOrDefault() == Constants.ClickButton);

                if (function != null)
                {
                    // The command names the function as its target and passes no parameter values.
                    c_button.ClickCommand = new DynamicCommand()
                    {
                        Target = function.Name,
                        ParameterValues = new SortedDictionary<string, object>()
                    };
                }

                // Formatting is applied only to a button created without a caption.
                if (!addCaption)
                {
                    FormatControl(c_button);
                }

                result.Add(c_button);
            }

            // Loads every control in creation order.
            foreach (WebElement control in result)
            {
                LoadControl(page, control);
            }

            return result.ToArray();
        }

        #region Published Functions

        [Published(new string[] { "InSightControllerFunctions" })]
        public void Click()
        {
        }

        #endregion
    }
}
