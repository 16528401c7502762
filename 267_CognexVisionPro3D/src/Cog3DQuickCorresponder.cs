/*
 * Renumbers 2D-3D feature correspondences so each refers to a shared part correspondence instead
 * of a per-camera part instance. Each part correspondence is a dictionary from camera index to
 * that camera's part instance index. The method first inverts these into a per-camera lookup
 * table, then resolves each incoming correspondence through it. Any (camera, instance) pair with
 * no match gets a new single-camera part correspondence appended to the caller's list, so the ref
 * list grows and later calls can reuse it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D
{
    internal static class Cog3DQuickCorresponder
    {
        public static void FixFeatureCorrespondences(List<Cog3DCrsp2D3D> crsp2D3Ds, int numCam, [In, Out] ref List<Dictionary<int, int>> partCrsps, out List<Cog3DCrsp2D3D> crsp2D3DsUnified)
        {
            if (partCrsps == null)
            {
                partCrsps = new List<Dictionary<int, int>>();
            }
            crsp2D3DsUnified = new List<Cog3DCrsp2D3D>();
            // lookUp[cam][instance] holds the index of the part correspondence containing that
            // pair, or -1; camera indices must lie below numCam, or the list indexer throws.
            List<List<int>> lookUp = new List<List<int>>();
            if (0 < numCam)
            {
                int num = numCam;
                do
                {
                    lookUp.Add(new List<int>());
                    num--;
                }
                while (num > 0);
            }
            #region going through partCrsps and convert to a lookUp table
            for (int i = 0; i < partCrsps.Count; i++)
            {
                foreach (KeyValuePair<int, int> keyValuePair in partCrsps[i])
                {
                    // Pads the camera's row with -1 so the instance index is addressable; for
                    // example, a row of length 2 and instance 4 gains three entries.
                    if (lookUp[keyValuePair.Key].Count < keyValuePair.Value + 1)
                    {
                        do
                        {
                            lookUp[keyValuePair.Key].Add(-1);
                        }
                        while (lookUp[keyValuePair.Key].Count < keyValuePair.Value + 1);
                    }
                    // If two part correspondences claim the same pair, the later one wins.
                    lookUp[keyValuePair.Key][keyValuePair.Value] = i;
                }
            }
            #endregion

            #region going through new crsp2D3Ds and figuring out the correct correspondence (and making new ones
            for (int i = 0; i < crsp2D3Ds.Count; i++)
            {
                if (crsp2D3Ds[i] == null)
                {
                    throw new ArgumentNullException("crsp2D3Ds[" + i + "]");
                }
                int camIndex = crsp2D3Ds[i].CameraIndex;
                int partIndex = crsp2D3Ds[i].PartInstanceIndex;
                if (lookUp[camIndex].Count < partIndex + 1)
                {
                    do
                    {
                        lookUp[camIndex].Add(-1);
                    }
                    while (lookUp[camIndex].Count < partIndex + 1);
                }
                int partCrspIndex = lookUp[camIndex][partIndex];

                //if there's no corresponding part crsp for the current (cameraIdx, partInstanceIdx)
                //make one.
                //if there is one, use the old one.
                if (partCrspIndex < 0)
                {
                    partCrsps.Add(new Dictionary<int, int>());
                    partCrspIndex = partCrsps.Count - 1;
                    partCrsps[partCrspIndex].Add(camIndex, partIndex);
                    lookUp[camIndex][partIndex] = partCrspIndex;
                }
                // The copy keeps every field except the part instance index, which becomes the
                // part correspondence index.
                Cog3DCrsp2D3D item = new Cog3DCrsp2D3D(crsp2D3Ds[i].CameraIndex,
                                                       partCrspIndex,
                                                       crsp2D3Ds[i].FeatureModel3DIndex,
                                                       crsp2D3Ds[i].FeatureModel3DType,
                                                       crsp2D3Ds[i].FeatureRaw2D,
                                                       crsp2D3Ds[i].Subfeature);

                crsp2D3DsUnified.Add(item);
            }
            #endregion
        }
    }
}
