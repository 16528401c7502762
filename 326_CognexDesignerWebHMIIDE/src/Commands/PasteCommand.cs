/*
 * Pastes clipboard project content into the editor as web elements. Pasting the same content again
 * in a row moves it one more step from the copied position, and new content starts again from the
 * default offset. InternalExecute turns the content into elements, then
 * GetCumulativeRelativeOffset uses GetBoundingBox and the parent's size to pull the group back
 * inside its parent, and the combined point goes to the editor's LoadControl. The running offset
 * and the last pasted content are static, so every PasteCommand instance shares them, and
 * InternalUndo deletes the elements and steps the offset back.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class PasteCommand : Cognex.Designer.IDE.Internal.Commands.PasteCommand
    {
        /// <summary>
        /// Holds the same items as PastedItems, cast to IWebElement; undo deletes exactly these.
        /// </summary>
        public IWebElement[] PastedWebElements { get; set; }
        protected override bool InternalExecute()
        {
            base.PastedItems = OnPasteItems(ContentsToPaste);
            // Cast throws InvalidCastException if any pasted item is not an IWebElement.
            PastedWebElements = base.PastedItems.Cast<IWebElement>().ToArray();
            // An empty paste returns early and leaves both the offset and the last pasted content
            // unchanged.
            if (PastedWebElements.Length == 0)
            {
                return true;
            }
            // Counts as a repeat only when both arrays have the same length and each pair has the
            // same file path, ignoring case.
            if (ContentsToPaste.SequenceEqual(_lastPastedContent, _contentComparer))
            {
                _cumulativeRelativeOffset += _cumulativeOffsetChange;
            }
            else
            {
                _cumulativeRelativeOffset = DefaultOffset;
            }
            var offset = GetCumulativeRelativeOffset(PastedWebElements);
            foreach (var element in PastedWebElements)
            {
                element.ChangeGuids();
                _editor.LoadControl(element as WebElement, new Point(_cumulativeRelativeOffset.X + offset.X, _cumulativeRelativeOffset.Y + offset.Y));
            }
            _lastPastedContent = ContentsToPaste;
            return true;
        }
        protected override void InternalUndo()
        {
            foreach (var element in PastedWebElements)
            {
                _editor.DeleteControl(element);
            }
            // The offset steps back only while its X is positive.
            if (_cumulativeRelativeOffset.X > 0)
            {
                _cumulativeRelativeOffset -= _cumulativeOffsetChange;
            }
            base.InternalUndo();
        }
        /// <summary>
        /// A null or empty array gives an empty Rect at the origin; otherwise each element's box is
        /// merged in turn, so the result spans the whole group.
        /// </summary>
        private static Rect GetBoundingBox(IWebElement[] elements)
        {
            if (elements == null || elements.Length == 0)
            {
                return new Rect();
            }
            else
            {
                var rect = elements[0].GetBoundingBox();
                for (var i = 1; i < elements.Length; i++)
                {
                    rect.Union(elements[i].GetBoundingBox());
                }
                return rect;
            }
        }
        /// <summary>
        /// Returns a correction that is added to the cumulative offset. Example: bounds X 100,
        /// width 50, cumulative X 20 and parent width 150 put the right edge at 170, so offset.X is
        /// -20 and the group's right edge lands on 150. When the group is wider than the parent,
        /// cumulative plus offset comes to -bounds.X, which moves the left edge to 0.
        /// </summary>
        private static Point GetCumulativeRelativeOffset(IWebElement[] elements)
        {
            double? borderSize;
            var parentWindowWidth = 0d;
            var parentWindowHeight = 0d;
            var bounds = GetBoundingBox(elements);
            var parentElement = elements.First().Parent;
            if (parentElement is WebPage)
            {
                parentWindowWidth = (parentElement as WebPage).Width;
                parentWindowHeight = (parentElement as WebPage).Height;
            }
            else if (parentElement is IWebElement)
            {
                // For a CjsControlBaseProxy parent, twice its border size is taken off each
                // dimension; a parent that is neither a page nor an element leaves both limits at
                // 0.
                borderSize = 2 * (parentElement as CjsControlBaseProxy)?.BorderSize;
                parentWindowWidth = (parentElement as IWebElement).Width - borderSize ?? 0;
                borderSize = 2 * (parentElement as CjsControlBaseProxy)?.BorderSize;
                parentWindowHeight = (parentElement as IWebElement).Height - borderSize ?? 0;
            }
            var offset = new Point();
            if ((bounds.X + _cumulativeRelativeOffset.X + bounds.Width) > parentWindowWidth)
            {
                if (bounds.Width > parentWindowWidth)
                {
                    offset.X = -bounds.X - _cumulativeRelativeOffset.X;
                }
                else
                {
                    offset.X = -(bounds.X + _cumulativeRelativeOffset.X + bounds.Width - parentWindowWidth);
                }
            }
            // The vertical axis follows the same rule, using Y and Height.
            if ((bounds.Y + _cumulativeRelativeOffset.Y + bounds.Height) > parentWindowHeight)
            {
                if (bounds.Height > parentWindowHeight)
                {
                    offset.Y = -bounds.Y - _cumulativeRelativeOffset.Y;
                }
                else
                {
                    offset.Y = -(bounds.Y + _cumulativeRelativeOffset.Y + bounds.Height - parentWindowHeight);
                }
            }
            return offset;
        }
        private readonly Cognex.Designer.WebHMI.IDE.WebEditors.IWebEditor _editor;
        private ContentPathComparer _contentComparer;
        private readonly Vector _cumulativeOffsetChange;
        private static Point _cumulativeRelativeOffset;
        /// <summary>
        /// Two contents are equal when their "CpxFilePathAndName" property matches, ignoring case;
        /// only Equals is used by the SequenceEqual check.
        /// </summary>
        private class ContentPathComparer : IEqualityComparer<ProjectContent>
        {
            public bool Equals(ProjectContent a, ProjectContent b)
            {
                return ProjectContentUtilities.GetProperty<string>(a, "CpxFilePathAndName").Equals(ProjectContentUtilities.GetProperty<string>(b, "CpxFilePathAndName"), System.StringComparison.OrdinalIgnoreCase);
            }
            public int GetHashCode(ProjectContent a)
            {
                return ProjectContentUtilities.GetProperty<string>(a, "CpxFilePathAndName").GetHashCode();
            }
        }
        private static ProjectContent[] _lastPastedContent = new ProjectContent[0];
    }
}
