using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// Information on various edit parameters pertaining to editing a graphic.
    /// </summary>
    [DataContract(Name = "EditInfo")]
    public class CjsEditInfo
    {
        /// <summary>
        /// All four edit fields stay null until assigned, and nothing here validates them. The
        /// front end receives whatever strings are set, including null.
        /// </summary>
        private string _name;
        private string _editingType;
        private string _location;
        private string _url;

        /// <summary>
        /// Gets or sets the editing type.
        /// </summary>
        /// <value>
        /// The editing type.
        /// </value>
        [DataMember(Name = "editingType")]
        public string EditingType
        {
            get { return _editingType; }
            set { _editingType = value; }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        [DataMember(Name = "location")]
        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember(Name = "name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        [DataMember(Name = "url")]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }

    /// <summary>
    /// Data contract for graphic container data.
    /// </summary>
    [DataContract(Name = "GraphicContainer")]
    public class CjsContainerData : CjsShapeBase
    {
        /// <summary>
        /// Items holds editing shapes rather than plain shape data, so a container carries edit
        /// information for each child. The setter accepts null and replaces the array reference
        /// without copying it.
        /// </summary>
        private Web.Internal.DataContracts.EditingObjects.CjsEditingShape[] _items;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsContainerData" /> class.
        /// </summary>
        public CjsContainerData()
        {
            // Starts Items as an empty array so a freshly built container serializes an empty list
            // rather than null. DataContractSerializer does not run constructors when
            // deserializing, so a received container with no "items" member still has a null
            // Items.
            Items = new Web.Internal.DataContracts.EditingObjects.CjsEditingShape[0];
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CjsContainerData" /> class
        /// with the specified set of editing shapes.
        /// </summary>
        public CjsContainerData(IEnumerable<Web.Internal.DataContracts.EditingObjects.CjsEditingShape> editingShapes)
        {
            // The editing shapes are enumerated once and copied into a new array, so later changes
            // to the caller's collection do not reach Items. A null argument throws from the List
            // constructor before Items is assigned.
            Items = new List<DataContracts.EditingObjects.CjsEditingShape>(editingShapes).ToArray();
        }

        /// <summary>
        /// Gets or sets the list of editing shapes.
        /// </summary>
        /// <value>
        /// The list of editing shapes.
        /// </value>
        [DataMember(Name = "items")]
        public EditingObjects.CjsEditingShape[] Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }

    /// <summary>
    /// Data contract for line graphic data.
    /// </summary>
    [DataContract(Name = "Line")]
    public class CjsLineData : CjsShapeBase
    {
        /// <summary>
        /// Adornment0 belongs to the (x0, y0) end and Adornment1 to the (x1, y1) end. Both default
        /// to 0 in the constructor, and the int codes are passed through as is.
        /// </summary>
        private int _adornment0;
        private int _adornment1;
        private double _x0;
        private double _x1;
        private double _y0;
        private double _y1;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsLineData"/> class.
        /// </summary>
        /// <param name="x0">The first x-coordinate.</param>
        /// <param name="y0">The first y-coordinate.</param>
        /// <param name="x1">The last x-coordinate.</param>
        /// <param name="y1">The last y-coordinate.</param>
        /// <param name="adornment0">The first adornment.</param>
        /// <param name="adornment1">The second adornment.</param>
        /// <param name="color">The color</param>
        /// <param name="lineThickness">Thickness of the line.</param>
        /// <param name="source">The source.</param>
        public CjsLineData(double x0, double y0, double x1, double y1, int adornment0 = 0, int adornment1 = 0, long color = -16711681L, int lineThickness = 1, string source = "")
        {
            // The default color literal is repeated in the line, parallelogram, polygon and
            // fixture constructors. Change all of them together or shapes built with defaults will
            // draw differently.
            X0 = x0;
            Y0 = y0;
            X1 = x1;
            Y1 = y1;
            Adornment0 = adornment0;
            Adornment1 = adornment1;
            Color = color;
            LineThickness = lineThickness;
            Source = source;
        }

        /// <summary>
        /// Gets or sets the value indicating what to draw on the origin of the line.
        /// </summary>
        /// <value>
        /// The value indicating what to draw on the origin of the line.
        /// </value>
        [DataMember(Name = "adornment0")]
        public int Adornment0
        {
            get { return _adornment0; }
            set { _adornment0 = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating what to draw at the end of the line.
        /// </summary>
        /// <value>
        /// The value indicating what to draw at the end of the line.
        /// </value>
        [DataMember(Name = "adornment1")]
        public int Adornment1
        {
            get { return _adornment1; }
            set { _adornment1 = value; }
        }

        /// <summary>
        /// Gets or sets the origin x-coordinate.
        /// </summary>
        /// <value>
        /// The x-coordinate.
        /// </value>
        [DataMember(Name = "x0")]
        public double X0
        {
            get { return _x0; }
            set { _x0 = value; }
        }

        /// <summary>
        /// Gets or sets the end x-coordinate.
        /// </summary>
        /// <value>
        /// The x-coordinate.
        /// </value>
        [DataMember(Name = "x1")]
        public double X1
        {
            get { return _x1; }
            set { _x1 = value; }
        }

        /// <summary>
        /// Gets or sets the origin y-coordinate.
        /// </summary>
        /// <value>
        /// The y-coordinate.
        /// </value>
        [DataMember(Name = "y0")]
        public double Y0
        {
            get { return _y0; }
            set { _y0 = value; }
        }

        /// <summary>
        /// Gets or sets the end y-coordinate.
        /// </summary>
        /// <value>
        /// The y-coordinate.
        /// </value>
        [DataMember(Name = "y1")]
        public double Y1
        {
            get { return _y1; }
            set { _y1 = value; }
        }
    }

    /// <summary>
    /// Data contract for parallelogram graphic data.
    /// </summary>
    [DataContract(Name = "Parallelogram")]
    public class CjsParallelogramData : CjsShapeBase
    {
        private double _x0;
        private double _x1;
        private double _x2;
        private double _y0;
        private double _y1;
        private double _y2;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsParallelogramData"/> class.
        /// </summary>
        /// <param name="x0">The first x-coordinate.</param>
        /// <param name="y0">The first y-coordinate.</param>
        /// <param name="x1">The second x-coordinate.</param>
        /// <param name="y1">The second y-coordinate.</param>
        /// <param name="x2">The third x-coordinate.</param>
        /// <param name="y2">The third y-coordinate.</param>
        /// <param name="color">The color.</param>
        /// <param name="lineThickness">Thickness of the line.</param>
        /// <param name="source">The source.</param>
        public CjsParallelogramData(double x0, double x1, double x2, double y0, double y1, double y2, long color = -16711681L, int lineThickness = 1, string source = "")
        {
            // The parameters take all three x-coordinates first and then all three y-coordinates,
            // unlike the line constructor, which takes x,y pairs. A call written as (x0, y0, x1,
            // y1, x2, y2) would compile and silently swap coordinates, so pass named arguments
            // when reordering.
            X0 = x0;
            X1 = x1;
            X2 = x2;
            Y0 = y0;
            Y1 = y1;
            Y2 = y2;
            Color = color;
            LineThickness = lineThickness;
            Source = source;
        }

        /// <summary>
        /// Gets or sets the first x-coordinate.
        /// </summary>
        /// <value>
        /// The first x-coordinate.
        /// </value>
        [DataMember(Name = "x0")]
        public double X0
        {
            get { return _x0; }
            set { _x0 = value; }
        }

        /// <summary>
        /// Gets or sets the second x-coordinate.
        /// </summary>
        /// <value>
        /// The second x-coordinate.
        /// </value>
        [DataMember(Name = "x1")]
        public double X1
        {
            get { return _x1; }
            set { _x1 = value; }
        }

        /// <summary>
        /// Gets or sets the last x-coordinate.
        /// </summary>
        /// <value>
        /// The last x-coordinate.
        /// </value>
        [DataMember(Name = "x2")]
        public double X2
        {
            get { return _x2; }
            set { _x2 = value; }
        }

        /// <summary>
        /// Gets or sets the first y-coordinate.
        /// </summary>
        /// <value>
        /// The first y-coordinate.
        /// </value>
        [DataMember(Name = "y0")]
        public double Y0
        {
            get { return _y0; }
            set { _y0 = value; }
        }

        /// <summary>
        /// Gets or sets the second y-coordinate.
        /// </summary>
        /// <value>
        /// The second y-coordinate.
        /// </value>
        [DataMember(Name = "y1")]
        public double Y1
        {
            get { return _y1; }
            set { _y1 = value; }
        }

        /// <summary>
        /// Gets or sets the last y-coordinate.
        /// </summary>
        /// <value>
        /// The last y-coordinate.
        /// </value>
        [DataMember(Name = "y2")]
        public double Y2
        {
            get { return _y2; }
            set { _y2 = value; }
        }
    }

    /// <summary>
    /// Data contract for polygon graphic data.
    /// </summary>
    [DataContract(Name = "Polygon")]
    public class CjsPolygonData : CjsShapeBase
    {
        private double[] _points;
        private int _length;
        private bool _showFill;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsPolygonData" /> class.
        /// </summary>
        public CjsPolygonData()
        {
            // An empty array rather than null, so callers can iterate Points without a null check.
            // As with the container, this does not hold for deserialized instances, because no
            // constructor runs then.
            Points = new double[0];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsPolygonData" /> class.
        /// </summary>
        public CjsPolygonData(IEnumerable<double> points, long color = -16711681L, int lineThickness = 1, bool showFill = false, string source = "")
        {
            // Copies the points into a new array, enumerating the source once. Later edits to the
            // caller's sequence are not seen, and a null sequence throws here.
            Points = new List<double>(points).ToArray();
            Color = color;
            LineThickness = lineThickness;
            ShowFill = showFill;
            Source = source;
        }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        [DataMember(Name = "length")]
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Gets or sets the points.
        /// </summary>
        /// <value>
        /// The points.
        /// </value>
        [DataMember(Name = "points")]
        public double[] Points
        {
            get { return _points; }
            set { _points = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show fill].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show fill]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "showFill")]
        public bool ShowFill
        {
            get { return _showFill; }
            set { _showFill = value; }
        }
    }

    /// <summary>
    /// Data contract for point graphic data.
    /// </summary>
    [DataContract(Name = "Point")]
    public class CjsPointData : CjsShapeBase
    {
        /// <summary>
        /// This class declares no constructor, so a new point starts at (0, 0) with whatever the
        /// base class sets for color, thickness and source.
        /// </summary>
        private double _x;
        private double _y;

        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        /// <value>
        /// The x.
        /// </value>
        [DataMember(Name = "x")]
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        /// <value>
        /// The y.
        /// </value>
        [DataMember(Name = "y")]
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
    }

    /// <summary>
    /// Data contract for rectangle graphic data.
    /// </summary>
    [DataContract(Name = "Rectangle")]
    public class CjsRectangleData : CjsShapeBase
    {
        private double _height;
        private double _width;
        private double _x;
        private double _y;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsRectangleData" /> class.
        /// </summary>
        public CjsRectangleData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsRectangleData" /> class.
        /// </summary>
        public CjsRectangleData(double x, double y, double w, double h)
        {
            // Values are stored as given, with no check. A zero or negative width or height passes
            // through to the front end unchanged.
            X = x;
            Y = y;
            Width = w;
            Height = h;
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        [DataMember(Name = "h")]
        public double Height
        {
            // Serialized as "h", and the width as "w". The front end matches these short member
            // names, so the property can be renamed but the DataMember Name must stay.
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        [DataMember(Name = "w")]
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Gets or sets the x-coordinate.
        /// </summary>
        /// <value>
        /// The x-coordinate.
        /// </value>
        [DataMember(Name = "x")]
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Gets or sets the y-coordinate.
        /// </summary>
        /// <value>
        /// The y-coordinate.
        /// </value>
        [DataMember(Name = "y")]
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
    }

    /// <summary>
    /// Data contract for fixture graphic data.
    /// </summary>
    [DataContract(Name="Fixture")]
    public class CjsFixtureData : CjsShapeBase
    {
        /// <summary>
        /// There is no parameterless constructor, and the data contract serializer does not need
        /// one. Code that creates fixtures directly must supply an origin and an angle.
        /// </summary>
        private double _angle;
        private double _x;
        private double _y;
        private bool _showAxisLabels;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsFixtureData"/> class.
        /// </summary>
        /// <param name="x">The fixture origin x-coordinate.</param>
        /// <param name="y">The fixture origin y-coordinate.</param>
        /// <param name="angle">The fixture origin's angle of rotation.</param>
        /// <param name="showAxisLabels">Determines if the axis labels should be shown</param>
        /// <param name="color">The color.</param>
        /// <param name="lineThickness">Thickness of the line.</param>
        /// <param name="source">The source.</param>
        public CjsFixtureData(double x, double y, double angle, bool showAxisLabels = true, long color = -16711681L, int lineThickness = 1, string source = "")
        {
            // Axis labels default to shown only through this constructor. A deserialized fixture
            // that lacks "showAxisLabels" gets false, because the field keeps its CLR default.
            X = x;
            Y = y;
            Angle = angle;
            ShowAxisLabels = showAxisLabels;
            Color = color;
            LineThickness = lineThickness;
            Source = source;
        }

        /// <summary>
        /// Gets or sets the angle of rotation.
        /// </summary>
        /// <value>
        /// The angle of rotation.
        /// </value>
        [DataMember(Name = "angle")]
        public double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        /// <summary>
        /// Gets or sets the x-coordinate.
        /// </summary>
        /// <value>
        /// The x-coordinate.
        /// </value>
        [DataMember(Name = "x")]
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Gets or sets the y-coordinate.
        /// </summary>
        /// <value>
        /// The y-coordinate.
        /// </value>
        [DataMember(Name = "y")]
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show axis labels.
        /// Determines if the labels on the X and Y axis of the fixture should be shown in the UI.
        /// </summary>
        /// <value>
        ///   Returns true to show the axis labels; otherwise returns false.
        /// </value>
        [DataMember(Name = "showAxisLabels")]
        public bool ShowAxisLabels
        {
            get { return _showAxisLabels; }
            set { _showAxisLabels = value; }
        }
    }
}
