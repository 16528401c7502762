using System;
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
            Locator.Init(new ServedInstances(new Cognex.Designer.Implementation.ComponentRegister()));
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
    }
}
