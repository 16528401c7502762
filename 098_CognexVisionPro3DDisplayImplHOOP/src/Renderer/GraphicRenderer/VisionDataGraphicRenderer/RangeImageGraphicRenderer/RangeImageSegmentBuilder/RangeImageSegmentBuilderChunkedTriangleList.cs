/*
 * Turns a row-by-row stream of range-image grid points into shells of triangles, split into chunks
 * so that no shell exceeds the triangle budget. Initialize sizes the buffers, SetPoint is called
 * once per grid cell in row order to store visible points and emit up to two triangles per cell,
 * and Finish flushes the last chunk. When a chunk fills, finishChunk emits a shell and moves the
 * last row of cells and their points to the front of the buffers. Triangles that cross the chunk
 * boundary can then still be built.
 */
using Cognex.VisionPro3D.Internal.HOOPS;
using System;
using System.Linq;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer.RangeImageSegmentBuilder
{
    class RangeImageSegmentBuilderChunkedTriangleList : RangeImageSegmentBuilderBase
    {
        int ENTRIES_PER_TRIANGLE = 4; // form of a terminator: 3 0 1 2, 3 0 2 3...

        HSegment mSegment;

        /// <summary>
        /// Number of points the previous shell carried into the next one, or -1 before any shell
        /// has been emitted; it is handed to the following shell as LastMergeNormalsCount.
        /// </summary>
        int lastShellMergeNormalsCount = -1;

        int width;

        int height;

        bool mGreyDataAvailable;

        /// <summary>
        /// Per grid cell in the current chunk, whether its point was visible; indexed by vIdx,
        /// which counts cells since the chunk start.
        /// </summary>
        bool[] visible;

        /// <summary>
        /// Maps a grid cell to its point index inside points; only entries whose visible flag is
        /// set are read.
        /// </summary>
        int[] vertexMap;

        /// <summary>
        /// Packed x, y, z of visible points only, three floats per point, counted by pIdx.
        /// </summary>
        float[] points;
        int[] vertexGreyData;
        int pIdx;

        int faceIdx;

        /// <summary>
        /// Face list holding a count followed by three point indices, four ints per triangle,
        /// filled up to faceIdx triangles.
        /// </summary>
        int[] faceList;

        int vIdx;

        int maxTriangleNum;

        int chunkCounter;

        internal override void Initialize(HSegment segment, int imageWidth, int imageHeight, bool greyDataAvailable)
        {

            mSegment = segment;
            width = imageWidth;
            height = imageHeight;
            mGreyDataAvailable = greyDataAvailable;

            maxTriangleNum = Cog3DVisionDataGraphicRendererBase.GetMaxTriangleNum(imageWidth, imageHeight);

            startChunk();
        }

        void startChunk()
        {

            int _maxTriangleNum = maxTriangleNum;

            // Buffers are allocated once here and reused by every chunk, because finishChunk
            // compacts them in place instead of reallocating.
            faceList = new int[_maxTriangleNum * ENTRIES_PER_TRIANGLE];

            //half n (+1 line for less null swaps) 
            int numLinesVisited = (int)(Math.Ceiling(_maxTriangleNum / 2 / (double)(width - 1))) + 1;
            numLinesVisited = height; //we need much more for H_ULV3D
            // Sized for a whole image of cells, which bounds vIdx; finishChunk resets vIdx to
            // width+1 after each flush.
            int size = width * numLinesVisited;

            vertexMap = new int[size];
            visible = new bool[size];

            points = new float[size * 3];

            vertexGreyData = null;
            if (mGreyDataAvailable)
                vertexGreyData = new int[size];

            pIdx = 0;
            vIdx = 0;
            faceIdx = 0;
        }

        internal override void SetPoint(int n, double x, double y, double z, bool vis, int greyVal)
        {

            // this is the index for the lookup table
            int curVertexIndex = vIdx;

            // The cell is recorded even when it is invisible, so vIdx stays aligned with grid
            // position and the neighbour offsets of 1, width and width+1 remain valid.
            visible[vIdx++] = vis;

            if (vis == false)
                return;

            if (vis == true)
            {
                int idx = pIdx * 3;
                points[idx] = (float)x;
                points[idx + 1] = (float)y;
                points[idx + 2] = (float)z;
                vertexMap[curVertexIndex] = pIdx;
                if (mGreyDataAvailable)
                    vertexGreyData[pIdx] = greyVal;
                pIdx++;
            }

            // determine triangles from northwest and southeast 
            if ((n > width) && (n % width > 0)) // skip first row and column
            {
                // Neighbours are the cell above-left (cur-width-1), the cell above (cur-width) and
                // the cell to the left (cur-1); e.g. with width 4 and cur 9 these are 4, 5 and 8.
                int indexNW = curVertexIndex - width - 1;
                int indexSW = indexNW + 1;
                int indexNE = curVertexIndex - 1;
                int indexSE = curVertexIndex;

                // A triangle is emitted only when all three of its corners are visible; the
                // current cell is always visible here because invisible cells returned early.
                bool vokay = visible[indexNW] & visible[indexSW] & visible[indexSE];
                if (vokay) // northwest
                {
                    int index = faceIdx++ * ENTRIES_PER_TRIANGLE;
                    faceList[index] = 3;
                    faceList[index + 1] = vertexMap[indexNW];
                    faceList[index + 2] = vertexMap[indexSW];
                    faceList[index + 3] = vertexMap[indexSE];
                }

                vokay = visible[indexNW] & visible[indexSE] & visible[indexNE];
                if (vokay) // southeast
                {
                    int index = faceIdx++ * ENTRIES_PER_TRIANGLE;
                    faceList[index] = 3;
                    faceList[index + 1] = vertexMap[indexNW];
                    faceList[index + 2] = vertexMap[indexSE];
                    faceList[index + 3] = vertexMap[indexNE];
                }

                // Flushing when fewer than two free slots remain guarantees that the next cell's
                // two possible triangles fit in faceList; e.g. with a budget of 100 the chunk is
                // flushed once faceIdx reaches 99.
                if (faceIdx + 2 > maxTriangleNum)
                {
                    finishChunk();
                }
            }
        }

        void finishChunk()
        {

            // With no stored points nothing is emitted and the buffers are left unchanged.
            if (pIdx > 0)
            {
                HShell shell = new HShell();

                // The shell gets exact-sized copies because points and faceList are overwritten by
                // the next chunk.
                shell.Vertices = new float[pIdx * 3];
                shell.TriangleStrips = new int[faceIdx * ENTRIES_PER_TRIANGLE];

                Array.Copy(points, shell.Vertices, pIdx * 3);
                Array.Copy(faceList, shell.TriangleStrips, faceIdx * ENTRIES_PER_TRIANGLE);
                SetGreyData(shell, vertexGreyData, pIdx);

                mSegment.Shells.Add(shell);

                // The last width+1 cells (the row above plus the current cell) are kept, because
                // later triangles still use them as above-left, above and left neighbours.
                int startIdx = Math.Max(0, vIdx - 1 - width);
                int endIdx = vIdx - 1;

                //finding first valid, this means, all points that are complete lines,
                //equal false can be removed, because they allready are used for 
                //two triangles at northwest and southwest

                int firstValid = 0;
                // Point indices grow with grid order, so the first visible kept cell holds the
                // lowest point index still needed and every point before it can be dropped; if no
                // kept cell is visible, firstValid stays 0 and nothing is dropped.
                for (int i = startIdx; i <= endIdx; i++)
                {
                    if (visible[i])
                    {
                        firstValid = vertexMap[i];
                        break;
                    }
                }

                // this is for detection of faulty triangles accross shells with
                // grayed out normals

                if (lastShellMergeNormalsCount > -1)
                    shell.LastMergeNormalsCount = lastShellMergeNormalsCount;
                // Records how many points are duplicated into the next shell, that is pIdx -
                // firstValid.
                lastShellMergeNormalsCount = (pIdx - 1) - firstValid + 1;

                // copying all data only needed for triangles until endIdx
                // removing already visited visible, firstValid points in vertexMap	  	            
                for (int i = startIdx; i <= endIdx; i++)
                {
                    // Kept cells move to the front, and their point indices are rebased by
                    // firstValid to match the compacted points array.
                    visible[i - startIdx] = visible[i];
                    vertexMap[i - startIdx] = vertexMap[i] - firstValid;
                }
                startIdx = firstValid;
                endIdx = pIdx - 1;
                int srcPIndex = (startIdx) * 3;
                int dstPIndex = 0;
                // Moves the still-needed points and grey values down so they start at index 0.
                for (int i = startIdx; i <= endIdx; i++)
                {
                    points[dstPIndex] = points[srcPIndex];
                    points[dstPIndex + 1] = points[srcPIndex + 1];
                    points[dstPIndex + 2] = points[srcPIndex + 2];
                    dstPIndex += 3;
                    srcPIndex += 3;

                    if (mGreyDataAvailable)
                        vertexGreyData[i - startIdx] = vertexGreyData[i];
                }

                // set all as if they are visited as usually
                // reset counter index for faces	  	            
                vIdx -= vIdx - 1 - width;
                pIdx -= firstValid;
                // The emitted faces already live in the shell, so the face list starts empty while
                // the carried points remain.
                faceIdx = 0;

                chunkCounter++;
            }
        }

        internal override void Finish()
        {
            // Emits whatever points and faces have accumulated since the last flush as a final
            // shell.
            finishChunk();
        }
    }
}
