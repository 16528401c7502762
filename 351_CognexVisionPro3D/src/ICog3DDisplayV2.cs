using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Interface defined for Cog3DDisplayV2 control inherited by Cog3DPointAndRangeImageDisplayV2, Cog3DPointCloudDisplay, Cog3DBoundedVolumeDisplay and Cog3D2DDisplay.
    /// </summary>
    public interface ICog3DDisplayV2
    {
        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        Color BackColor { get; set; }
        /// <summary>
        /// Gets or sets enable drawing.
        /// </summary>
        bool EnableDrawing { get; set; }
        /// <summary>
        /// Save the properly scaled display to a file with the image format encoded in the file extension.
        /// </summary>
        /// <param name="fileName"></param>
        void SaveAsImage(string fileName);
        /// <summary>
        /// Save the properly scaled display to a file with the specified resolution and image format encoded in the file extension.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="fileName"></param>
        void SaveAsImage(int width, int height, string fileName);
        /// <summary>
        /// The current 3D coordinate space name which all content in the display are transformed to.
        /// </summary>
        string DisplaySpaceName3D { get; set; }
        /// <summary>
        /// Gets the coordinates of the Mousepointer.
        /// </summary>
        Cog3DPoint MouseCoordinates { get; }
        /// <summary>
        /// The event is fired when the coordinates of the Mousepointer changes.
        /// </summary>
        event EventHandler MouseCoordinatesChanged;
        /// <summary>
        /// Resets the view.
        /// </summary>
        void ResetView();
        /// <summary>
        /// Fits the view.
        /// </summary>
        void FitView();
        /// <summary>
        /// Sets the view.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="target"></param>
        /// <param name="upDirection"></param>
        void SetView(Cog3DVect3 position, Cog3DVect3 target, Cog3DVect3 upDirection);
        /// <summary>
        /// Gets camera position.
        /// </summary>
        Cog3DVect3 CameraPosition { get; }
        /// <summary>
        /// Gets camera target.
        /// </summary>
        Cog3DVect3 CameraTarget { get; }
        /// <summary>
        /// Gets camera up direction.
        /// </summary>
        Cog3DVect3 CameraUpDirection { get; }

        /// <summary>
        /// Adds a new VisionData graphic to the display container.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="groupName"></param>
        void Add(Cog3DVisionDataGraphicBase item, string groupName = "__default");
        /// <summary>
        /// Gets the count of VisionData graphics in the collection.
        /// </summary>
        int VisionDataGraphicsCount { get; }
        /// <summary>
        /// Gets the VisionData graphic at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        Cog3DVisionDataGraphicBase GetVisionDataGraphic(int index);
        /// <summary>
        /// Returns the list of all VisionData graphics currently added to the display.
        /// </summary>
        /// <returns></returns>
        List<Cog3DVisionDataGraphicBase> GetVisionDataGraphics();
        /// <summary>
        /// Gets the list of all VisionData graphics that are added but cannot currently be shown in the display space.
        /// </summary>
        /// <returns></returns>
        List<Cog3DVisionDataGraphicBase> GetLostAndFoundVisionDataGraphics();
        /// <summary>
        /// Returns the list of all VisionData graphics currently added to the display with the specified GroupName.
        /// </summary>
        /// <returns></returns>
        List<Cog3DVisionDataGraphicBase> GetVisionDataGraphics(string groupName);
        /// <summary>
        /// Removes the VisionData graphic from the display container.
        /// </summary>
        /// <param name="visionDataGraphic"></param>
        void Remove(Cog3DVisionDataGraphicBase visionDataGraphic);
        /// <summary>
        /// Removes the VisionData graphic at the specified index from the display container.
        /// </summary>
        /// <param name="index"></param>
        void RemoveVisionDataGraphicByIndex(int index);

        /// <summary>
        /// Adds a new geometry graphic to the display container based on the corresponding VisionData graphic.
        /// </summary>
        /// <param name="geometryGraphic"></param>
        /// <param name="visionDataGraphic"></param>
        /// <param name="groupName"></param>
        void Add(Cog3DGeometryGraphicBase geometryGraphic, Cog3DVisionDataGraphicBase visionDataGraphic, string groupName = "__default");
        /// <summary>
        /// Gets the count of geometry graphics in the collection.
        /// </summary>
        int GeometryGraphicsCount { get; }
        /// <summary>
        /// Gets the geometry graphic at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        Cog3DGeometryGraphicBase GetGeometryGraphic(int index);
        /// <summary>
        /// Returns the list of all geometry graphics currently added to the display.
        /// </summary>
        /// <returns></returns>
        List<Cog3DGeometryGraphicBase> GetGeometryGraphics();
        /// <summary>
        /// Gets the list of all geometry graphics that are added but cannot currently be shown in the display space.
        /// </summary>
        /// <returns></returns>
        List<Cog3DGeometryGraphicBase> GetLostAndFoundGeometryGraphics();
        /// <summary>
        /// Returns the list of all geometry graphics currently added to the display with the specified GroupName.
        /// </summary>
        /// <returns></returns>
        List<Cog3DGeometryGraphicBase> GetGeometryGraphics(string groupName);
        /// <summary>
        /// Removes the geometry graphic from the display container.
        /// </summary>
        /// <param name="geometryGraphic"></param>
        void Remove(Cog3DGeometryGraphicBase geometryGraphic);
        /// <summary>
        /// Removes the geometry graphic at the specified index from the display container.
        /// </summary>
        /// <param name="index"></param>
        void RemoveGeometryGraphicByIndex(int index);


        /// <summary>
        /// Removes the entire group of the provided name from the display container.
        /// </summary>
        /// <param name="groupName"></param>
        void Remove(string groupName);

        /// <summary>
        /// Clears all the VisionData and geometry graphics from the display container.
        /// </summary>
        void Clear();
        /// <summary>
        /// Gets or sets display mode.
        /// </summary>
        DisplayModes DisplayMode { get; set; }
        /// <summary>
        /// Gets or sets auto resolution.
        /// </summary>
        bool AutoResolution { get; set; }
        /// <summary>
        /// Gets or sets resolution.
        /// </summary>
        double Resolution { get; set; }
    }

}
