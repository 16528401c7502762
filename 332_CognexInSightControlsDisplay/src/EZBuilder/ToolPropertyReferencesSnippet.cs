using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// This tracks link references to cells.  It is temporary until we support linking cells to other cells.
    /// Currently subsequent safe tools do not reference cells in tools that that safe tool does not contain.
    /// This could be enhanced for future reuse.
    /// </summary>
    public class ToolPropertyReferencesSnippet : EasyBuilderSnippet
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolPropertyReferencesSnippet" /> class.
        /// </summary>
        /// <param name="ezSystem">The ez system object.</param>
        /// <param name="cellRange">The cell range where this snippet is located.</param>
        public ToolPropertyReferencesSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange) : base(ezSystem, cellRange)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the links with source cell locations in the specified cell range.
        /// </summary>
        /// <param name="cellRange">The cell range.</param>
        /// <returns>
        /// Returns the links with source cell locations in the specified cell range.
        /// </returns>
        public IEnumerable<ToolPropertyLink> LinksFrom(SolmetorCellRange cellRange)
        {
            foreach (var link in Links)
            {
                // The source location is resolved against the system for each link on each
                // enumeration.
                var sourceLocation = link.GetSourceLocation(mEasyBuilderSystem);
                if (cellRange.Contains(sourceLocation))
                {
                    yield return link;
                }
            }
        }

        /// <summary>
        /// Returns the links with consuming cell locations in the specified cell range.
        /// </summary>
        /// <param name="cellRange">The cell range.</param>
        /// <returns>The links with consuming cell locations in the specified cell range.</returns>
        public IEnumerable<ToolPropertyLink> LinksTo(SolmetorCellRange cellRange)
        {
            return (from lnk in Links where cellRange.Contains(lnk.ConsumingCellLocation) select lnk);
        }

        /// <summary>
        /// Backup the original cell into the link snippet when it is converted into a link for use by other link properties.
        /// </summary>
        /// <param name="consumingCellLocation">The consuming cell location.</param>
        public void BackupOriginalCell(SolmetorCellLocation consumingCellLocation)
        {
            BackupOriginalCell(consumingCellLocation, consumingCellLocation);
        }

        /// <summary>
        /// This will remove a link.  This is used when a Tool Property Reference is converted to a numeric or string value.
        /// It it also used when a tool property reference is inherited by a subsequent safe tool and the parent tool is to be deleted.
        /// </summary>
        /// <param name="consumingCellLocation">The consuming cell location.</param>
        /// <returns><c>true</c> if the link is removed, <c>false</c> otherwise.</returns>
        public bool RemoveLink(SolmetorCellLocation consumingCellLocation)
        {
            // When no link targets this location, a null link is passed on and the method returns
            // false.
            var link = Links.FirstOrDefault(lnk => lnk.ConsumingCellLocation == consumingCellLocation);
            return RemoveLink(link);
        }

        /// <summary>
        /// Removes all links that have a consuming cell location within the specified cell range.
        /// </summary>
        /// <param name="consumerCellRange">The consumer cell range.</param>
        /// <returns><c>true</c> if one or more links were removed, <c>false</c> otherwise.</returns>
        public bool RemoveLinks(SolmetorCellRange consumerCellRange)
        {
            // The matches are materialised before any removal, because removing links rewrites the
            // cells that Links reads from.
            var links = (from lnk in Links where consumerCellRange.Contains(lnk.ConsumingCellLocation) select lnk).ToArray();
            return RemoveLinks(links);
        }

        /// <summary>
        /// This will remove the specified links.
        /// </summary>
        /// <param name="links">The links.</param>
        /// <returns><c>true</c> if at least one link is removed, <c>false</c> otherwise</returns>
        public bool RemoveLinks(IList<ToolPropertyLink> links)
        {
            bool anyRemoved = false;

            foreach (var link in links)
            {
                bool removed = RemoveLink(link);
                // Every link is attempted. The bitwise OR does not short-circuit after the first
                // success.
                anyRemoved |= removed;
            }

            return anyRemoved;
        }

        /// <summary>
        /// This will iterate the tool expressions of the new tool and resolve link cell locations in the expressions.
        /// If there are link cell locations, the original cell location will be backed up in the link cell snippet
        /// for the host tool.  If not the attempt to resolve the cell link locations will fail since snippets take
        /// the place of the original cells.
        /// </summary>
        /// <param name="newTool">The new tool.</param>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1407:ArithmeticExpressionsMustDeclarePrecedence", Justification = "Not needed.")]
        public void CopyToolLinks(EasyBuilderTool newTool)
        {
            // nothing to do unless the system and its results are available
            if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight == null || mEasyBuilderSystem.InSight.Results == null)
            {
                return;
            }

            Func<ToolPropertyLink, SolmetorCellLocation> getSourceLocation = link => link.GetSourceLocation(mEasyBuilderSystem);
            // Only the first link for each source location is kept, so ToDictionary
            // cannot throw on duplicate keys when several links share a source.
            var linksBySourceLocation = (from lnk in Links select new { Source = getSourceLocation(lnk), Link = lnk }).GroupBy(pair => pair.Source).Select(group => group.First()).ToDictionary(pair => pair.Source, pair => pair.Link);
            if (linksBySourceLocation.Any())
            {
                // for all added tools, iterate all of the cells to see if any contain link snippet cell locations.  If so the
                // link snippet will not be able to resolve that cell so back it up (Child-to-Child).  If not check for a top
                // level link (Parent-to-Child).  For these checks filter any case where tool is inheriting links from its parent.
                var cellLocations = (from SolmetorSymbolicTag tag in newTool.GetExposedSymbolicTags() select tag.Location);
                foreach (SolmetorCellLocation exposedLocation in cellLocations)
                {
                    // Cells that already consume a tracked link are skipped, so a tool inheriting
                    // links from its parent does not back them up twice.
                    if (!IsTrackedLinkConsumer(exposedLocation))
                    {
                        // A null expression becomes empty, so TryParse yields an invalid location
                        // and the cell is skipped.
                        string expression = mEasyBuilderSystem.GetCellExpression(exposedLocation) ?? string.Empty;
                        SolmetorCellLocation cellLocation = SolmetorCellLocation.TryParse(expression);
                        if (cellLocation.IsValid)
                        {
                            // "externally" referenced cell, if not within the range of the new tool
                            if (!newTool.CellRange.Contains(cellLocation))
                            {
                                var link = linksBySourceLocation.GetValueOrDefault(cellLocation);
                                if (link != null)
                                {
                                    // The backed-up value comes from the existing link's
                                    // original-expression cell, not from the live source cell.
                                    BackupOriginalCell(exposedLocation, link.OriginalExpressionLocation);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is tracked link consumer the specified cell location.
        /// </summary>
        /// <param name="cellLocation">The cell location.</param>
        /// <returns>
        ///   <c>true</c> if this instance is tracked link consumer the specified cell location; otherwise, <c>false</c>.
        /// </returns>
        public bool IsTrackedLinkConsumer(SolmetorCellLocation cellLocation)
        {
            return Links.Any(lnk => lnk.ConsumingCellLocation == cellLocation);
        }

        /// <summary>
        /// Determines whether the specified cell location is an untracked link consumer.
        /// </summary>
        /// <remarks>
        /// The Golden Module stores links to child tools in the parent tool's link snippet; rebaselining
        /// reconstitutes the child tool but assigns a new ToolId to the child tool, and we are unable to
        /// reconstruct the ToolPropertyLink object because the ToolIds of the tools within the model snippet
        /// no longer match the ToolId stored in the link snippet.  Detect this situation and suppress creation
        /// of an additional link during subsequent rebaseline operations.
        /// </remarks>
        /// <param name="cellLocation">The cell location.</param>
        /// <returns>
        ///   <c>true</c> if the specified cell location is an untracked link consumer; otherwise, <c>false</c>.
        /// </returns>
        public bool IsUntrackedLinkConsumer(SolmetorCellLocation cellLocation)
        {
            return !IsTrackedLinkConsumer(cellLocation) && LinkExpressionExists(cellLocation);
        }

        /// <summary>
        /// Determines whether the specified cell location within the range of this object is consuming a link.
        /// This differs from <see cref="IsTrackedLinkConsumer"/> because it returns true if there is an expression
        /// value matching a link to a cell, even if we don't know if a tracked link to that cell exists.  This would apply
        /// to situations where we are syncing tools from a Modules EZ-Builder instance to the underlying tools e.g., opening
        /// the Edit dialog or tearing down a module.
        /// </summary>
        /// <param name="location">The cell location.</param>
        /// <returns>
        ///   <c>true</c> if the specified cell location is a link consumer; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLinkConsumer(SolmetorCellLocation location)
        {
            return IsTrackedLinkConsumer(location) || LinkExpressionExists(location);
        }

        private bool LinkExpressionExists(SolmetorCellLocation location)
        {
            string cellExpression = mEasyBuilderSystem.GetCellExpression(location);
            return FindLinkExpression(cellExpression).IsValid;
        }

        private SolmetorCellLocation FindLinkExpression(string cellExpression)
        {
            foreach (ToolPropertyLink link in Links)
            {
                // This makes one cell read per link for every lookup.
                string expression = mEasyBuilderSystem.GetCellExpression(link.ConsumingCellLocation);
                // The comparison is ordinal and exact, so expressions differing only in case or
                // whitespace do not match. A null cell expression matches any link consumer whose
                // expression is also null.
                if (string.Equals(cellExpression, expression, StringComparison.Ordinal))
                {
                    return link.LinkLocation;
                }
            }

            return SolmetorCellLocation.Invalid;
        }

        #endregion

        #region Private Methods

        private void BackupOriginalCell(SolmetorCellLocation consumingCellLocation, SolmetorCellLocation originalCellLocation)
        {
            // The links are materialised once so that the duplicate check does not enumerate the
            // sheet repeatedly.
            var links = Links.ToList();
            // Backing up is idempotent. A consumer that already has a link keeps its first backup,
            // and a second call does nothing.
            if (links.Any(link => link.ConsumingCellLocation == consumingCellLocation))
            {
                return;
            }

            // Fetch the next available link and assign the original value
            SolmetorCellLocation linkLocation = NextAvailableLinkLocation;
            // An invalid location means every link row is occupied.
            if (!linkLocation.IsValid)
            {
                throw new SolmetorToolPropertyReferenceException(Display.Resources.InSightDisplay.LinksSnippetFull);
            }

            // The link cell must be written before the edit control is copied below it. Otherwise
            // the original value would be stored under a link row that is not yet claimed, and the
            // next call could hand out the same row.
            mEasyBuilderSystem.SetExpression(linkLocation, consumingCellLocation.ToString());
            CopyEditControl(originalCellLocation, GetOriginalExpressionLocation(linkLocation));
        }

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1407:ArithmeticExpressionsMustDeclarePrecedence", Justification = "Not needed.")]
        private void CopyEditControl(SolmetorCellLocation editControlLocation, SolmetorCellLocation newLocation)
        {
            // copy the expression and value of the source cell to the new location.
            var cells = mEasyBuilderSystem.InSight.Results.Cells;
            SolmetorCell editControl = cells[editControlLocation];
            if (editControl != null)
            {
                mEasyBuilderSystem.SetExpression(newLocation, editControl.GetExpression());

                var newCell = cells[newLocation];
                // These default values leave the cell state untouched when there is no cell at the
                // new location.
                bool isNewCellEnabled = true;
                bool isSubCellState = false;
                var stateCellLocation = SolmetorCellLocation.Invalid;
                if (newCell != null)
                {
                    isNewCellEnabled = newCell.Enabled;
                    // A disabled target cannot take a control value, so it is enabled temporarily.
                    // Its previous state reference is remembered so it can be restored afterwards.
                    if (!isNewCellEnabled)
                    {
                        string stateCellReference = newCell.CellStateReference;
                        if (stateCellReference != null)
                        {
                            stateCellLocation = SolmetorCellLocation.TryParse(stateCellReference);
                            // A "$" in the state reference selects the sub-cell form of
                            // SetCellState when the state is restored.
                            isSubCellState = (stateCellReference.IndexOf("$") > -1);
                        }

                        mEasyBuilderSystem.InSight.SetCellState(newLocation, true);
                    }
                }

                // Only the control types listed here carry their value across. For any other cell,
                // only its expression is copied.
                if (editControl is SolmetorCellCheckBox)
                {
                    SolmetorCellCheckBox checkBox = editControl as SolmetorCellCheckBox;
                    mEasyBuilderSystem.InSight.SetCheckBox(newLocation, checkBox.Checked);
                }
                else if (editControl is SolmetorCellListBox)
                {
                    SolmetorCellListBox listBox = editControl as SolmetorCellListBox;
                    mEasyBuilderSystem.InSight.SetListBoxIndex(newLocation, listBox.Value);
                }
                else if (editControl is SolmetorCellEditInt)
                {
                    SolmetorCellEditInt editInt = editControl as SolmetorCellEditInt;
                    mEasyBuilderSystem.InSight.SetInteger(newLocation, editInt.Value);
                }
                else if (editControl is SolmetorCellEditFloat)
                {
                    SolmetorCellEditFloat editFloat = editControl as SolmetorCellEditFloat;
                    mEasyBuilderSystem.InSight.SetFloat(newLocation, editFloat.Value);
                }
                else if (editControl is SolmetorCellEditString)
                {
                    SolmetorCellEditString editString = editControl as SolmetorCellEditString;
                    mEasyBuilderSystem.InSight.SetString(newLocation, editString.Text);
                }

                // This puts back the disabled state recorded before the value was set. The saved
                // state reference is used when it parsed; otherwise the cell is disabled outright.
                if (!isNewCellEnabled)
                {
                    if (stateCellLocation.IsValid)
                    {
                        mEasyBuilderSystem.InSight.SetCellState(newLocation, stateCellLocation, isSubCellState, isSubCellState);
                    }
                    else
                    {
                        mEasyBuilderSystem.InSight.SetCellState(newLocation, false);
                    }
                }
            }
        }

        internal static SolmetorCellLocation GetOriginalExpressionLocation(SolmetorCellLocation linkLocation)
        {
            if (!linkLocation.IsValid)
            {
                return SolmetorCellLocation.Invalid;
            }

            // Original expressions follow directly below their link cells
            return new SolmetorCellLocation(linkLocation.Sheet, linkLocation.Row + 1, linkLocation.Column);
        }

        private string GetOriginalExpression(SolmetorCellLocation linkLocation)
        {
            SolmetorCellLocation originalExpressionLocation = GetOriginalExpressionLocation(linkLocation);

            // Fetch the cell text of the original expression
            return mEasyBuilderSystem.GetCellExpression(originalExpressionLocation);
        }

        #endregion

        #region Properties

        private IEnumerable<SolmetorCellLocation> LinkLocations
        {
            get
            {
                // Account for the locations of both potential links and cells containing original expressions
                // that we're using as extra data
                for (int row = CellRange.Row + 1; row < CellRange.LastRow; row += 2)
                {
                    for (int col = CellRange.Column; col <= CellRange.LastColumn; ++col)
                    {
                        // The location is built from row and column only, with no sheet argument.
                        yield return new SolmetorCellLocation(row, col);
                    }
                }
            }
        }

        private IEnumerable<ToolPropertyLink> Links
        {
            get
            {
                // Links are re-read from the sheet on every enumeration. Nothing is cached, so the
                // results always follow the current cell expressions.
                foreach (var linkLocation in LinkLocations)
                {
                    // A link cell's expression is the text of the consuming cell's location. Empty
                    // or unparsable cells are skipped, not reported as links.
                    var exprToolTitle = mEasyBuilderSystem.GetCellExpression(linkLocation) ?? string.Empty;
                    SolmetorCellLocation cellLocation = SolmetorCellLocation.TryParse(exprToolTitle);

                    // Don't give an invalid link back to the caller
                    if (cellLocation.IsValid == false)
                    {
                        continue;
                    }

                    string originalExpression = GetOriginalExpression(linkLocation);
                    yield return new ToolPropertyLink(linkLocation, cellLocation, originalExpression);
                }
            }
        }

        private SolmetorCellLocation NextAvailableLinkLocation
        {
            get
            {
                var location = SolmetorCellLocation.Invalid;
                foreach (var linkLocation in LinkLocations)
                {
                    var expression = mEasyBuilderSystem.GetCellExpression(linkLocation);
                    // The first link row whose cell is null or empty counts as free. Its
                    // original-expression cell below it is reused without being checked.
                    if (string.IsNullOrEmpty(expression))
                    {
                        location = linkLocation;
                        break;
                    }
                }

                return location;
            }
        }

        #endregion

        #region Private Utility Methods

        private void ClearLink(ToolPropertyLink link)
        {
            try
            {
                // Remove the links from their cells
                if (link != null)
                {
                    mEasyBuilderSystem.SetExpression(link.LinkLocation, null);
                    mEasyBuilderSystem.SetExpression(link.OriginalExpressionLocation, null);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        private bool RemoveLink(ToolPropertyLink link)
        {
            bool removed = false;
            if (link != null)
            {
                try
                {
                    // The original value is restored into the consumer before the link cells are
                    // cleared, because clearing erases the backup that the restore reads.
                    CopyEditControl(link.OriginalExpressionLocation, link.ConsumingCellLocation);
                    ClearLink(link);
                    removed = true;
                }
                catch (Exception ex)
                {
                    // Failures are logged and reported as not removed, so a bulk removal goes on
                    // with the remaining links.
                    ExceptionHelper.LogAndDebug(ex);
                }
            }

            return removed;
        }
        #endregion
    }
}
