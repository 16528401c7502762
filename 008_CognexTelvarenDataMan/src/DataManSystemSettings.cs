namespace Cognex.Telvaren.DataMan
{
	using System.Collections.Generic;
	using Cognex.Telvaren.ComponentModel.Implementation;
	using Cognex.Telvaren.Services;

	/// <summary>
	/// Represents the settings saved by a TelvarenDataManSystem
	/// </summary>
	public class TelvarenDataManSystemSettings : TelvarenVisionSystemSettings
	{
        /// <summary>
        /// Every option defaults to true, both for new keys and when a stored settings object is
        /// created.
        /// </summary>
        private bool _showImage = true;
        private bool _showReadString = true;
        private bool _filmstripEnabled = true;
        private bool _captureReadsToFilmstrip = true;
        private bool _captureNoReadsToFilmstrip = true;
        private bool _saveConfigurationToUSB = true;

        /// <summary>
        /// Creates an (empty) instance of the settings
        /// </summary>
        public TelvarenDataManSystemSettings() { }
        /// <summary>
        /// Creates an instance of the settings
        /// </summary>
        /// <param name="key">the key used to preserved these settings</param>
        public TelvarenDataManSystemSettings(string key) : base(key) { }
		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="other"></param>
        public TelvarenDataManSystemSettings(TelvarenDataManSystemSettings other)
            : base(other)
		{
			// ShowImage is read through its property, while the other values are read straight
			// from the fields. The two give the same value here.
			_showImage = other.ShowImage;
            _showReadString = other._showReadString;
            _filmstripEnabled = other._filmstripEnabled;
            _captureReadsToFilmstrip = other._captureReadsToFilmstrip;
            _captureNoReadsToFilmstrip = other._captureNoReadsToFilmstrip;
			_filmstripEnabled = other._filmstripEnabled;
            _saveConfigurationToUSB = other._saveConfigurationToUSB;
        }

        /// <summary>
        /// determines whether the image window should be visible after connecting.
        /// </summary>
        public bool ShowImage
        {
            get
            {
                return _showImage;
            }
            set
            {
                _showImage = value;
            }
        }

        /// <summary>
        /// determines whether the read result window should be visible after connecting.
        /// </summary>
        public bool ShowReadString
        {
            get
            {
                return _showReadString;
            }
            set
            {
                _showReadString = value;
            }
        }

        /// <summary>
        /// determines whether the filmstrip window should be visible after connecting.
        /// </summary>
        public bool FilmstripEnabled
        {
            get
            {
                return _filmstripEnabled;
            }
            set
            {
                _filmstripEnabled = value;
            }
        }
        /// <summary>
        /// determines whether the filmstrip window should be visible after connecting.
        /// </summary>
        public bool CaptureReadsToFilmstrip
        {
            get
            {
                return _captureReadsToFilmstrip;
            }
            set
            {
                _captureReadsToFilmstrip = value;
            }
        }
        /// <summary>
        /// determines whether the filmstrip window should be visible after connecting.
        /// </summary>
        public bool CaptureNoReadsToFilmstrip
        {
            get
            {
                return _captureNoReadsToFilmstrip;
            }
            set
            {
                _captureNoReadsToFilmstrip = value;
            }
        }
        /// <summary>
        /// Flag whether the chosen current job should be saved to the DataMan USB stick when prompted to do so.
        /// </summary>
        public bool SaveConfigurationToUSB
        {
            get
            {
                return _saveConfigurationToUSB;
            }
            set
            {
                _saveConfigurationToUSB = value;
            }
        }
	}

	/// <summary>
	/// The storage name is the identifier for persisted data, so renaming it would orphan existing
	/// saved settings.
	/// </summary>
	[TelvarenSettingsStorageName("DataManSystemSettings")]
	/// <summary>
	/// This is the class that gets serialized to disk that holds all the settings
	/// </summary>
	public class TelvarenDataManAllSystemsSettings
	{
		private List<TelvarenDataManSystemSettings> _DataManSystems = new List<TelvarenDataManSystemSettings>();
		/// <summary>
		/// Creates a (blank) instance of the all-systems settings.
		/// </summary>
		public TelvarenDataManAllSystemsSettings() { }

		/// <summary>
		/// This property getter/setter is absolutely necessary for serialization
		/// to work.  Its only purpose is to allow for the properties of this
		/// class to be examined via reflection by the serialization techniques
		/// being employed.  If this requirement seems odd, know that the interior
		/// list is not serialized by default, but is if you use this technique.
		/// </summary>
		public List<TelvarenDataManSystemSettings> DataManSystems
		{
			get
			{
				return _DataManSystems;
			}
			set
			{
				// Null is replaced with an empty list, so GetSettings and SetSettings can always
				// enumerate.
				_DataManSystems = (value == null ? new List<TelvarenDataManSystemSettings>() : value);
			}
		}

        /// <summary>
        /// based upon the provided key (the system address), find that system
        /// in the list (if it exists) and return it.  If it does not exist, return
        /// an empty TelvarenDataManSystemSettings with that key.
        /// </summary>
        /// <param name="key">key used to give systems preserved settings</param>
        /// <returns>TelvarenDataManSystemSettings</returns>
		public TelvarenDataManSystemSettings GetSettings(string key)
		{
			// This is a linear search by Key with ordinal string equality, and the first match
			// wins.
			foreach (TelvarenDataManSystemSettings settings in _DataManSystems)
			{
				if (settings.Key == key)
				{
					return settings;
				}
			}

			// The new default object is not added to the list. It persists only if the caller
			// passes it to SetSettings.
			return new TelvarenDataManSystemSettings(key);
		}

        /// <summary>
        /// For a given key, assign settings.  If the key does not already exist, it
        /// is added to the list.  Otherwise, it is over-written.
        /// </summary>
        /// <param name="settings">new settings to store.</param>
		public void SetSettings(TelvarenDataManSystemSettings settings)
		{
			for (int i = 0; i < _DataManSystems.Count; i++)
			{
				if (_DataManSystems[i].Key == settings.Key)
				{
					// The stored object is replaced by the caller's instance rather than having
					// its values copied in.
					_DataManSystems[i] = settings;
					return;
				}
			}

			_DataManSystems.Add(settings);
		}
	}



}
