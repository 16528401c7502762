/*
 * Tracks up to two status indicators, each a tooltip keyed by IndicatorType, and raises
 * PropertyChanged so bound views can show or hide the matching icon. Add and Remove change the
 * dictionary and go through FireEvent, which notifies both the visibility property and the tooltip
 * property of that type. Merge builds a fresh instance that combines the tooltips of two others.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Tuna.Common
{
	public class Indicators : INotifyPropertyChanged
	{
		public enum IndicatorType
		{
			ApplyAcquisitionSetting,
			FilterOutdated
		}

		/// <summary>
		/// Holds at most one tooltip per type; the presence of a key is what makes that icon
		/// visible.
		/// </summary>
		private IDictionary<IndicatorType, string> _indicators;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsFilterIconVisible => HasIndicatorType(IndicatorType.FilterOutdated);

		/// <summary>
		/// Reads the entry directly, so it only has a value while IsFilterIconVisible is true; the
		/// same holds for ApplyAcqIconTooltip.
		/// </summary>
		public string FilterIconTooltip => _indicators[IndicatorType.FilterOutdated];

		public bool IsApplyAcqIconVisible => HasIndicatorType(IndicatorType.ApplyAcquisitionSetting);

		public string ApplyAcqIconTooltip => _indicators[IndicatorType.ApplyAcquisitionSetting];

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Indicators Merge(Indicators ind1, Indicators ind2)
		{
			// list collects ApplyAcquisitionSetting tooltips and list2 collects FilterOutdated
			// ones; each stays null until a source has that type.
			List<string> list = null;
			List<string> list2 = null;
			Indicators indicators = new Indicators();
			if (ind1.HasIndicatorType(IndicatorType.FilterOutdated))
			{
				list2 = new List<string>();
				list2.Add(ind1.FilterIconTooltip);
			}
			if (ind1.HasIndicatorType(IndicatorType.ApplyAcquisitionSetting))
			{
				list = new List<string>();
				list.Add(ind1.ApplyAcqIconTooltip);
			}
			if (ind2.HasIndicatorType(IndicatorType.FilterOutdated))
			{
				if (list2 == null)
				{
					list2 = new List<string>();
				}
				list2.Add(ind2.FilterIconTooltip);
			}
			if (ind2.HasIndicatorType(IndicatorType.ApplyAcquisitionSetting))
			{
				if (list == null)
				{
					list = new List<string>();
				}
				list.Add(ind2.ApplyAcqIconTooltip);
			}
			// Tooltips are joined with ind1 first: if ind1 has FilterOutdated "A" and ind2 has
			// "B", the result's tooltip is "A\nB". A type absent from both stays absent.
			if (list != null && list.Any())
			{
				indicators.Add(IndicatorType.ApplyAcquisitionSetting, string.Join("\n", list));
			}
			if (list2 != null && list2.Any())
			{
				indicators.Add(IndicatorType.FilterOutdated, string.Join("\n", list2));
			}
			return indicators;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(IndicatorType type, string tooltip)
		{
			// An existing tooltip is replaced rather than added again, and the event fires in both
			// cases.
			if (HasIndicatorType(type))
			{
				_indicators[type] = tooltip;
			}
			else
			{
				_indicators.Add(type, tooltip);
			}
			FireEvent(type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(IndicatorType type)
		{
			// Notifies only when an entry was actually removed, so removing an absent type raises
			// nothing.
			if (_indicators.Remove(type))
			{
				FireEvent(type);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasIndicatorType(IndicatorType type)
		{
			return _indicators.ContainsKey(type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FireEvent(IndicatorType type)
		{
			// Raises both names because adding or removing a type changes its visibility and its
			// tooltip together.
			switch (type) {
			case IndicatorType.ApplyAcquisitionSetting:
				OnPropertyChanged("IsApplyAcqIconVisible");
				OnPropertyChanged("ApplyAcqIconTooltip");
				break;
			case IndicatorType.FilterOutdated:
				OnPropertyChanged("IsFilterIconVisible");
				OnPropertyChanged("FilterIconTooltip");
				break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
