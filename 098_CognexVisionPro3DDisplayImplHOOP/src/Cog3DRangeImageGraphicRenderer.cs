using System;
using Cognex.VisionPro;
using Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer.RangeImageSegmentBuilder;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
  /// <summary>
  /// Raw pointers and sizes for one pass; the pointers are valid only until BuildGeometry disposes
  /// the pixel memory. With no mask, maskMem is zero and maskStride is -1.
  /// </summary>
  internal class ProcessRangeImageParams
  {
    internal int resX;
    internal int resY;
    internal int imageWidth;
    internal int imageHeight;
    internal IntPtr pixelMem;
    internal Int32 pixelStride;
    internal IntPtr maskMem;
    internal Int32 maskStride;
    internal Int32 newWidth;
    internal Int32 newHeight;
    internal ICogImage16PixelMemory pmGreyData;
  }

  internal static class Cog3DRangeImageGraphicRenderer
  {
    internal static string TIMER_KEY_PROCESS_RANGE_IMAGE = "Cog3DRangeImageGraphicRenderer_ProcessRangeImage";
    internal static string TIMER_KEY_RANGE_IMAGE_SEGMENT_BUILDER_TOTAL = "Cog3DRangeImageGraphicRenderer_RangeImageSegmentBuilder_Total";

    private const int ENTRIESPERFACETRIANGLE = 4; // four indices : 3 vertex ones + 1 count
    //--------------------------------------------------------------------------------------
    internal static ICog3DTransform GetDisplaySpaceName3DTransform(Cog3DRangeImageGraphic rangeImageGraphic, string displaySpaceName3D)
    {
      return rangeImageGraphic.RangeImage.GetTransform3D(displaySpaceName3D, "#");
    }

    /// <summary>The whole range image in one shell (not in chunks).</summary>
    internal static HSegment BuildGeometry(Cog3DRangeImageGraphic rangeImageGraphic, ICog3DTransform renderTransform, double resolution,
                                                    bool buildTriangleStrips)
    {
      return BuildGeometry(rangeImageGraphic, renderTransform, resolution, false, buildTriangleStrips);
    }

    internal static HSegment BuildGeometry(Cog3DRangeImageGraphic rangeImageGraphic, ICog3DTransform renderTransform, double resolution,
                                                    bool renderInChunks, bool buildTriangleStrips)
    {
      HSegment resultSegment = new HSegment(100);

      // get size and create grid points based upon image size
      CogImage16Range image = rangeImageGraphic.RangeImage;
      Int32 width = image.Width;
      Int32 height = image.Height;
      Int32 resX, resY;

      // number of pixels to use when rendering
      Cog3DVisionDataGraphicRendererBase.GetRangeImageRenderResolution(renderTransform, resolution, width, height, out resX, out resY);

      // Equals the number of samples the loop takes: width 1001 with resX 8 gives 126 (w = 0, 8,
      // ..., 1000). The builder is sized from it, so the two must match.
      Int32 newWidth = (Int32)System.Math.Ceiling(((double)(width) / (double)(resX)));
      Int32 newHeight = (Int32)System.Math.Ceiling(((double)(height) / (double)(resY)));

      // get pixel and mask data (grabbing in 16-bit chunks)
      ICogImage16PixelMemory pmData = image.GetPixelData().Get16GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, width, height);
      ICogImage8PixelMemory pmMask = null;
      if (image.GetMaskData() != null)
        pmMask = image.GetMaskData().Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, width, height);

      ICogImage16PixelMemory pmGreyData = null;
      // The grey image is read over the range image's extent, so it must be at least that large.
      if (rangeImageGraphic.GreyImage != null)
        pmGreyData = rangeImageGraphic.GreyImage.Get16GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, width, height);

      ProcessRangeImageParams prms = new ProcessRangeImageParams()
      {
        resX = resX,
        resY = resY,
        imageWidth = width,
        imageHeight = height,

        pixelMem = pmData.Scan0,
        pixelStride = pmData.Stride,
        maskMem = (pmMask == null) ? IntPtr.Zero : pmMask.Scan0,
        maskStride = (pmMask == null) ? -1 : pmMask.Stride,

        newWidth = newWidth,
        newHeight = newHeight,
        pmGreyData = pmGreyData
      };

      CogHTimer.StartTimer(TIMER_KEY_PROCESS_RANGE_IMAGE);
      
      ProcessRangeImage(prms, resultSegment, renderInChunks, buildTriangleStrips);

      double time = CogHTimer.StopTimer(TIMER_KEY_PROCESS_RANGE_IMAGE);
      CogStats.AddTime(TIMER_KEY_PROCESS_RANGE_IMAGE, time);

      // Released only after processing, since ProcessRangeImage reads through the Scan0 pointers.
      if (pmData != null)
        pmData.Dispose();

      if (pmMask != null)
        pmMask.Dispose();

      if (pmGreyData != null)
        pmGreyData.Dispose();

      return resultSegment;
    }

    /*
    The range image is sampled every resX columns and every resY rows. So if a
    pixel resolution of 8 is specified, the first pixel will be used with 7
    pixels skipped before using the second and so on. This ensures the same
    area is covered with fewer sampled points.
    */
    private unsafe static void ProcessRangeImage(ProcessRangeImageParams prms, HSegment resultSegment,
                              bool renderInChunks, bool buildTriangleStrips)
    {
      bool validPixel;

      // Sampled row and column counts; together they give each point's index in the builder grid.
      int numRowSeparators = 0;
      int numColSeparators = 0;

      IntPtr greyRow;
      IntPtr greyCurrent;
      IntPtr maskRow;
      IntPtr maskCurrent;
      ushort greyVal = 0;

      int w = 0;
      int h = 0;

      // Start inverted so the first grey value sets both.
      ushort maxGrey = 0;
      ushort minGrey = ushort.MaxValue;

      IntPtr greyMem = IntPtr.Zero;
      IntPtr greyCurrentRow = IntPtr.Zero;
      Int32 greyStride = -1; // set if there is grey data to display
      bool hasGreyData = false;

      // if there is a grey image, grab it and use it.
      if (prms.pmGreyData != null)
      {
        greyMem = prms.pmGreyData.Scan0;
        greyStride = prms.pmGreyData.Stride;
        hasGreyData = true;
      }

      RangeImageSegmentBuilderBase segBuilder = null;

      if (renderInChunks)
      {
        if (buildTriangleStrips)
          segBuilder = new RangeImageSegmentBuilderChunkedTriangleStrip();
        else
          segBuilder = new RangeImageSegmentBuilderChunkedTriangleList();
      }
      else
      {
        if (buildTriangleStrips)
          segBuilder = new RangeImageSegmentBuilderSimpleTriangleStrip();
        else
          segBuilder = new RangeImageSegmentBuilderSimpleTriangleList();
      }

      CogHTimer.StartTimer(TIMER_KEY_RANGE_IMAGE_SEGMENT_BUILDER_TOTAL);
      
      // Initialize must come before any SetPoint and gets the sampled grid size, not the image
      // size.
      segBuilder.Initialize(resultSegment, prms.newWidth, prms.newHeight, hasGreyData);


      // Strides count 16-bit pixels, so the range and grey rows are offset by stride * 2 bytes.
      for (h = 0; h < prms.imageHeight; h += prms.resY)
      {
        // get pointers to the range, grey and mask data we will use to compute the
        // resulting color value to show. We scan down to the row identified
        // by h, at the next x position iterated in the loop we just add the
        // resX value passed in.
        greyRow = (IntPtr)(prms.pixelMem) + (h * prms.pixelStride * 2);
        greyCurrent = greyRow;

        // The mask is 8-bit, so its stride is already in bytes. With no mask the pointer is
        // computed from zero but never read.
        maskRow = (IntPtr)(prms.maskMem) + (h * prms.maskStride);
        maskCurrent = maskRow;

        if (hasGreyData)
          greyCurrentRow = greyMem + (h * greyStride * 2);

        for (w = 0; w < prms.imageWidth; w += prms.resX)
        {
          // get whether to render this pixel
          if (prms.maskStride != -1)
            validPixel = (*((byte*)(maskCurrent))) == 255;
          else
            validPixel = true;

          // get the current pixel value form the IntPtr position
          ushort greyRangeVal = *((ushort*)(greyCurrent));
          // A raw value of 1000 is passed as 1000.5.
          double fGrayValue = greyRangeVal + 0.5;

          if (hasGreyData)
          {
            greyVal = *((ushort*)(greyCurrentRow));

            if (greyVal > maxGrey)
              maxGrey = greyVal;

            // Zero is left out of the minimum only; if every grey value is 0, minGrey stays 65535
            // while maxGrey is 0.
            if (greyVal > 0 && greyVal < minGrey)
              minGrey = greyVal;
          }

          // Write this point and go on. 
          segBuilder.SetPoint(numRowSeparators * prms.newWidth + numColSeparators, w, h, fGrayValue, validPixel, greyVal);
          
          // Left/Right is the X index.
          greyCurrent = (IntPtr)(((System.IntPtr)greyCurrent) + (prms.resX * 2));

          // iterate over the mask current if it is present
          if (prms.maskStride != -1)
            maskCurrent = (IntPtr)(((System.IntPtr)maskCurrent) + prms.resX);

          if (hasGreyData)
            greyCurrentRow = (IntPtr)(((System.IntPtr)greyCurrentRow) + (prms.resX * 2));

          // Incremented only after SetPoint. The index is row * newWidth + col, so row 2, col 3
          // with newWidth 126 gives 255.
          numColSeparators++;
        }

        numColSeparators = 0;
        numRowSeparators++;
      }

      // Finish comes before AutoTuneGreyData, which works on the finished segment.
      segBuilder.Finish();

      if (hasGreyData)
        RangeImageSegmentBuilderBase.AutoTuneGreyData(resultSegment, minGrey, maxGrey);

      double time = CogHTimer.StopTimer(TIMER_KEY_RANGE_IMAGE_SEGMENT_BUILDER_TOTAL);
      CogStats.AddTime(TIMER_KEY_RANGE_IMAGE_SEGMENT_BUILDER_TOTAL, time);
    }

    internal static void SetColorMap(Cog3DRangeImageGraphic rangeImageGraphic)
    {
      if (rangeImageGraphic == null)
        return;

      CogColor4F graphicColor = new CogColor4F((Int32)rangeImageGraphic.Color, 1);

      // Without RangeWithGrey any colour map is removed, and graphicColor goes unused.
      if (!rangeImageGraphic.RangeWithGrey)
      {
        HCS.UnSet_Color_Map();
        return;
      }

      // use the range values and the grey data to create a color map that shows 
      // both. 
      CogColor4F StartRGB = new CogColor4F(1, 0, 0, 0);
      CogColor4F EndRGB = new CogColor4F(1, 1, 1, 1);

      // Without ShowGreyImage both ends are the graphic colour, so the colouring is flat; with it
      // the map runs from black to the graphic colour.
      if (!rangeImageGraphic.ShowGreyImage)
      {
        StartRGB = new CogColor4F(1, graphicColor.Red, graphicColor.Green, graphicColor.Blue);
        EndRGB = new CogColor4F(1, graphicColor.Red, graphicColor.Green, graphicColor.Blue);
      }
      else
      {
        EndRGB = new CogColor4F(1, graphicColor.Red, graphicColor.Green, graphicColor.Blue);
      }

      // Two entries of three floats each, index 0 for the start colour and index 1 for the end. As
      // with other HCS set calls, it applies to the segment currently open.
      HCS.Set_Color_Map_By_Value("RGB", 2, new float[]
      {
            //  red   green blue
            // value 1 . . . . . . . . . .  value 2
            StartRGB.Red, StartRGB.Green, StartRGB.Blue, // 0
            EndRGB.Red, EndRGB.Green, EndRGB.Blue, // 1
      });
    }
  }
}
