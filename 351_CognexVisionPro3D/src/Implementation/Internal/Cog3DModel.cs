/*
 * Turns a VisionPro image into a WPF triangle mesh in which each sampled pixel becomes a vertex
 * whose height is that pixel's value. The constructor picks a coordinate transform, then
 * GetDataFromICogImage copies the pixels into a height table and a validity mask table and calls
 * Build3DModel. Build3DModel walks the pixel grid at the sampling step, emits two triangles per
 * accepted cell through AddQuadToMesh and AddPointToMesh, and wraps the geometry in a
 * Model3DGroup. A resolution of 0 lets SetAutoSamplingRate pick the step from a triangle budget.
 * Changes to Resolution or RenderMissingPixels show only after Update rebuilds, and each rebuild
 * replaces the group returned by GetContent.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

using System.Runtime.InteropServices;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D.Implementation.Internal
{
    class Cog3DModel
    {
        /// <summary>
        /// Height of each pixel, indexed [x, y], with x running over the full row stride rather
        /// than only the image width.
        /// </summary>
        private ushort[,] _pixelTable;
        /// <summary>
        /// Per-pixel validity indexed [x, y]; a cell is drawn without RenderMissingPixels only when
        /// all four of its corners hold 255 or more.
        /// </summary>
        private ushort[,] _maskTable;
        /// <summary>
        /// Holds each grid point's mesh position index plus one, so 0 means the point has not been
        /// added yet; it is reallocated on every build.
        /// </summary>
        private int[,] _hasbennaddedtoMesh;

        private ICogImage _image;
        private System.Windows.Size _size;
        private GeometryModel3D _geometry;
        private Model3DGroup _group;
        private ICog3DTransform _xform;
        private Point3DCollection _modelPositions;
        private Int32Collection _modelTriangleIndices;
        private Brush _brush;
        /// <summary>
        /// 0 means automatic; SetAutoSamplingRate replaces it with a step of at least 1 the first
        /// time it runs, so later builds keep that step.
        /// </summary>
        private int _resolution = 1;
        private bool _renderMissingPixels = true;
        private bool _isModelLeftHanded;

        /// <summary>
        /// With a null image nothing is set up, so GetContent returns null and Update does nothing.
        /// </summary>
        public Cog3DModel(ICogImage image, Brush brush, int resolution, bool renderMissingPixles)
        {
            if (image == null)
                return;

            if (image.Width <= 1 || image.Height <= 1)
            {
                throw new Cog3DImageRenderException("The image length and width must be greater than 1.");
            }
            _renderMissingPixels = renderMissingPixles;
            _brush = brush;
            _image = image;
            // Negative resolutions are clamped to 0, which selects automatic sampling rather than
            // throwing as the property setter does.
            _resolution = resolution < 0 ? 0 : resolution;

            CogImage16Range im = _image as CogImage16Range;
            if (im != null)
            {
                // Range images supply their own 3-D transform, which GetMatrix3D later turns into
                // the model's WPF transform.
                _xform = im.GetTransform3D(".", "#");
                _isModelLeftHanded = false;
            }
            else
            {
                // Other images get a transform that negates y, which marks the model as
                // left-handed.
                Cog3DMatrix3x3 mm = new Cog3DMatrix3x3(1, 0, 0, 
                                                    0, -1, 0,
                                                    0, 0, 1);
                _xform = new Cog3DTransformLinear(mm, new Cog3DVect3());
                _isModelLeftHanded = true;
            }
            GetDataFromICogImage(_image);
        }
        private double DegToRad(double deg)
        {
           return (deg * Math.PI / 180);
        }

        /// <summary>
        /// Point cloud dot distance, 0 means automatic control.
        ///<remarks>
        ///Pixels will be sampled every specified number pixels.
        ///Larger number leads to less graphics output.
        ///To achieve dense 3D rendering, please set this property to 1.
        ///</remarks>
        /// </summary>
        public int Resolution
        {
            get { return _resolution; }
            // Setting the value does not rebuild the mesh; call Update afterwards.
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException("Resolution", value, "Resolution should not be a negative number.");
                }
                _resolution = value;
            }
        }
        /// <summary>
        /// Brush fo the 3d model
        /// </summary>
        public System.Windows.Media.Brush Brush
        {
            get
            {
                return _brush;
            }
            set
            {
                _brush = value;
                // The existing geometry stays in the current group, so swapping its materials
                // changes the displayed model without a rebuild.
                if (_geometry != null)
                {
                    _geometry.Material = new DiffuseMaterial(_brush);
                    _geometry.BackMaterial = new DiffuseMaterial(_brush);
                }
            }
        }
        public bool RenderMissingPixels
        {
            get { return _renderMissingPixels; }
            set
            {
                _renderMissingPixels = value;
            }
        }

        public bool IsModelLeftHanded
        {
            get { return _isModelLeftHanded; }
        }
        public Model3DGroup GetContent()
        {
            return _group;
        }

        public void Update()
        {
            // Both an image and a brush are needed; the rebuild creates a new group, so callers
            // must fetch GetContent again.
            if (_image != null && _brush != null)
            {
                Build3DModel();
            }
        }

        private void SetAutoSamplingRate(Rect area)
        {
            // Runs only in automatic mode; once it picks a rate, _resolution becomes nonzero and
            // later calls return at once.
            if (_resolution > 0) return;
            const int TargetTriangleNum = 300000;
            const int MostTriangleNum = 500000;

            int triangleCount = int.MaxValue;
            int autoRate = 0;
            // Raises the step until the estimate fits the 300000 target, then steps back one and
            // keeps that denser rate unless it exceeds 500000. For a 1000 by 1000 area the counts
            // are 1998001, 499001 and 222445 for rates 1, 2 and 3; the loop stops at 3, drops back
            // to 2, and 499001 is within the limit, so the step is 2.
            while (triangleCount > TargetTriangleNum)
            {
                autoRate++;
                triangleCount = this.GetTriangleNum(area, autoRate);
            }
            autoRate--;
            if (autoRate > 0)
                triangleCount = this.GetTriangleNum(area, autoRate);
            if (triangleCount > MostTriangleNum)
            {
                autoRate++;
            }
            // If rate 1 already meets the target, autoRate falls to 0 here and the step becomes 1.
            _resolution = ( autoRate <=0 )?1: autoRate;
        }

        private int GetPositionNum(Rect area, int resolution)
        {
            // Counts sampled grid points as the ceiling of columns times the ceiling of rows; it
            // serves only as the initial capacity of the position collection.
            return (int)(Math.Ceiling(area.Width / resolution) * Math.Ceiling(area.Height / resolution));
        }
        private int GetTriangleNum(Rect area, int resolution)
        {
            // Estimate computed as 2wh - w - h + 1 from the ceiling column count w and row count
            // h; it drives the automatic rate and sizes the index collection.
            return (int)(2 * Math.Ceiling(area.Width / resolution) * Math.Ceiling(area.Height / resolution) - Math.Ceiling(area.Width / resolution) - Math.Ceiling(area.Height / resolution) + 1);
        }

        private void FillHeightAndMaskData(int stride, IntPtr scan0, int height, bool is16Bit)
        {
            // The copy covers whole rows including stride padding, so the tables are stride wide.
            int imageLength = stride * height;
            _pixelTable = new ushort[stride, height];
            _maskTable = new ushort[stride, height];
            int x = 0, y = 0;
            if (is16Bit)
            {
                Int16[] cogImagePixels = new Int16[imageLength];
                Marshal.Copy(scan0, cogImagePixels, 0, imageLength);
                for (int i = 0; i < imageLength; i++)
                {
                    // Converts the flat buffer index to row-major coordinates; with stride 8,
                    // index 19 gives y = 2 and x = 3.
                    y = i / stride;
                    x = i - y * stride;
                    // Keeps only the high byte of a 16-bit grey value, so 4660 becomes 18 and
                    // heights stay in the same 0 to 255 range as 8-bit images.
                    _pixelTable[x, y] = (ushort)((ushort)cogImagePixels[i] / 256);
                    // Zero-valued pixels are treated as missing and all other values as valid.
                    if ((ushort)cogImagePixels[i] == 0)
                        _maskTable[x, y] = 0;
                    else
                        _maskTable[x, y] = 255;
                }
            }
            else
            {
                byte[] cogImagePixels = new byte[imageLength];
                Marshal.Copy(scan0, cogImagePixels, 0, imageLength);
                for (int i = 0; i < imageLength; i++)
                {
                    y = i / stride;
                    x = i - y * stride;
                    _pixelTable[x, y] = cogImagePixels[i];
                    if (cogImagePixels[i] == 0)
                        _maskTable[x, y] = 0;
                    else
                        _maskTable[x, y] = 255;
                }
            }
        }

        private void GetDataFromICogImage(ICogImage cogImage)
        {
            if (cogImage==null) 
                return;
            int width = cogImage.Width;
            int height = cogImage.Height;
            _size = new System.Windows.Size(width, height);
            /// set auto resolution adjust
            SetAutoSamplingRate(new Rect(new Point(0, 0), _size));

            System.Type type = cogImage.GetType();
            // Matching is by exact runtime type, so a subclass of any of these image types falls
            // through to the unsupported-format exception.
            if (type == typeof(CogImage8Grey))
            {
                using (ICogImage8PixelMemory imgMem = ((CogImage8Grey)cogImage).Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, cogImage.Width, cogImage.Height))
                {
                    FillHeightAndMaskData(imgMem.Stride, imgMem.Scan0, imgMem.Height, false);
                }
            }
            else if (type == typeof(CogImage16Grey))
            {
                using (ICogImage16PixelMemory imgMem = ((CogImage16Grey)cogImage).Get16GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, cogImage.Width, cogImage.Height))
                {
                    FillHeightAndMaskData(imgMem.Stride, imgMem.Scan0, imgMem.Height, true);
                }
            }
            else if (type == typeof(CogImage24PlanarColor))
            {
                // if color image
                CogImage8Grey img8 = CogImageConvert.GetIntensityImage(cogImage, 0, 0, cogImage.Width, cogImage.Height);
                {
                    using (ICogImage8PixelMemory imgMem = img8.Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, cogImage.Width, cogImage.Height))
                    {
                        FillHeightAndMaskData(imgMem.Stride, imgMem.Scan0, imgMem.Height, false);
                    }
                }
            }
            else if (type == typeof(CogImage16Range))
            {
                CogImage16Range grayImage = cogImage as CogImage16Range;
                CogImage16Grey image = grayImage.GetPixelData();
                int stride;
                using (ICogImage16PixelMemory imgMem = image.Get16GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, width, height))
                {
                    IntPtr scan0 = imgMem.Scan0;
                    stride = imgMem.Stride;
                    int imageLength = stride * height;

                    short[] cogImagePixels = new short[imageLength];
                    Marshal.Copy(scan0, cogImagePixels, 0, imageLength);
                    _pixelTable = new ushort[stride, height];
                    {
                        int i = 0;
                        for (int y = 0; y < height; y++)
                        {
                            for (int x = 0; x < stride; x++)
                            {
                                // Range pixel values are kept at full 16-bit scale, unlike the
                                // grey-image path that divides by 256.
                                _pixelTable[x, y] = (UInt16)cogImagePixels[i++];
                            }
                        }
                    }
                }

                // The range image's own mask, when present, is copied byte for byte, so only mask
                // values of 255 count as valid corners.
                CogImage8Grey maskInfo = grayImage.GetMaskData();
                if (maskInfo != null)
                {
                    using (ICogImage8PixelMemory imgMem = maskInfo.Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, width, height))
                    {
                        IntPtr scan0 = imgMem.Scan0;
                        int maskStride = imgMem.Stride;
                        int imageLength = maskStride * height;

                        byte[] cogImagePixels = new byte[imageLength];
                        Marshal.Copy(scan0, cogImagePixels, 0, imageLength);
                        _maskTable = new ushort[maskStride, height];
                        int i = 0;
                        for (int y = 0; y < height; y++)
                        {
                            for (int x = 0; x < maskStride; x++)
                            {
                                _maskTable[x, y] = cogImagePixels[i++];

                            }
                        }
                    }
                }
                else
                {
                    // Without a mask every pixel is marked valid, so all cells are drawn
                    // regardless of RenderMissingPixels.
                    _maskTable = new ushort[stride, height];
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < stride; x++)
                        {
                            _maskTable[x, y] = 255;
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Not supported image format!");
            }
            // Builds the first mesh at once, so a constructed model already has content.
            Build3DModel();
        }
        private void Build3DModel()
        {
            this.Build3DModel(new Rect(new Point(0, 0), new Point(_size.Width, _size.Height)));
        }
        private void Build3DModel(Rect bounds)
        {
            // Clamps the horizontal range to the columns 0 through the image width.
            double left = bounds.Left > _size.Width ? _size.Width : bounds.Left;
            left = left < 0 ? 0 : left;
            double right = bounds.Right > _size.Width ? _size.Width : bounds.Right;
            right = right < 0 ? 0 : right;
            double tempbottom = bounds.Bottom - bounds.Y;
            double temptop = bounds.Y - bounds.Top;
            double top = temptop > _size.Height ? _size.Height : temptop;
            top = top < 0 ? 0 : top;
            double bottom = tempbottom > _size.Height ? _size.Height : tempbottom;
            bottom = bottom < 0 ? 0 : bottom;

            // Picks an automatic step for this area before the capacities below are computed from
            // _resolution.
            SetAutoSamplingRate(bounds);

            _hasbennaddedtoMesh = new int[(int)_size.Width, (int)_size.Height];

            MeshGeometry3D mesh = new MeshGeometry3D();
            _modelPositions = new Point3DCollection(GetPositionNum(bounds, _resolution));
            _modelTriangleIndices = new Int32Collection(GetTriangleNum(bounds, _resolution));

            // A cell starts only where its far corner stays inside the range; for a width of 10
            // with step 3, cells start at x 0, 3 and 6 and reach x 9.
            for (int yIn = (int)top; yIn < (int)bottom - _resolution; yIn += _resolution)
            {
                for (int xIn = (int)left; xIn < (int)right - _resolution; xIn += _resolution)
                {
                    //In each pixel there are four points, when any of them is not 255 (as mask table) skip it.
                    //This will remove any weird point's impact.
                    if (_renderMissingPixels || ( _maskTable[xIn, yIn] >= 255 && _maskTable[xIn + _resolution, yIn] >= 255 && _maskTable[xIn, yIn + _resolution] >= 255 && _maskTable[xIn + _resolution, yIn + _resolution] >= 255))
                        AddQuadToMesh(xIn, yIn);
                }
            }
            mesh.Positions = _modelPositions;
            mesh.TriangleIndices = (Int32Collection)_modelTriangleIndices;

            // The same brush is used on both faces, so the surface is visible from above and
            // below.
            _geometry = new GeometryModel3D(mesh, new DiffuseMaterial(_brush));
            _geometry.BackMaterial = new DiffuseMaterial(_brush);

            if (_xform != null)
            {
                _geometry.Transform = new MatrixTransform3D(GetMatrix3D(_xform));
            }

            _group = new Model3DGroup();

            _group.Children.Add(_geometry);
        }

        private void AddQuadToMesh(int xIn, int yIn)
        {
            int x = xIn;
            int y = yIn;
            // Emits two triangles sharing the diagonal from (x, y) to (x+r, y+r): first (x, y),
            // (x+r, y), (x+r, y+r), then (x+r, y+r), (x, y+r), (x, y), where r is the step.
            int z = _pixelTable[x, y];

            this.AddPointToMesh(x, y, z);
            x = xIn + _resolution;
            y = yIn;
            z = _pixelTable[x, y];

            this.AddPointToMesh(x, y, z);
            x = xIn + _resolution;
            y = yIn + _resolution;
            z = _pixelTable[x, y];

            this.AddPointToMesh(x, y, z);
            x = xIn + _resolution;
            y = yIn + _resolution;
            z = _pixelTable[x, y];

            this.AddPointToMesh(x, y, z);
            x = xIn;
            y = yIn + _resolution;
            z = _pixelTable[x, y];

            this.AddPointToMesh(x, y, z);
            x = xIn;
            y = yIn;
            z = _pixelTable[xIn, yIn];

            this.AddPointToMesh(x, y, z);
        }

        private void AddPointToMesh(int x, int y, int z)
        {
            // Reuses a vertex already emitted by a neighbouring cell, so each grid point appears
            // once in the positions and only its index repeats.
            int pointIndex = _hasbennaddedtoMesh[x, y] - 1;
            if (pointIndex < 0)
            {
                Point3D p1 = new Point3D(x, y, z);
                this._modelPositions.Add(p1);
                this._modelTriangleIndices.Add(this._modelPositions.Count - 1);
                // Stores the new index plus one so that a stored 0 still means not added.
                _hasbennaddedtoMesh[x, y] = this._modelPositions.Count - 1 + 1;//plus 1
            }
            else
            {
                this._modelTriangleIndices.Add(pointIndex);
            }
        }

        private Matrix3D GetMatrix3D(ICog3DTransform xform)
        {
            Cog3DMatrix3x3 dataMtx;
            Cog3DVect3 dataTran;
            dataTran = new Cog3DVect3();
            // Exact type checks select how the linear part and translation are read; a
            // rotation-only transform keeps the zero translation set above.
            if (xform.GetType() == typeof(Cog3DTransformLinear))
            {
                dataMtx = (xform as Cog3DTransformLinear).GetMatrix();
                dataTran = (xform as Cog3DTransformLinear).Translation;
            }
            else if (xform.GetType() == typeof(Cog3DTransformRigid))
            {
                dataMtx = (xform as Cog3DTransformRigid).Rotation.GetMatrix();
                dataTran = (xform as Cog3DTransformRigid).Translation;
            }
            else if (xform.GetType() == typeof(Cog3DTransformRotation))
            {
                dataMtx = (xform as Cog3DTransformRotation).GetMatrix();
            }
            else
            {
                // Any other transform type falls back to a default-constructed matrix with zero
                // translation.
                dataMtx = new Cog3DMatrix3x3();
            }

            // WPF multiplies a row vector by the matrix, so the source elements are placed
            // transposed; if GetElement takes row then column, this gives x' = e00·x + e01·y +
            // e02·z + tx, with the translation in the offset row.
            Matrix3D matrix3D = new Matrix3D()
               {
                   M11 = dataMtx.GetElement(0, 0),
                   M12 = dataMtx.GetElement(1, 0),
                   M13 = dataMtx.GetElement(2, 0),
                   M14 = 0,

                   M21 = dataMtx.GetElement(0, 1),
                   M22 = dataMtx.GetElement(1, 1),
                   M23 = dataMtx.GetElement(2, 1),
                   M24 = 0,

                   M31 = dataMtx.GetElement(0, 2),
                   M32 = dataMtx.GetElement(1, 2),
                   M33 = dataMtx.GetElement(2, 2),
                   M34 = 0,

                   OffsetX = dataTran.X,
                   OffsetY = dataTran.Y,
                   OffsetZ = dataTran.Z,
                   M44 = 1
               };
            return matrix3D;
        }
    }
}
