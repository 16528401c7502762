namespace Cognex.InSight.EZBuilderView.Tools
{
    using Cognex.Common;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Defines the concept of of a color mapping applied to a result image.
    /// </summary>
    internal static class ColorMap
    {
        /// <summary>
        /// Represents a parser which evaluates the index mechanism specified
        /// by an <see cref="SolmetorColorMapArrayTag"/> to a
        /// scalar value within the context of the provided <paramref name="system"/>.
        /// </summary>
        private interface IColorMapIndexParser
        {
            /// <summary>
            /// Evaluates the input <see cref="SolmetorColorMapArrayTag.Index"/>
            /// to a scalar within the context of the provided <paramref name="system"/>.
            /// <param name="system">The Easy Builder system context.</param>
            /// <param name="tagLocation">The location of the <paramref name="tag"/>.</param>
            /// <param name="tag">The color map tag to evaluate.</param>
            /// <param name="index">The index being evaluated, or -1.</param>
            /// </summary>
            bool TryGetIndex(EasyBuilderSystem system, SolmetorCellLocation tagLocation, SolmetorColorMapArrayTag tag, out int index);
        }

        /// <summary>
        /// Defines an implementation of <see cref="IColorMapIndexParser"/>
        /// which evaluates color map index values which need to be calculated
        /// from a cell located a specific distance from the color map
        /// array's location.
        /// </summary>
        private class OffsetIndexParser : IColorMapIndexParser
        {
            bool IColorMapIndexParser.TryGetIndex(EasyBuilderSystem system, SolmetorCellLocation tagLocation, SolmetorColorMapArrayTag tag, out int index)
            {
                bool retn = false;
                index = -1;
                SolmetorCellLocationOffset? indexOffset = tag.Index as SolmetorCellLocationOffset?;
                if (indexOffset.HasValue)
                {
                    SolmetorCellLocationOffset offset = indexOffset.Value;
                    var cindex = offset.Apply(tagLocation);
                    var cell = system.GetCell(cindex);
                    string value = FormatInputBufferController.ReadValueFromCell(cell);
                    // Parsed as float and truncated, so a cell showing "2.7" gives index 2. A
                    // value that does not parse throws out of this method.
                    index = (int)float.Parse(value, NumberStyles.Any);
                    retn = true;
                }
                return retn;
            }
        }

        /// <summary>
        /// Defines an implementation of <see cref="IColorMapIndexParser"/>
        /// which evaluates color map index values which are constants.
        /// </summary>
        private class NumericIndexParser : IColorMapIndexParser
        {
            bool IColorMapIndexParser.TryGetIndex(EasyBuilderSystem system, SolmetorCellLocation tagLocation, SolmetorColorMapArrayTag tag, out int index)
            {
                bool retn = false;
                index = -1;
                int? constIndex = tag.Index as int?;
                if (constIndex.HasValue)
                {
                    index = constIndex.Value;
                    retn = true;
                }
                return retn;
            }
        }

        /// <summary>
        /// The set of defined <see cref="IColorMapIndexParser"/> instances.
        /// </summary>
        private static readonly IColorMapIndexParser[] sParsers = new IColorMapIndexParser[]
        {
            new OffsetIndexParser(),
            new NumericIndexParser()
        };

        /// <summary>
        /// Fetches a color map defined by a color map array tag.
        /// </summary>
        /// <param name="system">An Easy Builder system.</param>
        /// <param name="tool">An Easy Builder tool.</param>
        /// <param name="tagLocation">The location of the <paramref name="tag"/>.</param>
        /// <param name="tag">The color map tag to evaluate.</param>
        /// <returns>The fetched color map.</returns>
        private static SolmetorColorMap FetchColorMap(EasyBuilderSystem system, EasyBuilderTool tool, SolmetorCellLocation tagLocation, SolmetorColorMapArrayTag tag)
        {
            int index = -1;
            // Any stops at the first parser that succeeds, so the order of sParsers decides which
            // reading of tag.Index wins. index keeps the value written by that parser; if none
            // succeeds, index stays -1 and the first color map is used.
            bool parsed = sParsers.Any(p => p.TryGetIndex(system, tagLocation, tag, out index));
            return parsed ? tag.SafeGetColorMap(index) : tag.ColorMaps.First();
        }

        /// <summary>
        /// Retrieves the color map associated with the result image.
        /// </summary>
        /// <param name="system">The Easy Builder system.</param>
        /// <param name="tool">The Easy Builder tool.</param>
        /// <returns>
        /// A dictionary, where the keys are the to colors, and values are
        /// the original colors.
        /// </returns>
        private static Dictionary<Color, Color> GetColorMapAsTable(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            SolmetorCellLocation colorMapLocation = tool.FindTaggedLocation("ResultImage");

            if (colorMapLocation.IsValid)
            {
                SolmetorCellTag cellTag = system.GetCellTag(colorMapLocation);
                SolmetorColorMapArrayTag colorMapArrayTag = SolmetorColorMapArrayTag.FromTag(cellTag);

                if (colorMapArrayTag != null)
                {
                    try
                    {
                        SolmetorColorMap colorMap = FetchColorMap(system, tool, colorMapLocation, colorMapArrayTag);

                        // Keys are the To colors, so the map is keyed by display color. Two
                        // entries with the same To color make ToDictionary throw, which the catch
                        // below turns into an empty table.
                        return colorMap.ToDictionary(e => e.To, e => e.From, global::Cognex.Controls.Theming.ThemeColorComparer.Instance);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // An empty table means "no color map", and Apply then falls back to the black/white
            // highlight.
            return new Dictionary<Color, Color>();
        }

        /// <summary>
        /// Applies the color map to the tool graphic.
        /// </summary>
        /// <param name="table">Provides access to storage for 
        /// the experimental UI.</param>
        /// <param name="tool">An Easy Builder tool.</param>
        /// <param name="graphics">The tool's graphics.</param>
        public static void Apply(IColorMapColorTable table, EasyBuilderTool tool, IEnumerable<SolmetorGraphic> graphics)
        {
            EasyBuilderSystem system = table.EasyBuilderSystem;

            try
            {
                // find the graphic image
                SolmetorGraphicImage graphicImage = graphics
                    .OfType<SolmetorGraphicImage>()
                    .SingleOrDefault(g => tool.CellRange.Contains(g.CellLocation));

                if (graphicImage == null)
                {
                    return;
                }

                // get the colormap fetched from the current tool result tag:
                Dictionary<Color, Color> colorToReplaceDict = GetColorMapAsTable(system, tool);

                // take the transparent color from the colormap if it maps one
                // (and drop that entry), otherwise ask the table for it.
                Color col = Color.Transparent;
                Color black;
                // Color.Transparent is looked up through ColorComparer, so the match follows that
                // comparer rather than Color's own equality.
                if (!colorToReplaceDict.TryGetValue(col, out black))
                {
                    black = table.GetTransparentColor(tool);
                }
                else
                {
                    // The transparent entry is taken out so the pixel remap loop below never
                    // rewrites pixels to the transparent color.
                    colorToReplaceDict.Remove(col);
                }

                // don't do anything if the transparent color is already
                // set correctly and an input region has been set
                bool hasBlack = graphicImage.TransparentColor.IsEqual(black);
                SolmetorImage image = graphicImage.Image;
                // Both conditions are needed to skip the work. A correct transparent color alone
                // does not mean the region has been limited to the tool graphic yet.
                if (hasBlack && image.InputRegion != null)
                {
                    return;
                }

                graphicImage.TransparentColor = black;

                // Edit graphics are searched before result graphics, so an edit composite wins
                // over a result one. Graphics with a negative Id are left out.
                SolmetorEditableDisplayGraphic firstCut = tool.GetEditGraphics()
                    .Concat(tool.GetResultGraphics())
                    .Where(g => g.Visible && g.InSightGraphic.Id >= 0)
                    .OfType<SolmetorEditableDisplayGraphic>()
                    .FirstOrDefault(g =>
                        g is SolmetorDisplayableComposite ||
                        g is ISolmetorDisplayableCompositeSubregionGraphic);

                // With no matching composite the input region is cleared, so the whole image is
                // used.
                image.InputRegion = firstCut != null ? firstCut.InSightGraphic : null;

                // remap the colors of the image buffer
                if (system.IsLiteUISupported)
                {
                    Rectangle rect = new Rectangle(Point.Empty.X, Point.Empty.Y, image.Width, image.Height);
                    // The buffer is switched to color before colors are replaced, since the
                    // highlight and mapped colors need a color format.
                    image.ChangePixelFormatAndBackup(SolmetorPixelFormat.Format24bppRgb);
                    // with a color map, replace each mapped color; otherwise highlight
                    // pixels by replacing the non-transparent color of black / white
                    if (colorToReplaceDict.Count > 0)
                    {
                        foreach (var toColorPair in colorToReplaceDict)
                        {
                            // Pixels of the original From color (the value) are painted with the
                            // To color (the key).
                            image.Buffer.ReplacePixels(rect, toColorPair.Value, toColorPair.Key);
                        }
                    }
                    else
                    {
                        // The image is taken as two-tone: whichever of black or white is not
                        // transparent is the flagged color. With a transparent color of black,
                        // white pixels are highlighted; any other transparent color highlights
                        // black pixels.
                        Color colorToReplace = black == Color.Black ? Color.White : Color.Black;
                        image.Buffer.ReplacePixels(rect, colorToReplace, LiteUIConstants.PixelCountToolHighlightColor);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure is logged and swallowed, so the image may be left with its
                // transparent color or region already changed but its pixels not remapped.
                ExceptionHelper.LogAndDebug(e);
            }
        }
    }
}
