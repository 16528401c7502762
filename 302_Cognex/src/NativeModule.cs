// Stands in for the native engine's copy routines of its angle types (the engine is not rebuilt): ccDegree and
// ccRadian hold one double, so a copy is a plain assignment.

/// <summary>The engine's module functions that this part's angle structs call.</summary>
internal static unsafe class NativeModule
{
	/// <summary>Copies the angle at source into destination.</summary>
	public static void CopyDegree(ccDegree* destination, ccDegree* source)
	{
		*destination = *source;
	}

	/// <summary>Copies the angle at source into destination.</summary>
	public static void CopyRadian(ccRadian* destination, ccRadian* source)
	{
		*destination = *source;
	}
}
