/*
 * Marks a startup job tree node as a directory or a file.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum StartupJobNodeType
    {
        Directory,

        File,
    }
}
