namespace Cognex.Tako
{
    // The 3D engine's scene, image and vertex-colour objects. The engine's generated wrapper
    // classes are not in the parts and the native engine is not rebuilt; the sensor interfaces
    // (084) only pass these objects along, so they are declared here as types without members.

    /// <summary>A node of the engine's scene graph (a mesh, model or text).</summary>
    public class Node
    {
    }

    /// <summary>An image of the engine (a mesh texture).</summary>
    public class Image
    {
    }

    /// <summary>Per-vertex colours of a mesh.</summary>
    public class VertexColor
    {
    }
}
