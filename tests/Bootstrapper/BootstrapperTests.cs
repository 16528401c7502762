using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.Bootstrapper
{
    // Part 232's bootstrapper application started by the example engine (programs/Bootstrapper): its Main runs in an
    // application domain of its own, the test waits for the page window's first page once the engine's detection is
    // done, notes it, and closes the window.
    [Collection("Windows")]
    public class BootstrapperTests
    {
        [Serializable]
        public class Started
        {
            public string Page, Title;
            public bool NextEnabled;
            public int ExitCode;
        }

        public class Start : MarshalByRefObject
        {
            public Started Run(string exe)
            {
                MethodInfo main = Assembly.LoadFrom(exe).GetType("Bootstrapper.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                var started = new Started();
                var program = new Thread(() => started.ExitCode = (int)main.Invoke(null, new object[] { new string[0] }));
                program.SetApartmentState(ApartmentState.STA);
                program.Start();
                Form form = null;
                TabControl pages = null;
                for (int i = 0; i < 600 && (pages == null || pages.SelectedIndex <= 0); i++)
                {
                    Thread.Sleep(100);
                    form = ProgramRunner.OpenForms().FirstOrDefault(f => f.GetType().Name == "PageHost" && f.IsHandleCreated && f.Visible);
                    pages = form?.Controls.OfType<TabControl>().FirstOrDefault();
                }
                if (pages == null || pages.SelectedIndex <= 0)
                {
                    throw new TimeoutException("no first page");
                }
                try
                {
                    form.Invoke(new Action(() =>
                    {
                        Control page = pages.SelectedTab.Controls[0];
                        started.Page = page.GetType().Name;
                        started.Title = (string)page.GetType().GetProperty("Title").GetValue(page);
                        started.NextEnabled = form.AcceptButton is Control next && next.Enabled;
                    }));
                }
                finally
                {
                    form.Invoke(new Action(form.Close));
                }
                if (!program.Join(30000))
                {
                    throw new TimeoutException("Main did not end");
                }
                return started;
            }
        }

        [Fact]
        public void TheFullUIInstallOpensOnTheLicensePageOnceTheEngineHasDetected()
        {
            AppDomain domain = AppDomain.CreateDomain("Bootstrapper", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var start = (Start)domain.CreateInstanceAndUnwrap(typeof(Start).Assembly.FullName, typeof(Start).FullName);
                Started started = start.Run(ProgramRunner.Exe("Bootstrapper"));
                Assert.Equal("LicenseAgreementPage", started.Page);
                Assert.Equal("Lincence agreement", started.Title);
                Assert.False(started.NextEnabled);
                Assert.Equal(0, started.ExitCode);
            }
            finally
            {
                var unload = new Thread(() =>
                {
                    try
                    {
                        AppDomain.Unload(domain);
                    }
                    catch (CannotUnloadAppDomainException)
                    {
                    }
                }) { IsBackground = true };
                unload.Start();
                unload.Join(10000);
            }
        }
    }
}
