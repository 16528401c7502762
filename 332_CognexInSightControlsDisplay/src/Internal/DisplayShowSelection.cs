namespace Cognex.InSight.Controls.Display.Internal
{
	//-----------------------------------------------------------------------------
	internal sealed class DisplayShowSelection : DynamicValueBoolean
	{
		//---------------------------------------------------------------------------
		internal DisplayShowSelection()
			: base(true)
		{

		}
	}
}
