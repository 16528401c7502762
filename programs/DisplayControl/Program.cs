using System;

namespace DisplayControl
{
    // The exe's start for part 107's display-control sample, which the first commit left without one: it runs the
    // form's own start.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            DisplayControl.Main.Start();
        }
    }
}
