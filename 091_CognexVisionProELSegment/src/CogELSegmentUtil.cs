/*
 * Helpers for preparing images and 8-bit masks for segmentation display. ApplyRegionToImage and
 * the copy helpers check input images and regions and then resample or reproduce them.
 * CreateBlankMask makes an all-zero grey mask, which StencilImage and AddIndividualClassGraphic
 * can then paint with a nonzero value for each region. SetClassColorMap and SetScoreMapColorMap
 * set up a CogMaskGraphic so that each of the 256 byte values in such a mask gets a color from
 * ClassColorMap or HeatmapColorMap and a transparency level. ClassCollectionIndexFromClassID turns
 * a class ID into a position in a class collection.
 */
using Cognex.VisionPro.ELCore;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ImageProcessing;
using System;
using System.Diagnostics;

namespace Cognex.VisionPro.ELSegment;

internal partial class CogELSegmentUtil
{
    /// <summary>
    /// Color for each mask byte value, indexed 0 to 255 and cast to CogColorConstants by
    /// SetClassColorMap. That method reads only indices 1 through 255, because value 0 is given no
    /// color.
    /// </summary>
    public static readonly int[] ClassColorMap = new int[256]
    {
        0, 65535, 16770588, 16725247, 4606719, 4294912, 10907392, 5832867,
        15064063, 18810, 10878976, 11337571, 6461367, 4410624, 16756879, 8879513,
        458842, 9672320, 15138814, 17435, 116303, 16735547, 5454666, 8400895,
        5923169, 2490, 31083, 10535424, 9612031, 13209855, 11142073, 25041,
        16773085, 3473408, 4935547, 10076833, 1572912, 14198282, 4797185, 7308288,
        74039, 46591, 15597506, 12548512, 4458444, 11712960, 10092482, 597504,
        10242048, 6422639, 6733068, 16761838, 7695685, 6847415, 10585978, 6720888,
        7886216, 10473722, 10128127, 10508241, 5883070, 4744773, 15566336, 5009288,
        2962996, 12429492, 11183616, 2894917, 7693155, 13224099, 4166143, 8489619,
        2708311, 13630976, 7297968, 16765068, 38715, 5764868, 10592712, 28190,
        14090361, 30119, 11102051, 3627168, 2883691, 9847, 16748759, 38811,
        7970388, 10483455, 2430496, 9388402, 16720828, 12627353, 6628410, 2696082,
        3425627, 14477565, 5590592, 10717440, 9993931, 321700, 7491122, 4995690,
        5811075, 1973248, 13563857, 2640640, 16175304, 9020579, 6712448, 10274,
        5265087, 12520, 7174502, 8126682, 5839615, 11852682, 542, 5328475,
        12948936, 3342386, 3303679, 13885798, 11324879, 9743568, 7983998, 5778433,
        16743290, 102102, 3748661, 10596216, 13021950, 8157557, 9663363, 5061268,
        16774325, 14015698, 12408469, 4878698, 2429696, 6246914, 16229130, 7766505,
        14538203, 13745246, 4476733, 353406, 5138434, 7678870, 4621709, 12948886,
        13530087, 7891672, 12486974, 5145546, 8882769, 3936603, 3899733, 12846311,
        6225920, 10056617, 6324555, 9073497, 10968575, 12569079, 2568548, 80465,
        11179115, 5808209, 154532, 136989, 2556130, 6532071, 90188, 6711708,
        8082532, 10393495, 6711808, 398393, 4839412, 13780224, 3238912, 13678301,
        7431548, 10793631, 9558016, 9084949, 15295932, 16711679, 10083526, 3947296,
        9441639, 6568555, 16769525, 15900927, 3517132, 2573623, 46219, 6846585,
        5898438, 655419, 4219592, 8151081, 3416896, 4479613, 8173772, 8618424,
        10047914, 12834485, 6915235, 15766687, 7423399, 10917048, 9223025, 3388416,
        13213304, 12222573, 16277, 261982, 16580580, 7856411, 15053244, 3117430,
        602368, 13459456, 9830610, 6509961, 1908777, 1258075, 4353959, 3031433,
        2767386, 5917513, 8752296, 11185140, 11269027, 13157888, 6720490, 10455701,
        13814205, 6594719, 18366, 8946021, 8758403, 2309189, 6121287, 16186,
        201222, 7470047, 8294022, 5820568, 8228716, 12763095, 7224892, 6700504
    };

