using System;
using Cognex.VisionPro3D.DisplayImpl.HOOPS;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer.RangeImageSegmentBuilder
{
    /// <summary>
    /// Builds one HOOPS shell from a range image as independent triangles. Points must arrive in
    /// row-major order, n = row * width + column, because each call links n to neighbours set
    /// earlier.
    /// </summary>
    class RangeImageSegmentBuilderSimpleTriangleList : RangeImageSegmentBuilderBase
    {
        private HSegment mSegment;
        private int width; // image width
        private int height; // image height
        private bool mGreyDataAvailable = false;

        // New attempt on building geometry from range image
        #region Range image representation

        // Points in the image (inc. invalid and/or outliers)
        bool[] visible = null; // Size width*height
        /// <summary>
        /// Maps an image index to its compacted vertex index; written only for visible points and
        /// read only when all corners of a triangle are visible.
        /// </summary>
        int[] vertexMap = null; // Size width*height

        // "Compacted" vertices only (i.e. without invalid or outlier ones)
        float[] points = null; // Size 3*width*height
        int[] vertexGreyData = null; // Size width*height

        // Running total of "compacted" points
        int pIdx = 0;

        // Faces
        int faceIdx = 0;
        int[] faceList = null;

        /// <summary>
        /// Each triangle takes 4 ints in the face list: the count 3 followed by three vertex
        /// indices.
        /// </summary>
        int ENTRIES_PER_TRIANGLE = 3 /*per triangle, 3 points*/ + 1 /*num entries*/; // see above
        #endregion

        internal override void Initialize(HSegment segment, int imageWidth, int imageHeight, bool greyDataAvailable)
        {
            this.mSegment = segment;

            width = imageWidth;
            height = imageHeight;
            int rangeImageSize = width * height;

            vertexMap = new int[rangeImageSize];
            visible = new bool[rangeImageSize];
            points = new float[3 * rangeImageSize];

            mGreyDataAvailable = greyDataAvailable;
            vertexGreyData = null; // by default, no grey data
            if (mGreyDataAvailable)
            {
                vertexGreyData = new int[rangeImageSize]; // as much as input image
            }

            // Each cell between four pixels gives at most two triangles, e.g. a 4x3 image has 6
            // cells, 12 faces, 48 ints.
            int maxFaces = (width - 1) * (height - 1) * 2; // The number of faces we need is at most double the number of points
            faceList = new int[maxFaces * ENTRIES_PER_TRIANGLE];
            pIdx = 0;
            faceIdx = 0;
        }

        /// <summary>
        /// Describes a single point in the range image.  Either stores it as geometry or marks it as not 
        /// being visible in the resulting scene.
        /// </summary>
        /// <param name="n">Index of point</param>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <param name="z">Z coordinate</param>
        /// <param name="vis">Is it visible (i.e. valid value)</param>
        /// <param name="greyVal">grey val</param>
        internal override void SetPoint(int n, double x, double y, double z, bool vis, int greyVal)
        {
            // First mark this point in the visible array, as we can't do this in the for loop within the 
            // SetPoint()
            visible[n] = vis;

            // Then add to squashed geometry array if we're a visible point
            if (!vis) return; // Not drawing
            
            // Otherwise store.
            if (vis)
            {
                // pIdx counts visible points only, so invalid pixels take no space in points.
                int index = pIdx * 3; // coords
                points[index] = (float)x;
                points[index + 1] = (float)y;
                points[index + 2] = (float)z;

                vertexMap[n] = pIdx;

                if (mGreyDataAvailable)
                {
                    vertexGreyData[pIdx] = greyVal;
                }

                pIdx++;
            }

            // And we've built the vertex indices, how about building the triangle indices now?
            // Possible scenarios:
            //															
            // N			N-W,N	  W,N 						
            // |  \		/  \	  |\ 						 
            // W-N  N-E		|_____\N| 182       		
            // 												
            // We need to build these scenarios if each point is present
            

            if (n > this.width && n % this.width > 0)
            {
                // Only points past the first row and first column get here, so the three
                // neighbours exist and were already set. NE here is n - width, directly above n.
                int NW = (n - this.width) - 1;
                int NE = NW + 1;
                int W = n - 1;

                // The two triangles split the cell whose lower-right corner is n along the NW to n
                // diagonal and share one winding, so a missing corner drops only the triangle that
                // uses it.
                bool iz = visible[NW] & visible[NE] & visible[n];
                if (iz)
                {
                    // Scenario 1: NW, NE, N
                    this.faceList[this.faceIdx * ENTRIES_PER_TRIANGLE] = 3;
                    this.faceList[this.faceIdx * ENTRIES_PER_TRIANGLE + 1] = this.vertexMap[NW];
                    this.faceList[this.faceIdx * ENTRIES_PER_TRIANGLE + 2] = this.vertexMap[NE];
                    this.faceList[this.faceIdx * ENTRIES_PER_TRIANGLE + 3] = this.vertexMap[n];
                    this.faceIdx++;
                }

                // Second half of the cell; needs W instead of NE.
                iz = visible[NW] & visible[n] & visible[W];
                if (iz)
                {
                    // Scenario 2: NW, N, W
                    this.faceList[this.faceIdx * ENTRIES_PER_TRIANGLE] = 3;
                    this.faceList[this.faceIdx * ENTRIES_PER_TRIANGLE + 1] = this.vertexMap[NW];
                    this.faceList[this.faceIdx * ENTRIES_PER_TRIANGLE + 2] = this.vertexMap[n];
                    this.faceList[this.faceIdx * ENTRIES_PER_TRIANGLE + 3] = this.vertexMap[W];
                    this.faceIdx++;
                }
            }
        }

        /// <summary>
        /// Builds the geometry object into world nodes in the render segment.
        /// </summary>
        internal override void Finish()
        {
            // Close all the lose ends
            HShell shell = new HShell();

            // Set array sizes to those we actually used
            shell.Vertices = new float[this.pIdx * 3];
            // Arrays are trimmed to the used counts; faceIdx counts triangles here, hence the
            // multiply.
            shell.TriangleStrips = new int[this.faceIdx * ENTRIES_PER_TRIANGLE]; // 4 entries per tri-strip construct (1 size + 3 vertices per tri)
            Array.Copy(this.points, shell.Vertices, this.pIdx * 3);
            Array.Copy(this.faceList, shell.TriangleStrips, this.faceIdx * ENTRIES_PER_TRIANGLE);

            // grey data
            SetGreyData(shell, vertexGreyData, pIdx);

            // Appends, so each Initialize/Finish pair adds one shell to the segment.
            mSegment.Shells.Add(shell);
        }
    }
}
