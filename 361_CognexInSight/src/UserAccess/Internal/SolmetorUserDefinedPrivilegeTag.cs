using System;
using Cognex.InSight.Internal;


namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Provides a cross-version method for storing the selected FENVAVEL user-private
    /// privilege for a job.
    /// </summary>
    /// <remarks>
    /// The <c>SolmetorUserDefinedPrivilegeTag</c> is used only for storage in the <see cref="SolmetorJobManager"/>.<see cref="SolmetorTag">Tag</see> object. No other
    /// direct access is required. Both read and write operations are supported.
    /// The <see cref="SolmetorTag"/> object will read and write this object.
    /// </remarks>
    [SerializableAttribute()]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorUserDefinedPrivilegeTag : ISolmetorTagData, ICloneable
    {
        /// <summary>
        /// Tag key string for this tag data.
        /// </summary>
        private const string TagKey = "CPT";

        /// <summary>
        /// Recorded value for the <c>UID key</c> read/write.
        /// </summary>
        private const string UIDKey = "UID";

        /// <summary>
        /// Null means "no privilege selected"; the UID setter never stores an empty string.
        /// </summary>
        private string mUID;

        /// <summary>
        /// Converts a <see cref="SolmetorTag"/> to it's corresponding <b>SolmetorUserDefinedPrivilegeTag</b> object. This method cannot
        /// yet be used in a standard script because the <b>FromTag</b> call requires a <b>SolmetorTag</b> as a parameter.
        /// </summary>
        /// <param name="tag">The SolmetorTag object to get the SolmetorUserDefinedPrivilegeTag from.</param>
        /// <returns>The specified tag data object.</returns>
        public static SolmetorUserDefinedPrivilegeTag FromTag(SolmetorTag tag)
        {
            if (tag == null) return null;
            // A tag holds either the parsed object or a raw SolmetorTagReader until first access.
            object data = tag[TagKey];
            if (data == null) return null;
            if (data is SolmetorUserDefinedPrivilegeTag)
            {
                return (SolmetorUserDefinedPrivilegeTag)data;
            }
            else if (data is SolmetorTagReader)
            {
                SolmetorUserDefinedPrivilegeTag icsnTag = new SolmetorUserDefinedPrivilegeTag((SolmetorTagReader)data);
                // Caches the parsed object back in the tag, so later calls return the same
                // instance and edits to it are kept.
                tag[TagKey] = icsnTag;
                return icsnTag;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a SolmetorUserDefinedPrivilegeTag to a SolmetorTag; the SolmetorTag will then use its own internal writing to save the tag's contents to the file.
        /// </summary>
        /// <param name="tag">The SolmetorTag object to write the SolmetorUserDefinedPrivilegeTag into.</param>
        /// <param name="privilegeTag">The SolmetorUserDefinedPrivilegeTag object to write the data from.</param>
        public static void ToTag(SolmetorTag tag, SolmetorUserDefinedPrivilegeTag privilegeTag)
        {
            // Passing null stores null under the key, so FromTag then returns null.
            tag[TagKey] = privilegeTag;
        }

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public SolmetorUserDefinedPrivilegeTag()
        {
        }

        /// <summary>
        /// Copy constructor to provide a deep copy of an instance of this object.
        /// </summary>
        /// <param name="other">The <b>SolmetorUserDefinedPrivilegeTag</b> object to copy.</param>
        public SolmetorUserDefinedPrivilegeTag(SolmetorUserDefinedPrivilegeTag other)
        {
            // The only field is a string, so copying the reference gives a full copy.
            this.mUID = other.mUID;
        }

        /// <summary>
        /// An alternate constructor for the <b>SolmetorUserDefinedPrivilegeTag</b> class. When executed, this constructor creates an instance of the <b>SolmetorUserDefinedPrivilegeTag</b>
        /// object based on another instance of <see cref="SolmetorTagReader"/>, which allows fields of the class to be set using a passed file reader.
        /// </summary>
        /// <param name="reader">The SolmetorTagReader to initialize the SolmetorUserDefinedPrivilegeTag object's fields from.</param>
        public SolmetorUserDefinedPrivilegeTag(SolmetorTagReader reader)
        {
            string key;
            // Unknown keys are read and skipped, so data written with extra keys still loads.
            while ((key = reader.Next(out object value)) != null)
            {
                if (key == UIDKey)
                {
                    // Goes through the setter, so a stored empty string comes back as null, and a
                    // value that is not a string becomes null.
                    this.UID = value as string;
                }
            }
        }

        /// <summary>
        /// With no UID, nothing is written, and the key is absent on the next read.
        /// </summary>
        bool ISolmetorTagData.ShouldWrite => this.mUID != null;
        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            if (this.mUID != null)
            {
                writer.Write(UIDKey, this.mUID);
            }
        }

        /// <summary>
        /// Gets or sets the user ID
        /// </summary>
        public string UID
        {
            get { return this.mUID; }
            set
            {
                // We don't want to write out empty string values.
                if (value == "")
                {
                    value = null;
                }

                this.mUID = value;
            }
        }

        object ICloneable.Clone()
        {
            return new SolmetorUserDefinedPrivilegeTag(this);
        }
    }
}
