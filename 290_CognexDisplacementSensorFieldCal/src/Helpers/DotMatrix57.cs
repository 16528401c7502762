using Cognex.VisionPro;
using Cognex.VisionPro3D;
using System.Collections.Generic;

namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    /// <summary>
    /// Writes numbers as 5x7 dot-matrix characters made of 3D point graphics, for labels in the
    /// 3D calibration view.
    /// </summary>
    public static class DotMatrix57
    {
        /// <summary>
        /// Rows of each character from top to bottom; the low five bits of a row are its dots,
        /// leftmost dot first (0x10).
        /// </summary>
        private static readonly Dictionary<char, byte[]> Characters = new Dictionary<char, byte[]>
        {
            { '0', new byte[] { 0x0E, 0x11, 0x13, 0x15, 0x19, 0x11, 0x0E } },
            { '1', new byte[] { 0x04, 0x0C, 0x04, 0x04, 0x04, 0x04, 0x0E } },
            { '2', new byte[] { 0x0E, 0x11, 0x01, 0x02, 0x04, 0x08, 0x1F } },
            { '3', new byte[] { 0x1F, 0x02, 0x04, 0x02, 0x01, 0x11, 0x0E } },
            { '4', new byte[] { 0x02, 0x06, 0x0A, 0x12, 0x1F, 0x02, 0x02 } },
            { '5', new byte[] { 0x1F, 0x10, 0x1E, 0x01, 0x01, 0x11, 0x0E } },
            { '6', new byte[] { 0x06, 0x08, 0x10, 0x1E, 0x11, 0x11, 0x0E } },
            { '7', new byte[] { 0x1F, 0x01, 0x02, 0x04, 0x08, 0x08, 0x08 } },
            { '8', new byte[] { 0x0E, 0x11, 0x11, 0x0E, 0x11, 0x11, 0x0E } },
            { '9', new byte[] { 0x0E, 0x11, 0x11, 0x0F, 0x01, 0x02, 0x0C } },
            { '-', new byte[] { 0x00, 0x00, 0x00, 0x1F, 0x00, 0x00, 0x00 } },
        };

        /// <summary>
        /// One point graphic for each dot of the text, centred on center in the XY plane of the
        /// sensor's 3D space, the dots scale apart; characters are one empty column apart. The
        /// dots are red when highlight is set (a subobject that is not valid, or the one
        /// highlighted), green otherwise. Characters other than digits and '-' are left blank.
        /// </summary>
        public static List<Cog3DGeometryGraphicBase> GetNumberGraphics(string text, Cog3DVect3 center, double scale, bool highlight)
        {
            var graphics = new List<Cog3DGeometryGraphicBase>();
            int columns = text.Length * 6 - 1;
            for (int i = 0; i < text.Length; i++)
            {
                byte[] rows;
                if (!Characters.TryGetValue(text[i], out rows))
                {
                    continue;
                }
                for (int row = 0; row < 7; row++)
                {
                    for (int column = 0; column < 5; column++)
                    {
                        if ((rows[row] & (0x10 >> column)) == 0)
                        {
                            continue;
                        }
                        var dot = new Cog3DPoint(
                            center.X + (i * 6 + column - (columns - 1) / 2.0) * scale,
                            center.Y + (3 - row) * scale,
                            center.Z);
                        dot.SelectedSpaceName3D = "Sensor3D";
                        var graphic = new Cog3DPointGraphic(dot);
                        graphic.Color = highlight ? CogColorConstants.Red : CogColorConstants.Green;
                        graphics.Add(graphic);
                    }
                }
            }
            return graphics;
        }
    }
}
