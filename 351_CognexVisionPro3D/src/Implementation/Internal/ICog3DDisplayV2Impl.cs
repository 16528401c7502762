// No part held this interface; written for its caller, 351's Cog3DDisplayV2Impl and its graphic containers,
// which draw through it on a back end (098's Cog3DDisplayImplHOOPS, 153's Cog3DDisplayV2ImplTako). Only the
// members they call.
using System;
using System.Drawing;

namespace Cognex.VisionPro3D.Implementation.Internal
{
	/// <summary>A 3D display back end: the scene, its graphics and the camera of one display.</summary>
	public interface ICog3DDisplayV2Impl : IDisposable
	{
		event EventHandler MouseCoordinatesChanged;

		void SetBackgroundColor(Color color);

		void Update();

		void ResetView();

		void FitView();

		void Clear();

		void DisableDrawing();

		void EnableDrawing();

		bool IsDrawingEnabled { get; }

		long CreateVisionDataGraphicsGroup(string groupName);

		long CreateGeometryGraphicsGroup(string groupName);

		long AddVisionDataGraphic(long groupKey, Cog3DVisionDataGraphicBase item, string displaySpaceName3D, double resolution);

		void UpdateVisionDataGraphic(long graphicKey, Cog3DVisionDataGraphicBase item, string displaySpaceName3D, double resolution, bool updateGeometry);

		long AddGeometryGraphic(long groupKey, Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform);

		void UpdateGeometryGraphic(long graphicKey, Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform);

		void RemoveGraphic(long graphicKey);

		void SaveAsImage(int width, int height, string fileName);

		Cog3DPoint MouseCoordinates { get; }

		void SetView(Cog3DVect3 position, Cog3DVect3 target, Cog3DVect3 upDirection);

		Cog3DVect3 CameraPosition { get; }

		Cog3DVect3 CameraTarget { get; }

		Cog3DVect3 CameraUpDirection { get; }

		DisplayModes DisplayMode { get; set; }
	}
}
