/*
 * Names private-use character codes U+E001 through U+E011, one per glyph. Every value lies inside
 * the 0xE000 to 0xE0FF range that SolmetorSymbols.IsSymbol treats as a symbol, so
 * SolmetorSymbols.SplitString separates these characters from the text around them.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public abstract class SolmetorInSightSymbols
    {
        /// <summary>
        /// Codes rise by one from 0xE001. A new symbol must stay below 0xE100, or IsSymbol will
        /// treat it as text.
        /// </summary>
        public const char Button = (char)0xE001;
        public const char VisionTool = (char)0xE002;
        public const char ButtonUpArrow = (char)0xE003;
        public const char ButtonDownArrow = (char)0xE004;
        public const char ButtonRightArrow = (char)0xE005;
        public const char ButtonLeftArrow = (char)0xE006;
        public const char ButtonCross = (char)0xE007;
        public const char ButtonCircle = (char)0xE008;
        public const char ButtonTriangle = (char)0xE009;
        public const char ButtonSquare = (char)0xE00A;
        public const char EditRegion = (char)0xE00B;

        public const char OptionUnchecked = (char)0xE00C;
        public const char OptionChecked = (char)0xE00D;
        public const char Select = (char)0xE00E;

        public const char Dialog = (char)0xE00F;
        public const char Link = (char)0xE010;
        public const char Wizard = (char)0xE011;
    }
}
