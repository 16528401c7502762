/*
 * Shows a single byte inline as hex and decimal, or "Unknown" when there is no subject, in one
 * reused TextBlock.
 */
namespace Cognex.Designer.IDE.Visualization.Internal
{
	using System;
	using System.Windows.Controls;

	[ExportVisualizer(typeof(byte))]
	internal class ByteVisualizer : Visualizer
	{
		private readonly TextBlock textBlock;

		protected override bool IsComplexVisualizer()
		{
			return false;
		}

		protected override void OnValueChanged()
		{
			if (this.Subject != null)
			{
				var value = (byte)this.Subject;
				// For 255 this gives "0xFF (255)", with BitConverter supplying the two-digit
				// uppercase hex.
				var text = string.Format(
					"0x{0} ({1})",
					BitConverter.ToString(new byte[] { value }),
					value);
				this.textBlock.Text = text;
			}
			else
			{
				this.textBlock.Text = "Unknown";
			}

			this.UpdateContent(this.textBlock);
		}

		public ByteVisualizer()
		{
			this.textBlock = new TextBlock();
		}
	}
}
