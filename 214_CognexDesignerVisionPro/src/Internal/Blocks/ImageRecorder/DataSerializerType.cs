/*
 * Describes one serializer choice with a name, a display name, two capability flags and two Type
 * values. Every property is a plain get/set over its own field with no validation, so null values
 * or mismatched types are kept as given.
 */
using System;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
	public class DataSerializerType
	{
		private string _displayName;

		private bool _isDownscaleSupported;

		private bool _isRemoteRecordSupported;

		private string _name;

		private Type _objectType;

		private Type _recorderType;

		public string DisplayName
		{
			get
			{
				return this._displayName;
			}
			set
			{
				this._displayName = value;
			}
		}

		public bool IsDownscaleSupported
		{
			get
			{
				return this._isDownscaleSupported;
			}
			set
			{
				this._isDownscaleSupported = value;
			}
		}

		public bool IsRemoteRecordSupported
		{
			get
			{
				return this._isRemoteRecordSupported;
			}
			set
			{
				this._isRemoteRecordSupported = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public Type ObjectType
		{
			get
			{
				return this._objectType;
			}
			set
			{
				this._objectType = value;
			}
		}

		/// <summary>
		/// Holds a Type, not an instance; nothing here checks which interface that type implements.
		/// </summary>
		public Type RecorderType
		{
			get
			{
				return this._recorderType;
			}
			set
			{
				this._recorderType = value;
			}
		}
		
	}
}
