/*
 * Paste command for the web editor that adds contents through the base paste logic and then places
 * the new controls with a cascading offset. The offset and the last pasted contents are static and
 * shared by all instances. Pasting the same GUID set again shifts the controls a further 20 units
 * right and down, while different contents reset the offset to DefaultOffset. GetOffset then pulls
 * the placement back inside the parent's size. Undo deletes the loaded controls, steps the shared
 * offset back and then runs the base undo.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    internal class PasteCommand : Cognex.Designer.IDE.Internal.Commands.PasteCommand
    {
        private readonly IWebEditor _webEditor;
        private readonly GUIDCompararer _guidCompararer = new GUIDCompararer();
        /// <summary>
        /// Step added to the shared offset for each repeat paste of identical contents.
        /// </summary>
        private readonly Vector _offset = new Vector(20d, 20d);
        /// <summary>
        /// Static, so the cascade position carries over between paste commands.
        /// </summary>
        private static Point __lastOffset;
        /// <summary>
        /// Treats two contents as equal when their GUID property strings match, ignoring case, so a
        /// repeated paste of the same copied contents is recognised.
        /// </summary>
        private class GUIDCompararer : IEqualityComparer<ProjectContent>
        {
            public bool Equals(ProjectContent x, ProjectContent y)
            {
                return ProjectContentUtilities.GetProperty<string>(x, "GUID").Equals(ProjectContentUtilities.GetProperty<string>(y, "GUID"), StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(ProjectContent obj)
            {
                return ProjectContentUtilities.GetProperty<string>(obj, "GUID").GetHashCode();
            }
        }

        public PasteCommand(IWebEditor webEditor, ProjectContent[] contentsToPaste, IProjectComponentContainer container)
            : base(container, contentsToPaste)
        {
            _webEditor = webEditor;
        }

        public IWebElement[] PastedWebElements { get; set; }

        protected override bool InternalExecute()
        {
            PastedItems = OnPasteItems(ContentsToPaste);
            // Cast requires every pasted item to be an IWebElement, otherwise it throws
            // InvalidCastException.
            PastedWebElements = PastedItems.Cast<IWebElement>().ToArray();

            // Nothing to place, so the paste still succeeds and leaves the shared offset
            // unchanged.
            if (PastedWebElements.Length == 0)
            {
                return true;
            }

            // Example: the first paste resets to DefaultOffset, a second paste of the same
            // contents gives DefaultOffset plus (20, 20), and a third gives DefaultOffset plus
            // (40, 40).
            if (ContentsToPaste.SequenceEqual(__lastPastedContents, _guidCompararer))
            {
                __lastOffset += _offset;
            }
            else
            {
                __lastOffset = DefaultOffset;
            }

            // Computed after the shared offset is updated, because GetOffset reads __lastOffset to
            // test for overflow.
            var offset = GetOffset(PastedWebElements);

            foreach (var element in PastedWebElements)
            {
                element.ChangeGuids();
            }

            // The load position is the cascade offset plus the correction that keeps the bounding
            // box inside the parent.
            _webEditor.LoadControls(PastedWebElements, new Point(__lastOffset.X + offset.X, __lastOffset.Y + offset.Y));
            // Stored only after the load, so the next paste compares against these contents.
            __lastPastedContents = ContentsToPaste;
            return true;
        }

        protected override void InternalUndo()
        {
            _webEditor.DeleteControls(PastedWebElements);

            // Only X is tested, and when it is positive both coordinates are reduced by the step.
            if (__lastOffset.X > 0)
            {
                __lastOffset -= _offset;
            }

            base.InternalUndo();
        }

        /// <summary>
        /// Union of the bounding boxes of all elements, or an empty Rect for a null or empty array.
        /// </summary>
        private static Rect GetBoundingBox(IWebElement[] elements)
        {
            if (elements == null || elements.Length == 0) return new Rect();

            var bbox = elements[0].GetBoundingBox();
            for (var i = 1; i < elements.Length; ++i)
            {
                bbox.Union(elements[i].GetBoundingBox());
            }

            return bbox;
        }

        private static ProjectContent[] __lastPastedContents = new ProjectContent[0];

        /// <summary>
        /// Returns a correction to add to __lastOffset so the group fits inside its parent. Only
        /// the first element's parent is consulted.
        /// </summary>
        private static Point GetOffset(IWebElement[] pastedWebElements)
        {
            var offset = new Point();
            var bbox = GetBoundingBox(pastedWebElements);

            var parent = pastedWebElements.First().Parent;

            double parentWidth = 0;
            double parentHeight = 0;
            // If the parent is neither a page nor an element, both sizes stay 0.
            if (parent is WebPage)
            {
                parentWidth = (parent as WebPage).Width;
                parentHeight = (parent as WebPage).Height;
            }
            else if (parent is IWebElement)
            {
                // For a control parent, the border size is subtracted on both sides.
                parentWidth = (parent as IWebElement).Width - (parent as CjsControlBaseProxy)?.BorderSize * 2 ?? 0;
                parentHeight = (parent as IWebElement).Height - (parent as CjsControlBaseProxy)?.BorderSize * 2 ?? 0;
            }

            // Example: bbox X 100, width 300, offset X 40 and parent width 400 give a right edge
            // of 440, which is 40 past the parent, so offset.X becomes -40.
            if (bbox.X + __lastOffset.X + bbox.Width > parentWidth)
            {
                var offsetWidth = bbox.X + __lastOffset.X + bbox.Width - parentWidth;
                // A group wider than the parent cannot fit, so the correction cancels both bbox.X
                // and the cascade, making their sum with the correction 0.
                if (bbox.Width > parentWidth)
                {
                    offset.X = -bbox.X - __lastOffset.X;
                }
                else
                {
                    offset.X = -offsetWidth;
                }
            }

            // The same rule is applied vertically, using heights.
            if (bbox.Y + __lastOffset.Y + bbox.Height > parentHeight)
            {
                var offsetHeight = bbox.Y + __lastOffset.Y + bbox.Height - parentHeight;
                if (bbox.Height > parentHeight)
                {
                    offset.Y = -bbox.Y - __lastOffset.Y;
                }
                else
                {
                    offset.Y = -offsetHeight;
                }
            }

            return offset;
        }
    }
}
