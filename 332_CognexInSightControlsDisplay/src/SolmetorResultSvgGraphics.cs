using Cognex.InSight.Controls;

namespace Cognex.InSight.Controls.Display
{
	/// <summary>
	/// Represents something in the results that has an SVG graphic and url
	/// </summary>
	class SolmetorResultSvgGraphics
	{
		string mSvg;
		string mUrl;

		/// <summary>
		/// Keeps the drawing paired with its link; both values are stored as given and never change
		/// afterwards.
		/// </summary>
		public SolmetorResultSvgGraphics(string url, string svg)
		{
			mUrl = url;
			mSvg = svg;
		}
		public string Svg
		{
			get
			{
				return mSvg;
			}
		}
		public string Url
		{
			get
			{
				return mUrl;
			}
		}
	}
}
