/*
 * Connects a 3D display interface to a Tako Viewer3D. The viewer is hosted either inside a
 * WinForms control through an ElementHost or directly inside a WPF Grid. Graphics come in two
 * kinds: vision data (range images and point cloud meshes) and geometry (labels, line segments,
 * boxes, rectangles, circles, spheres and points). Each kind is kept in index-aligned parallel
 * lists holding the Cog graphic, its Tako node, the scene ID from AddNode and the key handed back
 * to the caller. Keys come from one counter shared with group creation. Dragging a box node in the
 * scene writes its new pose and size back into the Cog box through the DragEnd handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Integration;
using Cognex.Tako;
using Cognex.VisionPro3D.Implementation.Internal;
using Cognex.VisionPro3D.DisplayImpl.HOOPS;
using System.Drawing;
using Cognex.VisionPro.Exceptions;
using ColorModel = Cognex.Tako.ColorMode;

namespace Cognex.VisionPro3D.DisplayImpl.Tako
{
    /// <summary>
    /// All the mGeometry* lists share one index per geometry graphic, and all the mVisionData*
    /// lists share one index per vision data graphic. Every add, remove and clear therefore touches
    /// each list of a kind together, so a position found in one list can be used in the others.
    /// </summary>
    public class Cog3DDisplayV2ImplTako : ICog3DDisplayV2Impl, IDisposable
    {
        /// <summary>
        /// Raised with null event args when the mouse hit point changes. It is also raised when
        /// vision data is added, updated or removed, and when the display is cleared. Handlers
        /// should read MouseCoordinates rather than the args.
        /// </summary>
        public event EventHandler MouseCoordinatesChanged;

        /// <summary>
        /// The WinForms path builds the viewer and wraps it in a fill-docked ElementHost added to
        /// displayCtrl. It then installs an application-wide message filter so that wheel messages
        /// reach the hosted WPF element.
        /// </summary>
        public Cog3DDisplayV2ImplTako(System.Windows.Forms.Control displayCtrl)
        {
            this.mViewer3D = new Viewer3D();
            // The graphic info overlay is switched on when the environment variable exists,
            // whatever its value, because only the null test is made.
            mViewer3D.DisplayGraphicInfo = (System.Environment.GetEnvironmentVariable("VisionProTakoDisplayGraphicInfo") != null);
            // The subscription is removed in Dispose. Without that removal, the scene would keep a
            // reference to this instance and keep calling OnTakoMousePosChanged.
            mViewer3D.Scene.MousePosChanged += this.OnTakoMousePosChanged;

            this.mHost = new ElementHost();
            this.mHost.Dock = System.Windows.Forms.DockStyle.Fill;

            this.mHost.Child = mViewer3D;
            displayCtrl.Controls.Add(this.mHost);

            // The filter is process-wide and stays registered until Dispose calls
            // RemoveMessageFilter, so every display built this way adds one filter.
            mMouseWheelFilter = new MouseWheelFilter(mViewer3D);
            System.Windows.Forms.Application.AddMessageFilter(mMouseWheelFilter);
        }

        /// <summary>
        /// The WPF path puts the viewer straight into the grid with no host and no message filter.
        /// Both fields are null, which is how Dispose knows to skip their cleanup.
        /// </summary>
        public Cog3DDisplayV2ImplTako(System.Windows.Controls.Grid wpfGrid)
        {
            this.mViewer3D = new Viewer3D();
            mViewer3D.DisplayGraphicInfo = (System.Environment.GetEnvironmentVariable("VisionProTakoDisplayGraphicInfo") != null);
            mViewer3D.Scene.MousePosChanged += this.OnTakoMousePosChanged;
            mHost = null;

            mMouseWheelFilter = null;

            mViewer3D.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            mViewer3D.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            wpfGrid.Children.Add(mViewer3D);
        }


        #region IDisposable Members

        /// <summary>
        /// A null viewer marks an already disposed instance, so a second call returns at once.
        /// Otherwise Dispose empties and nulls every collection, detaches the box drag handlers,
        /// takes the viewer out of its host, removes the wheel filter, and disposes the viewer
        /// last.
        /// </summary>
        public void Dispose()
        {
            if (this.mViewer3D == null)
            {
                return;
            }

            if (this.mViewer3D.Scene != null)
            {
                this.mViewer3D.Scene.MousePosChanged -= this.OnTakoMousePosChanged;
            }

            // Nulling the lock objects means that any later DisableDrawing, EnableDrawing or key
            // request would fail on lock(null). That is acceptable because DisposedCheck throws
            // first once mViewer3D is null.
            this.mNextAvailableVProIDLock = null;
            this.mVisionDataGraphicsGroups.Clear();
            this.mVisionDataGraphicsGroups = null;
            this.mGeometryGraphicsGroups.Clear();
            this.mGeometryGraphicsGroups = null;
            this.mGeometryTakoIDs.Clear();
            this.mGeometryTakoIDs = null;
            this.mGeometryVProIDs.Clear();
            this.mGeometryVProIDs = null;
            this.mGeometryVPro.Clear();
            this.mGeometryVPro = null;

            // Drag handlers are removed only from nodes whose exact type is Box. This matches the
            // exact-type test that subscribed them in AddGeometryGraphic and
            // ProcessGeometryUpdate.
            foreach (Node node in mGeometryTako)
            {
                if(node != null)
                {
                    if(node.GetType() == typeof(Box)){
                         InteractiveModel box = (node as InteractiveModel);
                         box.DragEndEvent -= this.SyncCogGeometryGraphicWithTakoNode;
                    }
                   
                }
            }

            this.mGeometryTako.Clear();
            this.mGeometryTako = null;
            this.mGeometryShapeFromRenderXforms.Clear();
            this.mGeometryShapeFromRenderXforms = null;
            this.mVisionDataTakoIDs.Clear();
            this.mVisionDataTakoIDs = null;
            this.mVisionDataVProIDs.Clear();
            this.mVisionDataVProIDs = null;
            this.mVisionDataVPro.Clear();
            this.mVisionDataVPro = null;
            this.mVisionDataTako.Clear();
            this.mVisionDataTako = null;
            this.mMouseCoordinates = null;
            this.mDisableDrawingCounterLock = null;

            if (this.mHost != null)
            {
                // re-register from IResizeableElement (work around for bug 48807)
                System.Windows.FrameworkElement childFrameworkElement = (this.mHost.Child as System.Windows.FrameworkElement);
                if (childFrameworkElement != null)
                {
                    // The delegate is bound by name to a non-public method of the ElementHost
                    // instance, so that the same handler the host attached can be removed from the
                    // child's SizeChanged event. Delegate.CreateDelegate throws ArgumentException
                    // if no method of that name exists.
                    System.Windows.SizeChangedEventHandler childFrameworkElement_SizeChanged = (System.Windows.SizeChangedEventHandler)Delegate.CreateDelegate(typeof(System.Windows.SizeChangedEventHandler), this.mHost, "childFrameworkElement_SizeChanged");
                    childFrameworkElement.SizeChanged -= childFrameworkElement_SizeChanged;
                }

                this.mHost.Child = null; // ElementsHost doesn't Dispose child hosted element
                // The child is detached before Dispose, so the viewer stays alive until its own
                // Dispose call below.
                this.mHost.Dispose();

                this.mHost.Parent = null; // this removes the ElementHost from the parent control's children
                this.mHost = null;
            }

            if(mMouseWheelFilter != null)
            {
                System.Windows.Forms.Application.RemoveMessageFilter(mMouseWheelFilter);
                mMouseWheelFilter = null;
            }
            // The viewer is disposed last and then nulled. From that point DisposedCheck throws
            // ObjectDisposedException for every public member that uses it.
            mViewer3D.Dispose();
            this.mViewer3D = null;
        }

        #endregion

        #region ICog3DDisplayV2Impl

        /// <summary>
        /// Schedules a redraw of the entire display
        /// </summary>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void Update()
        {
            // This only records that a redraw is pending. EnableDrawing reads the flag when the
            // disable counter falls back to zero and then calls Update again.
            DisposedCheck("Update");
            this.mDrawRequired = true;
            if (this.IsDrawingEnabled == false)
            {
                return;
            }
        }
        /// <summary>
        /// Sets the background color
        /// </summary>
        /// <param name="color">background color</param>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void SetBackgroundColor(System.Drawing.Color color)
        {
            DisposedCheck("SetBackgroundColor");
            // The System.Drawing color goes straight to the scene. Its alpha is passed through
            // unchanged.
            this.mViewer3D.Scene.BackColor = color;
        }

        /// <summary>
        /// Resets the field of view and view direction to the Display3D default
        /// </summary>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void ResetView()
        {
            DisposedCheck("ResetView");
            this.mViewer3D.Scene.ResetView();
        }
        /// <summary>
        /// Fits the entire scene in the view
        /// </summary>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void FitView()
        {
            DisposedCheck("FitView");
            this.mViewer3D.Scene.FitView();
        }

        /// <summary>
        /// Clears all 3D graphics from the display
        /// </summary>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void Clear()
        {
            // The scene is emptied first, then every per-graphic list of both kinds. The group
            // dictionaries and the key counter are left alone, so group keys stay valid and new
            // graphic keys keep rising past those already issued.
            DisposedCheck("Clear");
            mViewer3D.Scene.Clear();

            this.mGeometryShapeFromRenderXforms.Clear();
            this.mGeometryTakoIDs.Clear();
            this.mGeometryVProIDs.Clear();
            this.mGeometryVPro.Clear();

            // Box drag handlers are detached before the list is cleared, in the same way as in
            // Dispose, so that dropped nodes no longer call SyncCogGeometryGraphicWithTakoNode.
            foreach (Node node in mGeometryTako)
            {
                if(node != null)
                {
                    if(node.GetType() == typeof(Box)){                    
                        InteractiveModel box = (node as InteractiveModel);
                        box.DragEndEvent -= this.SyncCogGeometryGraphicWithTakoNode;
                    }   
                }
            }
            this.mGeometryTako.Clear();
            
            this.mVisionDataTakoIDs.Clear();
            this.mVisionDataVProIDs.Clear();
            this.mVisionDataVPro.Clear();
            this.mVisionDataTako.Clear();

            // Listeners are told to re-read MouseCoordinates. The stored point itself is not reset
            // here.
            if (this.MouseCoordinatesChanged != null)
            {
                this.MouseCoordinatesChanged(this, null);
            }
        }

        /// <summary>
        /// Stop re-drawing until a matching <see cref="EnableDrawing"/> call is made
        /// </summary>
        public void DisableDrawing()
        {
            DisposedCheck("DisableDrawing");
            // Calls nest. For example, two DisableDrawing calls followed by one EnableDrawing
            // leave the counter at 1, and drawing stays off until the second EnableDrawing.
            // Resetting mDrawRequired here means only Update calls made after this point trigger
            // the final Update.
            lock (this.mDisableDrawingCounterLock)
            {
                // nothing will be drawn until it is resets
                this.mDrawRequired = false;
                this.mDisableDrawingCounter++;
            }
        }

        /// <summary>
        /// Enable drawing, matches one call to <see cref="DisableDrawing"/>
        /// </summary>
        public void EnableDrawing()
        {
            DisposedCheck("EnableDrawing");
            lock (this.mDisableDrawingCounterLock)
            {
                // An EnableDrawing call with no matching DisableDrawing is ignored, so the counter
                // never goes below zero.
                if (this.mDisableDrawingCounter > 0)
                {
                    this.mDisableDrawingCounter--;
                    if (this.mDisableDrawingCounter == 0)
                    {
                        // Update is called while the lock is still held. Update does not take this
                        // lock, so the call does not block.
                        if (this.mDrawRequired == true)
                        {
                            this.Update();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests if drawing is enabled
        /// </summary>
        /// <value><c>true</c> if the drawing is enabled, otherwise <c>false</c>.</value>
        public bool IsDrawingEnabled
        {
            get
            {
                DisposedCheck("IsDrawingEnabled");
                // The counter is read without taking mDisableDrawingCounterLock.
                return (this.mDisableDrawingCounter == 0);
            }
        }

        /// <summary>
        /// Creates an empty vision data graphics group
        /// </summary>
        /// <param name="groupName">group name</param>
        /// <returns>user specified group name</returns>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public long CreateVisionDataGraphicsGroup(string groupName)
        {
            DisposedCheck("CreateVisionDataGraphicsGroup");
            // Asking twice for the same name returns the same key. A null name makes
            // Dictionary.ContainsKey throw ArgumentNullException.
            if (mVisionDataGraphicsGroups.ContainsKey(groupName))
            {
                // return existing
                return mVisionDataGraphicsGroups[groupName];
            }
            // this will be the group key... and the new ID
            long ret = this.GetNextAvailableVProID();
            // Group keys and graphic keys come from the same counter. For example, creating two
            // groups yields 0 and 1, and the first graphic added afterwards gets key 2.
            this.mVisionDataGraphicsGroups.Add(groupName, ret);
            return (ret);
        }

        /// <summary>
        /// Decides whether the node already carries per-vertex grey colors that a solid color would
        /// overwrite. For a range image graphic it is true when ShowGreyImage is set and a grey
        /// image exists. For a mesh graphic it is true when the node's color mode is Vertex. Any
        /// other graphic gives false.
        /// </summary>
        private bool ShowGreyData(Cog3DVisionDataGraphicBase item, Node aTakoNode)
        {
            bool ShowGreyData = false;
            Cog3DRangeImageGraphic rangeImageGraphic = item as Cog3DRangeImageGraphic;
            if (rangeImageGraphic != null)
            {
                ShowGreyData = (rangeImageGraphic.ShowGreyImage && rangeImageGraphic.GreyImage != null);

            }
            Cog3DPointCloudMeshGraphic meshGraphic = item as Cog3DPointCloudMeshGraphic;
            if (meshGraphic != null)
            {
                if (aTakoNode != null)
                {
                    ShowGreyData =  (aTakoNode.ColorMode == ColorModel.Vertex);
                }
            }
            return(ShowGreyData);
        }
        /// <summary>
        /// Adds a vision graphic
        /// </summary>
        /// <param name="groupKey">group containing graphic</param>
        /// <param name="item">vision graphic to be added</param>
        /// <param name="displaySpaceName3D"><see cref="Cognex.VisionPro3D.CogTransform3DBase.OutputSpaceName3D"/></param>
        /// <param name="resolution">3D rendering resolution</param>
        /// <returns>unique key of graphic in display</returns>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public long AddVisionDataGraphic(long groupKey, Cog3DVisionDataGraphicBase item, string displaySpaceName3D, double resolution)
        {
            // A null item is rejected with ArgumentNullException. Otherwise a Tako node is built
            // with triangle strips, placed, colored and added to the scene, and the graphic is
            // recorded under a new key.
            DisposedCheck("AddVisionDataGraphic");
            if (item == null)
            {
                throw new System.ArgumentNullException("AddVisionDataGraphic");
            }
            int takoID = -1;
            // The node can come back null, for example for a range image narrower or shorter than
            // two pixels. In that case the scene ID stays -1.
            Node takoNode = TakoNodeFromCog3DVisionDataGraphicBase(item, displaySpaceName3D, resolution, true);

            if (takoNode != null)
            {
                // The node's model matrix maps from the graphic's "#" space into
                // displaySpaceName3D. TakoTransformFromICog3DTransform accepts only linear, rigid
                // or rotation transforms and throws for any other type.
                ICog3DTransform transformShapeFromBase = item.GetTransform3D(displaySpaceName3D, "#");
                takoNode.SetModelMatrix(TakoTransformFromICog3DTransform(transformShapeFromBase));
                System.Drawing.Color colorPen = TakoColorFromCogColorConstantAndOpacity(item.Color, item.Opacity);
                bool showGreyData = ShowGreyData(item, takoNode);
                if (!showGreyData)
                {
                    // The solid color is skipped when grey data is shown, so the per-vertex grey
                    // colors set on the node survive.
                    takoNode.SetColorSolid(colorPen);
                }
                takoNode.Opacity = (float)item.Opacity;
                takoNode.Visible = item.Visible;
                takoID = mViewer3D.Scene.AddNode(takoNode);
            }
             // A null node is still recorded, with scene ID -1. This keeps the four lists aligned
             // and lets RemoveGraphic find and drop the entry later.
             mVisionDataTako.Add(takoNode);
            // now add the keys
            long visionProGraphicGroupKey = this.GetNextAvailableVProID();
            this.mVisionDataTakoIDs.Add(takoID);
            this.mVisionDataVProIDs.Add(visionProGraphicGroupKey);
            this.mVisionDataVPro.Add(item);
            // Listeners are notified because the set of displayed surfaces under the mouse may
            // have changed.
            if (this.MouseCoordinatesChanged != null)
            {
                this.MouseCoordinatesChanged(this, null);
            }
            return (visionProGraphicGroupKey);
        }
        /// <summary>
        /// Updates a vision data graphic (range image or mesh) in the display
        /// </summary>
        /// <param name="graphicKey">unique key of graphic in display.</param>
        /// <param name="item">new graphic (or its own graphic)</param>
        /// <param name="displaySpaceName3D"><see cref="Cognex.VisionPro3D.CogTransform3DBase.OutputSpaceName3D"/></param>
        /// <param name="resolution">3D rendering resolution</param>
        /// <param name="updateGeometry">specifies if the geometry (range image or mesh).</param>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void UpdateVisionDataGraphic(long graphicKey, Cog3DVisionDataGraphicBase item, string displaySpaceName3D, double resolution, bool updateGeometry)
        {
            // A null item, or any graphic other than a range image or mesh, is ignored without
            // error.
            DisposedCheck("UpdateVisionDataGraphic");
            if (item == null)
            {
                return;
            }
            bool isRangeImageOrMesh = (item is Cog3DRangeImageGraphic || item is Cog3DPointCloudMeshGraphic);
            if (!isRangeImageOrMesh)
            {
                return;
            }
            // The lookup uses List.IndexOf, and so the graphic's Equals. A graphic that is not
            // found is added as a new entry through AddVisionDataGraphic.
            int graphicIndex = this.mVisionDataVPro.IndexOf(item);
            if (graphicIndex < 0)
            {
                this.AddVisionDataGraphic(-1, item, displaySpaceName3D, resolution);
                return;
            }
            // existed, maybe the graphic is same
            if (updateGeometry)
            {
                // must update geometry, because this graphic was not equal to another to which it was visually bound
                // remove the old one if it exists
                int oldTakoID = this.mVisionDataTakoIDs[graphicIndex];
                // A stored ID of -1 means no node was ever added to the scene, so there is nothing
                // to delete.
                if (oldTakoID >= 0)
                {
                    this.mViewer3D.Scene.DeleteNode(oldTakoID);
                }
                // add the new one
                int newTakoID = -1;
                Node newTakoNode = TakoNodeFromCog3DVisionDataGraphicBase(item, displaySpaceName3D, resolution, true);
                if (newTakoNode != null)
                {
                    ICog3DTransform newShapeFromBase = item.GetTransform3D(displaySpaceName3D, "#");
                    newTakoNode.SetModelMatrix(TakoTransformFromICog3DTransform(newShapeFromBase));
                    if (!ShowGreyData(item, newTakoNode))
                    {
                        newTakoNode.SetColorSolid(TakoColorFromCogColorConstantAndOpacity(item.Color, item.Opacity));
                    }
                    newTakoNode.Opacity = (float)item.Opacity;
                    newTakoNode.Visible = item.Visible;
                    newTakoID = this.mViewer3D.Scene.AddNode(newTakoNode);
                }
                // The new ID and node replace the old ones at the same index, keeping the parallel
                // lists aligned even when the rebuild yields null and ID -1.
                this.mVisionDataTakoIDs[graphicIndex] = newTakoID;
                this.mVisionDataTako[graphicIndex] = newTakoNode;
                if (this.MouseCoordinatesChanged != null)
                {
                    this.MouseCoordinatesChanged(this, null);
                }
            }
            else
            {
                // the geometry was continuously updated with the graphic
                Node takoNode = this.mVisionDataTako[graphicIndex];
                if (takoNode != null)
                {
                    ICog3DTransform transformShapeFromBase = item.GetTransform3D(displaySpaceName3D, "#");
                    takoNode.SetModelMatrix(TakoTransformFromICog3DTransform(transformShapeFromBase));
                    System.Drawing.Color colorPen = TakoColorFromCogColorConstantAndOpacity(item.Color, item.Opacity);
                    // As in the add path, a solid colour is not applied when grey data is
                    // shown.
                    if (!ShowGreyData(item, takoNode))
                    {
                        takoNode.SetColorSolid(colorPen);
                    }
                    takoNode.Opacity = (float)item.Opacity;
                    if (this.MouseCoordinatesChanged != null)
                    {
                        this.MouseCoordinatesChanged(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Allows the application to dump any intermediate shell files used to display the scene out to files.
        /// </summary>
        /// <param name="filePostFix">postfix on end of file name - applications can specif a name that will be unique per call.</param>
        public void DebugDump(string filePostFix)
        {
            // Apart from the disposed check, the method body is empty.
            DisposedCheck("DebugDump");
        }

        /// <summary>
        /// Creates an empty geometry graphics group
        /// </summary>
        /// <param name="groupName">group name</param>
        /// <returns>user specified group name</returns>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public long CreateGeometryGraphicsGroup(string groupName)
        {
            DisposedCheck("CreateGeometryGraphicsGroup");
            // Behaves like CreateVisionDataGraphicsGroup. It uses its own dictionary but the same
            // key counter.
            if (mGeometryGraphicsGroups.ContainsKey(groupName))
            {
                // return existing
                return mGeometryGraphicsGroups[groupName];
            }
            // this will be the group key... and the new ID
            long ret = this.GetNextAvailableVProID();
            this.mGeometryGraphicsGroups.Add(groupName, ret);
            return (ret);
        }

        /// <summary>
        /// Adds a geometry graphic
        /// </summary>
        /// <param name="groupKey">group containing graphic</param>
        /// <param name="geometryGraphic">graphic to be added</param>
        /// <param name="transform">the transform between geometry graphic space and the space in which the geometry graphic is to be displayed</param>
        /// <returns>unique key of graphic in display</returns>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public long AddGeometryGraphic(long groupKey, Cog3DGeometryGraphicBase geometryGraphic, ICog3DTransform transform)
        {
            DisposedCheck("AddGeometryGraphic");
            // Both the graphic and its transform are required, because the transform is inverted
            // and stored for drag synchronisation below.
            if ((geometryGraphic == null) || (transform == null))
            {
                throw new System.ArgumentNullException("AddGeometryGraphic");
            }
            int graphicID = -1;
            // The node comes back null for unsupported graphic types and for degenerate shapes.
            // Examples are a box with any zero side, a rectangle with both sides zero, and a
            // circle or sphere with radius at most zero.
            Node takoNode = TakoNodeFromCog3DGeometryGraphicBase(geometryGraphic,  transform);
            
            // Only nodes whose exact type is Box get a DragEnd handler. The box size is applied to
            // the node directly, because the box's shape-from-unit transform only shifts by half
            // the size and does not scale.
            if ((takoNode != null) && (takoNode.GetType() == typeof(Box)))
            {

                Box box = (takoNode as Box);
                box.DragEndEvent += this.SyncCogGeometryGraphicWithTakoNode;
                Cog3DBoxGraphic boxGraphic = geometryGraphic as Cog3DBoxGraphic;
                if (boxGraphic != null)
                {
                    Cog3DVect3 boxSize = boxGraphic.Shape.Size;
                    box.Size = new System.Windows.Media.Media3D.Size3D(boxSize.X, boxSize.Y, boxSize.Z); 
                }

            }
            if (takoNode != null)
            {
                // The edge color is set only when the node is a ModelBase and the graphic is a
                // shape graphic. It reuses the solid color with the same alpha derived from
                // opacity.
                ModelBase model = takoNode as ModelBase;
                Cog3DShapeGraphicBase shapeGraphic = geometryGraphic as Cog3DShapeGraphicBase;
                if ((model != null) && (shapeGraphic != null))
                {
                    model.EdgeColor = TakoColorFromCogColorConstantAndOpacity(geometryGraphic.Color, geometryGraphic.Opacity);
                }
            }
            if (takoNode != null)
            {
                graphicID = mViewer3D.Scene.AddNode(takoNode);
                if (takoNode is Box)
                {
                    // Only box nodes get the graphic's Interactive flag applied when they are
                    // first added.
                    this.mViewer3D.Scene.SetInteractiveModel(graphicID, geometryGraphic.Interactive);
                }
            }

                       
            // A null node is recorded with ID -1, in the same way as for vision data. A later
            // update that makes the shape valid then builds the node in this slot.
            this.mGeometryTako.Add(takoNode);
            // now add the keys
            long visionProGraphicGroupKey = this.GetNextAvailableVProID();
            this.mGeometryTakoIDs.Add(graphicID);
            this.mGeometryVProIDs.Add(visionProGraphicGroupKey);
            this.mGeometryVPro.Add(geometryGraphic);
            // The inverse (shape-from-render) transform is kept so that
            // TakoExtractShapeFromScaledVproUnitCube can map a dragged node's render-space matrix
            // back into shape space.
            this.mGeometryShapeFromRenderXforms.Add(transform.InverseBase());

            return (visionProGraphicGroupKey);
        }

        /// <summary>
        /// Update a geometry graphic in the display
        /// </summary>
        /// <param name="graphicKey">unique key of displayed graphic -
        /// may be used for rapid access of update.
        /// if -1 then the graphic was not displayed and will be added to the 
        /// graphic's display</param>
        /// <param name="geometryGraphic">updated graphic</param>
        /// <param name="renderFromShape">the transform between geometry graphic space and the space in which the geometry graphic is to be displayed.</param>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void UpdateGeometryGraphic(long graphicKey, Cog3DGeometryGraphicBase geometryGraphic, ICog3DTransform renderFromShape)
        {
            DisposedCheck("UpdateGeometryGraphic");
            if ((geometryGraphic == null) || (renderFromShape == null))
            {
                throw new System.ArgumentNullException("UpdateGeometryGraphic");
            }
            // The lookup uses List.IndexOf, and so the graphic's Equals. A graphic that is not
            // found is added as a new entry.
            int graphicIndex = this.mGeometryVPro.IndexOf(geometryGraphic);
            if (graphicIndex < 0)
            {
                this.AddGeometryGraphic(-1, geometryGraphic, renderFromShape);
                return;
            }
            // existed, maybe the graphic is same
            ProcessGeometryUpdate(graphicIndex, geometryGraphic, renderFromShape);
        }

        /// <summary>
        /// Removes a graphic from the display
        /// </summary>
        /// <param name="graphicKey">unique key of graphic to be removed</param>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void RemoveGraphic(long graphicKey)
        {
            DisposedCheck("RemoveGraphic");
            // The geometry keys are searched first and then the vision data keys. Because both
            // kinds take keys from the one counter, a key can match in only one of them.
            int graphicIndex = this.mGeometryVProIDs.IndexOf(graphicKey);
            if (graphicIndex >= 0)
            {
                // found it
                if (this.mGeometryTako[graphicIndex] != null)
                {
                    int graphicID = this.mGeometryTakoIDs[graphicIndex];
                    this.mViewer3D.Scene.DeleteNode(graphicID);
                }
                this.mGeometryTakoIDs.RemoveAt(graphicIndex);
                this.mGeometryVProIDs.RemoveAt(graphicIndex);
                this.mGeometryVPro.RemoveAt(graphicIndex);
                // The node is read before mGeometryTako.RemoveAt, so graphicIndex still points at
                // the same entry, even though the other lists have already shifted.
                Node takoNode = mGeometryTako[graphicIndex];
                if(takoNode != null)
                {
                    if (takoNode != null && takoNode.GetType() == typeof(Box))
                    {
                        InteractiveModel box = (takoNode as InteractiveModel);
                        box.DragEndEvent -= this.SyncCogGeometryGraphicWithTakoNode;
                    }                           
                }
                mGeometryTako.RemoveAt(graphicIndex);                        
                this.mGeometryShapeFromRenderXforms.RemoveAt(graphicIndex);
                return;
            }
            // must be a vision data graphic
            graphicIndex = this.mVisionDataVProIDs.IndexOf(graphicKey);
            if (graphicIndex >= 0)
            {
                // found it
                if (this.mVisionDataTako[graphicIndex] != null)
                {
                    int graphicID = this.mVisionDataTakoIDs[graphicIndex];
                    this.mViewer3D.Scene.DeleteNode(graphicID);
                }
                this.mVisionDataTakoIDs.RemoveAt(graphicIndex);
                this.mVisionDataVProIDs.RemoveAt(graphicIndex);
                this.mVisionDataVPro.RemoveAt(graphicIndex);
                this.mVisionDataTako.RemoveAt(graphicIndex);
                // Only vision data removals raise MouseCoordinatesChanged. Removing geometry does
                // not.
                if (this.MouseCoordinatesChanged != null)
                {
                    this.MouseCoordinatesChanged(this, null);
                }
                return;
            }
            // ignore if it wasn't there
            return;
        }

        /// <summary>
        /// Save a rendering of the display to an image file.
        /// </summary>
        /// <param name="width">rendering width in pixels</param>
        /// <param name="height">rendering height in pixels</param>
        /// <param name="fileName">rendering file name</param>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.UIPermission" version="1" Unrestricted="true"/>
        /// <IPermission class="System.Security.Permissions.FileIOPermission" version="1" Unrestricted="true" />
        /// </PermissionSet>
        public void SaveAsImage(int width, int height, string fileName)
        {
            DisposedCheck("SaveAsImage");
            // validate size
            if (width < 1)
            {
                // Both dimensions must be at least one pixel.
                throw new System.ArgumentOutOfRangeException("width");
            }
            if (height < 1)
            {
                throw new System.ArgumentOutOfRangeException("height");
            }
            // validate file name
            if ((fileName == null) || (fileName.Length < 1))
            {
                throw new System.ArgumentException("fileName");
            }
            // The extension check ignores case. For example, "shot.png" becomes "SHOT.PNG" and is
            // accepted, while "shot.jpeg" is rejected because only .BMP, .JPG and .PNG endings are
            // matched.
            string upperFileName = fileName.ToUpper();
            bool knownType = false;
            bool isBMP = upperFileName.EndsWith(".BMP");
            if (isBMP)
            {
                knownType = true;
            }
            bool isJPG = upperFileName.EndsWith(".JPG");
            if (isJPG)
            {
                knownType = true;
            }
            bool isPNG = upperFileName.EndsWith(".PNG");
            if (isPNG)
            {
                knownType = true;
            }
            if (!knownType)
            {
                throw new System.ArgumentException("Format not supported, use .BMP or .JPG or .PNG");
            }
            try
            {
                this.mViewer3D.Scene.SaveImage(fileName, width, height);
            }
            catch (Exception e)
            {
                // Any failure while saving is rethrown as InvalidOperationException carrying only
                // the original message. The original exception type and its stack trace are not
                // kept.
                throw new System.InvalidOperationException(e.Message);
            }
        }

        /// <summary>
        /// Returns the 3D position of the most recently displayed sample
        /// </summary>
        /// <value>the latest mouse coordinates</value>
        /// <PermissionSet>
        /// <IPermission class="System.Security.Permissions.SecurityPermission" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public Cog3DPoint MouseCoordinates
        {
            get
            {
                DisposedCheck("MouseCoordinates");
                // The stored point is null whenever the last mouse event did not hit a displayed
                // sample.
                if (this.mMouseCoordinates == null)
                {
                    return (null);
                }
                // A new Cog3DPoint is built from the stored one on each read.
                return (new Cog3DPoint(this.mMouseCoordinates));
            }
        }
        /// <summary>
        /// Sets the camera's position, direction, and up vector. 
        /// </summary>
        /// <param name="position"></param>
        /// <param name="target"></param>
        /// <param name="upDirection"></param>
        /// <PermissionSet>
        /// 	<IPermission 
        ///      class="System.Security.Permissions.SecurityPermission" 
        ///      version="1"
        ///      Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public void SetView(Cog3DVect3 position, Cog3DVect3 target, Cog3DVect3 upDirection)
        {
            DisposedCheck("SetView");
            // A tolerance of 0 in RealEqual means only exactly equal position and target are
            // rejected.
            if (Cog3DVect3.RealEqual(position, target, 0))
            {
                throw new System.ArgumentException("CameraPosition and CameraTarget may not be equal.");
            }

            if (upDirection.Length <= 0)
            {
                throw new System.ArgumentException("CameraUpDirection must have length greater than zero.");
            }


            // coordinate system being used has y up not z up. 
            System.Windows.Media.Media3D.Point3D viewPosition = Point3DFromCog3DVect3(position);
            // The conversion helpers copy X, Y and Z unchanged, with no swap of axes.
            System.Windows.Media.Media3D.Point3D camTarget = Point3DFromCog3DVect3(target);
            System.Windows.Media.Media3D.Vector3D upVector = Vector3DFromCog3DVect3(upDirection);

            this.mViewer3D.Scene.SetView(viewPosition, camTarget, upVector);
        }
        /// <summary>
        /// Gets the 3D coordinates of the current camera position in the display.
        /// </summary>
        /// <value>coordinates of the camera</value>
        /// <PermissionSet>
        /// 	<IPermission 
        ///      class="System.Security.Permissions.SecurityPermission" 
        ///      version="1"
        ///      Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public Cog3DVect3 CameraPosition
        {
            get
            {
                DisposedCheck("CameraPosition");
                // Each camera getter reads the scene's WPF value and converts it into a Cog3DVect3
                // component by component.
                System.Windows.Media.Media3D.Point3D cameraPos = this.mViewer3D.Scene.CameraPosition;
                Cog3DVect3 cognexCameraPos = Cog3DVect3FromPoint3D(cameraPos);
                return (cognexCameraPos);
            }
        }

        /// <summary>
        /// Gets the 3D coordinates of the current camera target in the display.  
        /// The target is the spatial locus around which the camera is being directed. 
        /// </summary>
        /// <value>the camera target</value>
        /// <PermissionSet>
        /// 	<IPermission 
        ///      class="System.Security.Permissions.SecurityPermission" 
        ///      version="1"
        ///      Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public Cog3DVect3 CameraTarget
        {
            get
            {
                DisposedCheck("CameraTarget");
                System.Windows.Media.Media3D.Point3D cameraTarget = this.mViewer3D.Scene.CameraTarget;
                Cog3DVect3 cognexCameraTarget = Cog3DVect3FromPoint3D(cameraTarget);
                return (cognexCameraTarget);
            }
        }

        /// <summary>
        /// Gets the camera's up direction. In most systems the up direction is the positive
        /// z vector and the camera points towards the negative z.
        /// </summary>
        /// <value>the direction which is up</value>
        /// <PermissionSet>
        /// 	<IPermission 
        ///      class="System.Security.Permissions.SecurityPermission" 
        ///      version="1"
        ///      Flags="UnmanagedCode"/>
        /// </PermissionSet>
        public Cog3DVect3 CameraUpDirection
        {
            get
            {
                DisposedCheck("CameraUpDirection");
                System.Windows.Media.Media3D.Vector3D cameraUpDirection = this.mViewer3D.Scene.CameraUpDirection;
                Cog3DVect3 cognexCameraUpDirection = Cog3DVect3FromVector3D(cameraUpDirection);
                return (cognexCameraUpDirection);
            }
        }

        public DisplayModes DisplayMode
        {
            get
            {
                DisposedCheck("DisplayMode");
                // Only the two Tako modes OpenGLOnly and Automatic map back. Any other scene mode
                // throws CogInternalErrorException.
                DisplayModes ret = DisplayModes.OpenGLOnly;
                switch (this.mViewer3D.Scene.Mode)
                {
                    case Cognex.Tako.DisplayMode.OpenGLOnly:
                        ret = DisplayModes.OpenGLOnly;
                        break;
                    case Cognex.Tako.DisplayMode.Automatic:
                        ret = DisplayModes.Automatic;
                        break;
                    default:
                        throw new CogInternalErrorException("DisplayMode");
                }
                return (ret);
            }
            set
            {
                DisposedCheck("DisplayMode");
                Cognex.Tako.DisplayMode vContextConfig = this.mViewer3D.Scene.Mode;
                Cognex.Tako.DisplayMode vContext = Cognex.Tako.DisplayMode.OpenGLOnly;
                switch (value)
                {
                    case DisplayModes.OpenGLOnly:
                        vContext = Cognex.Tako.DisplayMode.OpenGLOnly;
                        break;
                    case DisplayModes.Automatic:
                        vContext = Cognex.Tako.DisplayMode.Automatic;
                        break;
                    default:
                        throw new CogInternalErrorException("DisplayMode");
                }
                // The scene mode is written only when it actually changes, so setting the current
                // mode again does nothing.
                if (vContext != vContextConfig)
                {
                    this.mViewer3D.Scene.Mode = vContext;
                }
            }
        }

        #endregion

        #region A private class to filter mouse wheel messages

        /// <summary>
        /// Catches WM_MOUSEWHEEL messages in the WinForms message loop and resends them to the
        /// window of the hosted WPF element. Returning true consumes the original message.
        /// </summary>
        private class MouseWheelFilter : System.Windows.Forms.IMessageFilter
        {
            private const int WM_MOUSEWHEEL = 0x20a; // from winuser.h  
            private System.Windows.FrameworkElement mElement;
            /// <summary>
            /// SendMessage method is used to send a message to a window or windows. 
            /// Sends a window another windows (child, etc)
            /// </summary>
            /// <param name="handleToWindow">A Windows handle corresponding to the window to which the message is to be sent.</param>
            /// <param name="Message">Int corresponding to a Windows message number (an action performed on a control, such as a button clicked).</param>
            /// <param name="wParam">The wParam modifier for the Windows message.</param>
            /// <param name="lParam">The lParam modifier for the windows message.</param>
            /// <returns>Windows handle</returns>
            [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
            private static extern IntPtr SendMessage(
                IntPtr handleToWindow,
                int Message,
                IntPtr wParam,
                IntPtr lParam);

            public MouseWheelFilter(System.Windows.FrameworkElement el)
            {
                this.mElement = el;
            }

            public bool PreFilterMessage(ref System.Windows.Forms.Message m)
            {
                if (m.Msg != WM_MOUSEWHEEL)
                {
                    return false;
                }

                // The bounds are taken in the element's own coordinates. For example, with a
                // 400x300 element, a pointer at (410, 20) lies outside and the message passes on
                // unchanged.
                System.Windows.Rect rect = new System.Windows.Rect(0, 0, this.mElement.ActualWidth, this.mElement.ActualHeight);
                System.Windows.Point div = System.Windows.Input.Mouse.GetPosition(this.mElement);

                if (!rect.Contains(div))
                {
                    return false;
                }

                // With no HwndSource there is no window handle to send to, so the message is left
                // to normal WinForms handling.
                System.Windows.Interop.HwndSource hs =
                (System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromVisual(this.mElement);

                if (hs == null)
                {
                    return false;
                }

                // SendMessage delivers the message synchronously with the original wParam and
                // lParam, before the filter reports it as handled.
                SendMessage(hs.Handle, m.Msg, m.WParam, m.LParam);
                return true;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Throws when the viewer has been released, which is the state Dispose leaves behind.
        /// </summary>
        private void DisposedCheck(string fromWhere)
        {
            if (this.mViewer3D == null)
            {
                throw new System.ObjectDisposedException(fromWhere);
            }
        }

        private void OnTakoMousePosChanged(object sender, MousePosChangedEventArgs e)
        {
            MousePos mousePos = e.CurrentPos;
            Cog3DPoint newPos = null;
            // A negative Id means the pointer is over no sample, and the stored coordinates become
            // null.
            if (mousePos.Id >= 0)
            {
                newPos = new Cog3DPoint(mousePos.X, mousePos.Y, mousePos.Z);
            }
            // The event is skipped only when there was no point before and there is none now. A
            // move between two hit points always raises it, even if the coordinates are the same.
            if ((this.mMouseCoordinates == null) && (newPos == null))
            {
                // nothing to do
                return;
            }

            this.mMouseCoordinates = newPos;
            if (this.MouseCoordinatesChanged != null)
            {
                this.MouseCoordinatesChanged(this, null);
            }
        }

        /// <summary>
        /// Get the next available ID from a shared valuer
        /// </summary>
        /// <returns>the next available id</returns>
        private long GetNextAvailableVProID()
        {
            long result = -1;
            lock (this.mNextAvailableVProIDLock)
            {
                // The post-increment returns the old value, so keys start at 0 and rise by one per
                // call across groups and graphics of both kinds.
                result = this.mNextAvailableVProID++;
            }
            return (result);
        }

        /// <summary>
        /// Updates slot nDx in three cases. If the new shape is unusable, the old node is deleted
        /// and the slot emptied. If there was no node before, a new one is built. Otherwise the
        /// existing node is restyled in place.
        /// </summary>
        private void ProcessGeometryUpdate(int nDx, Cog3DGeometryGraphicBase geometryGraphic, ICog3DTransform renderFromShape)
        {

            Node graphicNode = this.mGeometryTako[nDx];
            ICog3DTransform unitTransform = ShapeFromUnitTransform(geometryGraphic);
            // Geometry is different
            if (unitTransform == null)
            {
               
                if (graphicNode != null)
                {
                    // but new one is null, so just remove the old one
                    int takoID = this.mGeometryTakoIDs[nDx];
                    // The drag handler is detached before the node is dropped, matching how it was
                    // attached to exact Box nodes only.
                    if (mGeometryTako[nDx].GetType() == typeof(Box))
                    {

                        Box box = (mGeometryTako[nDx] as Box);
                        box.DragEndEvent -= this.SyncCogGeometryGraphicWithTakoNode;
                    }
                    
                    try
                    {
                        // Any exception from DeleteNode is swallowed, so the slot is cleared below
                        // in every case.
                        this.mViewer3D.Scene.DeleteNode(takoID);
                    }
                    catch (Exception) { }
                    // The slot keeps its Cog graphic and key but holds no node, no scene ID (-1)
                    // and no stored transform, just as AddGeometryGraphic leaves it for a
                    // degenerate shape.
                    this.mGeometryTako[nDx] = null; // just to make sure it gets removed
                    this.mGeometryTakoIDs[nDx] = -1;
                    this.mGeometryShapeFromRenderXforms[nDx] = null;
                  
                }
                return;
            }

            // the new is not null, so we'll have to build a new geometry - can't do an update for it.
            if (graphicNode == null)
            {
                // A new node is needed because the slot was empty. It is built the same way as in
                // AddGeometryGraphic, including the box drag handler and size.
                Node newTakoNode = TakoNodeFromCog3DGeometryGraphicBase(geometryGraphic, renderFromShape);

                if ((newTakoNode != null) && (newTakoNode.GetType() == typeof(Box)))
                {
                    
                    Box box = (newTakoNode as Box);
                    box.DragEndEvent += this.SyncCogGeometryGraphicWithTakoNode;
                    Cog3DBoxGraphic boxGraphic = geometryGraphic as Cog3DBoxGraphic;
                    if (boxGraphic != null)
                    {
                        Cog3DVect3 boxSize = boxGraphic.Shape.Size;
                        box.Size = new System.Windows.Media.Media3D.Size3D(boxSize.X, boxSize.Y, boxSize.Z);
                    }

                }
                int newTakoID = -1;
                // Any exception from AddNode or SetInteractiveModel is swallowed, and the slot
                // still records the node and whatever ID was obtained.
                try
                {
                    if (newTakoNode != null)
                    {
                        newTakoID = this.mViewer3D.Scene.AddNode(newTakoNode);
                    }
                    this.mViewer3D.Scene.SetInteractiveModel(newTakoID, geometryGraphic.Interactive);
                }
                catch (Exception)
                {
                }
                this.mGeometryTako[nDx] = newTakoNode;
                this.mGeometryTakoIDs[nDx] = newTakoID;
                this.mGeometryShapeFromRenderXforms[nDx] = renderFromShape.InverseBase();
                return;
            }

            // otherwise, the geometry didn't change so the new geometry is just an update of the old geometry

            try
            {
                // The composition is the same as in TakoNodeFromCog3DGeometryGraphicBase: unit to
                // shape, then shape to render. This keeps an in-place update matching a fresh
                // build.
                ICog3DTransform renderFromVizData = renderFromShape.ComposeBase( unitTransform);
                Transform takoMatrix = TakoTransformFromICog3DTransform(renderFromVizData);
                graphicNode.SetModelMatrix(takoMatrix);
                this.mGeometryShapeFromRenderXforms[nDx] = renderFromShape.InverseBase();
                graphicNode.Visible = geometryGraphic.Visible;
                Color takoColor = TakoColorFromCogColorConstantAndOpacity(geometryGraphic.Color, geometryGraphic.Opacity);

                // Unlike vision data, geometry always gets the solid color, since there is no
                // per-vertex coloring to keep.
                graphicNode.SetColorSolid(takoColor);
                graphicNode.Opacity = (float)geometryGraphic.Opacity;
                ModelBase modelBase = (graphicNode as ModelBase);
                Label takoLabel = (graphicNode as Label);
                Box box = (graphicNode as Box);
                if (modelBase != null)
                {
                    modelBase.MarkerSize = TakoMarkerSizeFromVProMarkerSize(geometryGraphic.MarkerSize);
                    modelBase.Mode = TakoModelModeFromCog3DGraphicDisplayState(geometryGraphic.DisplayState);
                    modelBase.LineThickness = TakoLineThicknessFromVProLineWidth(geometryGraphic.LineWidth);
                    if (box != null)
                    {
                        Cog3DBoxGraphic boxGraphic = geometryGraphic as Cog3DBoxGraphic;
                        if (boxGraphic != null)
                        {
                            Cog3DVect3 boxSize = boxGraphic.Shape.Size;
                            box.Size = new System.Windows.Media.Media3D.Size3D(boxSize.X, boxSize.Y, boxSize.Z);
                        }
                    }

                }

                else if (takoLabel != null)
                {
                    // Only a label graphic produces a Label node, so this cast matches whenever
                    // takoLabel is non-null.
                    Cog3DLabelGraphic labelGraphic = geometryGraphic as Cog3DLabelGraphic;
                    takoLabel.Text = labelGraphic.Text;
                    takoLabel.FontSize = Convert.ToSingle(labelGraphic.FontSize);
                }
                int ID = this.mGeometryTakoIDs[nDx];
                // The Interactive flag is applied on every update, not only for boxes.
                this.mViewer3D.Scene.SetInteractiveModel(ID, geometryGraphic.Interactive);
            }
            catch (Exception)
            {
            }
        }
        private static System.Drawing.Color TakoColorFromCogColorConstantAndOpacity(Cognex.VisionPro.CogColorConstants eVProColor, double dOpacity)
        {
            // The color constant packs red in the low byte, green in the next and blue in the
            // third. For example, 0x0080FF gives red 255, green 128 and blue 0.
            byte red = (byte)((int)eVProColor & 255); // red
            byte green = (byte)(((int)eVProColor >> 8) & 255); // green
            byte blue = (byte)(((int)eVProColor >> 16) & 255); // blue

            // The opacity is scaled to 0..255 and truncated, so 0.5 gives 127. An opacity outside
            // 0..1 gives an alpha outside that range, and Color.FromArgb then throws
            // ArgumentException.
            int alpha = (int)(255 * dOpacity);
            System.Drawing.Color ret = System.Drawing.Color.FromArgb(alpha, red, green, blue);
            return (ret);
        }
        private static Transform TakoTransformFromICog3DTransform(ICog3DTransform aVProX)
        {
            Cog3DMatrix3x3 matrixFromBasis;
            Cog3DVect3 v3Translation;
            // validate, temp below
            Cog3DTransformLinear xformLinearFromBasis = aVProX as Cog3DTransformLinear;
            Cog3DTransformRigid xformRigidFromBasis = aVProX as Cog3DTransformRigid;
            Cog3DTransformRotation xformRotationFromBasis = aVProX as Cog3DTransformRotation;
            // Linear, rigid and rotation transforms are accepted. A rigid transform contributes
            // its rotation matrix and translation, and a pure rotation gets a zero translation.
            if (xformLinearFromBasis != null)
            {
                matrixFromBasis = xformLinearFromBasis.GetMatrix();
                v3Translation = xformLinearFromBasis.Translation;
            }
            else if (xformRigidFromBasis != null)
            {
                matrixFromBasis = xformRigidFromBasis.Rotation.GetMatrix();
                v3Translation = xformRigidFromBasis.Translation;
            }
            else if (xformRotationFromBasis != null)
            {
                matrixFromBasis = xformRotationFromBasis.GetMatrix();
                v3Translation = new Cog3DVect3(0, 0, 0);
            }
            else
            {
                throw new System.InvalidOperationException("Unsupported transform type: " + aVProX.GetType().ToString());
            }

            // The 4x4 matrix is stored row by row. The 3x3 part fills rows 0 to 2, the translation
            // fills the last column and the bottom row is 0 0 0 1. For example, an identity
            // rotation with translation (1,2,3) gives 1,0,0,1, 0,1,0,2, 0,0,1,3, 0,0,0,1.
            float[] TakoTransmat = new float[16];

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Element (i,j) goes to index 4*i+j, and the double values are narrowed to
                    // float.
                    TakoTransmat[4 * i + j] = (float)matrixFromBasis.GetElement(i, j);
                }
            }
            TakoTransmat[3] = (float)v3Translation.X;
            TakoTransmat[7] = (float)v3Translation.Y;
            TakoTransmat[11] = (float)v3Translation.Z;
            TakoTransmat[12] = 0;
            TakoTransmat[13] = 0;
            TakoTransmat[14] = 0;
            TakoTransmat[15] = 1;

            Transform vModelMatrix = new Transform(TakoTransmat);

            return (vModelMatrix);
        }

        private static Node TakoNodeFromMesh(Cog3DPointCloudMeshGraphic meshGraphic, string displaySpaceName3D)
        {
            // A mesh graphic with no mesh gives no node. Otherwise the node is the graphic's
            // displayable root at index 0, or null if that root is not a Node.
            if(meshGraphic.Mesh == null)
            {
                return(null);
            }
            return(meshGraphic.GetDisplayableRoot(0) as Node);
        }
        private static Node TakoNodeFromCog3DVisionDataGraphicBase(Cog3DVisionDataGraphicBase visionDataGraphicBase, string displaySpaceName3D, double resolution, bool triangleStrips)
        {
            // Meshes go straight to TakoNodeFromMesh. Everything else must be a range image
            // graphic, or ArgumentNullException is thrown with a localized message.
            if (visionDataGraphicBase is Cog3DPointCloudMeshGraphic)
            {
                return(TakoNodeFromMesh(visionDataGraphicBase as Cog3DPointCloudMeshGraphic, displaySpaceName3D));
            }
            Cog3DRangeImageGraphic rangeImageGraphic = visionDataGraphicBase as Cog3DRangeImageGraphic;
            if (rangeImageGraphic == null)
            {
                throw new System.ArgumentNullException(Cognex.VisionPro.CogLocalizer.GetString(typeof(Resources.Cog3DTakoResourceKeys),"RKTakoNoGraphic"));
            }
            if (rangeImageGraphic.RangeImage == null)
            {
                throw new System.ArgumentException(Cognex.VisionPro.CogLocalizer.GetString(typeof(Resources.Cog3DTakoResourceKeys),"RKTakoNoRangeImage"));
            }
            // check if allocated
            if (rangeImageGraphic.RangeImage.Allocated == false)
            {
                // An image that is present but has no pixels throws, while an image that is too
                // small below only yields null.
                throw new Cognex.VisionPro.Exceptions.CogImageNoPixelsException();
            }

            // An image narrower or shorter than two pixels returns null instead of a node, and the
            // callers record that as scene ID -1.
            if (rangeImageGraphic.RangeImage.Width < 2)
            {
                return null;
            }

            if (rangeImageGraphic.RangeImage.Height < 2)
            {
                return null;
            }

            ICog3DTransform renderFromRangeImage = rangeImageGraphic.RangeImage.GetTransform3D(displaySpaceName3D, "#");
            // BuildGeometry produces the surface. Only its first shell is used, and an empty shell
            // list yields no node.
            HSegment segment = Cog3DRangeImageGraphicRenderer.BuildGeometry(rangeImageGraphic, renderFromRangeImage, resolution, triangleStrips);
            if (segment.Shells.Count < 1)
            {
                return null;
            }
            HShell shell = segment.Shells[0];
            float[] graphicPoints = shell.Vertices;
            int[] indeciesToPoints = shell.TriangleStrips;
            byte[] displayedGrey = shell.VertexGreyValues;
            
            // Take care of the general case where no graphic points or index buffer exists
            if (graphicPoints == null || graphicPoints.Length < 1)
            {
                return null;
            }
            if (indeciesToPoints == null || indeciesToPoints.Length < 1)
            {
                return null;
            }

            Node retTakoNode = null;

            bool showGreyImage = rangeImageGraphic.ShowGreyImage;

            if (triangleStrips)
            {
                
                // Casting through object lets the CLR treat the int index array as uint[] without
                // copying. The bits are reused as they are.
                MeshStrip meshStrip = new MeshStrip(graphicPoints, (uint[])(object)indeciesToPoints);
                if (displayedGrey != null)
                {
                    int numVertices = displayedGrey.GetLength(0);
                    // The grey bytes are pinned so their address stays fixed while Tako reads
                    // them. There is one byte per vertex, and the count is the array length.
                    System.Runtime.InteropServices.GCHandle grey_pinned = System.Runtime.InteropServices.GCHandle.Alloc(displayedGrey, System.Runtime.InteropServices.GCHandleType.Pinned);
                    // The callback handed to VertexColor frees the pin. The handle is released
                    // when Tako invokes it, not when this method returns.
                    VertexColor grey = new VertexColor(grey_pinned.AddrOfPinnedObject(), numVertices, Cognex.Tako.ColorFormat.GrayscaleIntensity, () => { grey_pinned.Free(); displayedGrey = null; });


                    meshStrip.SetColorByVertex(grey);
                }

                retTakoNode = meshStrip;
            }
            else
            {
                // Without triangle strips the same buffers build an indexed Mesh, and grey values
                // are attached the same way as for a MeshStrip.
                Mesh mesh = new Mesh(graphicPoints, (uint[])(object)indeciesToPoints);
                if (displayedGrey != null)
                {
                    int numVertices = displayedGrey.GetLength(0);
                    System.Runtime.InteropServices.GCHandle greyColor_pinned = System.Runtime.InteropServices.GCHandle.Alloc(displayedGrey, System.Runtime.InteropServices.GCHandleType.Pinned);
                    VertexColor greyColor = new VertexColor(greyColor_pinned.AddrOfPinnedObject(), numVertices, Cognex.Tako.ColorFormat.GrayscaleIntensity, () => { greyColor_pinned.Free(); displayedGrey = null; });


                    mesh.SetColorByVertex(greyColor);

                }

                retTakoNode = mesh;
            }
            return (retTakoNode);
        }

        /// <summary>
        /// Returns the transform from a Tako unit primitive to the Cog shape's own space, or null
        /// when the graphic type is not handled or the shape is degenerate. Types are matched
        /// exactly, so a subclass of a supported graphic also gives null.
        /// </summary>
        private static ICog3DTransform ShapeFromUnitTransform(Cog3DGeometryGraphicBase geometryGraphicBase)
        {
            if (geometryGraphicBase == null)
            {
                return (null); // invalid
            }
            ICog3DTransform shapeFromUnitTransform = null;
            System.Type graphicType = geometryGraphicBase.GetType();
            if (graphicType == typeof(Cog3DLineSegGraphic))
            {
                // A line segment uses an identity linear transform, because its endpoints are
                // written directly into the LineSeg node.
                shapeFromUnitTransform = new Cog3DTransformLinear();
            }
            else if (graphicType == typeof(Cog3DLabelGraphic))
            {
                Cog3DLabelGraphic labelGraphic = geometryGraphicBase as Cog3DLabelGraphic;
                Cog3DVect3 pt = labelGraphic.Position;
                shapeFromUnitTransform = new Cog3DTransformLinear(new Cog3DMatrix3x3(), pt);
            }
            else if (graphicType == typeof(Cog3DBoxGraphic))
            {
                Cog3DBoxGraphic boxGraphic = geometryGraphicBase as Cog3DBoxGraphic;
                Cog3DBox boxShape = boxGraphic.Shape;
                // A box is rejected if it is degenerate or if any side is zero.
                if (boxShape.IsDegenerateSurface)
                {
                    return (null);
                }
                Cog3DVect3 boxSize = boxShape.Size;
                if ((boxSize.X == 0) || (boxSize.Y == 0) || (boxSize.Z == 0))
                {
                    return (null);
                }
                // The unit primitive is shifted by half the box size, for example (1,2,3) for a
                // (2,4,6) box, and then placed by the box's shape-from-scaled-unit-box transform.
                // No scaling is added; the size is given to the Box node instead.
                Cog3DTransformRigid boxOriginFromUnitCenter = new Cog3DTransformRigid(new Cog3DTransformRotation(), new Cog3DVect3(0.5 * boxSize.X, 0.5 * boxSize.Y, 0.5 * boxSize.Z));
                Cog3DTransformRigid allShapeFromScaledBox = boxShape.GetShapeFromScaledUnitBox();
                Cog3DTransformRigid allShapeFromBox = allShapeFromScaledBox.Compose(boxOriginFromUnitCenter);
                shapeFromUnitTransform = allShapeFromBox;
            }
            else if (graphicType == typeof(Cog3DRectangleGraphic))
            {
                Cog3DRectangleGraphic rectangleGraphic = geometryGraphicBase as Cog3DRectangleGraphic;
                Cog3DRectangle rectangleShape = rectangleGraphic.Shape;
                if (rectangleShape.IsDegenerateSurface)
                {
                    return (null);
                }
                Cog3DVect2 rectangleSize = rectangleShape.Size;
                // A rectangle is rejected only when both sides are zero, unlike the box, which is
                // rejected when any side is zero.
                if ((rectangleSize.X == 0) && (rectangleSize.Y == 0))
                {
                    return (null);
                }
                Cog3DTransformRigid rectangleOriginFromUnitCenter = new Cog3DTransformRigid(new Cog3DTransformRotation(), new Cog3DVect3(0.5 * rectangleSize.X, 0.5 * rectangleSize.Y, 0));
                Cog3DTransformRigid allShapeFromScaledRect = rectangleShape.GetShapeFromScaledUnitRectangle();
                Cog3DTransformRigid allShapeFromRect = allShapeFromScaledRect.Compose(rectangleOriginFromUnitCenter);
                Cog3DVect3 nullVector = new Cog3DVect3(0, 0, 0);
                double x = rectangleSize.X;
                double y = rectangleSize.Y;
                double z = 1;
                // The rectangle's sides scale the unit primitive in x and y, with z left at 1. For
                // example, a 10x4 rectangle gives diag(10,4,1). The result is composed after the
                // half-size offset and the shape placement.
                Cog3DMatrix3x3 matriRectUnitRectToScaledUnitRect = new Cog3DMatrix3x3(x, 0, 0, 0, y, 0, 0, 0, z);
                Cog3DTransformLinear xformRectUnitRectToScaledUnitRect = new Cog3DTransformLinear(matriRectUnitRectToScaledUnitRect, nullVector);
                shapeFromUnitTransform = allShapeFromRect.ComposeBase(xformRectUnitRectToScaledUnitRect);
            }
            else if (graphicType == typeof(Cog3DCircleGraphic))
            {
                Cog3DCircleGraphic circleGraphic = geometryGraphicBase as Cog3DCircleGraphic;
                Cog3DCircle circleShape = circleGraphic.Shape;
                double dRadius = circleShape.Radius;
                // A circle or sphere with radius zero or below gives null, and so no node.
                if (dRadius <= 0)
                {
                    return (null);
                }
                Cog3DTransformRigid allShapeFromScaledCircle = circleShape.GetShapeFromScaledUnitCircle();
                Cog3DVect3 nullVector = new Cog3DVect3(0, 0, 0);
                double x = dRadius;
                double y = dRadius;
                double z = 1;
                // A circle scales x and y by the radius and leaves z at 1. For example, radius 3
                // gives diag(3,3,1).
                Cog3DMatrix3x3 matriCircUnitCircToScaledUnitCirc = new Cog3DMatrix3x3(x, 0, 0, 0, y, 0, 0, 0, z);
                Cog3DTransformLinear xformCircUnitCircToScaledUnitCirc = new Cog3DTransformLinear(matriCircUnitCircToScaledUnitCirc, nullVector);
                Cog3DTransformRigid allShapeFromCirc = allShapeFromScaledCircle;
                shapeFromUnitTransform = allShapeFromCirc.ComposeBase(xformCircUnitCircToScaledUnitCirc);
            }
            else if (graphicType == typeof(Cog3DSphereGraphic))
            {
                Cog3DSphereGraphic sphereGraphic = geometryGraphicBase as Cog3DSphereGraphic;
                Cog3DSphere sphereShape = sphereGraphic.Shape;
                double dRadius = sphereShape.Radius;
                if (dRadius <= 0)
                {
                    return (null);
                }
                Cog3DTransformRigid allShapeFromScaledSphere = sphereShape.GetShapeFromScaledUnitSphere();
                Cog3DVect3 nullVector = new Cog3DVect3(0, 0, 0);
                double x = dRadius;
                double y = dRadius;
                double z = dRadius;
                // A sphere scales all three axes by its radius.
                Cog3DMatrix3x3 matriSphereUnitSphereToScaledUnitSphere = new Cog3DMatrix3x3(x, 0, 0, 0, y, 0, 0, 0, z);
                Cog3DTransformLinear xformSphereUnitSphereToScaledUnitSphere = new Cog3DTransformLinear(matriSphereUnitSphereToScaledUnitSphere, nullVector);
                Cog3DTransformRigid allShapeFromSphere = allShapeFromScaledSphere;
                shapeFromUnitTransform = allShapeFromSphere.ComposeBase(xformSphereUnitSphereToScaledUnitSphere);
            }
            else if (graphicType == typeof(Cog3DPointGraphic))
            {
                Cog3DPointGraphic sphereGraphic = geometryGraphicBase as Cog3DPointGraphic;
                Cog3DPoint point = sphereGraphic.Shape;
                double ptX = point.X;
                double ptY = point.Y;
                double ptZ = point.Z;
                // A point is drawn as a Sphere node scaled by 0.5 on each axis and moved to the
                // point's coordinates.
                Cog3DTransformRigid ptOriginFromUnitCenter = new Cog3DTransformRigid(new Cog3DTransformRotation(), new Cog3DVect3(ptX, ptY, ptZ));
                Cog3DVect3 nullVector = new Cog3DVect3(0, 0, 0);
                double x = 0.5;
                double y = 0.5;
                double z = 0.5;
                Cog3DMatrix3x3 matriSphereUnitSphereToScaledUnitSphere = new Cog3DMatrix3x3(x, 0, 0, 0, y, 0, 0, 0, z);
                Cog3DTransformLinear xformSphereUnitSphereToScaledUnitSphere = new Cog3DTransformLinear(matriSphereUnitSphereToScaledUnitSphere, nullVector);
                shapeFromUnitTransform = ptOriginFromUnitCenter.ComposeBase(xformSphereUnitSphereToScaledUnitSphere);

            }
            else
            {
                return (null);
            }
            return (shapeFromUnitTransform);
        }

        /// <summary>
        /// Builds a tako node for a geometry graphic, placed and styled like the graphic.
        /// </summary>
        /// <param name="geometryGraphicBase">Any object where its Shape() is valid</param>
        /// <param name="renderFromShape">A VisionPro Transform that takes the Shape object to the 3D image transform</param>
        /// <returns>A tako node containing the new geometry.</returns>
        private static Node TakoNodeFromCog3DGeometryGraphicBase(Cog3DGeometryGraphicBase geometryGraphicBase, ICog3DTransform renderFromShape)
        {
            // Computing the unit transform first means unsupported or degenerate shapes return
            // null before any node is created.
            if (geometryGraphicBase == null)
            {
                return (null); // invalid
            }
            ICog3DTransform shapeFromUnitTransform = ShapeFromUnitTransform(geometryGraphicBase);
            if (shapeFromUnitTransform == null)
            {
                return (null);
            }
            Node graphicNode = null;
            System.Type graphicType = geometryGraphicBase.GetType();


            if (graphicType == typeof(Cog3DLabelGraphic))
            {
                Cog3DLabelGraphic labelGraphic = geometryGraphicBase as Cog3DLabelGraphic;
                string text = labelGraphic.Text;
                graphicNode = new Label(text);
            }
            else if (graphicType == typeof(Cog3DLineSegGraphic))
            {
                Cog3DLineSegGraphic lineSegGraphic = geometryGraphicBase as Cog3DLineSegGraphic;
                Cog3DLineSeg lineSegShape = lineSegGraphic.Shape;
                Cog3DVect3 p1 = lineSegShape.P1;
                Cog3DVect3 p2 = lineSegShape.P2;
                System.Windows.Media.Media3D.Point3D takoP1 = Point3DFromCog3DVect3(p1);
                System.Windows.Media.Media3D.Point3D takoP2 = Point3DFromCog3DVect3(p2);
                // The endpoints go into the node unchanged. The model matrix then carries only the
                // render-from-shape transform, because the unit transform for a line segment is
                // the identity.
                graphicNode = new LineSeg(takoP1, takoP2);
            }
            else if (graphicType == typeof(Cog3DBoxGraphic))
            {
                // The box size is not set here. Both AddGeometryGraphic and ProcessGeometryUpdate
                // copy it onto the node afterwards.
                graphicNode = new Box();
            }
            else if (graphicType == typeof(Cog3DRectangleGraphic))
            {
                graphicNode = new Cognex.Tako.Rectangle();

            }
            else if (graphicType == typeof(Cog3DCircleGraphic))
            {
                graphicNode = new Circle();
            }
            else if (graphicType == typeof(Cog3DSphereGraphic))
            {
                graphicNode = new Sphere();
            }
            else if (graphicType == typeof(Cog3DPointGraphic))
            {
                graphicNode = new Sphere();
            }
            else
            {
                // not supported
                return (null);
            }


            // Points are mapped from unit primitive space to shape space and then to render space.
            // A different order would place the primitive wrongly.
            ICog3DTransform transformShapeFromBase = renderFromShape.ComposeBase(shapeFromUnitTransform);
            Transform takoMatrix = TakoTransformFromICog3DTransform(transformShapeFromBase);
            graphicNode.SetModelMatrix(takoMatrix);
            graphicNode.Visible = geometryGraphicBase.Visible;
            Color takoColor = TakoColorFromCogColorConstantAndOpacity(geometryGraphicBase.Color, geometryGraphicBase.Opacity);
            // The solid color's alpha comes from the opacity, and Opacity is also set separately
            // on the node.
            graphicNode.SetColorSolid(takoColor);
            graphicNode.Opacity = (float)geometryGraphicBase.Opacity;
            ModelBase modelBase = (graphicNode as ModelBase);
            Label takoLabel = (graphicNode as Label);
            if (modelBase != null)
            {
                modelBase.MarkerSize = TakoMarkerSizeFromVProMarkerSize(geometryGraphicBase.MarkerSize);
                modelBase.Mode = TakoModelModeFromCog3DGraphicDisplayState(geometryGraphicBase.DisplayState);
                modelBase.LineThickness = TakoLineThicknessFromVProLineWidth(geometryGraphicBase.LineWidth);
            }

            else if (takoLabel != null)
            {
                Cog3DLabelGraphic labelGraphic = geometryGraphicBase as Cog3DLabelGraphic;
                takoLabel.Text = labelGraphic.Text;
                takoLabel.FontSize = Convert.ToSingle(labelGraphic.FontSize);
            }


            return (graphicNode);
        }

        private static float TakoMarkerSizeFromVProMarkerSize(int iVProMarkerSize)
        {
            float iTakoMarkerSize = (float)iVProMarkerSize;
            // The size is capped at 10 with no lower bound. For example, 14 becomes 10, 3 stays 3
            // and a negative value passes through.
            if (iTakoMarkerSize > 10)
            {
                iTakoMarkerSize = 10.0f; // Tako only supports up to 10 pixels
            }
            return (iTakoMarkerSize);
        }

        private static float TakoLineThicknessFromVProLineWidth(int iVProLineWidth)
        {
            float iTakoLineThickness = (float)iVProLineWidth;
            // The same cap of 10 applies to line thickness, so a width of 25 is drawn as 10.
            if (iTakoLineThickness > 10)
            {
                iTakoLineThickness = 10.0f; // Tako only supports up to 10 pixels
            }
            return (iTakoLineThickness);
        }

        private static Cognex.Tako.ModelMode TakoModelModeFromCog3DGraphicDisplayState(Cog3DGraphicDisplayStateConstants eVPro)
        {
            Cognex.Tako.ModelMode eTako = Cognex.Tako.ModelMode.Fill;
            // The names do not match one to one. Axes maps to Wireframe, Wireframe to Hybrid,
            // Marked to plain Fill, and Normal or any other value to FillWithEdges.
            switch (eVPro)
            {
                case Cog3DGraphicDisplayStateConstants.Axes:
                    eTako = Cognex.Tako.ModelMode.Wireframe;
                    break;
                case Cog3DGraphicDisplayStateConstants.Wireframe:
                    eTako = Cognex.Tako.ModelMode.Hybrid;
                    break;
                case Cog3DGraphicDisplayStateConstants.Hidden:
                    eTako = Cognex.Tako.ModelMode.Hidden;
                    break;
                case Cog3DGraphicDisplayStateConstants.Marked:
                    eTako = Cognex.Tako.ModelMode.Fill;
                    break;
                case Cog3DGraphicDisplayStateConstants.Normal:
                    eTako = Cognex.Tako.ModelMode.FillWithEdges;
                    break;
                default:
                    eTako = Cognex.Tako.ModelMode.FillWithEdges; // Default to filled color
                    break;
            }
            return (eTako);
        }

        private static Cog3DVect3 Cog3DVect3FromPoint3D(System.Windows.Media.Media3D.Point3D aPt)
        {
            double dX = aPt.X;
            double dY = aPt.Y;
            double dZ = aPt.Z;
            return (new Cog3DVect3(dX, dY, dZ));
        }
        private static System.Windows.Media.Media3D.Point3D Point3DFromCog3DVect3(Cog3DVect3 aV3)
        {
            double dX = aV3.X;
            double dY = aV3.Y;
            double dZ = aV3.Z;
            return (new System.Windows.Media.Media3D.Point3D(dX, dY, dZ));
        }
        private static Cog3DVect3 Cog3DVect3FromVector3D(System.Windows.Media.Media3D.Vector3D aV3D)
        {
            double dX = aV3D.X;
            double dY = aV3D.Y;
            double dZ = aV3D.Z;
            return (new Cog3DVect3(dX, dY, dZ));
        }
        private static System.Windows.Media.Media3D.Vector3D Vector3DFromCog3DVect3(Cog3DVect3 aV3)
        {
            double dX = aV3.X;
            double dY = aV3.Y;
            double dZ = aV3.Z;
            return (new System.Windows.Media.Media3D.Vector3D(dX, dY, dZ));
        }

        /// <summary>
        /// When a Dragend event happens in the Toolblock editor, Tako sends
        /// a call to this function with the properties of the now modelled
        /// box VisionPro graphic
        /// </summary>
        /// <param name="sender">the Box Tako object being modified</param>
        /// <param name="e">the position and orientation of the Box</param>
        private void SyncCogGeometryGraphicWithTakoNode(object sender, DragEventArgs e)
        {
            // The dragged node is found by position in mGeometryTako. A node not in the list, for
            // example one already removed, is ignored.
            Node senderNode = sender as Node;
            int nDx = this.mGeometryTako.IndexOf(senderNode);
            if (nDx == -1)
            {
                // not in there??
                return;
            }

            Cog3DGeometryGraphicBase geometryGraphic = this.mGeometryVPro[nDx];
            System.Type graphicType = geometryGraphic.GetType();
            Cognex.Tako.Transform takoMatrix = senderNode.GetModelMatrix();

            // Only box graphics are updated from a drag. For any other type the method returns
            // before touching color, opacity or visibility.
            if (graphicType == typeof(Cog3DBoxGraphic))
            {
                Cog3DBoxGraphic box = geometryGraphic as Cog3DBoxGraphic;
                Cog3DBox boxShape = box.Shape;

                Box takoBox = (senderNode as Box);
                System.Windows.Media.Media3D.Size3D newBoxSize = takoBox.Size;
                // The new placement is worked out before the size is written, and both come from
                // the node's state at the end of the drag.
                Cog3DTransformRigid newShapeFromScaledVizBoki = TakoExtractShapeFromScaledVproUnitCube(takoMatrix, newBoxSize, geometryGraphic, nDx);
                boxShape.Size = new Cog3DVect3(newBoxSize.X, newBoxSize.Y, newBoxSize.Z);
                boxShape.SetShapeFromScaledUnitBox(newShapeFromScaledVizBoki);
            }
            else
            {
                // no geometry changes allowed on this kind of geometry right now
                return;
            }

            // The color is rebuilt from the node's RGB only, since CogColorFromTakoColor drops
            // alpha. Opacity is taken separately from the node's Opacity.
            geometryGraphic.Color = CogColorFromTakoColor(senderNode.GetColorSolid());
            geometryGraphic.Opacity = (double)senderNode.Opacity;
            geometryGraphic.Visible = senderNode.Visible;
        }

        /// <summary>
        /// Gives the length of each unit axis after mapping, which is the per-axis scale of the
        /// linear part. For example, diag(2,3,4) followed by any rotation gives (2,3,4).
        /// </summary>
        private static Cog3DVect3 MappedUnitVectorLengthsFromCog3DTransform(Cog3DTransformLinear aFromBTransform)
        {
            // must guarantee that X,Y,Z units along result's X,Y,Z axes
            // must guarantee that mapping is right-handed            

            Cog3DVect3 aLocalUnitVectorX = new Cog3DVect3(1.0, 0.0, 0.0);
            Cog3DVect3 aLocalUnitVectorY = new Cog3DVect3(0.0, 1.0, 0.0);
            Cog3DVect3 aLocalUnitVectorZ = new Cog3DVect3(0.0, 0.0, 1.0);
            Cog3DVect3 aXformedVectorX = aFromBTransform.MapVector(aLocalUnitVectorX);
            Cog3DVect3 aXformedVectorY = aFromBTransform.MapVector(aLocalUnitVectorY);
            Cog3DVect3 aXformedVectorZ = aFromBTransform.MapVector(aLocalUnitVectorZ);
            double normXformedX = aXformedVectorX.Length;
            double normXformedY = aXformedVectorY.Length;
            double normXformedZ = aXformedVectorZ.Length;
            Cog3DVect3 unitsMappedToPELVILIA = new Cog3DVect3(normXformedX, normXformedY, normXformedZ);
            return unitsMappedToPELVILIA;
        }

        /// <summary>
        /// takes the result of Vproxform.GetShapeFromScaledUnitCube (ultimate transform baked in), extracts the size, scales the ultimate by the reciprocal of the size, returning the result.
        /// </summary>
        /// <param name="takoMatrix"></param>
        /// <param name="aVProXform"></param>
        /// <returns></returns>
        private Cog3DTransformRigid TakoExtractShapeFromScaledVproUnitCube(Cognex.Tako.Transform takoMatrix, System.Windows.Media.Media3D.Size3D size, Cog3DGeometryGraphicBase geometryBase, int geometryIndex)
        {
            //6 axes  of a correctly-centered Scaled Unit Box in model space.
            Cog3DMatrix3x3 bakedMatrix = new Cog3DMatrix3x3(takoMatrix.values[0], takoMatrix.values[1], takoMatrix.values[2],
                 takoMatrix.values[4], takoMatrix.values[5], takoMatrix.values[6],
                 takoMatrix.values[8], takoMatrix.values[9], takoMatrix.values[10]);
            // The Tako matrix values are read back in the same row-major layout that
            // TakoTransformFromICog3DTransform writes: indices 0 to 2, 4 to 6 and 8 to 10 form the
            // 3x3 part, and 3, 7 and 11 hold the translation.
            Cog3DVect3 bakedTrans = new Cog3DVect3(takoMatrix.values[3], takoMatrix.values[7], takoMatrix.values[11]);
            ICog3DTransform aVProXform = new Cog3DTransformLinear(bakedMatrix, bakedTrans);
            // The node's matrix maps into render space. Composing it with the stored
            // shape-from-render transform expresses the box in the Cog shape's own space.
            ICog3DTransform shapeFromRender = this.mGeometryShapeFromRenderXforms[geometryIndex];
            // Get shape from Scaled Unit Cube, with Render 3D stuff baked in.  Takes our combined local xform (with combined xform baked in, given current Shape())
            ICog3DTransform aCombinedXform = shapeFromRender.ComposeBase(aVProXform);


            Cog3DVect3 aReconstructedSize = MappedUnitVectorLengthsFromCog3DTransform(aCombinedXform as Cog3DTransformLinear);
            Cog3DMatrix3x3 undoCenterRoll = new Cog3DMatrix3x3(1, 0, 0, 0, 1, 0, 0, 0, 1);
            // This undoes the half-size offset that ShapeFromUnitTransform added for boxes. For
            // example, a (2,4,6) box is shifted by (-1,-2,-3).
            Cog3DVect3 aSizeTrans = new Cog3DVect3(-0.5 * size.X, -0.5 * size.Y, -0.5 * size.Z);
            Cog3DTransformLinear aUndoSizeXform = new Cog3DTransformLinear(undoCenterRoll, aSizeTrans);
            Cog3DTransformLinear aCognexCombinedHalfSizeXform = aCombinedXform.ComposeBase(aUndoSizeXform) as Cog3DTransformLinear;
            // The 3x3 part is taken as a rotation to build a rigid result, so the combined
            // transform must carry no scale or shear for the box's placement to come out right.
            Cog3DTransformRigid aFinalShapeFromScaledUnit = new Cog3DTransformRigid(new Cog3DTransformRotation(aCognexCombinedHalfSizeXform.GetMatrix()), aCognexCombinedHalfSizeXform.Translation);
            return aFinalShapeFromScaledUnit;
        }

        private static Cognex.VisionPro.CogColorConstants CogColorFromTakoColor(Color color)
        {
            int vProColor;

            byte red = color.R;
            byte green = color.G;
            byte blue = color.B;

            // This reverses the packing in TakoColorFromCogColorConstantAndOpacity: red +
            // green*256 + blue*65536. For example, R255, G128, B0 gives 33023, which is 0x0080FF.
            // Alpha is not carried over.
            int eRed = ((int)red);
            int eGreen = (((int)green) * 256);
            int eBlue = ((int)blue) * 256 * 256;
            vProColor = (int)(eRed + eBlue + eGreen);
            Cognex.VisionPro.CogColorConstants result = (Cognex.VisionPro.CogColorConstants)vProColor;

            return result;           
        }

        private static double CogOpacityFromTakoColor(Color color)
        {
            double opacity = 0; // Default to transparent

            int alpha = (int)(color.A);
            // Alpha is mapped back to 0..1. For example, 127 gives about 0.498, so a round trip
            // through TakoColorFromCogColorConstantAndOpacity does not return exactly 0.5.
            opacity = (double)(alpha) / 255;



            return opacity;
        }

        #endregion

        #region private attributes
        /// <summary>
        /// The viewer is null only after Dispose, and DisposedCheck relies on that.
        /// </summary>
        private Viewer3D mViewer3D;
        private ElementHost mHost;
        private System.Windows.Forms.IMessageFilter mMouseWheelFilter;
        /// <summary>
        /// The shared counter for group keys and graphic keys, guarded by mNextAvailableVProIDLock.
        /// </summary>
        private long mNextAvailableVProID = 0;
        private object mNextAvailableVProIDLock = new object();
        /// <summary>
        /// Maps a group name to the key issued for it, so repeat requests for the same name return
        /// the same key.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, long> mVisionDataGraphicsGroups = new Dictionary<string, long>();
        private System.Collections.Generic.Dictionary<string, long> mGeometryGraphicsGroups = new Dictionary<string, long>();
        /// <summary>
        /// The four vision data lists below share one index per graphic: the Cog graphic, its Tako
        /// node (may be null), the caller's key, and the scene ID (-1 when there is no node).
        /// </summary>
        private System.Collections.Generic.List<Cog3DVisionDataGraphicBase> mVisionDataVPro = new System.Collections.Generic.List<Cog3DVisionDataGraphicBase>();
        private System.Collections.Generic.List<Node> mVisionDataTako = new List<Node>();
        private System.Collections.Generic.List<long> mVisionDataVProIDs = new System.Collections.Generic.List<long>();
        private System.Collections.Generic.List<int> mVisionDataTakoIDs = new System.Collections.Generic.List<int>();
        /// <summary>
        /// The five geometry lists share one index per graphic. They hold the graphic, node, key
        /// and scene ID as for vision data, plus the inverse of the render-from-shape transform
        /// that the drag sync uses.
        /// </summary>
        private System.Collections.Generic.List<Cog3DGeometryGraphicBase> mGeometryVPro = new System.Collections.Generic.List<Cog3DGeometryGraphicBase>();
        protected System.Collections.Generic.List<Node> mGeometryTako = new List<Node>();
        private System.Collections.Generic.List<long> mGeometryVProIDs = new System.Collections.Generic.List<long>();
        private System.Collections.Generic.List<int> mGeometryTakoIDs = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<ICog3DTransform> mGeometryShapeFromRenderXforms = new System.Collections.Generic.List<ICog3DTransform>();
        /// <summary>
        /// Null when the pointer is over no sample, and otherwise the last hit point reported by
        /// the scene.
        /// </summary>
        private Cog3DPoint mMouseCoordinates = null;
        /// <summary>
        /// Nesting depth of DisableDrawing calls. Drawing counts as enabled only at zero.
        /// </summary>
        private int mDisableDrawingCounter = 0;
        private object mDisableDrawingCounterLock = new object();
        /// <summary>
        /// Set by Update and cleared by DisableDrawing. EnableDrawing calls Update again only when
        /// the flag is set as the counter reaches zero.
        /// </summary>
        private bool mDrawRequired = false;
        #endregion
    }
}
