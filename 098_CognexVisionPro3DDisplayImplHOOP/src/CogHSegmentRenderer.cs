/*
 * Turns an HSegment tree into HOOPS geometry. Each HShell is inserted into the open segment from
 * triangle strips, a triangle list, a face list or bare vertices, then gets optional vertex
 * colors, its own color and vertex normals. When LastMergeNormalsCount is N, the previous shell's
 * last N normals and this shell's first N are averaged. The segment's transform and attributes are
 * then set, and each child is rendered recursively into its own new subsegment. The key of the
 * last inserted shell is returned.
 */
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class CogHSegmentRenderer
    {
        internal static long Render(HSegment segment, bool createNewSegment)
        {
            long shellKey = CogHRendererHelper.INVALID_KEY;
            long lastShellKey = CogHRendererHelper.INVALID_KEY;
            HShell lastHShell = null;
            float[] newNormal = null;
            if (segment == null)
            {
                return shellKey;
            }
            // When false, the shells and attributes go into whatever segment the caller already
            // has open.
            if (createNewSegment)
            {
                HCS.Open_Segment(null);
            }
            if (segment.Shells != null && segment.Shells.Count > 0)
            {
                float[] vertices;
                foreach (HShell curShell in segment.Shells)
                {
                    vertices = curShell.Vertices;
                    if (curShell.TriangleStrips != null && curShell.TriangleStrips.Length > 0)
                    {
                        // The point count is the number of floats divided by three, so 12 floats
                        // give 4 points.
                        shellKey = HCS.Insert_Shell_By_Tristrips(vertices.Length / 3, vertices, curShell.TriangleStrips.Length, curShell.TriangleStrips, 0, null);
                    }
                    else if (curShell.TriangleList != null && curShell.TriangleList.Length > 0)
                    {
                        // A triangle list is passed through the triangle-strip insert as it is.
                        shellKey = HCS.Insert_Shell_By_Tristrips(vertices.Length / 3, vertices, curShell.TriangleList.Length, curShell.TriangleList, 0, null);
                    }
                    else if (curShell.FaceList != null && curShell.FaceList.Length > 0)
                    {
                        shellKey = HCS.Insert_Shell(vertices.Length / 3, vertices, curShell.FaceList.Length, curShell.FaceList);
                    }
                    else if (vertices != null && vertices.Length > 0)
                    {
                        // With only vertices, the result is a shell with no faces.
                        shellKey = HCS.Insert_Shell(vertices.Length / 3, vertices, 0, null);
                    }
                    if (shellKey != CogHRendererHelper.INVALID_KEY && curShell.VertexColorFIndices != null && curShell.VertexColorFIndices.Length > 0)
                    {
                        // Float color indices apply to vertices, faces and edges, one per vertex
                        // from index 0.
                        HCS.MSet_Vertex_Colors_By_FIndex(shellKey, "vertex,face,edge", 0, curShell.VertexColorFIndices.Length, curShell.VertexColorFIndices);
                    }
                    if (shellKey != CogHRendererHelper.INVALID_KEY && curShell.Color != null)
                    {
                        // Sets the shell's own color inside its geometry, separate from the
                        // segment color set below.
                        HCS.Open_Geometry(shellKey);
                        CogHRendererHelper.SetColor(curShell.Color.Value);
                        HCS.Close_Geometry();
                    }
                    if (curShell.VertexNormals != null && curShell.VertexNormals.Length > 0)
                    {
                        HCS.MSet_Vertex_Normals(shellKey, 0, curShell.VertexNormals.Length / 3, curShell.VertexNormals);
                    }
                    // Merging needs a previous shell in this segment; the first shell never
                    // merges.
                    if (curShell.LastMergeNormalsCount > 0 && lastShellKey != CogHRendererHelper.INVALID_KEY)
                    {
                        int mergeCount = curShell.LastMergeNormalsCount;
                        int[] oldShellYPos = new int[mergeCount];
                        int[] curShellYPos = new int[mergeCount];

                        // Pairs the previous shell's last N vertices with this shell's first N.
                        // With 10 previous vertices and N = 3, indices 7, 8 and 9 pair with 0, 1
                        // and 2.
                        int k = lastHShell.Vertices.Length / 3 - mergeCount;
                        for (int i = 0; i < mergeCount; i++)
                        {
                            oldShellYPos[i] = k;
                            curShellYPos[i] = i;
                            k++;
                        }
                        // Null when the previous shell did not merge, so its net normals are read
                        // from HOOPS; otherwise the array read for that shell in the last pass is
                        // reused.
                        if (newNormal == null)
                        {
                            //initialize with old Shell normals.
                            int numberOfPoints = lastHShell.Vertices.Length / 3;
                            newNormal = new float[numberOfPoints * 3];
                            HCS.MShow_Net_Vertex_Normals(lastShellKey, 0, numberOfPoints, newNormal);
                        }

                        //get the new vertex normals
                        int numberOfPointsNew = curShell.Vertices.Length / 3;
                        float[] currentShellNormal = new float[numberOfPointsNew * 3];
                        HCS.MShow_Net_Vertex_Normals(shellKey, 0, numberOfPointsNew, currentShellNormal);

                        // calculate the average normal.
                        float[] mergeNormals = new float[mergeCount * 3];
                        // The same offset in floats: (10 - 3) * 3 = 21, so floats 21 to 29 are
                        // averaged with floats 0 to 8.
                        k = (lastHShell.Vertices.Length / 3 - mergeCount) * 3;
                        for (int i = 0; i < mergeCount * 3; i++)
                        {
                            // A plain mean of the two normals, not rescaled to unit length.
                            mergeNormals[i] = (newNormal[k + i] + currentShellNormal[i]) / 2.0f;
                        }

                        // Both shells get identical normals at the shared vertices.
                        HCS.MSet_Specific_Vertex_Normals(lastShellKey, mergeCount, oldShellYPos, mergeNormals);
                        HCS.MSet_Specific_Vertex_Normals(shellKey, mergeCount, curShellYPos, mergeNormals);

                        // Kept so the next shell can merge with this one without another read.
                        newNormal = currentShellNormal;
                    }
                    else
                    {
                        // Breaks the chain, so a later merge reads fresh normals from HOOPS.
                        newNormal = null;
                    }

                    lastShellKey = shellKey;
                    lastHShell = curShell;
                }
            }
            // A null Rotation falls back to a default-constructed rotation; Position always
            // supplies the offset.
            Cog3DTransformRigid cog3dTransformRigid = new Cog3DTransformRigid((segment.Rotation == null) ? new Cog3DTransformRotation() : segment.Rotation, segment.Position);

            CogHRendererHelper.SetModelTransform(cog3dTransformRigid);
            if (segment.Color.HasValue)
            {
                CogHRendererHelper.SetColor(segment.Color.Value);
            }
            if (segment.Opacity != null)
            {
                CogHRendererHelper.SetOpacity(segment.Opacity.Value);
            }
            if (segment.DisplayState.HasValue)
            {
                // A set DisplayState also forces the segment visible.
                CogHRendererHelper.SetVisibility(true, segment.DisplayState.Value);
            }
            if (segment.LineWidth.HasValue)
            {
                CogHRendererHelper.SetLineWidth(segment.LineWidth.Value);
            }

            if (segment.MarkerSize.HasValue)
            {
                CogHRendererHelper.SetMarkerSize(segment.MarkerSize.Value);
            }

            foreach (HSegment subSegment in segment.Segments)
            {
                // Each child goes into its own new subsegment of the currently open segment.
                Render(subSegment, true);
            }

            if (createNewSegment)
            {
                HCS.Close_Segment();
            }

            // This is the key of the last shell of this segment, never one from a child.
            return shellKey;
        }
    }
}
