using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight
{
	/// <summary>
	/// An editable graphic of a spreadsheet: Text names it (the cell path it was read from, or a
	/// given text), Url is the resource through which the sensor edits it.
	/// </summary>
	public class EditGraphicInfo
	{
		public EditGraphicInfo()
		{
		}

		public EditGraphicInfo(SolmetorCogEditInfo info, string path)
		{
			Url = info?.Url;
			Text = path;
		}

		public EditGraphicInfo(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		public string Url { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
