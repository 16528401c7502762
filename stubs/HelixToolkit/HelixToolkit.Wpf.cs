// Stands in for HelixToolkit.Wpf: the members part 351's 3D display calls, over WPF's own Viewport3D.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

[assembly: XmlnsDefinition("http://helix-toolkit.org/wpf", "HelixToolkit.Wpf")]

namespace HelixToolkit.Wpf
{
    /// <summary>The camera of a viewport, seen as position, look direction and up direction.</summary>
    public class CameraController
    {
        private readonly HelixViewport3D _owner;

        internal CameraController(HelixViewport3D owner) { _owner = owner; }

        private ProjectionCamera Camera => _owner.Camera;

        public Point3D CameraPosition
        {
            get => Camera.Position;
            set => Camera.Position = value;
        }

        public Vector3D CameraLookDirection
        {
            get => Camera.LookDirection;
            set => Camera.LookDirection = value;
        }

        public Vector3D CameraUpDirection
        {
            get => Camera.UpDirection;
            set => Camera.UpDirection = value;
        }

        /// <summary>The point looked at: setting it turns the camera towards it from where it stands.</summary>
        public Point3D CameraTarget
        {
            get => Camera.Position + Camera.LookDirection;
            set => Camera.LookDirection = value - Camera.Position;
        }
    }

    /// <summary>A 3D viewport whose children are the scene's visuals, with mouse gestures for the camera.</summary>
    [ContentProperty("Children")]
    public class HelixViewport3D : ContentControl
    {
        public HelixViewport3D()
        {
            Viewport = new Viewport3D { Camera = new PerspectiveCamera() };
            Content = Viewport;
            CameraController = new CameraController(this);
            ResetCamera();
        }

        public Viewport3D Viewport { get; }

        public Visual3DCollection Children => Viewport.Children;

        public ProjectionCamera Camera
        {
            get => (ProjectionCamera)Viewport.Camera;
            set => Viewport.Camera = value;
        }

        public CameraController CameraController { get; }

        public bool RotateAroundMouseDownPoint { get; set; }
        public bool ZoomAroundMouseDownPoint { get; set; }
        public MouseGesture RotateGesture { get; set; }
        public MouseGesture RotateGesture2 { get; set; }
        public MouseGesture PanGesture { get; set; }
        public MouseGesture PanGesture2 { get; set; }
        public MouseGesture ZoomGesture { get; set; }
        public MouseGesture ZoomGesture2 { get; set; }
        public MouseGesture ZoomRectangleGesture { get; set; }
        public MouseGesture ChangeFieldOfViewGesture { get; set; }
        public MouseGesture ChangeLookAtGesture { get; set; }

        /// <summary>Puts the camera back at its default place, looking down the Z axis at the origin.</summary>
        public void ResetCamera()
        {
            SetView(new Point3D(0, 0, 10), new Vector3D(0, 0, -10), new Vector3D(0, 1, 0));
        }

        public void SetView(Point3D newPosition, Vector3D newDirection, Vector3D newUpDirection)
        {
            Camera.Position = newPosition;
            Camera.LookDirection = newDirection;
            Camera.UpDirection = newUpDirection;
        }

        /// <summary>Moves the camera back along its look direction until the scene's bounds fill the view.</summary>
        public void ZoomExtents()
        {
            Rect3D bounds = Rect3D.Empty;
            foreach (Visual3D child in Viewport.Children)
                if (child is ModelVisual3D visual && visual.Content != null)
                    bounds.Union(visual.Content.Bounds);
            if (bounds.IsEmpty) return;
            Point3D center = new Point3D(bounds.X + bounds.SizeX / 2, bounds.Y + bounds.SizeY / 2, bounds.Z + bounds.SizeZ / 2);
            double radius = new Vector3D(bounds.SizeX, bounds.SizeY, bounds.SizeZ).Length / 2;
            Vector3D look = Camera.LookDirection;
            look.Normalize();
            double fov = Camera is PerspectiveCamera p ? p.FieldOfView : 45;
            double distance = radius / System.Math.Tan(fov * System.Math.PI / 360);
            SetView(center - look * distance, look * distance, Camera.UpDirection);
        }

        /// <summary>The nearest scene point under the given viewport point, with its surface normal and visual.</summary>
        public bool FindNearest(Point pt, out Point3D pos, out Vector3D normal, out DependencyObject obj)
        {
            pos = new Point3D();
            normal = new Vector3D();
            obj = null;
            if (VisualTreeHelper.HitTest(Viewport, pt) is RayMeshGeometry3DHitTestResult hit)
            {
                pos = hit.PointHit;
                MeshGeometry3D mesh = hit.MeshHit;
                if (mesh.Normals.Count > hit.VertexIndex1)
                    normal = mesh.Normals[hit.VertexIndex1];
                obj = hit.VisualHit;
                return true;
            }
            return false;
        }
    }

    /// <summary>The lights a scene is shown with by default: an ambient light and three directional ones.</summary>
    public class DefaultLights : ModelVisual3D
    {
        public DefaultLights()
        {
            var lights = new Model3DGroup();
            lights.Children.Add(new AmbientLight(Color.FromRgb(64, 64, 64)));
            lights.Children.Add(new DirectionalLight(Color.FromRgb(180, 180, 180), new Vector3D(-1, -1, -1)));
            lights.Children.Add(new DirectionalLight(Color.FromRgb(120, 120, 120), new Vector3D(1, -1, -0.1)));
            lights.Children.Add(new DirectionalLight(Color.FromRgb(60, 60, 60), new Vector3D(0.1, 1, -1)));
            Content = lights;
        }
    }

    /// <summary>The X, Y and Z axes as red, green and blue lines from the origin.</summary>
    public class CoordinateSystemVisual3D : ModelVisual3D
    {
        public CoordinateSystemVisual3D()
        {
            var axes = new Model3DGroup();
            axes.Children.Add(Axis(new Vector3D(1, 0, 0), Colors.Red));
            axes.Children.Add(Axis(new Vector3D(0, 1, 0), Colors.Green));
            axes.Children.Add(Axis(new Vector3D(0, 0, 1), Colors.Blue));
            Content = axes;
        }

        // A thin box from the origin along the direction.
        private static GeometryModel3D Axis(Vector3D direction, Color color)
        {
            const double t = 0.02;
            Point3D a = new Point3D(-t, -t, -t), b = new Point3D(t, t, t) + direction;
            var mesh = new MeshGeometry3D();
            for (int i = 0; i < 8; i++)
                mesh.Positions.Add(new Point3D((i & 1) == 0 ? a.X : b.X, (i & 2) == 0 ? a.Y : b.Y, (i & 4) == 0 ? a.Z : b.Z));
            int[] faces = { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
            foreach (int f in faces) mesh.TriangleIndices.Add(f);
            return new GeometryModel3D(mesh, new DiffuseMaterial(new SolidColorBrush(color)));
        }
    }

    public static class Viewport3DHelper
    {
        /// <summary>Renders the viewport on the given background into a bitmap of the given size.</summary>
        public static BitmapSource RenderBitmap(Viewport3D view, int width, int height, Brush background)
        {
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            var drawing = new DrawingVisual();
            using (DrawingContext dc = drawing.RenderOpen())
                dc.DrawRectangle(background, null, new Rect(0, 0, width, height));
            bitmap.Render(drawing);
            bitmap.Render(view);
            return bitmap;
        }
    }
}
