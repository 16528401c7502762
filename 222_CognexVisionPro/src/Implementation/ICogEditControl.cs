using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// An edit control whose electric delegate, tool tips and electric indicators a parent edit
    /// control passes on to it (see CogRegisterComponentImpl).
    /// </summary>
    public interface ICogEditControl : ICogMultithreadedComponent
    {
        MethodInvoker ElectricDelegate { get; set; }

        bool ShowElectricIndicators { get; set; }

        bool ShowToolTips { get; set; }
    }
}
