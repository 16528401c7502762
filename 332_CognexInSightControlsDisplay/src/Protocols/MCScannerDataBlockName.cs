/*
 * Names six MC scanner data blocks, from control and status through command result.
 */
namespace Cognex.InSight.Controls.Display.Protocols
{
    public enum MCScannerDataBlockName
    {
        Control,
        Status,
        PLCInput,
        PLCOutput,
        Command,
        CommandResult,
    }
}
