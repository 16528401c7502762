/*
 * Pastes copied project content into a container as new components. Before pasting, each content's
 * position is shifted by a translation worked out against the first task-point content's top-left
 * corner. Positions live in "X"/"Y" properties and in any IPositionAdjustable values or
 * collections of them. Pasting creates each component, gives each block a unique name and records
 * old-to-new names. Sequence links whose source or destination block was renamed are pointed at
 * the new names. Only blocks that come earlier in the array get remapped for a link.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
    internal class BlockPasteCommand : PasteCommand
    {
        // Telemetry related --- Starts ---
        private readonly ITelemetryService _telemetryService;
        // Telemetry related --- Ends ---

        public BlockPasteCommand(IProjectComponentContainer container, ProjectContent[] contentsToPaste,
            Point? additionalOffset = null)
            : base(container, contentsToPaste, additionalOffset)
        {
            // Telemetry related --- Starts ---
            _telemetryService = TelemetryServiceManager.GetInstance();
            // Telemetry related --- Ends ---
        }

        protected override void AdjustContentForOffset(ref ProjectContent[] contentsToPaste,
            Point? additionalOffset)
        {
            // Finds the first content whose type implements ITaskPoint; its corner is the
            // reference point for every translation.
            var firstContent = contentsToPaste.FirstOrDefault(c => typeof(ITaskPoint).IsAssignableFrom(SystemTypeResolver.TypeFromName(c.ContentTypeId)));
            // Read before the base adjustment runs, so it holds the coordinates as they were
            // before that call; null when no task point is being pasted.
            Point? firstBlockTopLeft = firstContent != null ? new Point(GetX(firstContent), GetY(firstContent)) : (Point?) null;

            base.AdjustContentForOffset(ref contentsToPaste, additionalOffset);

            foreach (ProjectContent projectContent in contentsToPaste)
            {
                var eachContentTopLeft = new Point(GetX(projectContent), GetY(projectContent));
                // The reference point is passed by ref, so CalculateAdjustment may change it for
                // later contents in this loop.
                Point finalTranslation = CalculateAdjustment(eachContentTopLeft, ref firstBlockTopLeft,
                    additionalOffset);

                AdjustContentProperties(projectContent, finalTranslation);
            }
        }

        protected void AdjustContentProperties(ProjectContent content, Point adjustment)
        {
            foreach (KeyValuePair<string, object> kvp in content.Content)
            {
                if (kvp.Value == null)
                {
                    continue;
                }

                // A value that is both adjustable and enumerable is moved itself and through its
                // items.
                if (kvp.Value is IPositionAdjustable)
                {
                    ((IPositionAdjustable)kvp.Value).AdjustPosition(adjustment.X, adjustment.Y);
                }

                // Only items implementing IPositionAdjustable are moved; other items in the
                // collection are skipped.
                if (typeof(IEnumerable).IsAssignableFrom(kvp.Value.GetType()))
                {
                    ((IEnumerable)kvp.Value).OfType<IPositionAdjustable>().ToList()
                        .ForEach(item => item.AdjustPosition(adjustment.X, adjustment.Y));
                }
            }
        }

        protected override double GetX(ProjectContent content)
        {
            // Contents that are not task points report 0, so they have no position of their own.
            return !SystemTypeResolver.TypeFromName(content.ContentTypeId).IsSubType(typeof (ITaskPoint)) ? 0 : content.GetProperty<double>("X");
        }

        protected override double GetY(ProjectContent content)
        {
            return !SystemTypeResolver.TypeFromName(content.ContentTypeId).IsSubType(typeof(ITaskPoint)) ? 0 : content.GetProperty<double>("Y");
        }

        protected override List<IProjectComponent> OnPasteItems(ProjectContent[] contentsToPaste)
        {
            var newComponents = new List<IProjectComponent>();
            var contentNamesMapping = new Dictionary<string, string>();

            // Existing child names are collected so pasted blocks can be renamed away from them.
            List<string> blockNames = Container.ChildComponents.Select(c => c.Name).ToList();
            
            // The paste is dropped entirely, returning an empty list, if any content fits neither
            // under its declared type nor under its ProjectContent type.
            if (contentsToPaste.Any(a => !Container.CanContain(SystemTypeResolver.TypeFromName(a.ContentTypeId), a) && !Container.CanContain(a.GetType(), a)))
            {
                return newComponents;
            }

            BlockSelectionManager.CurrentEditor.ViewModel.SelectedElements.Clear();

            foreach (ProjectContent projectContent in ContentsToPaste)
            {
                IProjectComponent instance = ProjectContentFactories.CreateInstance(projectContent);

                var blockInstance = instance as IBlock;
                var sequenceLink = instance as SequenceLink;

                var oldName = projectContent.ContentPath;

                if (blockInstance != null)
                {
                    // Checked against existing children and against blocks already renamed in this
                    // paste.
                    instance.Name = ObjectRegister.GenerateUniqueName(oldName, blockNames, true);

                    // Adding the new name prevents a later pasted block from getting the same one.
                    blockNames.Add(instance.Name);

                    // Each pasted block's ContentPath must be distinct here, since Dictionary.Add
                    // rejects a repeated key.
                    contentNamesMapping.Add(oldName, instance.Name);
                }
                if (sequenceLink != null)
                {
                    // Only endpoints whose block appeared earlier in the array are found here;
                    // others keep their original names.
                    if (contentNamesMapping.ContainsKey(sequenceLink.SourceName))
                    {
                        sequenceLink.SourceName = contentNamesMapping[sequenceLink.SourceName];                        
                    }

                    if (contentNamesMapping.ContainsKey(sequenceLink.DestinationName))
                    {
                        sequenceLink.DestinationName = contentNamesMapping[sequenceLink.DestinationName];
                    }

                    // Restore original name of sequence link.
                    instance.Name = sequenceLink.Name;
                }

                Container.AddChild(instance);

                newComponents.Add(instance);

                // TelemetryService [START] ------
                this._telemetryService.Track(StringTable.EventLevel2, new Dictionary<string, string>
                {
                    {"IsTask", projectContent.ContentTypeId},
                    {"ActionType", "Steps"}
                }, null);
                // TelemetryService [END] ------

            }

            return newComponents;
        }

        protected override void SetX(ProjectContent content, double value)
        {
            // Writes are ignored for contents that are not task points, matching GetX returning 0
            // for them.
            if (!SystemTypeResolver.TypeFromName(content.ContentTypeId).IsSubType(typeof (ITaskPoint)))
            {
                return;
            }

            content.SetProperty("X", value);
        }

        protected override void SetY(ProjectContent content, double value)
        {
            // Same rule as SetX: only task-point contents store a Y position.
            if (!SystemTypeResolver.TypeFromName(content.ContentTypeId).IsSubType(typeof(ITaskPoint)))
            {
                return;
            }

            content.SetProperty("Y", value);
        }
    }
}
