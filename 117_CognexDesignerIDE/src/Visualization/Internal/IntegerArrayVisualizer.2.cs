/*
 * Shows an int array inline as a semicolon-separated list, refilling one TextBlock on each value
 * change and passing it to the base class; a subject that is not an int array yields empty text.
 */
namespace Cognex.Designer.IDE.Visualization.Internal
{
	using System.Linq;
	using System.Windows.Controls;

	/// <summary>
	/// Visualizer for integer arrays.
	/// </summary>
#pragma warning disable
	[ExportVisualizer(typeof(int[]))]
#pragma warning restore
	internal class IntegerArrayVisualizer : Visualizer
	{
		private readonly TextBlock textBlock;


		/// <summary>
		/// False.
		/// </summary>
		/// <returns>False.</returns>
		protected override bool IsComplexVisualizer()
		{
			return false;
		}

		protected override void OnValueChanged()
		{
			var values = this.Subject as int[];
			var text = string.Empty;
			if (values != null)
			{
				// At most 100 values are joined, so {1, 2, 3} becomes "1; 2; 3" and longer arrays
				// end in "...".
				text = string.Join<int>("; ", values.Take(100));
				if (values.Length > 100)
				{
					text += "...";
				}
			}

			this.textBlock.Text = text;

			this.UpdateContent(this.textBlock);
		}

		public IntegerArrayVisualizer()
		{
			this.textBlock = new TextBlock();
		}
	}
}
