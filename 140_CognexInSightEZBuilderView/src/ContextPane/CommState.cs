/*
 * Communication setup states, from directions through protocol selection and configuration.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public enum CommState
    {
        Directions,
        Opc,
        EasyView,
        WriteImageFTP,
        WriteImageLocal,
        SelectProtocol,
        ConfigureProtocol
    }
}
