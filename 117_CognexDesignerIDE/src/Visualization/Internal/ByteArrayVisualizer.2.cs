/*
 * Renders a byte array inline as hex text, reusing one TextBlock that is refilled and handed to
 * the base class on each value change.
 */
namespace Cognex.Designer.IDE.Visualization.Internal
{
	using System;
	using System.Linq;
	using System.Windows.Controls;

#pragma warning disable
	[ExportVisualizer(typeof(byte), typeof(byte[]))]
#pragma warning restore
	internal class ByteArrayVisualizer : Visualizer
	{
		private readonly TextBlock textBlock;

		protected override bool IsComplexVisualizer()
		{
			return false;
		}

		protected override void OnValueChanged()
		{
			var bytes = this.Subject as byte[];
			string text = string.Empty;
			if (bytes != null)
			{
				// Only the first 100 bytes are shown, so {1, 255} becomes "01-FF", and "..." is
				// added when the array is longer than 100 bytes.
				text = BitConverter.ToString(bytes.Take(100).ToArray());
				if (bytes.Length > 100)
				{
					text += "...";
				}
			}

			this.textBlock.Text = text;

			this.UpdateContent(this.textBlock);
		}

		public ByteArrayVisualizer()
		{
			this.textBlock = new TextBlock();
		}
	}
}