    /// <summary>
    /// Color for each score-map byte value, cast to CogColorConstants by SetScoreMapColorMap for
    /// all 256 indices. Values come in runs, so neighbouring scores share a color: indices 0 to 15
    /// share the first entry and each later run covers 12 indices (16 + 20 × 12 = 256).
    /// </summary>
    public static readonly int[] HeatmapColorMap = new int[256]
    {
        10879324, 10879324, 10879324, 10879324, 10879324, 10879324, 10879324, 10879324,
        10879324, 10879324, 10879324, 10879324, 10879324, 10879324, 10879324, 10879324,
        11010158, 11010158, 11010158, 11010158, 11010158, 11010158, 11010158, 11010158, 11010158, 11010158, 11010158, 11010158,
        11010942, 11010942, 11010942, 11010942, 11010942, 11010942, 11010942, 11010942, 11010942, 11010942, 11010942, 11010942,
        10816397, 10816397, 10816397, 10816397, 10816397, 10816397, 10816397, 10816397, 10816397, 10816397, 10816397, 10816397,
        10360732, 10360732, 10360732, 10360732, 10360732, 10360732, 10360732, 10360732, 10360732, 10360732, 10360732, 10360732,
        9773994, 9773994, 9773994, 9773994, 9773994, 9773994, 9773994, 9773994, 9773994, 9773994, 9773994, 9773994,
        9187253, 9187253, 9187253, 9187253, 9187253, 9187253, 9187253, 9187253, 9187253, 9187253, 9187253, 9187253,
        8534977, 8534977, 8534977, 8534977, 8534977, 8534977, 8534977, 8534977, 8534977, 8534977, 8534977, 8534977,
        7882700, 7882700, 7882700, 7882700, 7882700, 7882700, 7882700, 7882700, 7882700, 7882700, 7882700, 7882700,
        7295957, 7295957, 7295957, 7295957, 7295957, 7295957, 7295957, 7295957, 7295957, 7295957, 7295957, 7295957,
        6643678, 6643678, 6643678, 6643678, 6643678, 6643678, 6643678, 6643678, 6643678, 6643678, 6643678, 6643678,
        6057190, 6057190, 6057190, 6057190, 6057190, 6057190, 6057190, 6057190, 6057190, 6057190, 6057190, 6057190,
        5470701, 5470701, 5470701, 5470701, 5470701, 5470701, 5470701, 5470701, 5470701, 5470701, 5470701, 5470701,
        4884467, 4884467, 4884467, 4884467, 4884467, 4884467, 4884467, 4884467, 4884467, 4884467, 4884467, 4884467,
        4232696, 4232696, 4232696, 4232696, 4232696, 4232696, 4232696, 4232696, 4232696, 4232696, 4232696, 4232696,
        3711996, 3711996, 3711996, 3711996, 3711996, 3711996, 3711996, 3711996, 3711996, 3711996, 3711996, 3711996,
        3126525, 3126525, 3126525, 3126525, 3126525, 3126525, 3126525, 3126525, 3126525, 3126525, 3126525, 3126525,
        2606589, 2606589, 2606589, 2606589, 2606589, 2606589, 2606589, 2606589, 2606589, 2606589, 2606589, 2606589,
        2414075, 2414075, 2414075, 2414075, 2414075, 2414075, 2414075, 2414075, 2414075, 2414075, 2414075, 2414075,
        2550006, 2550006, 2550006, 2550006, 2550006, 2550006, 2550006, 2550006, 2550006, 2550006, 2550006, 2550006,
        2226672, 2226672, 2226672, 2226672, 2226672, 2226672, 2226672, 2226672, 2226672, 2226672, 2226672, 2226672
    };

