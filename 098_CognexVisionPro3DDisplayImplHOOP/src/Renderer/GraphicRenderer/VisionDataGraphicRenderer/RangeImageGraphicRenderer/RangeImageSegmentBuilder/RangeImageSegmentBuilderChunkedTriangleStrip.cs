/*
 * Builds the HOOPS shells for a range image from a row-major stream of pixels, splitting the mesh
 * into chunks bounded by maxTriangleNum triangles and by the size of faceList. Each SetPoint
 * records visibility and stores the point if it is visible. From the second row and second column
 * on, it also starts or extends a triangle strip over the 2x2 cell that ends at this pixel. When a
 * chunk fills, finishChunk emits a shell from the completed strips and moves the cells still
 * needed, plus any strip in progress, to the front of the buffers. Finish closes the last strip
 * and emits the last chunk.
 */
using System;
using System.Collections.Concurrent;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer.RangeImageSegmentBuilder
{
    class RangeImageSegmentBuilderChunkedTriangleStrip : RangeImageSegmentBuilderBase
    {
        HSegment mSegment;
        int width;
        int height;
        bool mGreyDataAvailable;

        /// <summary>
        /// Visibility of each grid cell held in the buffer, indexed like vIdx.
        /// </summary>
        bool[] visible;
        /// <summary>
        /// Maps a grid cell to its index among the stored visible points; invisible cells map to 0.
        /// </summary>
        int[] vertexMap;
        /// <summary>
        /// The xyz values of visible points only, packed three floats per point in pIdx order.
        /// </summary>
        float[] points;
        int[] vertexGreyData;
        /// <summary>
        /// Triangle-strip list in HOOPS form: each strip is its vertex count followed by its point
        /// indices.
        /// </summary>
        int[] faceList;
        /// <summary>
        /// vIdx counts grid cells in the buffer, pIdx counts visible points, and faceIdx counts
        /// used faceList entries; all three restart near zero after each chunk.
        /// </summary>
        int vIdx;
        int pIdx;
        int faceIdx;
        int maxTriangleNum;
        Boolean triStripStarted;
        TriangleStripChunkDesc currentChunk;
        TriangleStripDesc currentTriangleStrip;
        int chunkCounter;

        override internal void Initialize(HSegment segment, int imageWidth, int imageHeight, bool greyDataAvailable)
        {
            mSegment = segment;
            width = imageWidth;
            height = imageHeight;
            mGreyDataAvailable = greyDataAvailable;
            maxTriangleNum = Cog3DVisionDataGraphicRendererBase.GetMaxTriangleNum(imageWidth, imageHeight);

            startChunking();
        }

        override internal void SetPoint(int n, double x, double y, double z, bool vis, int greyVal)
        {
            setPoint(n, x, y, z, vis, greyVal);
        }

        override internal void Finish()
        {
            finishCurrentStrip();
            finishChunk();
        }



        private void startChunking()
        {
            int faceLength = maxTriangleNum;
            // faceList holds four entries per allowed triangle, and the grid buffers hold one slot
            // per pixel of the image.
            faceList = new int[faceLength * 4];

            int offset = height;
            int pointLength = width * offset;

            vertexMap = new int[pointLength];
            visible = new bool[pointLength];
            points = new float[3 * pointLength];
            vertexGreyData = null;
            if (mGreyDataAvailable)
            {
                vertexGreyData = new int[pointLength];
            }

            triStripStarted = false;

            pIdx = 0;
            vIdx = 0;
            faceIdx = 0;
            currentTriangleStrip.StartVIdx = 0;

            startNewChunk();
        }

        private void startNewChunk()
        {
            currentChunk.triangleNum = 0;
            currentChunk.faceLength = 0;
            currentChunk.pIdx = -1;
        }

        private void setPoint(int n, double x, double y, double z, bool vis, int greyVal)
        {
            int curVIdx = vIdx;

            visible[vIdx++] = vis;
            int pOffset;

            if (vis)
            {
                pOffset = pIdx * 3;
                points[pOffset] = (float)x;
                points[pOffset + 1] = (float)y;
                points[pOffset + 2] = (float)z;
                vertexMap[curVIdx] = pIdx;

                if (mGreyDataAvailable)
                {
                    vertexGreyData[pIdx] = greyVal;
                }
                pIdx++;
            }
            else
            {
                vertexMap[curVIdx] = 0;
            }

            // Only pixels with a row above and a column to the left close a 2x2 cell. With width 4
            // and the buffer starting at the image, pixel n = 5 uses p0 = 0 (top-left), p1 = 1
            // (top), p2 = 4 (left) and p3 = 5 (itself).
            if (n > width && n % width > 0)
            {
                int p0Idx = curVIdx - width - 1;
                int p1Idx = p0Idx + 1;
                int p2Idx = curVIdx - 1;
                int p3Idx = curVIdx;

                bool b;
                if (triStripStarted == false)
                {
                    currentTriangleStrip.Length = 0;
                    currentTriangleStrip.TriangleNum = 0;
                    currentTriangleStrip.StartVIdx = 0;

                    // A new strip starts with the triangle left, top-left, current, and grows by
                    // the top neighbour when that is visible, which adds the cell's second
                    // triangle.
                    b = (visible[p2Idx] && visible[p0Idx] && visible[p3Idx]);
                    if (b == true)
                    {
                        triStripStarted = true;

                        // The slot at StartFaceIdx is reserved for the strip length, which
                        // finishCurrentStrip writes later.
                        currentTriangleStrip.StartFaceIdx = faceIdx++;
                        faceList[faceIdx] = vertexMap[p2Idx];
                        faceList[faceIdx + 1] = vertexMap[p0Idx];
                        faceList[faceIdx + 2] = vertexMap[p3Idx];
                        faceIdx += 3;

                        currentTriangleStrip.Length += 3;
                        currentTriangleStrip.TriangleNum++;
                        currentTriangleStrip.StartVIdx = curVIdx - width - 1;

                        if (visible[p1Idx])
                        {
                            faceList[faceIdx] = vertexMap[p1Idx];
                            faceIdx++;
                            currentTriangleStrip.Length += 1;
                            currentTriangleStrip.TriangleNum++;
                        }
                        else
                        {
                            finishCurrentStrip();
                        }
                    }
                    else
                    {
                        // If the left pixel is missing, the cell's other triangle (top-left, top,
                        // current) is emitted as a one-triangle strip and closed at once.
                        b = (visible[p0Idx] && visible[p1Idx] && visible[p3Idx]);
                        if (b == true)
                        {
                            triStripStarted = true;

                            currentTriangleStrip.StartFaceIdx = faceIdx++;
                            faceList[faceIdx] = vertexMap[p0Idx];
                            faceList[faceIdx + 1] = vertexMap[p1Idx];
                            faceList[faceIdx + 2] = vertexMap[p3Idx];
                            faceIdx += 3;

                            currentTriangleStrip.Length += 3;
                            currentTriangleStrip.TriangleNum++;
                            currentTriangleStrip.StartVIdx = curVIdx - width - 1;

                            finishCurrentStrip();
                        }
                    }
                }
                else
                {
                    // A running strip adds up to two entries here, so the chunk is flushed first
                    // when two or fewer slots remain.
                    if (faceList.Length - faceIdx <= 2)
                    {
                        finishChunk();
                    }
                    if (visible[p3Idx])
                    {
                        // The strip's last two entries are the previous cell's current and top
                        // pixels, which are now this cell's left and top-left, so appending
                        // current and then top adds this cell's two triangles.
                        faceList[faceIdx] = vertexMap[p3Idx];
                        faceIdx++;
                        currentTriangleStrip.Length += 1;
                        currentTriangleStrip.TriangleNum++;

                        if (visible[p1Idx])
                        {
                            faceList[faceIdx] = vertexMap[p1Idx];
                            faceIdx++;
                            currentTriangleStrip.Length += 1;
                            currentTriangleStrip.TriangleNum++;
                        }
                        else
                        {
                            finishCurrentStrip();
                        }
                    }
                    else
                    {
                        finishCurrentStrip();
                    }
                }

                // A strip never wraps from the end of one row to the start of the next.
                if (n % width == width - 1)
                {
                    finishCurrentStrip();
                }

                // A new strip needs up to five slots (one length slot and four vertices), so the
                // chunk is also flushed here, after the pixel, if fewer remain: the kept row then
                // holds all neighbours of the next pixel.
                if (currentChunk.triangleNum + currentTriangleStrip.TriangleNum >= maxTriangleNum ||
                    faceList.Length - faceIdx <= 5)
                {
                    finishChunk();
                }
            }
        }

        protected void finishCurrentStrip()
        {
            if (triStripStarted)
            {
                // Length is the vertex count, and TriangleNum always equals Length - 2; for
                // example, 5 vertices make 3 triangles.
                faceList[currentTriangleStrip.StartFaceIdx] = currentTriangleStrip.Length;
                triStripStarted = false;

                currentChunk.triangleNum += currentTriangleStrip.TriangleNum;
                currentTriangleStrip.TriangleNum = 0;

                // The +1 counts the length slot; chunk.pIdx marks the last point that the
                // completed strips can use.
                currentChunk.faceLength += currentTriangleStrip.Length + 1;
                currentChunk.pIdx = pIdx - 1;

                if (currentChunk.triangleNum >= maxTriangleNum)
                {
                    finishChunk();
                }
            }
        }

        /// <summary>
        /// Number of points the previous shell shares with the next one, or -1 before the first
        /// shell.
        /// </summary>
        int lastShellMergeNormalsCount = -1;

        private void finishChunk()
        {
            // Only completed strips go into the shell: points 0 to chunk.pIdx and the first
            // faceLength faceList entries. Nothing is emitted while chunk.pIdx is not above 0.
            if (currentChunk.pIdx > 0)
            {
                int pLength = currentChunk.pIdx + 1;
                int faceLength = currentChunk.faceLength;

                HShell shell = new HShell();
                shell.Vertices = new float[pLength * 3];
                shell.TriangleStrips = new int[faceLength];

                Array.Copy(points, shell.Vertices, pLength * 3);
                Array.Copy(faceList, shell.TriangleStrips, faceLength);

                SetGreyData(shell, vertexGreyData, pLength);//handledByAutoTune
                mSegment.Shells.Add(shell);

                //finish the chunk
                int startVIdx = currentTriangleStrip.StartVIdx;
                if (triStripStarted == false)
                {
                    // Without a running strip, the kept cells run from the top neighbour of the
                    // current pixel to the current pixel, which is one row plus one cell.
                    startVIdx = vIdx - 1 - width;
                }

                int endVIdx = vIdx - 1;

                // firstVertexOfNextChunk is the lowest point index that the carried cells still
                // refer to; every carried index is shifted down by it.
                int firstVertexOfNextChunk = 0;
                if (triStripStarted)
                {
                    firstVertexOfNextChunk = vertexMap[currentTriangleStrip.StartVIdx];
                }
                else
                {
                    for (int i = startVIdx; i <= endVIdx; i++)
                    {
                        if (vertexMap[i] > 0)
                        {
                            firstVertexOfNextChunk = vertexMap[i];
                            break;
                        }
                    }
                }

                if (lastShellMergeNormalsCount > -1)
                {
                    shell.LastMergeNormalsCount = lastShellMergeNormalsCount;
                }

                // Example: chunk.pIdx 999 and firstVertexOfNextChunk 950 give 50 shared points.
                // These become points 0 to 49 of the next buffer, and 50 is set as
                // LastMergeNormalsCount on the next shell.
                lastShellMergeNormalsCount = (currentChunk.pIdx - firstVertexOfNextChunk) + 1;

                vIdx = 0;
                // The carried grid cells move to the front, so vIdx restarts at their count.
                for (int i = startVIdx; i <= endVIdx; i++)
                {
                    visible[i - startVIdx] = visible[i];
                    vertexMap[i - startVIdx] = vertexMap[i] - firstVertexOfNextChunk;
                    vIdx++;
                }

                startVIdx = firstVertexOfNextChunk;
                endVIdx = pIdx - 1;

                int pOffset = startVIdx * 3;
                int pNewOffset = 0;
                pIdx = 0;
                for (int i = startVIdx; i <= endVIdx; i++)
                {
                    points[pNewOffset] = points[pOffset];
                    points[pNewOffset + 1] = points[pOffset + 1];
                    points[pNewOffset + 2] = points[pOffset + 2];
                    pNewOffset += 3;
                    pOffset += 3;

                    if (mGreyDataAvailable)
                    {
                        vertexGreyData[i - startVIdx] = vertexGreyData[i];
                    }
                    pIdx++;
                }

                // A running strip, including its reserved length slot, is moved to the front of
                // faceList with its indices shifted, so it continues in the next chunk.
                if (triStripStarted)
                {
                    startVIdx = currentTriangleStrip.StartFaceIdx;
                    endVIdx = faceIdx - 1;

                    faceIdx = 0;
                    currentTriangleStrip.StartFaceIdx -= startVIdx;
                    for (int i = startVIdx; i <= endVIdx; i++)
                    {
                        faceList[faceIdx++] = faceList[i] - firstVertexOfNextChunk;
                    }
                }
                else
                {
                    faceIdx = 0;
                }

                chunkCounter++;

                startNewChunk();
            }
        }

        private struct TriangleStripChunkDesc
        {
            internal int faceLength;
            internal int triangleNum;
            internal int pIdx;
        }

        private struct TriangleStripDesc
        {
            internal int StartFaceIdx;
            internal int Length;
            internal int TriangleNum;
            internal int StartVIdx;
        }
    }
}
