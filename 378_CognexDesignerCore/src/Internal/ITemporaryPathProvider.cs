using System;

namespace Cognex.Designer.Core.Internal
{
    public interface ITemporaryPathProvider
    {
        /// <summary>The folder for the application's temporary files.</summary>
        string TempPath { get; }
    }
}
