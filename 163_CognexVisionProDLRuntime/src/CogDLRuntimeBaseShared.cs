using Cognex.VisionPro.DLRuntime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using ViDi2.VisionPro;


namespace Cognex.VisionPro.DLRuntime
{
    /// <overview>
    /// <para>Define a simple, serializable size class and use that where wrapping VisionPro Deep Learning to safen the user from
    /// needing to directly reference the VisionPro ImageProcessing DLL.</para>
    /// </overview>
    [Serializable]
    public class CogDLRuntimeSize : CogSerializableObjectBase
    {
        /// <summary>
        /// True if the size is empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return mIsEmpty; }
        }   
        
        /// <summary>
        /// The height of the size.
        /// </summary>
        public double Height
        {
            get { return mHeight; }
        }   
        
        /// <summary>
        /// The width of the size.
        /// </summary>
        public double Width
        {
            get { return mWidth; }
        }

        // member variables
        private bool mIsEmpty;
        private double mHeight;
        private double mWidth;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogDLRuntimeSize(double width, double height, bool isEmpty)
        {
            // Negative dimensions are rejected; zero is allowed.
            if (width < 0)
            {
                throw new ArgumentOutOfRangeException("width");
            }
            if (height < 0)
            {
                throw new ArgumentOutOfRangeException("height");
            }

            // The empty flag is stored as given and is not checked against the dimensions, so a 5
            // x 3 size can be marked empty.
            mIsEmpty = isEmpty;
            mWidth = width;
            mHeight = height;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CogDLRuntimeSize(double width, double height)
        {
            if (width < 0)
            {
                throw new ArgumentOutOfRangeException("width");
            }
            if (height < 0)
            {
                throw new ArgumentOutOfRangeException("height");
            }

            // Here the flag is derived: the size is empty only when both sides are zero, so 0 x 4
            // is not empty.
            mIsEmpty = (width == 0 && height == 0) ? true : false;
            mWidth = width;
            mHeight = height;
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeSize(CogDLRuntimeSize other)
        {
            // The cast to object keeps the null test from going through any user-defined equality
            // operator.
            if( (object)other == null )
            {
                throw new System.ArgumentNullException("other"); 
            }

            mWidth = other.mWidth;
            mHeight = other.mHeight;
            mIsEmpty = other.mIsEmpty;
        }  

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogDLRuntimeSize(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.Size, a wrapped class. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimeSize(ViDi2.Size vsz)
        {
            // Values from the engine are taken without the range checks that the public
            // constructors apply.
            mIsEmpty = vsz.IsEmpty;
            mWidth = vsz.Width;
            mHeight = vsz.Height;
        }

        /// <summary>
        /// Internal constructor to create a default CogDLRuntimeSize. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimeSize()
        {
            // The default is the empty 0 x 0 size, the same result the two-argument constructor
            // gives for (0, 0).
            mIsEmpty = true;
            mWidth = 0.0f;
            mHeight = 0.0f;
        }
    }

    /// <overview>
    /// <para>Define a simple, serializable interval class and use that where wrapping VisionPro Deep Learning to safen the user from
    /// needing to directly reference the VisionPro ImageProcessing DLL.</para>
    /// </overview>
    [Serializable]
    public class CogDLRuntimeInterval : CogSerializableObjectBase
    {
        /// <summary>
        /// The upper value of the interval.
        /// </summary>
        public double Upper
        {
            get { return mUpper; }
        }     
        
        /// <summary>
        /// The lower value of the interval.
        /// </summary>
        public double Lower
        {
            get { return mLower; }
        }     

        // member variables
        private double mLower;
        private double mUpper;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogDLRuntimeInterval(double dLower, double dUpper)
        {
            // The bounds are not ordered or checked, so Lower may be greater than Upper.
            mLower = dLower;
            mUpper = dUpper;
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeInterval(CogDLRuntimeInterval other)
        {
            if( (object)other == null )
            {
                throw new System.ArgumentNullException("other"); 
            }

            mLower = other.mLower;
            mUpper = other.mUpper;
        } 

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogDLRuntimeInterval(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.Interval, a wrapped class. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimeInterval(ViDi2.Interval vint)
        {
            mLower = vint.Lower;
            mUpper = vint.Upper;
        }

        /// <summary>
        /// Internal constructor to create a default CogDLRuntimeInterval. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimeInterval()
        {
            mLower = 0.0;
            mUpper = 0.0;
        }
    }

    /// <overview>
    /// <para>Define a simple, serializable point class and use that where wrapping VisionPro Deep Learning to safen the user from
    /// needing to directly reference the VisionPro ImageProcessing DLL.</para>
    /// </overview>
    [Serializable]
    public class CogDLRuntimePoint : CogSerializableObjectBase
    {
        /// <summary>
        /// X coordinate of the point.
        /// </summary>
        public double X
        {
            get { return mX; }
        }            
        
        /// <summary>
        /// Y coordinate of the point.
        /// </summary>
        public double Y
        {
            get { return mY; }
        }            

        // member variables
        private double mX;
        private double mY;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogDLRuntimePoint(double dX, double dY)
        {
            mX = dX;
            mY = dY;
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimePoint(CogDLRuntimePoint other)
        {
            if( (object)other == null )
            {
                throw new System.ArgumentNullException("other"); 
            }

            mX = other.mX;
            mY = other.mY;
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogDLRuntimePoint(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.Point, a wrapped class. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimePoint(ViDi2.Point vpt)
        {
            mX = vpt.X;
            mY = vpt.Y;
        }
        
        /// <summary>
        /// Internal constructor to create a default CogDLRuntimePoint. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimePoint()
        {
            mX = 0.0;
            mY = 0.0;
        }
    }

    /// <overview>
    /// A class for maintaining a list of CogDLRuntimePoints.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeContour : CogReadOnlyCollection<CogDLRuntimePoint>
    {
        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeContour(CogDLRuntimeContour other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // create a list of points and iterate through adding them to the list 
            List<CogDLRuntimePoint> tpts = new List<CogDLRuntimePoint>();
            // Each point is copied, so the new contour shares no point objects with the source.
            foreach (CogDLRuntimePoint pt in other)
            {
                CogDLRuntimePoint t = new CogDLRuntimePoint(pt);
                tpts.Add(t);
            }

            // save as a new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimePoint>(tpts);
        }

        /// <summary>
        /// Create a close polygon from the contour.
        /// </summary>
        /// <returns>the close polygon from the contour.</returns>
        public CogPolygon GetPolygon()
        {
          // A new polygon is built on every call, so changing it does not affect the contour; an
          // empty contour gives a polygon with no vertices.
          CogPolygon mPolygon = new CogPolygon();
          foreach(CogDLRuntimePoint pt in mInnerList)
          {
              // Vertices are added in contour order.
              mPolygon.AddVertex(pt.X, pt.Y, -1);
          }
          return mPolygon;
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeContour(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal default constructor for the class.
        /// </summary>
        internal CogDLRuntimeContour()
            : base()
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.Point read only collection. 
        /// </summary>
        /// <param name="vpts">list of ViDi2.Point</param>
        internal CogDLRuntimeContour(ReadOnlyCollection<ViDi2.Point> vpts)
        {
            // A null collection is rejected; an empty one gives an empty contour.
            if (vpts == null)
            {
                throw new System.ArgumentNullException("vpts");
            }

            // iterate over the passed in ViDi collection creating equivalent CogDLRuntimePoint objects 
            // and add them to the member collection
            List<CogDLRuntimePoint> tpts = new List<CogDLRuntimePoint>();
            foreach (ViDi2.Point vpt in vpts)
            {
                CogDLRuntimePoint t = new CogDLRuntimePoint(vpt);
                tpts.Add(t);
            }

            // save as a new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimePoint>(tpts);
        }
    }

    /// <overview>
    /// A class for maintaining a list of CogDLRuntimeContour lists.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeContourCollection : CogReadOnlyCollection<CogDLRuntimeContour>
    {
        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeContourCollection(CogDLRuntimeContourCollection other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // create a list of CogDLRuntimeContour objects and iterate through other creating 
            // new CogDLRuntimeContour objects using that list's copy constructor and adding them to the list 
            List<CogDLRuntimeContour> tctrs = new List<CogDLRuntimeContour>();
            // Each contour goes through its copy constructor, so the copy goes down to the
            // individual points.
            foreach (CogDLRuntimeContour ctr in other)
            {
                CogDLRuntimeContour t = new CogDLRuntimeContour(ctr);
                tctrs.Add(t);
            }

            // save as a new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeContour>(tctrs);
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeContourCollection(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal default constructor for the class.
        /// </summary>
        internal CogDLRuntimeContourCollection()
            : base()
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.Point read only collection of read only collections. 
        /// </summary>
        /// <param name="vctrs">list of lists of ViDi2.Point</param>
        internal CogDLRuntimeContourCollection(ReadOnlyCollection<ReadOnlyCollection<ViDi2.Point>> vctrs)
        {
            if (vctrs == null)
            {
                throw new System.ArgumentNullException("vctrs");
            }

            // iterate over the passed in ViDi collection of collections creating equivalent CogDLRuntimeContour objects 
            // and add them to the member collection
            List<CogDLRuntimeContour> tctrs = new List<CogDLRuntimeContour>();
            // Each inner collection becomes its own contour, in the same order as the engine's
            // list.
            foreach (ReadOnlyCollection<ViDi2.Point> ctr in vctrs)
            {
                CogDLRuntimeContour t = new CogDLRuntimeContour(ctr);
                tctrs.Add(t);
            }

            // save as new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeContour>(tctrs);
        }
    }

    /// <overview>
    /// A class for maintaining a compartmentalized region returned by the Deep Learning analysis.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeRegion : CogSerializableObjectBase
    {
        /// <summary>
        /// The area enclosed by the outer contour.
        /// </summary>
        public double Area
        {
            get { return mArea; }
        }

        /// <summary>
        /// The 'center of mass' of the contour (default coordinate space should be image).
        /// </summary>
        public CogDLRuntimePoint Center
        {
            get { return mCenter; }
        }

        /// <summary>
        /// The color of the annotation that created the region.
        /// </summary>
        public string Color
        {
            get { return mColor; }
        }

        /// <summary>
        /// How close the region is to a perfect circle.
        /// </summary>
        public double Compactness
        {
            get { return mCompactness; }
        }

        /// <summary>
        /// The percentage of overlap between the region and the best region in the ground truth.
        /// </summary>
        public double Coverage
        {
            get { return mCoverage; }
        }

        /// <summary>
        /// The regions that overlap the ground truth (usually will be 1 region).
        /// </summary>
        public CogDLRuntimeRegionCollection Covers
        {
            get { return mCovers; }
        }

        /// <summary>
        /// The height of the bounding box around the region.
        /// </summary>
        public int Height
        {
            get { return mHeight; }
        }

        /// <summary>
        /// A list of contiguous regions within the outer contour that are void of any 
        /// annotation. For example, if a region is an annular ring shaped object, then the inner contour 
        /// forms the inner boundary of the ring.
        /// </summary>
        public CogDLRuntimeContourCollection Inners
        {
            get { return mInners; }
        }

        /// <summary>
        /// A boolean flag to indicate if the region has been selected.
        /// </summary>
        public bool IsSelected
        {
            get { return mIsSelected; }
        }

        /// <summary>
        /// The name of the region.
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// A list of points forming a closed polygon around the bounds of the region.
        /// </summary>
        public CogDLRuntimeContour Outer
        {
            get { return mOuter; }
        }

        /// <summary>
        /// The total length of the edges of the region.
        /// </summary>
        public double Perimeter
        {
            get { return mPerimeter; }
        }

        /// <summary>
        /// The score of the region. 
        /// Defaults to 0.0.
        /// </summary>
        public double Score
        {
            get { return mScore; }
        }

        /// <summary>
        /// The width of the bounding box around the region.
        /// </summary>
        public int Width
        {
            get { return mWidth; }
        }

        // member variables
        private double mArea;
        private CogDLRuntimePoint mCenter;
        private string mColor;
        private double mCompactness;
        private double mCoverage;
        private CogDLRuntimeRegionCollection mCovers;
        private int mHeight;
        private CogDLRuntimeContourCollection mInners;
        private bool mIsSelected;
        private string mName;
        private CogDLRuntimeContour mOuter;
        private double mPerimeter;
        private double mScore;
        private int mWidth;

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeRegion(CogDLRuntimeRegion other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // call the local copy constructors to make new member objects
            mArea = other.mArea;
            // The copy constructors used here throw on null, so Center, Covers, Inners and Outer
            // must be set on the source; the default and engine constructors always set all four.
            mCenter = new CogDLRuntimePoint(other.mCenter);
            mColor = other.mColor;
            mCompactness = other.mCompactness;
            mCoverage = other.mCoverage;
            // Covers holds regions, so copying a region also copies each covering region and
            // everything under it.
            mCovers = new CogDLRuntimeRegionCollection(other.mCovers);
            mHeight = other.mHeight;
            mInners = new CogDLRuntimeContourCollection(other.mInners);
            mIsSelected = other.mIsSelected;
            mName = other.mName;
            mOuter = new CogDLRuntimeContour(other.mOuter);
            mPerimeter = other.mPerimeter;
            mScore = other.mScore;
            mWidth = other.mWidth;
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeRegion(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.IRegion, a wrapped class. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        /// <param name="vrgn">the ViDi2.IRegion object to use to populate the member variables</param>
        internal CogDLRuntimeRegion(ViDi2.IRegion vrgn)
        {
            mArea = vrgn.Area;
            // doing new on CogDLRuntimePoint using internal constructor
            mCenter = new CogDLRuntimePoint(vrgn.Center);
            mColor = vrgn.Color;
            mCompactness = vrgn.Compactness;
            mCoverage = vrgn.Coverage;
            // doing new on CogDLRuntimeRegionCollection using internal constructor
            mCovers = new CogDLRuntimeRegionCollection(vrgn.Covers);
            mHeight = vrgn.Height;
            // doing new on CogDLRuntimeContourCollection using internal constructor
            mInners = new CogDLRuntimeContourCollection(vrgn.Inners); 
            mIsSelected = vrgn.IsSelected;
            mName = vrgn.Name;
            // doing new on CogDLRuntimeContour using internal constructor
            mOuter = new CogDLRuntimeContour(vrgn.Outer);
            mPerimeter = vrgn.Perimeter;
            mScore = vrgn.Score;
            mWidth = vrgn.Width;
        }

        /// <summary>
        /// Internal constructor to create a default CogDLRuntimeRegion. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimeRegion()
            : base()
        {
            mArea = 0.0;
            mCenter = new CogDLRuntimePoint();
            // Color and Name default to empty strings, so a default region never returns null for
            // them.
            mColor = "";
            mCompactness = 0.0;
            mCoverage = 0.0;
            mCovers = new CogDLRuntimeRegionCollection();
            mHeight = 0;
            mInners = new CogDLRuntimeContourCollection();
            mIsSelected = false;
            mName = "";
            mOuter = new CogDLRuntimeContour();
            mPerimeter = 0.0;
            mScore = 0.0;
            mWidth = 0;
        }
    }

    /// <overview>
    /// A class for maintaining a collection of CogDLRuntimeRegion objects.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeRegionCollection : CogReadOnlyCollection<CogDLRuntimeRegion>
    {
        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeRegionCollection(CogDLRuntimeRegionCollection other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // create a list of CogDLRuntimeRegion objects and iterate through other creating 
            // new CogDLRuntimeRegion objects using that list's copy constructor and adding them to the list 
            List<CogDLRuntimeRegion> trgns = new List<CogDLRuntimeRegion>();
            foreach (CogDLRuntimeRegion rgn in other)
            {
                trgns.Add(new CogDLRuntimeRegion(rgn));
            }

            // save as new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeRegion>(trgns);
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeRegionCollection(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal default constructor for the class.
        /// </summary>
        internal CogDLRuntimeRegionCollection()
            : base()
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.IRegion read only collection. 
        /// </summary>
        /// <param name="vrgns">list of ViDi2.IRegion</param>
        internal CogDLRuntimeRegionCollection(ReadOnlyCollection<ViDi2.IRegion> vrgns)
            : base()
        {
            if (vrgns == null)
            {
                throw new System.ArgumentNullException("vrgns");
            }

            // iterate over the passed in ViDi collection creating equivalent CogDLRuntimeRegion objects 
            // and add them to the member collection
            List<CogDLRuntimeRegion> trgns = new List<CogDLRuntimeRegion>();
            foreach (ViDi2.IRegion vrgn in vrgns)
            {
                trgns.Add(new CogDLRuntimeRegion(vrgn));
            }

            // save as new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeRegion>(trgns);
        }
    }

    /// <overview>
    /// A class for maintaining a single non-binary mask returned by the Deep Learning analysis.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeMap : CogSerializableObjectBase
    {
        /// <summary>
        /// The greyscale pixel data that represents the map.
        /// </summary>
        public CogImage16Grey Data
        {
            get { return mData; }
        }

        /// <summary>
        /// The color of the annotation that created the map.
        /// </summary>
        public string Color
        {
            get { return mColor; }
        }

        /// <summary>
        /// The resolution scale of the pixel data (0 to 1). 1 is no scaling.
        /// </summary>
        public double Scale
        {
            get { return mScale; }
        }

        /// <summary>
        /// The name of the map.
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        // member variables
        private CogImage16Grey mData;
        private string mColor;
        private double mScale;
        private string mName;

        /// <summary>
        /// Construct a CogDLRuntimeMap
        /// </summary>
        /// <param name="data">the CogImage16Grey data exposed by this map object</param>
        /// <param name="color">the color exposed by this map object</param>
        /// <param name="scale">the scale exposed by this map object</param>
        /// <param name="name">the name exposed by this map object</param>
        public CogDLRuntimeMap(CogImage16Grey data, string color, double scale, string name)
        {
            // Only the image is required; color and name are stored as given and may be null.
            if ((object)data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // The image is kept by reference, so later changes the caller makes to it show through
            // this map.
            mData = data;
            mColor = color;
            mScale = scale;
            mName = name;
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeMap(CogDLRuntimeMap other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // The copy gets its own image, so the two maps do not share pixel data.
            mData = new CogImage16Grey(other.mData);
            mColor = other.mColor;
            mScale = other.mScale;
            mName = other.mName;
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeMap(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.IMap, a wrapped class. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        /// <param name="vmap">the ViDi2.IMap object to use to populate the member variables</param>
        internal CogDLRuntimeMap(ViDi2.IMap vmap)
        {
            // The as cast gives null when the converted image is not 16-bit grey, so Data can be
            // null here without an exception.
            mData = vmap.Data.ToCogImage() as CogImage16Grey;
            mColor = vmap.Color;
            mScale = vmap.Scale;
            mName = vmap.Name;
        }

        /// <summary>
        /// Internal constructor to create a default CogDLRuntimeMap. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimeMap()
            : base()
        {
            mData = new CogImage16Grey();
            mColor = "";
            // A scale of 1.0 means no scaling of the pixel data.
            mScale = 1.0;
            mName = "";
        }
    }

    /// <overview>
    /// A class for maintaining a collection of CogDLRuntimeMap objects.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeMapCollection : CogReadOnlyCollection<CogDLRuntimeMap>
    {
        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeMapCollection(CogDLRuntimeMapCollection other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // create a list of CogDLRuntimeMap objects and iterate through other creating 
            // new CogDLRuntimeMap objects using that list's copy constructor and adding them to the list 
            List<CogDLRuntimeMap> tmaps = new List<CogDLRuntimeMap>();
            // Each map is copied through its copy constructor, so every copy gets its own image.
            foreach (CogDLRuntimeMap map in other)
            {
                tmaps.Add(new CogDLRuntimeMap(map));
            }

            // save as a new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeMap>(tmaps);
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeMapCollection(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal default constructor for the class.
        /// </summary>
        internal CogDLRuntimeMapCollection()
            : base()
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.IMap read only collection. 
        /// </summary>
        /// <param name="vmaps">list of ViDi2.IMap</param>
        internal CogDLRuntimeMapCollection(ReadOnlyCollection<ViDi2.IMap> vmaps)
            : base()
        {
            if (vmaps == null)
            {
                throw new System.ArgumentNullException("vmaps");
            }

            // iterate over the passed in ViDi collection creating equivalent CogDLRuntimeMap objects 
            // and add them to the member collection
            List<CogDLRuntimeMap> tmaps = new List<CogDLRuntimeMap>();
            foreach (ViDi2.IMap vmap in vmaps)
            {
                // Each map converts its engine image, so building this collection costs one image
                // conversion per map.
                tmaps.Add(new CogDLRuntimeMap(vmap));
            }

            // save as a new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeMap>(tmaps);
        }
    }

    /// <overview>
    /// A class for maintaining a label (tag) returned by the Deep Learning analysis.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeTag : CogSerializableObjectBase
    {
        /// <summary>
        /// The name of the tag.
        /// </summary>
        public string Name
        {
            get { return mName; }
        }
        /// <summary>
        /// The color of the annotation that created the tag.
        /// </summary>
        public string Color
        {
            get { return mColor; }
        }
        /// <summary>
        /// The tag's confidence score.
        /// </summary>
        public double Score
        {
            get { return mScore; }
        }

        // member variables
        private string mName;
        private string mColor;
        private double mScore;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">the name to be stored in the member property</param>
        /// <param name="color">the color to be stored in the member property</param>
        /// <param name="score">the score to be stored in the member property</param>
        public CogDLRuntimeTag(string name, string color, double score)
        {
            // Name, color and score are stored as given, with no null or range checks.
            mName = name;
            mColor = color;
            mScore = score;
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="other">the CogDLRuntimeTag object to copy</param>
        public CogDLRuntimeTag(CogDLRuntimeTag other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            mName = other.mName;
            mColor = other.mColor;
            mScore = other.mScore;
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeTag(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.ITag, a wrapped class. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        /// <param name="vt">the ViDi2.ITag object to use to populate the member variables</param>
        internal CogDLRuntimeTag(ViDi2.ITag vt)
        {
            mName = vt.Name;
            mColor = vt.Color;
            mScore = vt.Score;
        }

        /// <summary>
        /// Internal constructor to create a default CogDLRuntimeTag. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimeTag()
            : base()
        {
            mName = "";
            mColor = "";
            mScore = 0;
        }
    }

    /// <overview>
    /// A class for maintaining a collection of CogDLRuntimeTag objects.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeTagCollection : CogReadOnlyCollection<CogDLRuntimeTag>
    {
        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeTagCollection(CogDLRuntimeTagCollection other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // create a list of CogDLRuntimeTag objects and iterate through other creating 
            // new CogDLRuntimeTag objects using that list's copy constructor and adding them to the list 
            List<CogDLRuntimeTag> ttags = new List<CogDLRuntimeTag>();
            foreach (CogDLRuntimeTag tag in other)
            {
                // Each tag is copied, so the new collection shares no tag objects with the source.
                ttags.Add(new CogDLRuntimeTag(tag));
            }

            // save as a new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeTag>(ttags);
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeTagCollection(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal default constructor for the class.
        /// </summary>
        internal CogDLRuntimeTagCollection()
            : base()
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.ITag read only collection. 
        /// </summary>
        /// <param name="vtags">list of ViDi2.ITag</param>
        internal CogDLRuntimeTagCollection(ReadOnlyCollection<ViDi2.ITag> vtags)
        {
            if (vtags == null)
            {
                throw new System.ArgumentNullException("vtags");
            }

            // iterate over the passed in ViDi collection creating equivalent CogDLRuntimeTag objects 
            // and add them to the member collection
            List<CogDLRuntimeTag> ttags = new List<CogDLRuntimeTag>();
            foreach (ViDi2.ITag vt in vtags )
            {
                ttags.Add(new CogDLRuntimeTag(vt));
            }

            // save as a new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeTag>(ttags);
        }
    }

    /// <overview>
    /// A class for maintaining a feature returned by the Deep Learning analysis.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeFeature : CogSerializableObjectBase
    {
        /// <summary>
        /// Feature angle.
        /// </summary>
        public double Angle
        {
            get { return mAngle; }
        }

        /// <summary>
        /// If part of a composite feature, the individual features which combine to make up the 
        /// larger feature. For example, a box mask may contain a box, north mask, 
        /// south mask, east mask and west mask sub features which make up the composite.
        /// </summary>
        public CogDLRuntimeFeature Covers
        {
            get { return mCovers; }
        }

        /// <summary>
        /// A boolean flag to indicate if the feature has been selected.
        /// </summary>
        public bool IsSelected
        {
            get { return mIsSelected; }
        }

        /// <summary>
        /// Feature name.
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// A 2D point designating the center of the feature.
        /// </summary>
        public CogDLRuntimePoint Position
        {
            get { return mPosition; }
        }

        /// <summary>
        /// The score of the feature. Defaults to 0.0.
        /// </summary>
        public double Score
        {
            get { return mScore; }
        }

        /// <summary>
        /// A 2D value designating the spatial extent of the feature.
        /// </summary>
        public CogDLRuntimeSize Size
        {
            get { return mSize; }
        }

        // member variables
        private double mAngle;
        private CogDLRuntimeFeature mCovers;
        private bool mIsSelected;
        private string mName;
        private CogDLRuntimePoint mPosition;
        private double mScore;
        private CogDLRuntimeSize mSize;

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeFeature(CogDLRuntimeFeature other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // call the local copy constructor to make a new CogDLRuntimeFeature - can get called recursively
            mAngle = other.mAngle;
            // Covers is a single nested feature, so the copy recurses down the chain until it
            // reaches a null Covers.
            mCovers = (null == other.mCovers) ? null : new CogDLRuntimeFeature  (other.mCovers);
            mIsSelected = other.mIsSelected;
            mName = other.mName;
            // Position and Size can be null because the default constructor leaves them unset, so
            // each is tested before copying.
            mPosition = (null == other.mPosition) ? null : new CogDLRuntimePoint(other.mPosition);
            mScore = other.mScore;
            mSize = (null == other.mSize) ? null : new CogDLRuntimeSize(other.mSize);
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeFeature(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.IFeature, a wrapped class. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        /// <param name="vf">the ViDi2.IFeature object to use to populate the member variables</param>
        internal CogDLRuntimeFeature(ViDi2.IFeature vf)
        {
            if (null == vf)
            {
                throw new System.ArgumentNullException("vf");
            }

            mAngle = vf.Angle;
            // The engine's Covers chain is followed recursively; a null Covers ends it.
            mCovers = (null == vf.Covers) ? null : new CogDLRuntimeFeature(vf.Covers);
            mIsSelected = vf.IsSelected;
            mName = vf.Name;
            // Here Position and Size are always created, unlike the default constructor, which
            // leaves both null.
            mPosition = new CogDLRuntimePoint(vf.Position);
            mScore = vf.Score;
            mSize = new CogDLRuntimeSize(vf.Size);
        }

        /// <summary>
        /// Internal constructor to create a default CogDLRuntimeFeature. 
        /// Don't want the user to have the ability to create this way.)
        /// </summary>
        internal CogDLRuntimeFeature()
        {
            // Position and Size stay null on a default feature, so readers of those properties
            // must allow for null.
            mAngle = 0.0;
            mCovers = null;
            mIsSelected = false;
            mName = "";
            mPosition = null;
            mScore = 0.0;
            mSize = null;
        }
    }

    /// <overview>
    /// A class for maintaining a collection of CogDLRuntimeFeature objects.
    /// </overview>
    [Serializable]
    public class CogDLRuntimeFeatureCollection : CogReadOnlyCollection<CogDLRuntimeFeature>
    {
        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CogDLRuntimeFeatureCollection(CogDLRuntimeFeatureCollection other)
        {
            if ((object)other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // create a list of CogDLRuntimeFeature objects and iterate through other creating 
            // new CogDLRuntimeFeature objects using that list's copy constructor and adding them to the list 
            List<CogDLRuntimeFeature> tftrs = new List<CogDLRuntimeFeature>();
            foreach (CogDLRuntimeFeature ftr in other)
            {
                // The feature copy constructor also copies each nested Covers feature.
                tftrs.Add(new CogDLRuntimeFeature(ftr));
            }

            // save as new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeFeature>(tftrs);
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected CogDLRuntimeFeatureCollection(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Internal default constructor for the class.
        /// </summary>
        internal CogDLRuntimeFeatureCollection()
            : base()
        {
        }

        /// <summary>
        /// Internal constructor to create from a ViDi2.IFeature read only collection. 
        /// </summary>
        /// <param name="vftrs">list of ViDi2.IFeature</param>
        internal CogDLRuntimeFeatureCollection(ReadOnlyCollection<ViDi2.IFeature> vftrs)
        {
            if (null == vftrs)
            {
                throw new System.ArgumentNullException("vftrs");
            }

            // iterate over the passed in ViDi collection creating equivalent CogDLRuntimeFeature objects 
            // and add them to the member collection
            List<CogDLRuntimeFeature> tftrs = new List<CogDLRuntimeFeature>();
            foreach (ViDi2.IFeature vftr in vftrs)
            {
                // Each engine feature is checked for null by the feature constructor, so a null
                // entry throws ArgumentNullException.
                tftrs.Add(new CogDLRuntimeFeature(vftr));
            }

            // save as new read only collection
            mInnerList = new ReadOnlyCollection<CogDLRuntimeFeature>(tftrs);
        }
    }
}