    /// <summary>
    /// Returns the part of rawImage covered by an affine rectangle, resampled by a
    /// CogAffineTransformTool.
    /// </summary>
    public static ICogImage ApplyRegionToImage(ICogImage rawImage, ICogRegion region)
    {
        if (rawImage == null)
        {
            throw new ArgumentNullException("rawImage");
        }

        if (!rawImage.Allocated)
        {
            throw new CogImageNoPixelsException();
        }

        // The type match is exact, so subclasses of the two accepted types are rejected. These
        // checks run before the region test, so a bad image throws even when region is null.
        var type = ((object)rawImage).GetType();
        if (type != typeof(CogImage8Grey) && type != typeof(CogImage24PlanarColor))
        {
            throw new CogImageBadTypeException();
        }

        // A null region means the whole image, and the same instance is returned rather than a
        // resampled one.
        if (region == null)
        {
            return rawImage;
        }

        type = ((object)region).GetType();
        // Only CogRectangleAffine is accepted. Any other region type, including other rectangle
        // kinds, throws.
        if (type != typeof(CogRectangleAffine))
        {
            throw new ArgumentException("region");
        }

        // Record generation and the output mask are turned off, so the tool produces only the
        // output image.
        var cogAffineTransformTool = new CogAffineTransformTool
        {
            CreateOutputImageMask = false,
            CurrentRecordEnable = CogAffineTransformCurrentRecordConstants.None,
            LastRunRecordEnable = CogAffineTransformLastRunRecordConstants.None,
            InputImage = rawImage,
            Region = ((CogRectangleAffine)region)
        };

        // Run must come before reading OutputImage, which holds the result of the last run.
        cogAffineTransformTool.Run();
        return cogAffineTransformTool.OutputImage;
    }

    /// <summary>
    /// Returns null for null. Otherwise it returns a new image of the same exact type, built with
    /// that type's copy constructor, and any other image type throws CogImageBadTypeException.
    /// </summary>
    public static ICogImage DeepCopyImage8Or24(ICogImage srcImage)
    {
        if (srcImage == null)
        {
            return null;
        }

        var type = ((object)srcImage).GetType();
        if (type == typeof(CogImage8Grey))
        {
            return new CogImage8Grey(srcImage as CogImage8Grey);
        }

        if (type == typeof(CogImage24PlanarColor))
        {
            return new CogImage24PlanarColor(srcImage as CogImage24PlanarColor);
        }

        throw new CogImageBadTypeException();
    }

    public static ICogRegion DeepCopyRegion(ICogRegion srcRegion)
    {
        if (srcRegion == null)
        {
            return null;
        }

        // Clones through ICloneable. If the clone is not an ICogRegion, the as-cast yields null
        // rather than throwing. Regions that do not implement ICloneable fall through to
        // CogInternalErrorException.
        if (srcRegion is ICloneable cloneable)
        {
            return cloneable.Clone() as ICogRegion;
        }

        throw new CogInternalErrorException();
    }

    /// <summary>
    /// Builds a grey image of maskWidth by maskHeight by rasterizing a rectangle at the origin with
    /// value 0 both inside and outside. Every pixel is therefore 0, the background value that
    /// AddIndividualClassGraphic refuses as a mark.
    /// </summary>
    public static CogImage8Grey CreateBlankMask(int maskWidth, int maskHeight)
    {
        CogRectangle cogRectangle = new CogRectangle();
        cogRectangle.SetXYWidthHeight(0.0, 0.0, maskWidth, maskHeight);
        CogImage8Grey cogImage8Grey = ((ICogRegion)cogRectangle).CreateRLE(0, 0).CreateImage8Grey();
        // These size checks are Debug.Assert calls and run only in debug builds.
        Debug.Assert(cogImage8Grey.Width == maskWidth, "pMask->Width != maskWidth");
        Debug.Assert(cogImage8Grey.Height == maskHeight, "pMask->Height != maskHeight");
        return cogImage8Grey;
    }

    /// <summary>
    /// Paints each shape into targetImage with markValue. Each shape is mapped from its own
    /// selected space into the root space "#" of referenceImage, so targetImage is expected to
    /// share referenceImage's pixel grid.
    /// </summary>
    public static void StencilImage(CogELShapeCollection maskShapes, ICogImage referenceImage, byte markValue, CogImage8Grey targetImage)
    {
        if (maskShapes == null)
        {
            throw new ArgumentNullException("maskShapes");
        }

        if (referenceImage == null)
        {
            throw new ArgumentNullException("referenceImage");
        }

        if (targetImage == null)
        {
            throw new ArgumentNullException("targetImage");
        }

        foreach (var maskShape in maskShapes)
        {
            var transform = referenceImage.GetTransform("#", maskShape.SelectedSpaceName);
            var copySelection = maskShape.Map(transform, 0);
            // The mapped copy is relabelled as root space, so the RLE is built in targetImage's
            // pixel coordinates rather than in the shape's original space.
            copySelection.SelectedSpaceName = "#";
            // Shapes whose mapped copy is not a region are skipped without any error.
            if (copySelection is ICogRegion cogRegion2)
            {
                cogRegion2.CreateRLE(markValue, 0).DrawIntoImage8Grey(targetImage, true, 0);
            }
        }
    }

