using System;

namespace Cognex.Designer.Core
{
    public interface IGeneralProjectSettings
    {
        GeneralSettings Settings { get; }
    }
}
