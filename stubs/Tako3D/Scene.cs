// Stands in for the 3D viewer's scene and viewer control (outside code no registry here serves). A plain stand-in:
// the scene keeps its nodes by id in memory (added, deleted, cleared, interactive flags stored), its background colour,
// display mode and camera values; queries answer from what was stored. Nothing is drawn: the viewer is an empty WPF
// control, and a saved image holds the background colour only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Media3D;

namespace Cognex.Tako
{
    /// <summary>How the viewer chooses its rendering context.</summary>
    public enum DisplayMode
    {
        OpenGLOnly,
        Automatic,
    }

    /// <summary>What an interactive creation did.</summary>
    public enum CreatorMode
    {
        Created,
        Modified,
        Deleted,
    }

    /// <summary>The scene of one viewer: its nodes, camera and background.</summary>
    public class Scene
    {
        private readonly Dictionary<int, Node> _nodes = new Dictionary<int, Node>();
        private readonly HashSet<int> _interactive = new HashSet<int>();
        private int _next_id;

        public Scene()
        {
            ResetView();
        }

        public event EventHandler<MousePosChangedEventArgs> MousePosChanged;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public Color BackColor { get; set; } = Color.Black;

        /// <summary>The height colouring of the scene's models, or null (their own colours).</summary>
        public DirectionalHeightColor HeightColor { get; private set; }

        public void SetHeightColor(DirectionalHeightColor heightColor)
        {
            HeightColor = heightColor;
        }

        public void ClearHeightColor()
        {
            HeightColor = null;
        }

        public DisplayMode Mode { get; set; } = DisplayMode.Automatic;

        public Point3D CameraPosition { get; private set; }

        public Point3D CameraTarget { get; private set; }

        public Vector3D CameraUpDirection { get; private set; }

        /// <summary>Adds a node and gives the id it is known by in this scene.</summary>
        public int AddNode(Node node)
        {
            if (node == null)
                throw new ArgumentNullException("node");
            int id = _next_id++;
            _nodes.Add(id, node);
            return id;
        }

        public Node GetNode(int id)
        {
            Node node;
            return _nodes.TryGetValue(id, out node) ? node : null;
        }

        public void DeleteNode(int id)
        {
            if (!_nodes.Remove(id))
                throw new Error("No node with id " + id);
            _interactive.Remove(id);
        }

        public void Clear()
        {
            _nodes.Clear();
            _interactive.Clear();
        }

        public int NodeCount
        {
            get { return _nodes.Count; }
        }

        public void SetInteractiveModel(int id, bool interactive)
        {
            if (!_nodes.ContainsKey(id))
                throw new Error("No node with id " + id);
            if (interactive)
                _interactive.Add(id);
            else
                _interactive.Remove(id);
        }

        public bool IsInteractiveModel(int id)
        {
            return _interactive.Contains(id);
        }

        public void SetView(Point3D position, Point3D target, Vector3D up)
        {
            CameraPosition = position;
            CameraTarget = target;
            CameraUpDirection = up;
        }

        /// <summary>Looks at the origin from the default position, z up.</summary>
        public void ResetView()
        {
            SetView(new Point3D(0, -10, 10), new Point3D(0, 0, 0), new Vector3D(0, 0, 1));
        }

        /// <summary>Aims the camera at the centre of the visible nodes' origins, keeping its distance and direction.</summary>
        public void FitView()
        {
            double x = 0, y = 0, z = 0;
            int n = 0;
            foreach (Node node in _nodes.Values)
            {
                if (!node.Visible)
                    continue;
                float[] m = node.GetModelMatrix().values;
                x += m[3];
                y += m[7];
                z += m[11];
                n++;
            }
            if (n == 0)
                return;
            Point3D target = new Point3D(x / n, y / n, z / n);
            SetView(target + (CameraPosition - CameraTarget), target, CameraUpDirection);
        }

        /// <summary>Reports the mouse over a point of the scene (id -1: over no node).</summary>
        public void OnMousePosChanged(MousePos position)
        {
            MousePosChanged?.Invoke(this, new MousePosChangedEventArgs(position));
        }

        public void OnSelectionChanged(int current, int last)
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(current, last));
        }

        /// <summary>Writes an image of the given size; nothing is rendered, so it holds the background colour.</summary>
        public void SaveImage(string fileName, int width, int height)
        {
            ImageFormat format = ImageFormat.Png;
            string upper = fileName.ToUpperInvariant();
            if (upper.EndsWith(".BMP"))
                format = ImageFormat.Bmp;
            else if (upper.EndsWith(".JPG") || upper.EndsWith(".JPEG"))
                format = ImageFormat.Jpeg;
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(BackColor);
                bitmap.Save(fileName, format);
            }
        }
    }

    /// <summary>The WPF control that shows a scene.</summary>
    public class Viewer3D : System.Windows.Controls.UserControl, IDisposable
    {
        public Viewer3D()
        {
            Scene = new Scene();
        }

        public Scene Scene { get; private set; }

        public bool DisplayGraphicInfo { get; set; }

        public void Dispose()
        {
            if (Scene != null)
            {
                Scene.Clear();
                Scene = null;
            }
        }
    }
}
