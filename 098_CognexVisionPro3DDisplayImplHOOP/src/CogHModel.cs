using System;
using System.Linq;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    /// <summary>
    /// Three fixed child segments of the model key: vision data, graphics and the coordinate
    /// system.
    /// </summary>
    class CogHModel : HBaseModel
    {
        /// <summary>
        /// Contains a segment with the CoordinateSystem for the application.
        /// This is different from the HOOPS selected CoordinateSystem
        /// the segment will contain a HOOPS representation of our CS.
        /// </summary>
        public long CogCoodinateSystemSegmentKey
        {
            get;
            private set;
        }

        /// <summary>
        /// Contains the application implementation key for all graphics
        /// which are send by the application.
        /// </summary>
        public long CogGraphicsKey
        {
            get;
            private set;
        }

        /// <summary>
        /// Contains the  application implementation key for all VisionData.
        /// </summary>
        public long PellaRioDataKey
        {
            get;
            private set;
        }

        /// <summary>
        /// This class overrides the virtual "Init()" method from HOOPS, and
        /// creates a basic Model with:
        /// - A Coordinate System Segment for later use
        /// - A Graphics segment and key for later use.
        /// - A VisionData segment and key for later use.
        /// </summary>
        public CogHModel()
            : base()
        { }

        /// <summary>
        /// This method overrides the virtual "Init()" method from HOOPS, and
        /// creates a basic Model with:
        /// - A Coordinate System Segment for later use
        /// - A Graphics segment and key for later use.
        /// - A VisionData segment and key for later use.
        /// </summary>
        public override void Init()
        {
            // The base model key has to exist before the child segments are created under it.
            base.Init();
            InitCogGraphics();
            InitCoordinateSystem();
        }

        /// <summary>
        /// Calls teh virtual Flush from the base class
        /// </summary>
        public override void Flush()
        {
            base.Flush();
        }

        #region Private helper

        /// <summary>
        /// Creates keys we know will be used for all graphics.
        /// </summary>
        private void InitCogGraphics()
        {
            PellaRioDataKey = HCS.Create_Segment_Key_By_Key(GetModelKey(), PellaRioDataName);
            CogGraphicsKey = HCS.Create_Segment_Key_By_Key(GetModelKey(), CogGraphicsName);
        }

        /// <summary>
        /// Creates the key for the coordinate system
        /// </summary>
        private void InitCoordinateSystem()
        {
            CogCoodinateSystemSegmentKey = HCS.Create_Segment_Key_By_Key(GetModelKey(), CogCoodinateSystemName);
        }

        private String CogCoodinateSystemName = "CogCoodinateSystem";
        private String CogGraphicsName = "CogGraphics";
        private String PellaRioDataName = "PellaRioData";
        #endregion

        /// <summary>
        /// Creates a group under the parentgroup with the name "groupname".
        /// </summary>
        private long CreateGroup(long parentGroup, string groupName)
        {
            // A segment with this name that already exists under the parent may be returned
            // instead of a new one.
            HCS.Open_Segment_By_Key(parentGroup);
            long key = HCS.Create_Segment(groupName);
            HCS.Close_Segment();
            return key;
        }

        private void ClearPellaRioData()
        {
            HCS.Open_Segment_By_Key(PellaRioDataKey);
            // "..." extends the flush to all subsegments, so the group segments are removed too.
            HCS.Flush_Contents("...", "everything");
            HCS.Close_Segment();
        }

        private void ClearCogGraphics()
        {
            HCS.Open_Segment_By_Key(CogGraphicsKey);
            HCS.Flush_Contents("...", "everything");
            HCS.Close_Segment();
        }

        internal void RemoveGroup(long groupKey)
        {
            HCS.Delete_By_Key(groupKey);
        }

        internal void RemoveGraphic(long graphicKey)
        {
            HCS.Delete_By_Key(graphicKey);
        }

        /// <summary>
        /// Create a metafile with the current HOOPS data structure. For debugging perpuses.
        /// </summary>
        internal void SaveMetaFile()
        {
            CogHHelper.SaveMetaFileModelView(this, null);
        }


        internal long CreateVisionDataGraphicsGroup(string groupName)
        {
            return CreateGroup(PellaRioDataKey, groupName);
        }

        internal long CreateGeometryGraphicsGroup(string groupName)
        {
            return CreateGroup(CogGraphicsKey, groupName);
        }

        internal void Clear(bool visiondata = true, bool graphics = true)
        {

            if (graphics)
            {
                ClearCogGraphics();
            }
            if (visiondata)
            {
                ClearPellaRioData();
            }
        }

        internal long AddVisionDataGraphic(long groupKey, Cog3DVisionDataGraphicBase item, String displaySpaceName3D, double resolution)
        {
            // Rendering goes into whatever segment is open, so the group has to be opened first
            // and closed afterwards.
            HCS.Open_Segment_By_Key(groupKey);
            long key = CogHRenderer.RenderVisionDataGraphic(item, displaySpaceName3D, resolution);
            HCS.Close_Segment();
            return key;
        }

        internal void UpdateVisionDataGraphic(long graphicKey, Cog3DVisionDataGraphicBase item, String displaySpaceName3D, double resolution, bool updateGeometry)
        {
            CogHRenderer.UpdateVisionDataGraphic(graphicKey, item, displaySpaceName3D, resolution, updateGeometry);
        }

        internal long AddGeometryGraphic(long groupKey, Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform)
        {
            HCS.Open_Segment_By_Key(groupKey);
            long key = CogHRenderer.RenderGeometryGraphic(item, shapeTransform, GetModelKey());
            HCS.Close_Segment();
            return key;
        }

        internal void UpdateGeometryGraphic(long graphicKey, Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform)
        {
            CogHRenderer.UpdateGeometryGraphic(graphicKey, item, shapeTransform, GetModelKey());
        }
    }
}
