/*
 * Pastes copied web elements into the web editor and shifts them so repeated pastes cascade while
 * staying inside their container. InternalExecute takes the items from the base paste logic and
 * compares their names with the last pasted set, held in the static copiedContents. A match grows
 * the shared paramOffSet and a new set resets it; the code then computes a correction that keeps
 * the group inside the parent page or control before loading each element. InternalUndo removes
 * those controls and steps the offset back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.IDE.Internal.Commands;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal partial class PasteCommand : Cognex.Designer.IDE.Internal.Commands.PasteCommand
    {
        static PasteCommand()
        {
            // Starts empty, so the first paste never matches and uses DefaultOffset.
            copiedContents = new ProjectContent[0];
        }

        protected override bool InternalExecute()
        {
            // Every pasted item is cast to IWebElement, so the paste only works when all items are
            // web elements.
            base.PastedItems = OnPasteItems(ContentsToPaste);
            this.PastedWebElements = base.PastedItems.Cast<IWebElement>().ToArray();

            // Nothing was pasted, so there is nothing to place.
            if (PastedWebElements.Length == 0)
            {
                return true;
            }

            // Get offset value for paste operation.
            if (ContentsToPaste.SequenceEqual(copiedContents,
                  contentComparer) == true)
            {
                // Pasting the same names again, in the same order and ignoring case, moves the
                // copy another moveOft further, so copies do not land on top of each other.
                paramOffSet += moveOft;
            }
            else
            {
                paramOffSet = DefaultOffset;
            }

            // One correction is added to every element, so the group keeps its layout.
            Point pasteOffset = CalculateBoundingBoxCenterOffset(PastedWebElements);

            foreach (IWebElement webElement in PastedWebElements)
            {
                webElement.ChangeGuids();
                webEditor.LoadControl(webElement as WebElement, new Point(
                paramOffSet.X + pasteOffset.X, paramOffSet.Y + pasteOffset.Y));
            }
            // Remembered so that the next paste of the same contents cascades from here.
            copiedContents = ContentsToPaste;
            return true;
        }

        protected override void InternalUndo()
        {
            foreach (IWebElement webElement in PastedWebElements)
            {
                webEditor.DeleteControl(webElement);
            }
            // The offset is stepped back only while its X is positive.
            if (paramOffSet.X > 0)
            {
                paramOffSet -= moveOft;
            }
            base.InternalUndo();
        }

        /// <summary>
        /// Returns the union of all element bounding boxes; a null or empty array gives a zero-size
        /// rect at the origin.
        /// </summary>
        private static Rect CalculateBoundingElementRect(IWebElement[] elements)
        {
            var bounds = new Rect();

            if (elements != null && elements.Length > 0)
            {
                bounds = elements[0].GetBoundingBox();
                for (int i = 1; i < elements.Length; i++)
                {
                    bounds.Union(elements[i].GetBoundingBox());
                }
            }
            else
            {
                bounds = new Rect();
            }
            return bounds;
        }

        /// <summary>
        /// CalculateBoundingBoxCenterOffset
        /// </summary>
        private static Point CalculateBoundingBoxCenterOffset(IWebElement[] elements)
        {
            var distance = new Point();
            var bounds = CalculateBoundingElementRect(elements);

            // A WebPage parent gives its full size, a web element gives its size less a border on
            // each side, and any other parent leaves both at zero.
            var parent = elements.First().Parent;
            double containerWidth = 0.0;
            double containerHeight = 0.0;
            if (parent is WebPage)
            {
                containerWidth = ((WebPage)parent).Width;
                containerHeight = ((WebPage)parent).Height;
            }
            else if (parent is IWebElement)
            {
                IRectangle container = parent as IWebElement;
                // If the parent is not a CjsControlBaseProxy, the border is null, the subtractions
                // become null and the size falls to zero. For example, width 200 with border 2
                // gives 196.
                int? borderWidthContainer = (parent as CjsControlBaseProxy)?.BorderSize;
                containerWidth = (container.Width - 2 * borderWidthContainer).GetValueOrDefault();
                containerHeight = (container.Height - 2 * borderWidthContainer).GetValueOrDefault();
            }

            // Example: bounds X 150, width 40, offset 20, container 196. 210 exceeds 196 by 14, so
            // distance.X is -14 and the right edge lands at 196. A group wider than the container
            // instead cancels both its X and the offset, putting its left edge at 0.
            if (bounds.X + paramOffSet.X + bounds.Width > containerWidth)
            {
                double overflowX = bounds.X + paramOffSet.X + bounds.Width - containerWidth;
                if (bounds.Width > containerWidth)
                {
                    distance.X = -bounds.X - paramOffSet.X;
                }
                else
                {
                    distance.X = -overflowX;
                }
            }

            if (bounds.Y + paramOffSet.Y + bounds.Height > containerHeight)
            {
                double overflowY = bounds.Y + paramOffSet.Y + bounds.Height - containerHeight;
                if (bounds.Height > containerHeight)
                {
                    distance.Y = -bounds.Y - paramOffSet.Y;
                }
                else
                {
                    distance.Y = -overflowY;
                }
            }

            return distance;
        }

        private class ProjectContentComparer : IEqualityComparer<ProjectContent>
        {
            public bool Equals(ProjectContent x, ProjectContent y)
            {
                return x.GetProperty<string>("Name").Equals(y.GetProperty<string>("Name"),
                    StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(ProjectContent obj)
            {
                return obj.GetProperty<string>("Name").GetHashCode();
            }
        }

        /// <summary>
        /// Holds the elements from the last execute; undo deletes exactly these.
        /// </summary>
        public IWebElement[] PastedWebElements { get; set; }
    }
}
