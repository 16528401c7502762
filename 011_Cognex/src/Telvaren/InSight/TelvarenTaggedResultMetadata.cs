/*
 * Holds the descriptive data for one tagged result: its value type, read-only and action flags,
 * browse name and description. The browse name also serves as the display name and as the ToString
 * text, so a list of these items shows browse names.
 */
using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.InSight
{
    internal class TelvarenTaggedResultMetadata : ITelvarenTaggedResultMetadata, ITelvarenNamedItem
    {
        public Type Type
        {
            get;
            set;
        }

        public bool IsReadOnly
        {
            get;
            set;
        }

        public bool HasAction
        {
            get;
            set;
        }

        /// <summary>
        /// Mirrors BrowseName; assigning DisplayName has no effect, so set BrowseName to change
        /// what is shown.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _browseName;
            }
            set
            {
            }
        }

        public string BrowseName
        {
            get
            {
                return _browseName;
            }
            set
            {
                if (_browseName != value)
                {
                    _browseName = value;
                }
            }
        }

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

        public override string ToString()
        {
            return _browseName;
        }

        #region private

        private string _browseName;
        private string _description;


        #endregion
    }
}
