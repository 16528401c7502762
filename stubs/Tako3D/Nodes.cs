// Stands in for the 3D viewer's scene-graph nodes (outside code no registry here serves): the node base, the engine's
// halves of the project's node classes (082's Tako.cs holds the others) and the meshes, lines, labels, circles and
// spheres. A plain stand-in: each node keeps its model matrix, colour, opacity, visibility and drawing attributes in
// memory and answers from what was stored; nothing is drawn. Compiled into the library (not an assembly of its own)
// because the project's node classes derive from these and these from the project's.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Media.Media3D;

namespace Cognex.Tako
{
    /// <summary>How a node is coloured.</summary>
    public enum ColorMode
    {
        Solid,
        Vertex,
        Texture,
    }

    /// <summary>How a model is drawn.</summary>
    public enum ModelMode
    {
        Fill,
        FillWithEdges,
        Wireframe,
        Hybrid,
        Hidden,
    }

    /// <summary>The layout of per-vertex colours.</summary>
    public enum ColorFormat
    {
        GrayscaleIntensity,
        RGB,
        RGBA,
    }

    /// <summary>The PLY file encodings a mesh is saved in.</summary>
    public enum PlyFormat
    {
        Ascii,
        BinaryLittleEndian,
    }

    /// <summary>A node that can be dragged with the mouse.</summary>
    public interface InteractiveModel
    {
        event EventHandler<DragEventArgs> DragBeginEvent;

        event EventHandler<DragEventArgs> DragEndEvent;
    }

    /// <summary>A node that shows its own axes.</summary>
    public interface Axes
    {
    }

    /// <summary>The node id of a drag that began or ended.</summary>
    public class DragEventArgs : EventArgs
    {
        public int Id;

        public DragEventArgs(int id)
        {
            Id = id;
        }
    }

