using System;
using System.Security.Cryptography.X509Certificates;
using Tests.Certificates;
using Xunit;

namespace Tests.CertificateStoreEditor
{
    // Mono keeps the machine's trusted root store in files of its own (under /usr/share/.mono); no setting moves it, so the
    // test takes its certificate out again.
    public class CertificateStoreEditorTests
    {
        const string Exe = "CertificateStoreEditor";

        [Fact]
        public void InstallsTheCertificateIntoTheMachineRootStore()
        {
            var certificate = new X509Certificate2(SelfSigned.Create("CertificateStoreEditor test").Der);
            var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            try
            {
                var (code, _) = ProgramRunner.Run(Exe, BitConverter.ToString(certificate.RawData).Replace("-", ""));
                Assert.Equal(0, code);
                store.Open(OpenFlags.ReadOnly);
                Assert.Single(store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false));
            }
            finally
            {
                store.Close();
                store.Open(OpenFlags.ReadWrite);
                store.Remove(certificate);
                store.Close();
            }
        }

        [Fact]
        public void BadArgumentExitsWithMinusOne()
        {
            // -1 is seen as 255 here, an exit code being one byte.
            Assert.Equal(255, ProgramRunner.Run(Exe, "3082A").ExitCode);
            Assert.Equal(255, ProgramRunner.Run(Exe, "30ZZ").ExitCode);
            Assert.Equal(255, ProgramRunner.Run(Exe, "").ExitCode);
        }
    }
}