    /// <summary>
    /// Paints one class's regions into dstImage with markValue, taking the source from
    /// classRegions.Mode. Modes other than Mask and Shape leave dstImage unchanged.
    /// </summary>
    public static void AddIndividualClassGraphic(CogELClassRegions classRegions, ICogImage referenceImage, byte markValue, CogImage8Grey dstImage)
    {
        if (classRegions == null)
        {
            throw new ArgumentNullException("classRegions");
        }

        // referenceImage is required even in Mask mode, where it is not passed on.
        if (referenceImage == null)
        {
            throw new ArgumentNullException("referenceImage");
        }

        // 0 is refused because it is the unpainted background value, which SetClassColorMap shows
        // with no color.
        if (markValue == 0)
        {
            throw new ArgumentOutOfRangeException("markValue");
        }

        if (dstImage == null)
        {
            throw new ArgumentNullException("dstImage");
        }

        if (classRegions.Mode == CogELClassRegionsModeConstants.Mask)
        {
            StencilImage(classRegions.GetMaskData(), markValue, dstImage);
        }
        else if (classRegions.Mode == CogELClassRegionsModeConstants.Shape)
        {
            // Shape mode goes through the shape overload above, which needs referenceImage to map
            // each shape into pixel space.
            StencilImage(classRegions.Shapes, referenceImage, markValue, dstImage);
        }
    }

    /// <summary>
    /// Sets value 0 to no color at transparency 100, and values 1 to 255 to their ClassColorMap
    /// entry at transparency 50. For example, mask value 3 is drawn as ClassColorMap[3] at
    /// transparency 50.
    /// </summary>
    public static void SetClassColorMap(CogMaskGraphic maskGraphic)
    {
        if (maskGraphic == null)
        {
            throw new ArgumentNullException("maskGraphic");
        }

        maskGraphic.SetColorMap(0, CogColorConstants.None);
        maskGraphic.SetTransparencyMap(0, (CogMaskGraphicTransparencyConstants)100);
        // The do-while starts at 1 and stops after 255, so it runs 255 times; index 0 is handled
        // above.
        int i = 1;
        do
        {
            byte b = (byte)i;
            maskGraphic.SetColorMap(b, (CogColorConstants)ClassColorMap[i]);
            maskGraphic.SetTransparencyMap(b, (CogMaskGraphicTransparencyConstants)50);
        }
        while (++i < 256);
    }

    /// <summary>
    /// Gives every byte value its HeatmapColorMap color, then sets transparency so the lowest
    /// scores fade in.
    /// </summary>
    public static void SetScoreMapColorMap(CogMaskGraphic maskGraphic)
    {
        if (maskGraphic == null)
        {
            throw new ArgumentNullException("maskGraphic");
        }

        for (int i = 0; i < 256; i++)
        {
            maskGraphic.SetColorMap((byte)i, (CogColorConstants)HeatmapColorMap[i]);
        }

        // Transparency drops by 3 per value from 100 at value 0, so value 1 gets 97 and value 15
        // gets 100 − 15 × 3 = 55. This ramp spans the same 16 values that share the first
        // HeatmapColorMap entry.
        int num = 100;
        for (int j = 0; j < 16; j++)
        {
            maskGraphic.SetTransparencyMap((byte)j, (CogMaskGraphicTransparencyConstants)num);
            num -= 3;
        }

        // All higher values use 50, just below the end of the ramp.
        for (int k = 16; k < 256; k++)
        {
            maskGraphic.SetTransparencyMap((byte)k, (CogMaskGraphicTransparencyConstants)50);
        }
    }

    /// <summary>
    /// Linear search returning the position of the first entry whose ID equals classID under ==, so
    /// with duplicate IDs the lowest index wins. Returns -1 for an empty collection or when nothing
    /// matches.
    /// </summary>
    public static int ClassCollectionIndexFromClassID(string classID, CogELClassCollection classCollection)
    {
        if (classID == null)
        {
            throw new ArgumentNullException("classID");
        }

        if (classCollection == null)
        {
            throw new ArgumentNullException("classCollection");
        }

        int count = classCollection.Count;
        if (0 < count)
        {
            int num = 0;
            while (true)
            {
                if (classCollection[num].ID == classID)
                {
                    break;
                }

                // The index advances after each failed comparison, and reaching count means no
                // match.
                if (++num >= count)
                {
                    return -1;
                }
            }

            return num;
        }

        return -1;
    }
}
