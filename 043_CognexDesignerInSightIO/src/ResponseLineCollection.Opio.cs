using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.InSight.IO
{
	public partial class ResponseLineCollection
	{
		/// <summary>
		/// Adds the output card's default lines: one response line for each valid line of the card's
		/// output bank, set high on the event.
		/// </summary>
		private void AddLinesFromOPIO()
		{
			var template = new PrioEventResponseLine();
			EnumWrapper bank = template.DefaultBank;
			foreach (int lineNumber in template.GetValidLineNumbers(bank))
			{
				Add(new PrioEventResponseLine
				{
					OutputLineBank = bank,
					OutputLineNumber = lineNumber,
					OutputLineValue = template.DefaultOutputLineValue
				});
			}
		}
	}
}
