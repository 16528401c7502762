using System;

namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// Solmetor PROFINET Setting
    /// </summary>
    public class SolmetorProfinetSettings
    {
        /// <summary>
        /// Station Name Enabled
        /// </summary>
        private bool mStationNameEnabled;
        /// <summary>
        /// Station Name
        /// </summary>
        private string mStationName;


        /// <summary>
        /// Constructor
        /// </summary>
        public SolmetorProfinetSettings()
        { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public SolmetorProfinetSettings(SolmetorProfinetSettings settings)
        {
            // Copies both fields, so editing the copy leaves the source unchanged; a null argument
            // throws.
            mStationNameEnabled = settings.mStationNameEnabled;
            mStationName = settings.mStationName;
        }

        /// <summary>
        /// Station Name Enabled
        /// </summary>
        public bool StationNameEnabled
        {
            get { return mStationNameEnabled; }
            set { mStationNameEnabled = value; }
        }

        /// <summary>
        /// Station Name
        /// </summary>
        public string StationName
        {
            get { return mStationName; }
            set { mStationName = value; }
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            SolmetorProfinetSettings other = obj as SolmetorProfinetSettings;

            if (other == null) return false;

            // Station names compare ordinal and case-sensitive, so "Abc" and "abc" differ.
            return (this.StationNameEnabled == other.StationNameEnabled
                && String.Equals(this.StationName, other.StationName, StringComparison.Ordinal));
        }
        /// <summary>
        /// HashCode
        /// </summary>
        public override int GetHashCode()
        {
            return mStationNameEnabled.GetHashCode() ^ (mStationName == null ? 0 : mStationName.GetHashCode());
        }

    }
}
