/*
 * Gives each control kind a fixed integer, named as an image index; the values are the odd numbers
 * from 1 to 57, rising by two.
 */
namespace Cognex.Explorer
{
	public enum ControlsImageIndex
	{
		ToolBox = 1,
		Button = 3,
		CheckBox = 5,
		Dialog = 7,
		ListBox = 9,
		Select = 11,
		MessageBox = 13,
		Wizard = 15,
		Link = 17,
		EditAnnulus = 19,
		EditCircle = 21,
		EditLine = 23,
		EditPoint = 25,
		EditRegion = 27,
		EditInt = 29,
		EditFloat = 31,
		EditString = 33,
		Chart = 35,
		ColorLabel = 37,
		MultiStatus = 39,
		Status = 41,
		StatusLight = 43,
		PlotArc = 45,
		PlotCircle = 47,
		PlotCross = 49,
		PlotLine = 51,
		PlotPoint = 53,
		PlotRegion = 55,
		PlotString = 57
	}
}
