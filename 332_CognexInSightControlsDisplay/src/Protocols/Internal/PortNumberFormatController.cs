/*
 * Binds a Dec/Hex choice list to a port number format view and remembers the last chosen format
 * for each view type. The constructor fills the view's data source, restores the remembered choice
 * (Dec by default) and subscribes to selection changes. Each change then records the format and
 * shows hex only when Hex is chosen.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Protocols.Internal
{
	public class PortNumberFormatController
	{
		private readonly IPortNumberFormatView mView;
		private readonly string mViewKey;

		private static readonly Dictionary<PortNumberFormat, string> portNumberFormatText;
		/// <summary>
		/// Static and keyed by the view's runtime type name, so every view instance of one type
		/// shares a single remembered format that outlives the controller.
		/// </summary>
		private static readonly Dictionary<string, PortNumberFormat?> previousFormats;

		static PortNumberFormatController()
		{
			portNumberFormatText = new Dictionary<PortNumberFormat, string>();
			portNumberFormatText[PortNumberFormat.Dec] = InSightDisplay.Dec;
			portNumberFormatText[PortNumberFormat.Hex] = InSightDisplay.Hex;

			previousFormats = new Dictionary<string, PortNumberFormat?>();
		}

		public PortNumberFormatController(IPortNumberFormatView view)
		{
			mView = view;
			mViewKey = mView.GetType().Name;

			if (!previousFormats.ContainsKey(mViewKey))
			{
				previousFormats[mViewKey] = null;
			}

			mView.ValueMember = "Value";
			mView.DisplayMember = "Display";
			mView.DataSource = CreateDataSource();

			mView.ClearSelection();
			mView.SelectedValueChanged += mView_SelectedValueChanged;
			// A null entry, meaning no format has been remembered yet, starts the selection at
			// Dec.
			mView.SelectedValue = (previousFormats[mViewKey] ?? PortNumberFormat.Dec);

			// Called directly so the stored format and hex visibility are set here whether or not
			// setting SelectedValue raised the change event.
			UpdateViewFormat();
		}

		private void UpdateViewFormat()
		{
			// A selection that is not a PortNumberFormat, such as no selection, is treated as Dec.
			PortNumberFormat format = (mView.SelectedValue as PortNumberFormat?) ?? PortNumberFormat.Dec;
			previousFormats[mViewKey] = format;
			mView.HexVisible = (format == PortNumberFormat.Hex);
		}

		private object CreateDataSource()
		{
			PortNumberFormat[] allNumberFormats = { PortNumberFormat.Dec, PortNumberFormat.Hex };

			List<object> dataSource = new List<object>();
			foreach (PortNumberFormat numberFormat in allNumberFormats)
			{
				// Each anonymous item's Value and Display properties match the ValueMember and
				// DisplayMember names set in the constructor.
				dataSource.Add(new { Value = numberFormat, Display = portNumberFormatText[numberFormat] });
			}

			return dataSource;
		}

		private void mView_SelectedValueChanged(object sender, EventArgs e)
		{
			UpdateViewFormat();
		}

		private enum PortNumberFormat
		{
			Dec = 0,
			Hex = 1
		}
	}
}
