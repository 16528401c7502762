// Names the record displays' pages give (RenderMode in their XAML, the selected record key flag of their
// Changed event); no file gives the engine's values.
namespace MivaNix.Display
{
	/// <summary> When a display draws. </summary>
	public enum DisplayRenderModeConstants
	{
		/// <summary> The display waits for its render thread before it shows a new subject. </summary>
		WaitForRenderThread = 0
	}

	/// <summary> The state flags of a record display's Changed event. </summary>
	public static class RecordDisplayStateFlags
	{
		/// <summary> Specifies that the selected record key is set (next bit after the display's own flags). </summary>
		public const long SelectedRecordKey = 36028797018963968;
	}
}
