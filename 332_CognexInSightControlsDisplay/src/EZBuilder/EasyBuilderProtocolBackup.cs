using System.Collections;
using System.IO;

namespace Cognex.InSight.Controls.Display.EZBuilder {
    /// <summary>
    /// Represents a snapshot of a protocol configuration.
    /// </summary>
    public class EasyBuilderProtocolBackup : IEasyBuilderProtocolRestore {
        /// <summary>
        /// Holds the settings and the snippet file name, so the protocol can be rebuilt after its
        /// snippet is deleted and re-inserted.
        /// </summary>
        private readonly EasyBuilderSystem mEasyBuilderSystem;
        private readonly string mSnippetFile;
        private readonly Hashtable mSettings = new Hashtable();

        /// <summary>
        /// Initializes an instance based on the current state of the <see cref="EasyBuilderProtocol"/>.
        /// </summary>
        public EasyBuilderProtocolBackup(EasyBuilderSystem easyBuilderSystem, EasyBuilderProtocol protocol,
            string snippetFile) {
            mEasyBuilderSystem = easyBuilderSystem;
            // The settings are captured at construction time; later changes to the protocol are
            // not part of this backup.
            protocol.Save(mSettings);
            mSnippetFile = snippetFile;
        }

        /// <summary>
        /// Restores the saved snippet file.
        /// </summary>
        public void RestoreSnippet() {
            // The stored name is taken relative to the display's current snippet path when
            // restoring, not when backing up.
            string file = Path.Combine(mEasyBuilderSystem.Display.SnippetPath, mSnippetFile);
            mEasyBuilderSystem.InsertSnippet(file, false, null);
        }

        /// <summary>
        /// Restores the saved protocol settings. (IO types, serial settings, etc.)
        /// </summary>
        public void RestoreSettings(EasyBuilderProtocol protocol) {
            // The settings are applied to whatever protocol is passed in, normally the one
            // re-created by RestoreSnippet.
            protocol.Restore(mSettings);
        }
    }
}
