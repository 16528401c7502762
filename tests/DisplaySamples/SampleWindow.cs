using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;

namespace Tests.DisplaySamples
{
    /// <summary>What a sample's window showed: its title, its display's connection and status line, and its controls'
    /// texts and enabled states (by name).</summary>
    [Serializable]
    public class Shown
    {
        public string Title, Status, ConnectError;
        public bool HasDisplay, Connected;
        public Dictionary<string, string> Texts = new Dictionary<string, string>();
        public Dictionary<string, bool> Enabled = new Dictionary<string, bool>();
    }

    /// <summary>Runs a sample exe's own Main in an application domain of its own, waits for its window, types into its
    /// boxes, clicks its connect button and waits for the display's connect to end, then notes what the window shows
    /// and closes it.</summary>
    public class SampleWindow : MarshalByRefObject
    {
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                {
                    yield return inner;
                }
            }
        }

        public Shown Run(string exe, string mainType, Dictionary<string, string> typed, string connectButton)
        {
            MethodInfo main = Assembly.LoadFrom(exe).GetType(mainType).GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            var program = new Thread(() => main.Invoke(null, new object[0]));
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Form form = null;
            for (int i = 0; i < 600 && form == null; i++)
            {
                Thread.Sleep(100);
                form = ProgramRunner.OpenForms().FirstOrDefault(f => f.IsHandleCreated && f.Visible);
            }
            if (form == null)
            {
                throw new TimeoutException("no window");
            }
            var shown = new Shown();
            try
            {
                var display = (SolmetorInSightDisplay)form.Invoke(new Func<SolmetorInSightDisplay>(() => All(form).OfType<SolmetorInSightDisplay>().FirstOrDefault()));
                shown.HasDisplay = display != null;
                if (connectButton != null)
                {
                    var completed = new ManualResetEvent(false);
                    form.Invoke(new Action(() =>
                    {
                        foreach (var box in typed)
                        {
                            form.Controls.Find(box.Key, true)[0].Text = box.Value;
                        }
                        display.ConnectCompleted += (sender, e) => { shown.ConnectError = e.Exception?.GetType().Name; completed.Set(); };
                        ((Button)form.Controls.Find(connectButton, true)[0]).PerformClick();
                    }));
                    if (!completed.WaitOne(60000))
                    {
                        throw new TimeoutException("the connect did not end");
                    }
                }
                form.Invoke(new Action(() =>
                {
                    shown.Title = form.Text;
                    shown.Connected = display != null && display.Connected;
                    shown.Status = display?.StatusInformation;
                    foreach (Control control in All(form).Where(c => !string.IsNullOrEmpty(c.Name)))
                    {
                        shown.Texts[control.Name] = control.Text;
                        shown.Enabled[control.Name] = control.Enabled;
                    }
                    foreach (StatusBar bar in All(form).OfType<StatusBar>())
                    {
                        foreach (StatusBarPanel panel in bar.Panels)
                        {
                            shown.Texts[panel.Name] = panel.Text;
                        }
                    }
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
            return shown;
        }

        /// <summary>Runs the sample in a domain of its own, which is unloaded afterwards.</summary>
        public static Shown Start(string exeName, string mainType, Dictionary<string, string> typed = null, string connectButton = null)
        {
            AppDomain domain = AppDomain.CreateDomain(exeName, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var window = (SampleWindow)domain.CreateInstanceAndUnwrap(typeof(SampleWindow).Assembly.FullName, typeof(SampleWindow).FullName);
                return window.Run(ProgramRunner.Exe(exeName), mainType, typed, connectButton);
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
