/*
 * Adds an acquisition-mode entry to the explorer context menu for A5000 cameras.
 * GetSelectedCameras turns the selected nodes into cameras in one of two ways: from device status
 * monitors, or from reference blocks whose references are component paths looked up through
 * handleManager. IsVisible uses that result, and ChangeAcquisitionMode parses a mode name and
 * applies it to each camera it finds. Sub-items and metadata are returned from the fields as they
 * are held.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Camera
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.VisionPro.IDE.Properties;

    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.AcquisitionMode), null, OrderSet = 1, CategorySet = "0Settings")]
    [System.Composition.Shared]
    internal partial class A5000ChangeAcqusitionModeMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        public void Execute(IBaseNode[] selectedNodes)
        {
        }

        private IEnumerable<A5000Camera> GetSelectedCameras(IBaseNode[] nodes)
        {
            // Status monitor nodes take precedence: if any selected node is a monitor, reference
            // blocks in the same selection are ignored, and devices that are not A5000 cameras are
            // dropped.
            if (nodes.Any(n => n.Subject is DeviceStatusMonitor))
            {
                return nodes.Select(n => n.Subject).OfType<DeviceStatusMonitor>().Select(m => m.Device).OfType<A5000Camera>();
            }
            else if (nodes.Any(n => n.Subject is ReferenceBlock))
            {
                // Each reference's ReferencedItem is cast to string and used as a component path;
                // an item that is not a string throws InvalidCastException when the sequence is
                // enumerated.
                var referenceComponentsPaths = nodes.Select(n => n.Subject).OfType<ReferenceBlock>().SelectMany(r => r.References).Select(rc => (string)rc.ReferencedItem);
               
                List<A5000Camera> cameras = new List<A5000Camera>();

                foreach (var path in referenceComponentsPaths)
                {
                    Handle handle = null;
               
                    // Paths with no registered handle, or whose component is not an A5000Camera,
                    // are skipped silently.
                    if (this.handleManager.TryGetHandle(path, out handle))
                    {
                        A5000Camera camera = handle.GetComponent() as A5000Camera;

                        if (camera != null)
                        {
                            cameras.Add(camera);
                        }
                    }
                }

                return cameras;
            }

            // Null means neither kind of node was selected.
            return null;
        }

        private void ChangeAcquisitionMode(IBaseNode[] selectedNodes, string modeName)
        {
            foreach (var camera in this.GetSelectedCameras(selectedNodes))
            {
                // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
                // is not an A5000AcquistionMode member; cameras earlier in the loop keep their new
                // mode.
                camera.ChangeAcquisitionMode((A5000AcquistionMode)Enum.Parse(typeof(A5000AcquistionMode), modeName));
            }
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return SubItems;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            var cameras = GetSelectedCameras(selectedNodes);

            // The entry shows only when the camera count equals the node count. For example, one
            // reference block referencing two cameras gives 2 against 1, so the entry is hidden. A
            // null result compares as not equal, which also hides it.
            return cameras?.Count() == selectedNodes.Length;
        }
      
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return metaData;
        }
    }
}
