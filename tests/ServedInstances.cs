using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.ServiceLocator;

namespace Tests
{
    /// <summary>The service locator of a test: it serves the instances given to it by type, and null for any other.</summary>
    internal class ServedInstances : IServiceLocator
    {
        readonly object[] instances;

        public ServedInstances(params object[] instances) => this.instances = instances;

        public T GetInstance<T>(string contractName = null) => (T)GetInstance(typeof(T), contractName);
        public object GetInstance(Type type, string contractName = null) => instances.FirstOrDefault(type.IsInstanceOfType);
        public T GetInstanceOrDefault<T>(string contractName = null) => GetInstance<T>(contractName);
        public object GetInstanceOrDefault(Type type, string contractName = null) => GetInstance(type, contractName);
        public IEnumerable<T> GetInstances<T>(string contractName = null) => instances.OfType<T>();
        public IEnumerable GetInstances(Type type, string contractName = null) => instances.Where(type.IsInstanceOfType);
    }
}
