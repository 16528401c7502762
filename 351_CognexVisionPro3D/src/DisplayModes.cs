namespace Cognex.VisionPro3D
{
	/// <summary>
	/// How a 3D display draws its vision data (as surfaces, vertices or both, shaded or as wire
	/// frames) and which renderer the display's back end uses.
	/// </summary>
	public enum DisplayModes
	{
		Surface,
		Vertices,
		Verts = Vertices,
		SurfaceAndVertices,
		shaded,
		wireframe,
		ShadedWireframe,
		Perspective,
		Automatic,
		OpenGLOnly,
	}

	/// <summary>What a drag of the mouse does in the 3D display: point, pan, rotate or zoom.</summary>
	public enum Cog3DDisplayMouseModeConstants
	{
		Pointer,
		Pan,
		Rotate,
		Zoom,
	}
}