    /// <summary>A node of the scene graph (a mesh, model or text).</summary>
    public class Node : IDisposable
    {
        protected bool _is_disposed;
        private Transform _model_matrix = new Transform(new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
        private Color _color = Color.White;

        public bool Visible { get; set; } = true;

        public float Opacity { get; set; } = 1;

        public ColorMode ColorMode { get; protected set; } = ColorMode.Solid;

        public void SetModelMatrix(Transform value)
        {
            DisposedCheck();
            _model_matrix = value;
        }

        public Transform GetModelMatrix()
        {
            DisposedCheck();
            return _model_matrix;
        }

        public virtual void SetColorSolid(Color value)
        {
            DisposedCheck();
            _color = value;
            ColorMode = ColorMode.Solid;
        }

        public Color GetColorSolid()
        {
            DisposedCheck();
            return _color;
        }

        protected void DisposedCheck()
        {
            if (_is_disposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            _is_disposed = true;
        }
    }

    /// <summary>An image of the engine (a mesh texture).</summary>
    public class Image
    {
    }

    /// <summary>Per-vertex colours of a mesh, read from memory the caller owns until the release callback runs.</summary>
    public class VertexColor
    {
        private Action _release;

        public VertexColor(IntPtr data, int count, ColorFormat format, Action release)
        {
            Data = data;
            Count = count;
            Format = format;
            _release = release;
        }

        public IntPtr Data { get; private set; }

        public int Count { get; private set; }

        public ColorFormat Format { get; private set; }

        /// <summary>Gives the colours back to their owner (once).</summary>
        public void Release()
        {
            Action release = _release;
            _release = null;
            Data = IntPtr.Zero;
            release?.Invoke();
        }
    }

    public partial class ModelBase
    {
        public Color EdgeColor { get; set; } = Color.Black;

        public float MarkerSize { get; set; } = 1;

        public ModelMode Mode { get; set; } = ModelMode.FillWithEdges;

        public float LineThickness { get; set; } = 1;
    }

    /// <summary>A triangle mesh: vertices as x, y, z triples and three indices a triangle.</summary>
    public partial class Mesh : ModelBaseWithTextureOrVertexColors
    {
        protected Mesh()
        {
        }

        public Mesh(float[] vertices, uint[] indices)
        {
            Vertices = vertices;
            Indices = indices;
        }

        public float[] Vertices { get; protected set; }

        public uint[] Indices { get; protected set; }

        public void SetColorByVertex(VertexColor value)
        {
            DisposedCheck();
            if (_vertex_color != null && _vertex_color != value)
                _vertex_color.Release();
            _vertex_color = value;
            _texture = null;
            ColorMode = ColorMode.Vertex;
        }

        public override void SetColorSolid(Color value)
        {
            _vertex_color?.Release();
            base.SetColorSolid(value);
        }

        /// <summary>Writes the vertices and triangles to a PLY file.</summary>
        public virtual void Save(string filename, PlyFormat format)
        {
            DisposedCheck();
            int vertexCount = Vertices == null ? 0 : Vertices.Length / 3;
            int faceCount = Indices == null ? 0 : Indices.Length / 3;
            string header = "ply\nformat " + (format == PlyFormat.Ascii ? "ascii" : "binary_little_endian") + " 1.0\n" +
                "element vertex " + vertexCount + "\nproperty float x\nproperty float y\nproperty float z\n" +
                "element face " + faceCount + "\nproperty list uchar uint vertex_indices\nend_header\n";
            using (FileStream stream = File.Create(filename))
            {
                byte[] headerBytes = System.Text.Encoding.ASCII.GetBytes(header);
                stream.Write(headerBytes, 0, headerBytes.Length);
                if (format == PlyFormat.Ascii)
                {
                    StreamWriter writer = new StreamWriter(stream);
                    for (int i = 0; i < vertexCount; i++)
                        writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} {2}", Vertices[3 * i], Vertices[3 * i + 1], Vertices[3 * i + 2]));
                    for (int i = 0; i < faceCount; i++)
                        writer.WriteLine("3 " + Indices[3 * i] + " " + Indices[3 * i + 1] + " " + Indices[3 * i + 2]);
                    writer.Flush();
                }
                else
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    for (int i = 0; i < 3 * vertexCount; i++)
                        writer.Write(Vertices[i]);
                    for (int i = 0; i < faceCount; i++)
                    {
                        writer.Write((byte)3);
                        writer.Write(Indices[3 * i]);
                        writer.Write(Indices[3 * i + 1]);
                        writer.Write(Indices[3 * i + 2]);
                    }
                    writer.Flush();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            _vertex_color?.Release();
            base.Dispose(disposing);
        }
    }

    /// <summary>A mesh whose indices form triangle strips.</summary>
    public partial class MeshStrip
    {
        public MeshStrip(float[] vertices, uint[] indices)
            : base(vertices, indices)
        {
        }
    }

    /// <summary>A mesh over a grid of width by height points (x, y, z triples, row after row), two triangles a cell.</summary>
    public class QuadMesh : Mesh
    {
        public QuadMesh(float[] points, int width, int height)
        {
            if (points == null)
                throw new ArgumentNullException("points");
            if (width < 0 || height < 0 || points.Length < 3 * width * height)
                throw new ArgumentException("The grid needs width * height points");
            GridWidth = width;
            GridHeight = height;
            uint[] indices = new uint[6 * Math.Max(0, width - 1) * Math.Max(0, height - 1)];
            int k = 0;
            for (int row = 0; row + 1 < height; row++)
            {
                for (int col = 0; col + 1 < width; col++)
                {
                    uint a = (uint)(row * width + col), b = a + 1, c = a + (uint)width, d = c + 1;
                    indices[k++] = a; indices[k++] = b; indices[k++] = d;
                    indices[k++] = a; indices[k++] = d; indices[k++] = c;
                }
            }
            Vertices = points;
            Indices = indices;
        }

        public int GridWidth { get; private set; }

        public int GridHeight { get; private set; }
    }

    /// <summary>A line segment between two points.</summary>
    public class LineSeg : ModelBase
    {
        protected LineSeg()
        {
        }

        public LineSeg(Point3D p1, Point3D p2)
        {
            P1 = p1;
            P2 = p2;
        }

        public Point3D P1 { get; set; }

        public Point3D P2 { get; set; }
    }

    /// <summary>A text label.</summary>
    public class Label : TextBase
    {
        public Label(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public float FontSize { get; set; } = LabelFormat.Default().FontSize;
    }

    /// <summary>A unit circle, placed by its model matrix.</summary>
    public class Circle : ModelBaseWithTextureDefaultCoords
    {
    }

    /// <summary>A unit sphere, placed by its model matrix.</summary>
    public class Sphere : ModelBaseWithTextureDefaultCoords
    {
    }

    /// <summary>Height colouring along z, with the colour scales the viewer offers (each given by its two end colours).</summary>
    public partial class ZHeightColor
    {
        public ZHeightColor(float min, float max, Color[] colors)
            : base(new Vector3D(0, 0, 1), min, max, colors)
        {
        }

        public static ZHeightColor Viridis(float min, float max)
        {
            return new ZHeightColor(min, max, new[] { Color.FromArgb(0x44, 0x01, 0x54), Color.FromArgb(0xFD, 0xE7, 0x25) });
        }

        public static ZHeightColor Plasma(float min, float max)
        {
            return new ZHeightColor(min, max, new[] { Color.FromArgb(0x0D, 0x08, 0x87), Color.FromArgb(0xF0, 0xF9, 0x21) });
        }

        public static ZHeightColor Magma(float min, float max)
        {
            return new ZHeightColor(min, max, new[] { Color.FromArgb(0x00, 0x00, 0x04), Color.FromArgb(0xFC, 0xFD, 0xBF) });
        }

        public static ZHeightColor Inferno(float min, float max)
        {
            return new ZHeightColor(min, max, new[] { Color.FromArgb(0x00, 0x00, 0x04), Color.FromArgb(0xFC, 0xFF, 0xA4) });
        }
    }

    public partial class DraggableModel
    {
        private void Finalize_local_DraggableModel()
        {
        }
    }

    public partial class DraggableLineSegment
    {
        private void Finalize_local_DraggableLineSegment()
        {
        }
    }

    /// <summary>A unit box, placed by its model matrix, with the size it is shown at.</summary>
    public partial class Box
    {
        private Size3D _size = new Size3D(1, 1, 1);

        public Size3D Size
        {
            get { return _size; }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    RiseSizeChangedEvent();
                }
            }
        }

        private void Finalize_local_Box()
        {
        }
    }

    /// <summary>A unit rectangle, placed by its model matrix, with the size it is shown at.</summary>
    public partial class Rectangle
    {
        private System.Windows.Size _size = new System.Windows.Size(1, 1);

        public System.Windows.Size Size
        {
            get { return _size; }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    RiseSizeChangedEvent();
                }
            }
        }

        private void Finalize_local_Rectangle()
        {
        }
    }

    public partial class ExtrudedInSightRegion
    {
        private void Finalize_local_ExtrudedInSightRegion()
        {
        }
    }
}
