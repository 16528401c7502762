using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    ///     Class with a constructor for setting the InSight and EV file transaction. 
    /// </summary>
    internal class InSightFileParam
    {
        private readonly SolmetorInSight mInSight;
        private readonly string mFilename;
        private readonly SolmetorInSightJobEncryption mEncryption;
        /// <summary>
        /// The only mutable member; it lets a caller record a failure for this transaction after
        /// construction.
        /// </summary>
        private System.Exception mException;

        public SolmetorInSight InSight { get { return mInSight; } }
        public string Filename { get { return mFilename; } }
        public SolmetorInSightJobEncryption JobEncryption { get { return mEncryption; } }
        /// <summary>
        /// Settable so whoever processes the transaction can store the error for later inspection.
        /// </summary>
        public System.Exception Exception
        {
            get { return mException; }
            set { mException = value; }
        }

        /// <summary>
        ///     Constructor for initializing an InSight and EV file transaction.
        /// </summary>
        /// <param name="insight">The <code>SolmetorInSight</code> to load or save and .cdb job to.</param>
        /// <param name="filename">The filename (or stream name) of the file to save.</param>
        /// <param name="encryption">Specifies how/if the job will be encrypted.</param>
        public InSightFileParam(SolmetorInSight insight, string filename, SolmetorInSightJobEncryption encryption)
        {
            mInSight = insight;
            mFilename = filename;
            mEncryption = encryption;
        }
    }
}
