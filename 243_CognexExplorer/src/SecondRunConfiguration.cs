/*
 * Forwards a later launch's folder and arguments to the registered ExplorerForm, running SecondRun
 * on that form's UI thread through Invoke; it does nothing without a form.
 */
using System;
using System.Windows.Forms;

namespace Cognex.Explorer
{
    public class SecondRunConfiguration : MarshalByRefObject
    {
        internal static ExplorerForm ExplorerForm { get; set; }

        public void ProcessArgs(string currentDirectory, string[] args)
        {
            if (ExplorerForm != null)
            {
                ExplorerForm.Invoke(new MethodInvoker(() =>
                {
                    ExplorerForm.SecondRun(currentDirectory, args);
                }));
            }
        }
    }
}
