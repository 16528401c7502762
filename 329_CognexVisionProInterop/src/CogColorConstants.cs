/*
 * Encodes colors with red in the low byte, green in the middle byte and blue in the high byte, so
 * cogColorOrange, 0x80ff, is full red plus half green.
 */
namespace Cognex.VisionPro.Interop {
    
    
    // Cognex.VisionPro.CogColorConstants
    
    public enum CogColorConstants {
        
        cogColorBlack = 0,

        cogColorDarkGrey = 0x404040,

        cogColorGrey = 0x808080,

        cogColorLightGrey = 0xc0c0c0,

        cogColorWhite = 0xffffff,

        cogColorRed = 0xff,

        cogColorDarkRed = 0x80,

        cogColorOrange = 0x80ff,

        cogColorYellow = 0xffff,

        cogColorGreen = 0xff00,

        cogColorDarkGreen = 0x8000,

        cogColorCyan = 0xffff00,

        cogColorBlue = 0xff0000,

        cogColorPurple = 0xff0080,

        cogColorMagenta = 0xff00ff,
        
        /// <summary>
        /// -1 lies outside every 24-bit color value, so it cannot clash with a real color.
        /// </summary>
        cogColorNone = -1
    }
}
