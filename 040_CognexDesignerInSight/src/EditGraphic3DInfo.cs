/*
 * A subclass of EditGraphicInfo that adds no members; each constructor passes its arguments
 * unchanged to the matching base constructor.
 */
namespace Cognex.Designer.InSight
{
	public class EditGraphic3DInfo : EditGraphicInfo
	{
		public EditGraphic3DInfo()
		{
		}

		public EditGraphic3DInfo(Cognex.InSight.Remoting.Serialization.SolmetorCogEditInfo info, string path) : base(info, path)
		{
		}

		public EditGraphic3DInfo(string text) : base(text)
		{
		}
	}
}
