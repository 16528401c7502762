using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.InSight
{
	/// <summary>
	/// This class stores information related to the tagged and untagged results available from the device
	/// </summary>
	internal class TelvarenTaggedResultMetadata : ITelvarenTaggedResultMetadata, ITelvarenNamedItem
	{
		private string _browseName;
		private string _description;

		#region ITelvarenTaggedResultMetadata Members

		/// <summary>
		/// The runtime System.Type of ResultValue for this result.
		/// If the ResultValue accessed is compatible with this Type, no exception will occur.
		/// </summary>
		public Type Type
		{
			// Callers can read ResultValue as this type without an exception.
			get;
			set;
		}

		/// <summary>
		/// True if the value of this result can be set by the client, False otherwise.
		/// </summary>
		public bool IsReadOnly
		{
			get;
			set;
		}

		/// <summary>
		/// True if an action is defined for this result.
		/// </summary>
		public bool HasAction
		{
			get;
			set;
		}

		#endregion

		#region ITelvarenNamedItem Members

		/// <summary>
		/// Use BrowseName to show on the UI
		/// </summary>
		public string DisplayName
		{
			// DisplayName always equals BrowseName; writes are ignored so the two can never
			// differ.
			get
			{
				return _browseName;
			}
			set
			{
			}
		}

		/// <summary>
		/// Matches SourceName on the device or BrowseName for Non InSight tagged results
		/// </summary>
		public string BrowseName
		{
			get
			{
				return _browseName;
			}
			// The equality check only avoids a redundant assignment, since nothing else happens on
			// change.
			set
			{
				if (_browseName != value)
				{
					_browseName = value;
				}
			}
		}

		/// <summary>
		/// Description of the item.
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				if (_description != value)
				{
					_description = value;
				}
			}
		}

		#endregion
		/// <summary>
		/// To string displays the display name
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns null when BrowseName was never set.
			return _browseName;
		}
	}
}
