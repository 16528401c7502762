using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Services.Logging;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
    /// <summary>
    /// Paste command for sequence diagrams: moves pasted blocks to the paste position, gives each
    /// block a unique name and rewires pasted links to the renamed blocks.
    /// </summary>
    internal class BlockPasteCommand : PasteCommand
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Project component which contents will be updated..</param>
        /// <param name="contentsToPaste">Contents to paste.</param>
        /// <param name="additionalOffset">Additional offset</param>
        public BlockPasteCommand(IProjectComponentContainer container, ProjectContent[] contentsToPaste, Point? additionalOffset = null)
            : base(container, contentsToPaste, additionalOffset)
        {
        }

        #region /* Overrided methods region */

        /// <summary>
        /// Analyzes property of project component and returns its value
        /// if this is the block property.
        /// </summary>
        /// <param name="content">One of project contents being pasted.</param>
        /// <returns>The block X value.</returns>
        protected override double GetX(ProjectContent content)
        {
            // Only contents whose type implements ITaskPoint carry a position; anything else
            // reports 0.
            if (TypeHelper.IsSubType(SystemTypeResolver.TypeFromName((string)content.ContentTypeId), typeof(ITaskPoint)))
            {
                return ProjectContentUtilities.GetProperty<double>(content, XProperty);
            }
            return 0;
        }

        /// <summary>
        /// Sets the point location after pasting.
        /// </summary>
        /// <param name="content">One of project contents being pasted.</param>
        /// <param name="value">The X value to adjust to.</param>
        protected override void SetX(ProjectContent content, double value)
        {
            // Non-ITaskPoint contents have no X property, so setting it is skipped.
            if (!TypeHelper.IsSubType(SystemTypeResolver.TypeFromName((string)content.ContentTypeId), typeof(ITaskPoint)))
            {
                return;
            }

            ProjectContentUtilities.SetProperty(content, XProperty, value);
        }

        /// <summary>
        /// Analyzes property of project component and returns its value
        /// if this is the block property.
        /// </summary>
        /// <param name="content">One of project contents being pasted.</param>
        /// <returns>The block Y value.</returns>
        protected override double GetY(ProjectContent content)
        {
            // Same rule as GetX: only ITaskPoint contents have a Y value, others report 0.
            if (TypeHelper.IsSubType(SystemTypeResolver.TypeFromName((string)content.ContentTypeId), typeof(ITaskPoint)))
            {
                return ProjectContentUtilities.GetProperty<double>(content, YProperty);
            }
            return 0;
        }

        /// <summary>
        /// Sets the point location after pasting.
        /// </summary>
        /// <param name="content">One of project contents being pasted.</param>
        /// <param name="value">The Y value to adjust to.</param>
        protected override void SetY(ProjectContent content, double value)
        {
            // Non-ITaskPoint contents have no Y property, so setting it is skipped.
            if (!TypeHelper.IsSubType(SystemTypeResolver.TypeFromName((string)content.ContentTypeId), typeof(ITaskPoint)))
            {
                return;
            }

            ProjectContentUtilities.SetProperty(content, YProperty, value);
        }

        /// <summary>
        /// Adjusts contest before paste.
        /// </summary>
        /// <param name="contentsToPaste">Contents to paste.</param>
        /// <param name="additionalOffset">Additional offset</param>
        protected override void AdjustContentForOffset(ref ProjectContent[] contentsToPaste, Point? additionalOffset)
        {
            // The first positioned content is found before the base class shifts anything, so its
            // original position can serve as the reference for the whole group.
            ProjectContent firstContent = contentsToPaste.FirstOrDefault(c => typeof(ITaskPoint).IsAssignableFrom(SystemTypeResolver.TypeFromName((string)c.ContentTypeId))) as ProjectContent;

            // Null when nothing being pasted has a position, for example when only links are
            // copied.
            Point? initialOldPosition = firstContent != null ? new Point(GetX(firstContent), GetY(firstContent)) : (Point?)null;

            // Positions are read again after this call, so the adjustment for each content is
            // computed from its shifted position.
            base.AdjustContentForOffset(ref contentsToPaste, additionalOffset);

            foreach (ProjectContent content in contentsToPaste)
            {
                Point oldPosition = new Point(GetX(content), GetY(content));
                // initialOldPosition is passed by ref, so CalculateAdjustment may change the
                // reference point for later contents in this loop.
                Point adjustment = CalculateAdjustment(oldPosition, ref initialOldPosition, additionalOffset);

                // Non-positioned contents read as (0,0) here, yet their position-holding
                // properties, such as link points, still receive an adjustment.
                AdjustContentProperties(content, adjustment);
            }
        }

        /// <summary>
        /// Adjusts the content properties which are a coordinate of a point on the diagram.
        /// For example,ITaskPoint.RelativePointLocation.
        /// </summary>
        /// <param name="content">One of project contents being pasted.</param>
        /// <param name="adjustment">The adjustment to adjust X and Y of content.</param>
        protected void AdjustContentProperties(ProjectContent content, Point adjustment)
        {
            // Shifts every property value that can move, whether it is one IPositionAdjustable or
            // a collection that holds some.
            foreach (KeyValuePair<string, object> property in content.Content)
            {
                if (property.Value == null)
                {
                    continue;
                }
                // There is no else here: a value that is both adjustable and enumerable is shifted
                // once as a whole and once per adjustable element.
                if (property.Value is IPositionAdjustable)
                {
                    ((IPositionAdjustable)property.Value).AdjustPosition(adjustment.X, adjustment.Y);
                }
                // Elements of a collection that do not implement IPositionAdjustable are left as
                // they are.
                if (typeof(IEnumerable).IsAssignableFrom(property.Value.GetType()))
                {
                    List<IPositionAdjustable> list = 
                        ((IEnumerable)property.Value).OfType<IPositionAdjustable>()
                                      .ToList();
                    list.ForEach(data => data.AdjustPosition(adjustment.X, adjustment.Y));
                }
            }
        }

        /// <summary>
        /// Does the actual paste operation.
        /// </summary>
        /// <param name="contentsToPaste">Contents to paste.</param>
        /// <returns>List of pasted project components.</returns>
        protected override List<IProjectComponent> OnPasteItems(ProjectContent[] contentsToPaste)
        {
            List<IProjectComponent> pasteResult = new List<IProjectComponent>();
            Dictionary<string, string> oldNamesToNewNamesMapping = new Dictionary<string, string>();
            var existingNames = Container.ChildComponents.Select(child => child.Name).ToList();
            // If any content fits the container neither by its declared type nor by its runtime
            // type, nothing is pasted and an empty list comes back.
            if (contentsToPaste.Any(c=>!Container.CanContain(SystemTypeResolver.TypeFromName((string)c.ContentTypeId), c) && !Container.CanContain(c.GetType(), c)))
            {
                return pasteResult;
            }

            // The selection is cleared before the new components are added.
            BlockSelectionManager.CurrentEditor.ViewModel.SelectedElements.Clear();
            // Blocks must come before the links that refer to them, because a link is only rewired
            // to names that are already in the mapping.
            foreach (ProjectContent contentToPaste in ContentsToPaste)
            {                
                IProjectComponent newObject = ProjectContentFactories.CreateInstance(contentToPaste);
                

                IBlock block = newObject as IBlock;
                SequenceLink sequenceLink = newObject as SequenceLink;

                string contentPath = contentToPaste.ContentPath;

                if(block!=null)
                {
                    // Names already taken and names given earlier in this paste are both avoided,
                    // because each new name is added to existingNames.
                    newObject.Name = ObjectRegister.GenerateUniqueName(contentPath, existingNames, true);
                    existingNames.Add(newObject.Name);
                    // Throws if two pasted blocks share a content path, since Dictionary.Add
                    // rejects duplicate keys.
                    oldNamesToNewNamesMapping.Add(contentPath, newObject.Name);
                }

                if (sequenceLink!=null)
                {
                    // An endpoint that is not among the pasted blocks keeps its old name.
                    if (oldNamesToNewNamesMapping.ContainsKey(sequenceLink.SourceName))
                    {
                        sequenceLink.SourceName = oldNamesToNewNamesMapping[sequenceLink.SourceName];
                    }

                    if (oldNamesToNewNamesMapping.ContainsKey(sequenceLink.DestinationName))
                    {
                        sequenceLink.DestinationName = oldNamesToNewNamesMapping[sequenceLink.DestinationName];
                    }

                    // A link keeps its own name and is not renamed for uniqueness.
                    newObject.Name = sequenceLink.Name;
                }

                Container.AddChild(newObject);
                pasteResult.Add(newObject);
            }

            return pasteResult;
        }

        #endregion
    }
}
