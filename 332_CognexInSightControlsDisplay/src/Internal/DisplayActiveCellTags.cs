/*
 * Builds the cell tags used for display. Update extracts the tags inside the active range from the
 * full cell tag collection and gives each one a format: it fills default fonts into an existing
 * format, or attaches a new format built from the default format. GetCellTag answers lookups.
 * Inside the active range it reads the extracted collection. Outside it, it builds a tag from the
 * raw one, formats it the same way and caches it in a second collection that Update empties each
 * time it runs.
 */
using System;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplayActiveCellTags : DynamicValueComputed {
		#region Fields

		readonly DisplayCellTags mCellTags;
		readonly DisplayActiveRange mActiveRange;
		readonly DisplayDefaultFormat mDefaultFormat;
		SolmetorCellTagCollection mValue;
		/// <summary>
		/// Holds the formatted tags that were requested outside the active range, so a second
		/// request for the same location returns the same object.
		/// </summary>
		readonly SolmetorCellTagCollection mExtraTags = new SolmetorCellTagCollection();

		#endregion

		#region Constructors

		public DisplayActiveCellTags(DisplayCellTags cellTags, DisplayActiveRange activeRange, DisplayDefaultFormat defaultFormat)
			: base(new DynamicValue[] { cellTags, activeRange, defaultFormat }) {
			mCellTags = cellTags;
			mActiveRange = activeRange;
			mDefaultFormat = defaultFormat;
		}

		#endregion

		#region Properties

		public SolmetorCellTagCollection Value {
			get {
				Validate();
				return mValue;
			}
		}

		#endregion

		#region Methods

		public SolmetorCellTag GetCellTag(SolmetorCellLocation location) {
			Validate();

			// Inside the active range the answer comes straight from the collection Update built,
			// which is already formatted.
			if (mActiveRange.Value.Contains(location))
				return mValue[location];

			//	Outside the active range, look in the extra tags first
			if ((this.mExtraTags[location] is SolmetorCellTag result))
				//	We previously retrived this cell tag
				return result;
			else if (mCellTags.Value[location] is SolmetorCellTag raw) {
				// Outside the range, a new tag is built from the raw one and formatted with the
				// same rule Update uses before it is cached.
				result = new SolmetorCellTag(raw);

				var cellFormat = SolmetorCellFormat.FromTag(result);
				if (cellFormat != null)
					cellFormat.SetDefaultFonts(mDefaultFormat.Value.UnscaledFont, mDefaultFormat.Value.ScaledFont);
				else
					SolmetorCellFormat.ToTag(result, new SolmetorCellFormat(mDefaultFormat.Value));

				mExtraTags.Add(result);
				return result;
			} else
				//	Could not find requested cell location in mExtraTags nor in mCellTags.Value
				return null;
		}

		protected override void Update() {
			// Update the vale and the extra tags.
			mValue = mCellTags.Value.ExtractCellTags(mActiveRange.Value, true);
			// Emptied on every Update, so tags formatted against an earlier default format or
			// range are rebuilt on their next request.
			mExtraTags.Clear();
			foreach (SolmetorCellTag tag in mValue) {
				SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag(tag);
				if (cellFormat != null)
					cellFormat.SetDefaultFonts(mDefaultFormat.Value.UnscaledFont, mDefaultFormat.Value.ScaledFont);
				else
					SolmetorCellFormat.ToTag(tag, new SolmetorCellFormat(mDefaultFormat.Value));
			}
			// Raised on every Update, without comparing against the previous collection.
			OnChanged();
		}

		#endregion
	}
}
