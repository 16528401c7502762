using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

using TelvarenOriginal = Cognex.Telvaren;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// Provides a class implementation of the TELVAREN framework ITelvarenSystemInformation 
	/// </summary>
	[ComVisible(false)]
	public class TelvarenSystemInformation : TelvarenComponentBase, ITelvarenSystemInformation
	{
		private readonly TelvarenUrl _address;
		private readonly object _connectionSettings;
		private readonly string _model;
		private readonly string _serialNumber;
		private readonly string _softwareVersion;
		private readonly string _comments;
		private readonly string _deviceID;
		private readonly ITelvarenSystemTypeInformation _productTypeInformation;

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenSystemInformation"/> class.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <param name="connectionSettings">The connection settings.</param>
		/// <param name="model">The model.</param>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="softwareVersion">The software version.</param>
		/// <param name="browseName">Name of the browse.</param>
		/// <param name="displayName">The display name.</param>
		/// <param name="description">The description.</param>
		/// <param name="comments">The comments.</param>
		/// <param name="typeInfo">The type info.</param>
		public TelvarenSystemInformation(
			string address,
			object connectionSettings,
			string model,
			string serialNumber,
			string softwareVersion,
			string browseName,
			string displayName,
			string description,
			string comments,
			ITelvarenSystemTypeInformation typeInfo
		) : this(address, connectionSettings, model, serialNumber, softwareVersion, browseName, displayName, description, comments, null, typeInfo)
		{
		}
        /// <summary>
		/// Initializes a new instance of the <see cref="TelvarenSystemInformation"/> class.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <param name="connectionSettings">The connection settings.</param>
		/// <param name="model">The model.</param>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="softwareVersion">The software version.</param>
		/// <param name="browseName">Name of the browse.</param>
		/// <param name="displayName">The display name.</param>
		/// <param name="description">The description.</param>
		/// <param name="comments">The comments.</param>
		/// <param name="deviceID">An device identifier.</param>
		/// <param name="typeInfo">The type info.</param>
		public TelvarenSystemInformation(
			string address, 
			object connectionSettings, 
			string model, 
			string serialNumber,
			string softwareVersion, 
			string browseName,
			string displayName,
			string description,
			string comments,
            string deviceID,
            ITelvarenSystemTypeInformation typeInfo
		) : this(new TelvarenUrl(address), connectionSettings, model, serialNumber, softwareVersion, browseName, displayName, description, comments, deviceID, typeInfo)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenSystemInformation"/> class.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <param name="connectionSettings">The connection settings.</param>
		/// <param name="model">The model.</param>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="softwareVersion">The software version.</param>
		/// <param name="browseName">Name of the browse.</param>
		/// <param name="displayName">The display name.</param>
		/// <param name="description">The description.</param>
		/// <param name="comments">The comments.</param>
		/// <param name="deviceID">An device identifier.</param>
		/// <param name="typeInfo">The type info.</param>
		public TelvarenSystemInformation(
			TelvarenUrl address, 
			object connectionSettings, 
			string model, 
			string serialNumber,
			string softwareVersion, 
			string browseName,
			string displayName,
			string description,
			string comments,
            string deviceID,
            ITelvarenSystemTypeInformation typeInfo
		) : base(browseName, displayName, description)
		{
			_address = address;
			_connectionSettings = connectionSettings;
			_model = model;
			_serialNumber = serialNumber;
			_softwareVersion = softwareVersion;
			_comments = comments;
            _deviceID = deviceID;

			_productTypeInformation = typeInfo;

			// Models starting with "VV-" are stored without the dash.
			if (_model.StartsWith("VV-"))
			{
				// Removes only the dash at index 2, so "VV-1234" becomes "VV1234"; other models
				// keep their text. A null model throws here, so every caller must pass a non-null
				// model.
				_model = _model.Remove(2, 1);
			}
		}

		#region ITelvarenSystemInformation Members

		public string Address
		{
			// Returns the text the address was built from, not a normalized form, so two spellings
			// of the same address read back differently.
			get { return _address.OriginalString; }
		}

		public object ConnectionSettings
		{
			get { return _connectionSettings; }
		}

		public string Model
		{
			get { return _model; }
		}

		public string DeviceID
		{
			get { return _deviceID; }
		}

		public string SerialNumber
		{
			get { return _serialNumber; }
		}

		public string SoftwareVersion
		{
			get { return _softwareVersion; }
		}

		public string Comments
		{
			get { return _comments; }
		}

		public ITelvarenSystemTypeInformation TypeInformation
		{
			get { return _productTypeInformation; }
		}

		#endregion

		#region ITelvarenViewService Members

		/// <summary>
		/// Gets the available views.
		/// </summary>
		/// <value>The available views.</value>
		[TelvarenNonSerialized]
		[XmlIgnore]
		public ITelvarenNamedItem[] AvailableViews
		{
			get
			{
				// A new array is built on each read, so callers never share or change a cached
				// list; the one entry names the list-item view.
				return new ITelvarenNamedItem[]
				{  
					new TelvarenNamedItem("SystemViewForList", null, null) 
				} ;
			}
		}

		/// <summary>
		/// Creates the view.
		/// </summary>
		/// <param name="browseName">Name of the browse.</param>
		/// <returns>The list item view showing this system.</returns>
		public ITelvarenView CreateView(string browseName)
		{
			// The first icon is requested at size zero; ViewSizeChanged replaces it with a square
			// icon once the view has real bounds.
			TelvarenListItemView view = new TelvarenListItemView(null);
			view.Text = DisplayName;

            //////////////////////////////////////////////////
            // MT-26486 - For WM, iPhone versions > 2.0, replace the PerPixelAlpha by Alpha 
            TelvarenOriginal.Imaging.TelvarenPixelFormat imageFormat = TelvarenOriginal.Imaging.TelvarenPixelFormat.Format24bppRgb;

            //////////////////////////////////////////////////
            view.Icon = _productTypeInformation.GetSystemIcon(new TelvarenVector2F(0, 0), imageFormat);

			( view as ITelvarenView).Content = this;

			// Subscribing keeps this object reachable from the view for as long as the view lives,
			// because the handler is never removed here.
			view.ClientBoundsChanged += new EventHandler(ViewSizeChanged);
			
			return view;
		}

		/// <summary>
		/// Views the size changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ViewSizeChanged(object sender, EventArgs e)
		{
		    TelvarenListItemView view = sender as TelvarenListItemView;

		    if (view != null)
		    {
                // The smaller side is used so the icon stays square and fits, e.g. bounds 120 by
                // 48 give a 48 by 48 icon.
                float size = Math.Min(view.ClientBounds.SizeX, view.ClientBounds.SizeY);

                //////////////////////////////////////////////////
                // MT-26486 - For WM, iPhone versions > 2.0, replace the PerPixelAlpha by Alpha 
                TelvarenOriginal.Imaging.TelvarenPixelFormat imageFormat = TelvarenOriginal.Imaging.TelvarenPixelFormat.Format24bppRgb;

                //////////////////////////////////////////////////
                view.Icon = _productTypeInformation.GetSystemIcon(new TelvarenVector2F(size, size), imageFormat);
		    }
		}

		/// <summary>
        /// Occurs when the value of the <see cref="P:AvailableViews"/> property is changed.
		/// </summary>
		public event EventHandler AvailableViewsChanged;

		/// <summary>
		/// Called when the <see cref="AvailableViews"/> property is changed.
		/// </summary>
		protected void OnAvailableViewsChanged()
		{
			if (null != AvailableViewsChanged)
			{
				AvailableViewsChanged(this, EventArgs.Empty);
			}
		}

		#endregion

		#region overides
		/// <summary>
		/// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </returns>
		public override string ToString()
		{
		    // Falls back to the base text when the display name is empty; a null display name
		    // would throw here.
		    return (DisplayName.Length > 0) ? DisplayName : base.ToString();
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
		    TelvarenSystemInformation that = obj as TelvarenSystemInformation;

		    // Connection settings and the address are compared with ==, so unless their types
		    // overload it, equal values held in different instances do not match. The type
		    // information is not compared.
		    return that != null &&
		           that._address == _address &&
		           that._connectionSettings == _connectionSettings &&
		           that._model == _model &&
		           that._serialNumber == _serialNumber &&
		           that._softwareVersion == _softwareVersion &&
		           that._comments == _comments &&
		           that._deviceID == _deviceID &&
		           that.BrowseName == BrowseName &&
		           that.DisplayName == DisplayName &&
		           that.Description == Description;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode()
		{
			// Hashes only the address, which Equals also compares, so equal objects always share a
			// hash code; systems at one address share a bucket.
			return _address.GetHashCode();
		}
		#endregion
	}
}
