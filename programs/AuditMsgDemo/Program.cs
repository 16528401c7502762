using System;
using System.Windows.Forms;

namespace Cognex.AuditMsg
{
    // The start of part 001's audit message server demo window, which the first commit left without one.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ControllerForm());
        }
    }
}
