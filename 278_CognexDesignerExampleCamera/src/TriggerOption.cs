/*
 * Trigger modes of SampleCamera: Manual acquires on request, FreeRun on a timer.
 */
namespace Cognex.Designer.ExampleCamera
{
    public enum TriggerOption
    {
        Manual,
        FreeRun
    }
}
