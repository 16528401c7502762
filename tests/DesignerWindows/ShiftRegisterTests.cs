using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Windows;
using Cognex.ServiceLocator;
using Xunit;

namespace Tests.DesignerWindows
{
    public class ShiftRegisterTests : IDisposable
    {
        /// <summary>The tag registry of a test: it keeps no tags.</summary>
        class NoTags : ITagManager
        {
            public event EventHandler<TagsChangedEventArgs> TagsChanged { add { } remove { } }
            public ITag[] Tags => new ITag[0];
            public void AddTag(ITag tag, TagCreationOption tagCreationOption = TagCreationOption.None) { }
            public void RemoveTag(string tagPath) { }
            public void RemoveTag(Handle handle) { }
            public void RemoveTags(IApplicationComponent owner) { }
            public ITagProxy SubscribeToTag(Handle handle) => null;
            public ITagProxy SubscribeToTag(string tagPath) => null;
        }

        readonly Cognex.Designer.Implementation.ComponentRegister register = new Cognex.Designer.Implementation.ComponentRegister();

        public ShiftRegisterTests() => Locator.Init(new ServedInstances(register, new NoTags()));

        public void Dispose() => Locator.Reset();

        // A full buffer whose size is lowered (5 to 2) at run time is trimmed to the new size on the next Add, so
        // its rows fit the rebuilt Buffer tag array.
        [Fact]
        public void AddAfterTheBufferSizeIsLoweredKeepsToTheNewSize()
        {
            var shiftRegister = new ShiftRegister { BufferSize = 5 };
            register.RegisterComponent(shiftRegister);
            for (int i = 0; i < 5; i++)
                shiftRegister.Add(i.ToString());

            shiftRegister.BufferSize = 2;

            Assert.Null(Record.Exception(() => shiftRegister.Add("5")));
        }
    }
}
