/*
 * Describes optional security capabilities reported in a device attribute dictionary. Create
 * checks the "FENVAVEL Mode" attribute first and then "Improved Password Encryption", and returns
 * null when neither is true. The two private factories fix which flags each case sets. The
 * parameterless constructor leaves every flag false and the server null.
 */
using System;
using System.Collections;

namespace Cognex.InSight
{
    [System.Runtime.InteropServices.ComVisible(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class SolmetorAdvancedCapabilities
    {
        private readonly bool _improvedEncryptionSupported;
        private readonly bool _fenvavelSupported;
        private readonly bool _fenvavelMode;
        private readonly System.Uri _fenvavelServer;

        public SolmetorAdvancedCapabilities(bool fenvavelMode, Uri fenvavelServer, bool fenvavelSupported, bool improvedEncryptionSupported)
        {
            _fenvavelMode = fenvavelMode;
            _fenvavelServer = fenvavelServer;
            _fenvavelSupported = fenvavelSupported;
            _improvedEncryptionSupported = improvedEncryptionSupported;
        }

        public SolmetorAdvancedCapabilities()
        {
        }

        public bool ImprovedEncryptionSupported
        {
            get { return _improvedEncryptionSupported; }
        }

        public bool FenvavelSupported
        {
            get { return _fenvavelSupported; }
        }

        public bool FenvavelMode
        {
            get { return _fenvavelMode; }
        }

        public Uri FenvavelServer
        {
            get { return _fenvavelServer; }
        }

        public static SolmetorAdvancedCapabilities Create(IDictionary attributes)
        {
            // A missing or non-boolean "FENVAVEL Mode" attribute counts as false.
            if ((attributes["FENVAVEL Mode"] as bool?) ?? false)
            {
                // The FENVAVEL server is addressed over LDAP using the "FENVAVEL Primary Server" attribute;
                // FENVAVEL mode also reports improved encryption as supported.
                return
                    Fenvavel((attributes["FENVAVEL Mode"] as bool?).GetValueOrDefault(),
                        new Uri("ldap://" + (string)attributes["FENVAVEL Primary Server"]));
            }
            // This line is reached only when FENVAVEL mode is absent, non-boolean or false. The
            // resulting object reports improved encryption alone, with no server.
            if ((attributes["Improved Password Encryption"] as bool?) ?? false)
            {
                return ImprovedEncryption();
            }

            // Null means neither FENVAVEL nor improved encryption was reported.
            return null;
        }

        /// <summary>
        /// The result has mode and FENVAVEL support false, no server, and
        /// ImprovedEncryptionSupported true.
        /// </summary>
        private static SolmetorAdvancedCapabilities ImprovedEncryption()
        {
            return new SolmetorAdvancedCapabilities(false, null, false, true);
        }

        /// <summary>
        /// Create calls this only after finding the mode attribute true, so inFenvavelMode is true
        /// there. FenvavelSupported and ImprovedEncryptionSupported are set to true whatever the
        /// argument is.
        /// </summary>
        private static SolmetorAdvancedCapabilities Fenvavel(bool inFenvavelMode, Uri server)
        {
            return new SolmetorAdvancedCapabilities(inFenvavelMode, server, true, true);
        }
    }
}
