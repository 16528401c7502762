/*
 * A list view row that ties a discrete I/O line number and its direction to a Windows Forms
 * control; constructors set the line through the checked property.
 */
using System;
using System.Windows.Forms;

using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.QuickBuild.Implementation;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIOListViewItem : System.Windows.Forms.ListViewItem
	{
		private Control						_control;
		private int							_line;
		private DiscreteIOLineType			_lineType;

		public enum DiscreteIOLineType
		{
			InputOnly = 0,
			OutputOnly = 1,
			BiDirection = 2
		}

		public Control ViewControl
		{
			get
			{
				return _control;
			}
			set
			{
				_control = value;
			}
		}

		public int Line
		{
			get
			{
				return _line;
			}
			set
			{
				// Zero is accepted; only negative numbers are rejected, and the stored line keeps
				// its old value when this throws.
				if (value < 0)
				{
					throw new ArgumentException(Cognex.VisionPro.CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOListViewItemLine"));
				}
				_line = value;
			}
		}

		public DiscreteIOLineType LineType
		{
			get
			{
				return _lineType;
			}
			set
			{
				_lineType = value;
			}
		}

		public CogIOListViewItem(string text, int imageIndex, int line, DiscreteIOLineType lineType, Control control) : base(text, imageIndex)
		{
			_control = control;
			// Goes through the Line setter so constructors also reject negative line numbers.
			Line = line;
			_lineType = lineType;
		}
		public CogIOListViewItem(string text, int line, DiscreteIOLineType lineType, Control control) : base(text)
		{
			_control = control;
			Line = line;
			_lineType = lineType;
		}

		/// <summary>
		/// Line stays 0 and LineType stays InputOnly, the enum's zero value.
		/// </summary>
		public CogIOListViewItem(string text, Control control) : base(text)
		{
			_control = control;
		}
	}
}
