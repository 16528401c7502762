namespace Cognex.Extensions
{
    /// <summary>
    /// Starts a forms timer's interval anew (the network tree delays its queue's draining until the interval after the
    /// last item queued).
    /// </summary>
    public static class FormsTimerRestartExtensions
    {
        public static void Restart(this System.Windows.Forms.Timer timer)
        {
            timer.Stop();
            timer.Start();
        }
    }
}
