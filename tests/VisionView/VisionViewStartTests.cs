using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Xunit;

namespace Tests.VisionView
{
    // The display station's VisionView (part 452's CEProgram) started with its options: each start runs the program's
    // own Main in an application domain of its own (the framework keeps its configuration in statics), waits for the
    // main window's first screen, notes what the options set on the window, and closes the window.
    [Collection("Windows")]
    public class VisionViewStartTests
    {
        [Serializable]
        public class Started
        {
            public int Width, Height, WorkingWidth, WorkingHeight;
            public bool TopMost, ControlBox, SplashSeen;
            public FormBorderStyle Border;
            public string Screen;
            public string[] Languages, InstalledLanguages, SystemTypes, UnloadableAdapters;
            public int SelectedLanguages;
        }

        public class Start : MarshalByRefObject
        {
            // The main screen container's screens; message boxes of the start (a bad option, adapters that failed to
            // load) stand over them.
            static Control[] Screens(Form form)
            {
                return form.Controls[0].Controls.Cast<Control>().Where(c => c.GetType().Name != "TelvarenMessageBox").ToArray();
            }

            public Started Run(string exe, string[] args)
            {
                MethodInfo main = Assembly.LoadFrom(exe).GetType("VisionView.CEProgram").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                var program = new Thread(() => main.Invoke(null, new object[] { args }));
                program.Start();
                var started = new Started();
                Form form = null;
                for (int i = 0; i < 600 && form == null; i++)
                {
                    Thread.Sleep(100);
                    Form[] forms = ProgramRunner.OpenForms();
                    started.SplashSeen |= forms.Any(f => f.GetType().Name == "SplashScreen");
                    try
                    {
                        form = forms.FirstOrDefault(f => f.Text == "VisionView" && f.Controls.Count > 0 && Screens(f).Length > 0);
                    }
                    catch (InvalidOperationException)
                    {
                        // The program's thread added a screen while they were read: they are read again.
                    }
                }
                if (form == null)
                {
                    foreach (Form open in ProgramRunner.OpenForms().Where(f => f.Text == "VisionView").ToArray())
                    {
                        open.Invoke(new Action(open.Close));
                    }
                    throw new TimeoutException("no main screen");
                }
                try
                {
                    form.Invoke(new Action(() =>
                    {
                        Control screen = Screens(form)[0];
                        TelvarenSelector[] selectors = screen.Controls.Find("selectLanguage1", true).Concat(screen.Controls.Find("selectLanguage2", true)).OfType<TelvarenSelector>().ToArray();
                        started.Width = form.Width;
                        started.Height = form.Height;
                        started.WorkingWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                        started.WorkingHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                        started.TopMost = form.TopMost;
                        started.ControlBox = form.ControlBox;
                        started.Border = form.FormBorderStyle;
                        started.Screen = screen.GetType().Name;
                        // Five languages a column; the second column stays hidden with its designer choices for up to five.
                        int installed = TelvarenApplication.Configuration.InstalledCultures.Length;
                        started.Languages = selectors.Take(installed > 5 ? 2 : 1).SelectMany(s => s.Choices).Select(c => c.Text).ToArray();
                        started.SelectedLanguages = selectors.Count(s => s.SelectedIndex >= 0);
                        started.InstalledLanguages = TelvarenApplication.Configuration.InstalledCultures.Select(c => c.NativeName.Split('(')[0]).ToArray();
                        // The systems the station can be told to connect to, and the system managers that failed to load.
                        var systems = TelvarenApplication.GetSystemManager();
                        started.SystemTypes = systems.GetSystemTypes().Select(t => t.DisplayName).ToArray();
                        started.UnloadableAdapters = ((Cognex.Telvaren.ComponentModel.ITelvarenSystemManagerWithLoadFailureDetection)systems).UnloadableAdapters;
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

        static Started Run(string arguments)
        {
            AppDomain domain = AppDomain.CreateDomain("VisionView " + arguments, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var start = (Start)domain.CreateInstanceAndUnwrap(typeof(Start).Assembly.FullName, typeof(Start).FullName);
                return start.Run(ProgramRunner.Exe("VisionView"), arguments.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }
            finally
            {
                // Unloading waits for the domain's threads (the platform's listeners); the test does not wait long for it.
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
        public void FirstStartAsksForTheLanguage()
        {
            // No settings saved yet: the first screen lists the installed languages, one of them chosen.
            Started started = Run("-nosplash");
            Assert.Equal("TelvarenVisionViewLanguageScreen", started.Screen);
            Assert.NotEmpty(started.InstalledLanguages);
            Assert.Equal(started.InstalledLanguages.Length, started.Languages.Length);
            Assert.All(started.Languages, text => Assert.True(text == "" || started.InstalledLanguages.Contains(text), text));
            Assert.Equal(1, started.SelectedLanguages);
        }

        [Fact]
        public void TheStationOffersTheDataManReaders()
        {
            // The DataMan system manager (part 008) loads beside the others: its readers are among the system types.
            Started started = Run("-nosplash");
            Assert.Empty(started.UnloadableAdapters);
            Assert.Contains("DataMan300", started.SystemTypes);
            Assert.Contains("DataMan8000", started.SystemTypes);
        }

        [Fact]
        public void WithoutOptionsItFillsTheScreenBorderlessOnTop()
        {
            Started started = Run("");
            Assert.True(started.SplashSeen);
            Assert.Equal(FormBorderStyle.None, started.Border);
            Assert.True(started.TopMost);
            Assert.Equal(started.WorkingWidth, started.Width);
            Assert.Equal(started.WorkingHeight, started.Height);
        }

        [Fact]
        public void NoSplashShowsNoSplash()
        {
            Assert.False(Run("-nosplash").SplashSeen);
        }

        [Fact]
        public void BoundsSizeTheWindow()
        {
            Started started = Run("-nosplash -BOUNDS:10,20,700,500");
            Assert.Equal((700, 500), (started.Width, started.Height));
        }

        [Fact]
        public void WindowedGivesABorderedWindowNotOnTop()
        {
            Started started = Run("-nosplash -windowed");
            Assert.Equal(FormBorderStyle.FixedSingle, started.Border);
            Assert.True(started.ControlBox);
            Assert.False(started.TopMost);
        }

        [Fact]
        public void NotTopMostKeepsTheBorderlessWindowOffTop()
        {
            Started started = Run("-nosplash -nottopmost");
            Assert.Equal(FormBorderStyle.None, started.Border);
            Assert.False(started.TopMost);
        }
    }
}
