using System;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Framework.Implementation;
using MivaNix.Meta;
using Xunit;

namespace Tests.MivaNixFramework
{
    // Part 123: a script equals only another script over the same native address; an object of another type
    // with the same hash, or a disposed script (null handle), is unequal.
    public class ScriptBaseTests
    {
        [Fact]
        public void OnlyAScriptOverTheSameAddressIsEqual()
        {
            var script = new Script(new NativeHandle(new IntPtr(0x1234)));

            Assert.True(script.Equals(new Script(new NativeHandle(new IntPtr(0x1234)))));
            Assert.False(script.Equals(script.GetHashCode()));
            Assert.False(script.Equals(new Script(null)));
        }

        private sealed class NativeHandle : IInteropHandle
        {
            public NativeHandle(IntPtr address) { this.Address = address; }
            public IntPtr SharedPtr => Address;
            public IntPtr Address { get; }
        }

        private sealed class Script : ScriptBase
        {
            private readonly IInteropHandle handle;
            public Script(IInteropHandle handle) { this.handle = handle; }
            public override IInteropHandle Handle => handle;
            public override TypeMeta GetTypeMeta() => null;
            public override event EventHandler<ChangedEventArgs> Changed { add { } remove { } }
            public override int ChangedEventSuspended => 0;
            public override void ResumeAndRaiseChangedEvent() { }
            public override void SuspendChangedEvent() { }
            public override ScriptBuildModeConstants BuildMode { get; set; }
            public override string Source { get; set; }
            public override ScriptLanguageConstants Language => ScriptLanguageConstants.CSharp;
            public override string Name { get; set; }
            public override bool Compiled => false;
            public override ScriptCompileResult ScriptCompileResult => null;
            public override void Compile() { }
        }
    }
}
