using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.ServiceLocator
{
    /// <summary>
    /// Resolves the application's services and components by type and, optionally, contract name.
    /// </summary>
    public interface IServiceLocator
    {
        /// <summary>Returns the export of <typeparamref name="T"/>; throws when there is none.</summary>
        T GetInstance<T>(string contractName = null);

        object GetInstance(Type type, string contractName = null);

        /// <summary>Returns the export of <typeparamref name="T"/>, or default(T) when there is none.</summary>
        T GetInstanceOrDefault<T>(string contractName = null);

        object GetInstanceOrDefault(Type type, string contractName = null);

        IEnumerable<T> GetInstances<T>(string contractName = null);

        IEnumerable GetInstances(Type type, string contractName = null);
    }
}
