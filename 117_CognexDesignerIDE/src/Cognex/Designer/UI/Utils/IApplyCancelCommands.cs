using System;

namespace Cognex.Designer.UI.Utils
{
    public interface IApplyCancelCommands
    {
    }
}
