// The names that part 241's hosts give their panels (no part held them; TestHostControl names itself TestForm).
namespace Cognex.Designer.HMI.Controls.Internal
{
    public static class PanelNames
    {
        /// <summary>The name of the test host's panel (a valid element name).</summary>
        public const string TestForm = "TestForm";
    }
}
