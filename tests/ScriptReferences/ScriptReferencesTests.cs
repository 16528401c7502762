using System;
using System.IO;
using Cognex.Designer.Scripting.CSharp.Internal;
using Xunit;

namespace Tests.ScriptReferences
{
    public class ScriptReferencesTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "ScriptReferences-" + Guid.NewGuid().ToString("N"));

        public ScriptReferencesTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AReferenceOfARegisteredGroupResolvesToTheGroupsFolder()
        {
            var assembly = Path.Combine(folder, "ScriptHelpers" + Guid.NewGuid().ToString("N") + ".dll");
            File.WriteAllBytes(assembly, new byte[] { 0x4d, 0x5a });

            ScriptReferenceResolver.RegisterReferenceGroup("Helpers", folder, true);

            Assert.Contains(ScriptReferenceResolver.AvailableReferences, r => r.GroupName == "Helpers" && r.ReferenceName == Path.GetFileName(assembly));
            Assert.Equal(assembly, ScriptReferenceResolver.ResolveReference(Path.GetFileName(assembly)));
        }

        [Fact]
        public void ASystemAssemblyInAGroupsFolderIsNotOffered()
        {
            File.WriteAllBytes(Path.Combine(folder, "System.Core.dll"), new byte[] { 0x4d, 0x5a });

            ScriptReferenceResolver.RegisterReferenceGroup("WithSystem", folder, true);

            Assert.DoesNotContain(ScriptReferenceResolver.AvailableReferences, r => r.GroupName == "WithSystem" && r.ReferenceName == "System.Core.dll");
        }
    }
}
