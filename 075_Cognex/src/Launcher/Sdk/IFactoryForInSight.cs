using System;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// Factory for InSight devices; it must be disposed.
    /// </summary>
    public interface IFactoryForInSight : IFactory, IDisposable
    {
        /// <summary>
        /// Set the maximum version to search for.
        /// </summary>
        void SetInSightOptions(Version maxVersion);
    }
}
