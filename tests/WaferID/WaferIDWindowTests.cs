using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.WaferID
{
    // The wafer-ID editor (part 415's Program) started with its options and no sensor: each start runs the program's
    // own Main in an application domain of its own, waits for its window's first screen, notes what the options set,
    // and closes the window.
    [Collection("Windows")]
    public class WaferIDWindowTests
    {
        [Serializable]
        public class Started
        {
            public string Title, Screen, UICulture;
            public bool PromptToSave, DisconnectEnabled;
            public string[] StartupJobs;
        }

        public class Start : MarshalByRefObject
        {
            static Control Find(Control parent, string typeName)
            {
                foreach (Control child in parent.Controls)
                {
                    Control found = child.GetType().Name == typeName ? child : Find(child, typeName);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }

            public Started Run(string exe, string[] args)
            {
                MethodInfo main = Assembly.LoadFrom(exe).GetType("Cognex.Telvaren.WaferIDExe.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                // The culture is read on the program's own thread once Main has returned: a call invoked on the window may
                // run inside another thread's context, culture included.
                string culture = null;
                var program = new Thread(() =>
                {
                    main.Invoke(null, new object[] { args });
                    culture = Thread.CurrentThread.CurrentUICulture.Name;
                });
                program.SetApartmentState(ApartmentState.STA);
                program.Start();
                Form form = null;
                for (int i = 0; i < 600 && form == null; i++)
                {
                    Thread.Sleep(100);
                    // The GUI first tells that its help file is missing (no help ships), and a camera whose job is not a
                    // wafer reader's says so: each notice is answered OK. The window is read only once no notice is open, as a
                    // notice's own loop may run in another thread's context, culture included.
                    Form[] boxes = ProgramRunner.OpenForms().Where(f => f.GetType().Name == "MessageBoxForm").ToArray();
                    foreach (Form box in boxes.Where(f => f.IsHandleCreated))
                    {
                        box.Invoke(new Action(box.Close));
                    }
                    form = boxes.Length > 0 ? null : ProgramRunner.OpenForms().FirstOrDefault(f => f.GetType().Name == "WaferID_Form" && f.IsHandleCreated && f.Visible);
                }
                if (form == null)
                {
                    throw new TimeoutException("no window");
                }
                var started = new Started();
                try
                {
                    form.Invoke(new Action(() =>
                    {
                        Control screen = Find(form, "TelvarenWaferIDScreen");
                        started.Title = form.Text;
                        started.Screen = screen?.GetType().Name;
                        started.PromptToSave = screen != null && (bool)screen.GetType().GetProperty("GUIOnlinePromptToSave").GetValue(screen);
                        Control gui = Find(form, "TelvarenWaferGUI");
                        started.DisconnectEnabled = ((Button)gui.GetType().GetProperty("DisconnectButton").GetValue(gui)).Enabled;
                        started.StartupJobs = ((ComboBox)gui.GetType().GetProperty("StartupJobComboBox").GetValue(gui)).Items.Cast<object>().Select(o => o.ToString()).ToArray();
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
                started.UICulture = culture;
                return started;
            }
        }

        static Started Run(string arguments)
        {
            AppDomain domain = AppDomain.CreateDomain("WaferID " + arguments, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var start = (Start)domain.CreateInstanceAndUnwrap(typeof(Start).Assembly.FullName, typeof(Start).FullName);
                return start.Run(ProgramRunner.Exe("WaferID"), arguments.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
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

        [Fact]
        public void WithoutASensorTheWaferScreenOpensOfflineUnderTheDefaultTitle()
        {
            Started started = Run("");
            Assert.Equal("TelvarenWaferIDScreen", started.Screen);
            Assert.StartsWith("Wafer ID - ", started.Title);
            Assert.False(started.PromptToSave);
        }

        [Fact]
        public void LangSetsTheWindowsCulture()
        {
            // Options are lowered before they are read; the culture name is not case sensitive.
            Started started = Run("/lang:ja-JP");
            Assert.Equal("ja-JP", started.UICulture);
        }

        [Fact]
        public void OnlineSavePromptReachesTheScreen()
        {
            Started started = Run("/onlinesaveprompt:true");
            Assert.True(started.PromptToSave);
        }

        [Fact]
        public void SensorUserAndPasswordLogOnAndOpenTheScreenConnected()
        {
            // A wafer reader's model holds "17"; the camera stand-in asks for the password given.
            string store = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(store);
            System.IO.File.WriteAllText(System.IO.Path.Combine(store, "wafer43.job"), "");
            var host = ProgramRunner.Start("InSightHost", "-a 127.0.0.43 -n wafer43 -m 1721 -p secret -d " + store);
            try
            {
                Thread.Sleep(1000);
                Started started = Run("127.0.0.43 admin secret");
                Assert.Equal("TelvarenWaferIDScreen", started.Screen);
                Assert.EndsWith(" - wafer43", started.Title);
                // The camera answers the editor's file list, so the connected screen is filled: the start-up job list holds
                // the job in the camera's store, and Disconnect is on.
                Assert.Equal(new[] { "wafer43.job" }, started.StartupJobs);
                Assert.True(started.DisconnectEnabled);
            }
            finally
            {
                host.Kill();
            }
        }
    }
}
