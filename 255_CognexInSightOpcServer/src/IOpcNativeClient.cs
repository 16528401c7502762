/*
 * Defines name-to-cell mapping calls, a tag write by item handle that returns an int, and a
 * read-only name and running state.
 */
namespace Cognex.InSight.Opc.Server
{
    public interface IOpcNativeClient
    {
        bool NativeClearAllNames();

        bool NativeSetNameToCell(string itemName, string cellName);

        int WriteInSightTag(int itemHandle, object value);

        string Name
        {
            get;
        }

        bool IsRunning
        {
            get;
        }
    }
}
