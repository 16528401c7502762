namespace Cognex.Explorer
{
	public enum ImageListType
	{
		/// <summary>
		/// None is first, so default(ImageListType) is None.
		/// </summary>
		None,
		All_16x16,
		All_32x32,
		Tools_16x16,
		Controls_16x16,
		Functions_16x16,
		Functions_32x32,
	}
}
