// The constants of the MivaNix.ImageProcessing namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.ImageProcessing
{
    public enum ImageConvertBayerTypeConstants
    {
    }
}
