using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal.Serialization;

namespace Cognex.Designer.IDE.Internal.Commands
{
    /// <summary>
    /// Undoable command that pastes serialized project components into the specified container.
    /// </summary>
    public abstract class PasteCommand : CommandBase
    {
        /// <summary>
        /// Distance to shift the pasted content by when no <see cref="AdditionalOffset"/> is specified.
        /// </summary>
        public Point DefaultOffset = new Point(20, 20);

        /// <summary>
        /// Additional offset between a specific point and the pasted content.
        /// All components moved relative to the first component, so the distances between pasted components equals
        /// the distance between source components. When no additional offset is applied, the
        /// <see cref="DefaultOffset"/> is used.
        /// </summary>
        protected readonly Point? AdditionalOffset;

        /// <summary>
        /// The container to paste content into.
        /// </summary>
        protected readonly IProjectComponentContainer Container;

        /// <summary>
        /// Content to restore when executing the command.
        /// </summary>
        protected ProjectContent[] ContentsToPaste;

        /// <summary>
        /// Number of times the same content has been pasted in a row.
        /// </summary>
        protected static int PasteCount;

        /// <summary>
        /// Shared by all paste commands. It holds the serialized contents passed to the most
        /// recently constructed command, whether or not that command has executed yet.
        /// </summary>
        private static string[] _copiedContentSerialized;

        /// <summary>
        /// Serialized contents of the last executed paste. It is null until the first paste, so the
        /// first comparison fails and the count starts at one.
        /// </summary>
        private static string[] _cachedContentPasted;

        /// <summary>
        /// Contents and their positions as they were before the last execute shifted them.
        /// </summary>
        private ProjectContent[] _contentsBeforeAdjust;

        private Point[] _positionsBeforeAdjust;

        /// <summary>
        /// Initializes a new instance of the <see cref="PasteCommand"/> class.
        /// </summary>
        /// <param name="container">Container to paste into.</param>
        /// <param name="contentsToPaste">Project operations to paste.</param>
        /// <param name="additionalOffset">If non-null every item is moved such that their position relative to
        /// offset stays constant.</param>
        protected PasteCommand(IProjectComponentContainer container, ProjectContent[] contentsToPaste,
            Point? additionalOffset = null)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            if (contentsToPaste == null)
            {
                throw new ArgumentNullException(nameof(contentsToPaste));
            }

            Container = container;
            ContentsToPaste = contentsToPaste;
            AdditionalOffset = additionalOffset;

            // Serialized here, before AdjustContentForOffset shifts X and Y, so repeated pastes of
            // the same copied content still compare equal.
            _copiedContentSerialized =
                ContentsToPaste.Select(c => ObjectSerialization.DefaultSerializer.Serialize(c)).ToArray();
        }

        /// <summary>
        /// Gets or sets the pasted items.
        /// </summary>
        public List<IProjectComponent> PastedItems { get; set; }

        /// <summary>
        /// Adjusts the X/Y axes of the given contents to set them relative to the offset position when provided.
        /// If the offset is not provided, applies the default offset.
        /// </summary>
        /// <param name="contentsToPaste">Contents to change.</param>
        /// <param name="additionalOffset">If non-null every item is moved such that their position relative to
        /// the offset stays constant. The first element is moved to this position and all other elements are moved
        /// by the same offset.</param>
        protected virtual void AdjustContentForOffset(ref ProjectContent[] contentsToPaste, Point? additionalOffset)
        {
            // Starts as null so that the first content visited becomes the anchor the others keep
            // their distance to.
            Point? firstPoint = null;
            _contentsBeforeAdjust = contentsToPaste;
            _positionsBeforeAdjust = contentsToPaste.Select(c => new Point(GetX(c), GetY(c))).ToArray();

            foreach (var content in contentsToPaste)
            {
                var currentPoint = new Point(GetX(content), GetY(content));
                // firstPoint is passed by ref, so the anchor captured on the first iteration is
                // reused for every later content.
                var move = CalculateAdjustment(currentPoint, ref firstPoint, additionalOffset);

                SetX(content, currentPoint.X + move.X);
                SetY(content, currentPoint.Y + move.Y);
            }
        }

