using System;
using System.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// Simple string-based implementation of ITelvarenNamedItem suitable for use in any
	/// INamedItem search or Get operation
	/// </summary>
	public class TelvarenNamedItem : ITelvarenNamedItem
	{
		private string _browseName;
		private string _displayName;
		private string _description;

		/// <summary>
		/// Constructor
		/// </summary>
		public TelvarenNamedItem(string browseName, string displayName, string description)
		{
			this._browseName = browseName;
			this._displayName = displayName;
			// An empty description is stored as null, so Description falls back to DisplayName and
			// then to BrowseName.
			this._description = String.IsNullOrEmpty(description) ? null : description;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public TelvarenNamedItem(ITelvarenNamedItem name)
		{
			// A null source leaves all three fields null.
			if (name != null)
			{
				if (name is TelvarenNamedItem)
				{
					// Copies the raw fields, so the copy keeps the same fallbacks instead of fixed
					// strings.
					this._browseName = (name as TelvarenNamedItem)._browseName;
					this._displayName = (name as TelvarenNamedItem)._displayName;
					this._description = (name as TelvarenNamedItem)._description;
				}
				else
				{
					// Other implementations are read through their properties, so any fallback
					// values they return become stored values.
					this._browseName = name.BrowseName;
					this._displayName = name.DisplayName;
					this._description = name.Description;
				}
			}
		}

		/// <summary>
		/// Unlocalized display names
		/// </summary>
		[Browsable(false)]
		public string DisplayName
		{
			get
			{
				return _displayName ?? BrowseName;
			}
			set
			{
				_displayName = value;
			}
		}

		/// <summary>
		/// Unique Browse name
		/// </summary>
		[Browsable(false)]
		public string BrowseName
		{
			get
			{
				return _browseName;
			}
			set
			{
				_browseName = value;
			}
		}

		/// <summary>
		/// Description
		/// </summary>
		[Browsable(false)]
		public string Description
		{
			get
			{
				// Write non-null Description out
				return _description ?? DisplayName;
			}
			protected set
			{
				_description = value;
			}
		}
	}
}
