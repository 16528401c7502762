using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.ServiceLocator;
using Xunit;

namespace Tests.Sequences
{
    public class SingleEventGeneratorTests
    {
        // Part 395's event start of a task: saved with the project's JSON serializer while its event source is not
        // registered (not loaded yet, or removed), the start keeps the event it was set to and gets it back on load.
        [Fact]
        public void TheEventNameIsSavedWhileTheSourceIsNotConnected()
        {
            Locator.Init(new RegisterOnly(new Cognex.Designer.Implementation.ComponentRegister()));
            try
            {
                var generator = new SingleEventGenerator { EventSource = "Camera1", EventName = "AcquisitionComplete" };
                var serializer = new DefaultJsonSerializer();

                string saved = serializer.Serialize(generator);
                var loaded = (SingleEventGenerator)serializer.Deserialize<TaskStartGenerator>(saved);

                Assert.Equal("AcquisitionComplete", generator.EventName);
                Assert.Equal("Camera1", loaded.EventSource);
                Assert.Equal("AcquisitionComplete", loaded.EventName);
            }
            finally
            {
                Locator.Reset();
            }
        }

        class RegisterOnly : IServiceLocator
        {
            readonly IRegister register;

            public RegisterOnly(IRegister register) => this.register = register;

            public T GetInstance<T>(string contractName = null) => (T)GetInstance(typeof(T), contractName);
            public object GetInstance(Type type, string contractName = null) => type == typeof(IRegister) ? register : null;
            public T GetInstanceOrDefault<T>(string contractName = null) => (T)GetInstance(typeof(T), contractName);
            public object GetInstanceOrDefault(Type type, string contractName = null) => GetInstance(type, contractName);
            public IEnumerable<T> GetInstances<T>(string contractName = null) => new T[0];
            public IEnumerable GetInstances(Type type, string contractName = null) => new object[0];
        }
    }
}
