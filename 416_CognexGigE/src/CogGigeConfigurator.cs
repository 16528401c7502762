namespace Cognex.GigE
{
    /// <summary>
    /// The GigE configurator's window; the helpers here take only its title, for the captions of their message boxes.
    /// </summary>
    public partial class CogGigeConfigurator
    {
        public const string AppTitle = "GigE Configurator";
    }
}
