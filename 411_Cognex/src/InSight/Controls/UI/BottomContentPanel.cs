/*
 * A WinForms panel whose constructor sets its padding, margin, auto-size behaviour and minimum
 * size. Its property redeclarations only add DefaultValue attributes that match those constructor
 * values, so the designer treats those values as defaults and does not serialize them.
 */
namespace Cognex.InSight.Controls.UI
{
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;

	public class BottomContentPanel : Panel, ICognexControl
	{
		public BottomContentPanel()
			: base()
		{
			this.Padding = new Padding(10, 0, 10, 10);
			this.Margin = new Padding(0);
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.MinimumSize = new Size(10, 10);
		}

		/// <summary>
		/// Each DefaultValue here must stay equal to the value set in the constructor, or the
		/// designer will persist or reset the wrong value.
		/// </summary>
		[DefaultValue(typeof(Padding), "10, 0, 10, 10")]
		public new Padding Padding
		{
			get
			{
				return base.Padding;
			}
			set
			{
				base.Padding = value;
			}
		}

		[DefaultValue(typeof(Padding), "0, 0, 0, 0")]
		public new Padding Margin
		{
			get
			{
				return base.Margin;
			}
			set
			{
				base.Margin = value;
			}
		}

		[DefaultValue(true)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}

		[DefaultValue(AutoSizeMode.GrowAndShrink)]
		public new AutoSizeMode AutoSizeMode
		{
			get
			{
				return base.AutoSizeMode;
			}
			set
			{
				base.AutoSizeMode = value;
			}
		}

		[DefaultValue(typeof(Size), "10, 10")]
		public new Size MinimumSize
		{
			get
			{
				return base.MinimumSize;
			}
			set
			{
				base.MinimumSize = value;
			}
		}
	}
}
