/*
 * Supplies the context-menu entry that changes the acquisition mode of A5000 cameras reached from
 * the selected explorer nodes. GetCamerasFromNode finds the cameras either through device status
 * monitors or through the references of reference blocks, which it resolves with the handle
 * service. IsVisible shows the entry only when the number of cameras found equals the number of
 * selected nodes. GetSubItems returns the child entries, stores the selection and hooks
 * ItemTitle's Changed event once, so a later title change runs Execute on that stored selection.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;


using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.VisionPro.IDE.Properties;





namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Camera
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.AcquisitionMode), null, CategorySet = "0Settings", OrderSet = 1)]
    internal partial class A5000ChangeAcqusitionModeMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// Selection from the most recent GetSubItems call; the ItemTitle Changed handler acts on
        /// it.
        /// </summary>
        private IBaseNode[] lastSelectedNodes;
        /// <summary>
        /// Guards the handler hookup so repeated menu openings do not stack handlers and run
        /// Execute several times.
        /// </summary>
        private bool itemTitleHooked;
        public void Execute(IBaseNode[] selectedNodes)
        {
            var cam5000s = GetCamerasFromNode(selectedNodes);

            // Null means no selected node is a status monitor or reference block.
            if (cam5000s == null)
                return;

            // Change the acquisition mode
            foreach (var cam in GetCamerasFromNode(selectedNodes))
            {
                // Enum.Parse throws when the entry title names no A5000AcquistionMode member, and
                // the title is rebuilt for every camera.
                cam.ChangeAcquisitionMode((A5000AcquistionMode)Enum.Parse(typeof(A5000AcquistionMode), this.GetInternalMetaData(selectedNodes).Title));
            }
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            // Id is assumed to contain "$#"; without it split[1] throws, and "0000" after it marks
            // a top-level entry.
            var split = this.Id.Split(new string[] { "$#" }, StringSplitOptions.None);

            // if it is not a child, use the itemtitle
            if (split[1] == "0000")
                return this.QueryMetadata(selectedNodes);
            // otherwise, the header is the parent, and the itemtitle is the child
            else
            {
                // Finds the child metadata whose title matches ItemTitle among the entries
                // produced by the action registered under ItemTitle's Id; First throws if none
                // match.
                var enumVal = (ContextMenuHandler.Action(this.ItemTitle.Id)()
                               as IEnumerable<ContextMenuEntryMetadata>)
                                .First(c => (c.Title == this.ItemTitle.Title));

                var header = QueryMetadata(selectedNodes).Title;
                var conf = this.RuntimeOverlayService.GetService<IContextMenuEntryConfiguration>(this);
                // The shown title joins parent and child, e.g. header "Mode" and child "Free"
                // become "Mode-Free".
                conf.Title = $"{header}-{enumVal.Title}";
                return enumVal;
            }
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            var items = ContextMenuHandler.Action(this.Id)();

            this.lastSelectedNodes = selectedNodes;
            if (!this.itemTitleHooked)
            {
                this.itemTitleHooked = true;
                this.ItemTitle.Changed += (s, o) => { this.Execute(this.lastSelectedNodes.ToArray()); };
            }
            return (IEnumerable<IBaseNodeContextMenuEntry>)items;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // With two selected monitors for A5000 cameras, 2 equals 2 and the entry shows; if one
            // monitor is for another device, 1 is not 2 and it hides.
            return this.GetCamerasFromNode(selectedNodes)?.Count() == selectedNodes.Length;

        }

        // Collects the cameras behind the selected status monitors or reference blocks.
        private IEnumerable<A5000Camera> GetCamerasFromNode(IBaseNode[] nodes)
        {
            // If it's the camera monitor, then we get the camera.
            if(nodes.Any(n => n.Subject is DeviceStatusMonitor))
                return nodes.Select(n => n.Subject).OfType<DeviceStatusMonitor>().Select(m => (IDevice)m.Device).OfType<A5000Camera>();

            // If it's a reference block, we check the references of the reference block
            if(nodes.Any(n => n.Subject is ReferenceBlock))
            {
                // Nodes that are not reference blocks are ignored here, even in a mixed selection.
                var referencedIds = nodes.Select(n => n.Subject)
                    .OfType<ReferenceBlock>()
                    .SelectMany(r => r.References)
                    .Select(rc => rc.ReferencedItem);

                var cameras = new List<A5000Camera>();
                foreach (var id in referencedIds)
                {
                    Handle handle = null;
                    // Ids without a handle, or whose component is not an A5000Camera, are skipped.
                    if (handleService.TryGetHandle(id, out handle))
                    {
                        var camera = handle.GetComponent() as A5000Camera;
                        if (camera != null)
                            cameras.Add(camera);
                    }
                }
                return cameras;

            }

            // We can't work with what we have.
            return null;
        }
    }
}
