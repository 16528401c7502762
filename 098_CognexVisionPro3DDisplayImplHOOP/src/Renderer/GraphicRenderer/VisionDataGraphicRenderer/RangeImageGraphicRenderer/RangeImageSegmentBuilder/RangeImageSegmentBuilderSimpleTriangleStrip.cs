using System;
using Cognex.VisionPro3D.DisplayImpl.HOOPS;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer.RangeImageSegmentBuilder
{
    /// <summary>
    /// Same input contract as the triangle-list builder (row-major points, one visibility flag per
    /// pixel) but emits triangle strips: each strip is a length header followed by vertex indices.
    /// A strip never spans more than one band of cells between two image rows.
    /// </summary>
    class RangeImageSegmentBuilderSimpleTriangleStrip : RangeImageSegmentBuilderBase
    {
        private HSegment mSegment;
        private int width; // image width
        private int height; // image height
        private bool mGreyDataAvailable = false;

        // New attempt on building geometry from range image
        #region Range image representation

        // Points in the image (inc. invalid and/or outliers)
        private bool[] visible = null; // Size width*height
        private int[] vertexMap = null; // Size width*height

        // "Compacted" vertices only (i.e. without invalid or outlier ones)
        private float[] points = null; // Size 3*width*height
        private int[] vertexGreyData = null; // Size width*height

        // Running total of "compacted" points
        private int pIdx = 0;

        // Faces
        private int faceIdx = 0;
        private int[] faceList = null;

        /// <summary>
        /// Only sizes faceList for the worst case of one single-triangle strip per face; longer
        /// strips use fewer ints.
        /// </summary>
        private int ENTRIES_PER_TRIANGLE = 1 /*header*/ + 3 /*per triangle, 3 points*/; // see above
        #endregion

        // Triangle strip
        bool triStripStarted = false;
        /// <summary>
        /// Position of the reserved header slot, filled with stripLength when the strip finishes.
        /// </summary>
        int stripStartIndex = 0;
        int stripLength = 0;

        internal override void Initialize(HSegment segment, int imageWidth, int imageHeight, bool greyDataAvailable)
        {
            this.mSegment = segment;

            width = imageWidth;
            height = imageHeight;
            mGreyDataAvailable = greyDataAvailable;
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

            int maxFaces = (width - 1) * (height - 1) * 2; // The number of faces we need is at most double the number of points
            faceList = new int[maxFaces * ENTRIES_PER_TRIANGLE];
            pIdx = 0;
            faceIdx = 0;
            // stripStartIndex and stripLength are overwritten whenever a strip starts, so only the
            // flag needs resetting.
            triStripStarted = false;
        }

        /// <summary>
        /// Sets a point node for an x, y coordinate.  Uses it to build up the surface model data.
        /// </summary>
        /// <param name="n"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="vis"></param>
        internal override void SetPoint(int n, double x, double y, double z, bool vis, int greyVal)
        {
            this.setPoint(n, x, y, z, vis, greyVal);
        }

        /// <summary>
        /// Completes the building of the surface model structures and call through to the mesh & surface builders.
        /// </summary>
        internal override void Finish()
        {
            // Trim output face list
            HShell shell = new HShell();

            // Set array sizes to those we actually used
            shell.Vertices = new float[this.pIdx * 3];
            // faceIdx counts ints here, not triangles, so unlike the list builder there is no
            // multiply.
            shell.TriangleStrips = new int[this.faceIdx];

            Array.Copy(this.points, shell.Vertices, this.pIdx * 3);
            Array.Copy(this.faceList, shell.TriangleStrips, this.faceIdx);

            // grey data
            SetGreyData(shell, vertexGreyData, pIdx);

            mSegment.Shells.Add(shell);
        }

        /// <summary>
        /// Handles the following range image scenarios:
        /// 
        ///  ?	*		N
        ///  \   | \	|\
        ///  W-*-NW	        * N-NE
        ///  									
        /// If N or NW or W are invalid, the triangle will not be defined, or initiated.
        /// If N or NW or W and NE are valid, then the triangle will be closed by passing NE.
        /// 
        /// *
        /// |  \			*
        /// W-N NE	->	W-N-NE
        /// 
        /// Once a triangle has been output or ruled out, the scanner moves to the next room
        /// along, e.g.
        /// 
        /// W-N NExt
        /// 
        /// N-NExt can, of couse form the next W-N leg, and hence we extend the function to handle
        /// this:
        /// 
        /// W-N-NE-NExt
        /// 
        /// If NExt is not valid then we close the triangle strip (if there is one) and wait 
        /// for another NW-N to make the next strip
        /// 
        /// W-N-NE    -!
        /// 
        /// </summary>
        /// <param name="n"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void setPoint(int n, double x, double y, double z, bool vis, int greyVal)
        {
            // First mark this point in the visible array, as we can't do this in the for loop within the 
            // SetPoint()
            visible[n] = vis;

            // Then add to squashed geometry array if we're a visible point
            if (vis)
            {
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
            // Only look forward, to the N, NW and W vertices, repoting on 
            // *, *, N scenario

            if (n > this.width && n % this.width > 0)
            {
                // N is n - width, directly above n.
                int NW = (n - this.width) - 1;
                int N = NW + 1;
                int W = n - 1;

                if (!triStripStarted)
                {
                    // A strip starts with W, NW, n; appending N then adds the cell's second
                    // triangle NW, n, N.
                    bool iz = visible[W] & visible[NW] & visible[n];
                    if (iz)
                    {
                        // Scenario 2: NW, N, W
                        this.triStripStarted = true;
                        // Reserves the header slot; faceIdx moves past it and finishCurrentStrip
                        // fills it in.
                        this.stripStartIndex = this.faceIdx++;
                        this.stripLength = 0;
                        this.faceList[this.faceIdx] = this.vertexMap[W];
                        this.faceList[this.faceIdx + 1] = this.vertexMap[NW];
                        this.faceList[this.faceIdx + 2] = this.vertexMap[n];
                        this.faceIdx += 3;
                        this.stripLength += 3;

                        if (visible[N])
                        {
                            this.faceList[this.faceIdx] = this.vertexMap[N];
                            this.faceIdx++;
                            this.stripLength++;
                        }
                        else
                        {
                            // Without N the strip holds one triangle and is closed at once.
                            this.finishCurrentStrip();
                        }

                    }
                    else
                    {
                        // With W missing, the cell's other triangle NW, N, n is emitted as a
                        // closed one-triangle strip.
                        iz = visible[NW] & visible[N] & visible[n];
                        if (iz)
                        {
                            // Scenario 1: NW, N, N
                            this.triStripStarted = true;
                            this.stripStartIndex = this.faceIdx++;
                            this.stripLength = 0;
                            this.faceList[this.faceIdx] = this.vertexMap[NW];
                            this.faceList[this.faceIdx + 1] = this.vertexMap[N];
                            this.faceList[this.faceIdx + 2] = this.vertexMap[n];
                            this.faceIdx += 3;
                            this.stripLength += 3;
                            this.finishCurrentStrip();
                        }
                    }

                }
                else // the triangle strip HAS been started, just append next incoming node
                {
                    // A running strip always ends with the previous point and the point above it,
                    // i.e. W and NW of n. Appending n forms W, NW, n and appending N forms NW, n,
                    // N, so those two need no recheck.
                    if (this.visible[n])
                    {
                        this.faceList[this.faceIdx] = this.vertexMap[n];
                        this.faceIdx++;
                        this.stripLength++;

                        // N left so have we reached the max length of the strip?
                        if (visible[N])
                        {
                            this.faceList[this.faceIdx] = this.vertexMap[N];
                            this.faceIdx++;
                            this.stripLength++;
                        }
                        else
                        {
                            finishCurrentStrip();
                        }
                    }
                    else
                    {
                        // A missing n closes the strip; a later cell must start a new one.
                        finishCurrentStrip();
                    }
                }

                // Finish if the row is complete
                if (n % this.width == width - 1)
                {
                    // Closing at the row end keeps a strip from wrapping into the next row, where
                    // its last two entries would not be neighbours of n. When every point is fed,
                    // the last point ends a row, so no strip is open at Finish.
                    this.finishCurrentStrip();
                }
            }
        }

        /// <summary>
        /// Writes the length into the reserved header; does nothing when no strip is open, so
        /// repeated calls are harmless.
        /// </summary>
        protected void finishCurrentStrip()
        {
            if (this.triStripStarted)
            {
                this.faceList[this.stripStartIndex] = stripLength;
                this.triStripStarted = false; // reset
            }
        }
        
    }
}
