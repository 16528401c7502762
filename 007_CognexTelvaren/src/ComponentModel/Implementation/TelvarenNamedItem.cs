/*
 * Stores a browse name, display name and description, with getters that fall back down a chain:
 * Description returns DisplayName when unset, and DisplayName returns BrowseName. For example,
 * ("a", "b") gives Description "b", and ("x") stores "x" as both names, so all three getters
 * return "x".
 */
namespace Cognex.Telvaren.ComponentModel.Implementation
{
    public class TelvarenNamedItem : ITelvarenNamedItem
    {
        private string _browseName;
        private string _displayName;
        private string _description;

        public TelvarenNamedItem(string browseName, string displayName, string description)
        {
            _browseName = browseName;
            _displayName = displayName;
            // An empty description is stored as null, so the Description getter falls back to
            // DisplayName.
            _description = (string.IsNullOrEmpty(description) ? null : description);
        }

        /// <summary>
        /// A null source leaves all three fields null. Copying fields from another TelvarenNamedItem
        /// keeps unset values null instead of copying the fallbacks the getters would return.
        /// </summary>
        public TelvarenNamedItem(string browseName, string displayName) : this(browseName, displayName, null) { }

        /// <summary>
        /// Stores browseName as the display name too, so DisplayName keeps that value even if
        /// BrowseName is changed later.
        /// </summary>
        public TelvarenNamedItem(string browseName) : this(browseName, browseName) { }

        public TelvarenNamedItem(ITelvarenNamedItem name)
        {
            if (name != null)
            {
                if (name is TelvarenNamedItem)
                {
                    _browseName = (name as TelvarenNamedItem)._browseName;
                    _displayName = (name as TelvarenNamedItem)._displayName;
                    _description = (name as TelvarenNamedItem)._description;
                }
                else
                {
                    // Other implementations are read through their public properties, so any
                    // fallbacks they apply become stored values here.
                    _browseName = name.BrowseName;
                    _displayName = name.DisplayName;
                    _description = name.Description;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string DisplayName
        {
            get { return _displayName ?? BrowseName; }
            set { _displayName = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string BrowseName
        {
            get { return _browseName; }
            set { _browseName = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string Description
        {
            get { return _description ?? DisplayName; }
            // Unlike the constructor, this setter keeps an empty string, so Description returns it
            // rather than falling back.
            protected set { _description = value; }
        }
    }
}