        /// <summary>
        /// Apply offset to the component and update the firstPoint.
        /// </summary>
        /// <param name="basePoint">The point to be adjusted.</param>
        /// <param name="firstPoint">The first point of the group.</param>
        /// <param name="insertPoint">Offset for the test.</param>
        /// <returns>Adjust position vertor for the basePoint.</returns>
        protected virtual Point CalculateAdjustment(Point basePoint, ref Point? firstPoint, Point? insertPoint = null)
        {
            double x;
            double y;

            if (insertPoint != null)
            {
                if (firstPoint == null)
                {
                    firstPoint = new Point(basePoint.X, basePoint.Y);
                }

                // Example: anchor (100, 50) and insert point (10, 10). The anchor moves by (-90,
                // -40), and a content at (130, 80) lands at (40, 40), so every content moves by
                // the same vector.
                var xDif = basePoint.X - firstPoint.Value.X;
                var yDif = basePoint.Y - firstPoint.Value.Y;
                var newX = insertPoint.Value.X + xDif;
                var newY = insertPoint.Value.Y + yDif;

                x = newX - basePoint.X;
                y = newY - basePoint.Y;
            }
            else
            {
                // Grows with each repeated paste. With the default (20, 20), the first paste
                // shifts by (20, 20) and the third by (60, 60), measured from the copied
                // positions.
                x = DefaultOffset.X * PasteCount;
                y = DefaultOffset.Y * PasteCount;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Recursively compares two content objects to see if they match.
        /// </summary>
        /// <param name="source">source content.</param>
        /// <param name="other">The other object to comparison.</param>
        /// <returns>bool.</returns>
        protected virtual bool ContentSame(ProjectContent source, ProjectContent other)
        {
            if (source == null && other == null)
            {
                return true;
            }

            if (source == null || other == null)
            {
                return false;
            }

            // Only content paths, type ids and the shape of the sub-content tree are compared,
            // with case ignored. Property values such as X and Y are not compared.
            if (!source.ContentPath.Equals(other.ContentPath, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!source.ContentTypeId.Equals(other.ContentTypeId, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (source.SubContents.Count != other.SubContents.Count)
            {
                return false;
            }

            // Sub-contents are compared pairwise by index, so the same children in a different
            // order do not match.
            for (var i = 0; i < source.SubContents.Count; i++)
            {
                if (!ContentSame(source.SubContents[i], other.SubContents[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the X position from the provided content. This should be in the coordinate system of the content's
        /// parent.
        /// </summary>
        /// <param name="content">The content to get position from.</param>
        /// <returns>The value of X position.</returns>
        protected virtual double GetX(ProjectContent content)
        {
            return content.GetProperty<double>("X");
        }

        /// <summary>
        /// Gets the Y position from the provided content. This should be in the coordinate system of the content's
        /// parent.
        /// </summary>
        /// <param name="content">The content to get position from.</param>
        /// <returns>The value of Y position.</returns>
        protected virtual double GetY(ProjectContent content)
        {
            return content.GetProperty<double>("Y");
        }

        /// <summary>
        /// Gets the string that describes the type of this command.
        /// </summary>
        /// <returns>The string that describes the type of this command.</returns>
        protected override string GetCommandType()
        {
            return "Paste Components";
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        protected override bool InternalExecute()
        {
            // The constructor rejects null, but subclasses can still write the field. A null here
            // reports that nothing was executed.
            if (ContentsToPaste == null)
            {
                return false;
            }

            // A different content set restarts the offset at one step. Content equal to the last
            // paste moves one step further.
            if (!ArraysEqual(_copiedContentSerialized, _cachedContentPasted))
            {
                PasteCount = 1;
            }
            else
            {
                PasteCount++;
            }

            // Positions are shifted in the content before instances are created, so the components
            // are built at their final positions.
            AdjustContentForOffset(ref ContentsToPaste, AdditionalOffset);
            PastedItems = OnPasteItems(ContentsToPaste);
            // This is recorded only after OnPasteItems returns. If that call throws, PasteCount
            // has already changed but the cache has not.
            _cachedContentPasted = _copiedContentSerialized;

            return true;
        }

        /// <summary>
        /// Undoes this command.
        /// </summary>
        protected override void InternalUndo()
        {
            if (PastedItems != null)
            {
                // Keeps the count from dropping below zero. Decrementing lets the next paste of
                // the same content reuse the offset this undo freed.
                if (PasteCount > 0)
                {
                    PasteCount--;
                }

                foreach (var pastedItem in PastedItems)
                {
                    // Pasted items are found by name in the container. First throws if no child
                    // with that name remains.
                    var item = Container.ChildComponents.First(c => c.Name == pastedItem.Name);
                    Container.RemoveChild(item);
                }

                // Null when the base adjustment did not run (a subclass that pastes by itself).
                if (_contentsBeforeAdjust != null)
                {
                    for (var i = 0; i < _contentsBeforeAdjust.Length; i++)
                    {
                        SetX(_contentsBeforeAdjust[i], _positionsBeforeAdjust[i].X);
                        SetY(_contentsBeforeAdjust[i], _positionsBeforeAdjust[i].Y);
                    }

                    ContentsToPaste = _contentsBeforeAdjust;
                }

                // Cleared so that a second undo without a new execute removes nothing.
                PastedItems = null;
            }
        }

        /// <summary>
        /// Adds pasted items to the container.
        /// </summary>
        /// <param name="contentsToPaste">Project content to paste in the container.</param>
        /// <returns>The list of pasted components.</returns>
        protected virtual List<IProjectComponent> OnPasteItems(ProjectContent[] contentsToPaste)
        {
            var pastedItems = new List<IProjectComponent>();
            // This list is extended as items are added, so several contents with the same path in
            // one paste still get distinct names.
            var existingComponentNames = Container.ChildComponents.Select(c => c.Name).ToList();

            foreach (var content in ContentsToPaste)
            {
                var pastedItem = ProjectContentFactories.CreateInstance(content);

                var pastedItemContentPath = content.ContentPath;
                pastedItem.Name = ObjectRegister.GenerateUniqueName(pastedItemContentPath, existingComponentNames, true);
                existingComponentNames.Add(pastedItem.Name);

                Container.AddChild(pastedItem);
                pastedItems.Add(pastedItem);
            }

            return pastedItems;
        }

        /// <summary>
        /// Sets the X position to the provided content. This should be in the coordinate system of the content's
        /// parent.
        /// </summary>
        /// <param name="content">The content to set position.</param>
        /// <param name="value">The value of X position.</param>
        protected virtual void SetX(ProjectContent content, double value)
        {
            content.SetProperty("X", value);
        }

        /// <summary>
        /// Sets the Y position to the provided content. This should be in the coordinate system of the content's
        /// parent.
        /// </summary>
        /// <param name="content">The content to set position.</param>
        /// <param name="value">The value of Y position.</param>
        protected virtual void SetY(ProjectContent content, double value)
        {
            content.SetProperty("Y", value);
        }

        /// <summary>
        /// Compares element by element with ordinal string equality. A null second array counts as
        /// different, and the first array is assumed to be non-null.
        /// </summary>
        private static bool ArraysEqual(IList<string> a, IList<string> b)
        {
            if (b == null)
            {
                return false;
            }

            if (a.Count != b.Count)
            {
                return false;
            }

            for (var i = 0; i < a.Count; i++)
            {
                var p = a[i];
                var q = b[i];

                if (!string.Equals(p, q))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
