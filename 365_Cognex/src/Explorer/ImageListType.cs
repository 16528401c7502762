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
		/// <summary>The explorer's tool bars and menus (value not in the sources: the next free one); the form sets their list itself, by its large-icons option.</summary>
		toolbar,
		/// <summary>The image editor's tool bar (332's SolmetorImageEditor; value not in the sources: the next free one): SetImageSource has no case for it, so the tool bar keeps its own list.</summary>
		Common,
		/// <summary>The OPC sensor tree's (068) name of the small images.</summary>
		Small = All_16x16,
	}
}
