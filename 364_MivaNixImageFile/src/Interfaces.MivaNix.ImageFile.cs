// The interfaces of the MivaNix.ImageFile namespace that the callers of these parts name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.ImageFile
{
    public interface IImageFileProvider : Cognex.Rbbt.IReadOnlyCollection<MivaNix.IImage>
    {
    }
}
