/*
 * Exposes a VisionPro record as a read-only tag. UpdateRecordValue stores the record and raises a
 * value change, the getters report the stored record, and any write throws.
 */
using System;
using System.Data;
using Cognex.VisionPro;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
	internal partial class RecordTag : Tag
	{
		public void UpdateRecordValue(ICogRecord newValue)
		{
			// The record is stored before the event is raised, so listeners that read the tag
			// value get the new record.
			_currentRecord = newValue;
			RaiseValueChange(newValue);
		}
		protected override Type GetDataType() => (typeof(ICogRecord));
		protected override bool GetIsConnected() => _isConnected;
		protected override bool GetIsReadOnly() => true;
		protected override object GetTagValue() => _currentRecord;
		protected override void SetTagValue(object value)
		{
			throw new ReadOnlyException(ResourceUtils.GetString(6722));
		}
	}
}
