/*
 * Hands out colours from a fixed six-entry palette in round-robin order through one static cursor
 * shared by all callers; Reset rewinds it to Red, and GetColor4F wraps the next entry as a
 * CogColor4F.
 */
using System.Collections.Generic;

using Cognex.VisionPro;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class Cog3DVisionDataGraphicRendererBaseColors
    {
        static int c = 0; 
        static List<CogColorConstants> mColors =  new List<CogColorConstants>() 
        {
            CogColorConstants.Red,
            CogColorConstants.Cyan,
            CogColorConstants.Magenta,
            CogColorConstants.White,
            CogColorConstants.Blue,
            CogColorConstants.Green            
        };
        static int mColorCount = mColors.Count;

        internal static void Reset()
        {
            c = 0;
        }

        internal static CogColorConstants GetColor()
        {
            // After Reset the seventh call wraps back to Red.
            c %= mColorCount; //just to be safe
            return mColors[c++];
        }
        internal static CogColor4F GetColor4F()
        {
            return new CogColor4F((int)GetColor(), 1);
        }

    }
}
