using System;
using Cognex.Telvaren;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Platform.Implementation
{
    /// <summary>
    /// Sets the license flag only when some method on the current call stack belongs to an assembly
    /// whose public key passes the check against the ISDK key.
    /// </summary>
    internal class TelvarenISDKLicense : TelvarenCognexPublicKeyBase
    {
        /// <summary>
        /// Constructs a new license key using the default key value.
        /// </summary>
        public TelvarenISDKLicense()
        {
            // Starts unlicensed, so a stack with no matching assembly leaves the license off.
            this._license = false;

            string previousAssemblyCodeBase = "";
            System.Diagnostics.StackTrace callingStack = new System.Diagnostics.StackTrace();
            System.Diagnostics.StackFrame[] frames = callingStack.GetFrames();
            foreach (System.Diagnostics.StackFrame f in frames)
            {
                //Is this a new assembly, if so test it's signing key
                string codeBase = f.GetType().Assembly.GetName().CodeBase;
                // The loop never updates previousAssemblyCodeBase, so this comparison is against
                // the empty string on every frame.
                if(!previousAssemblyCodeBase.Equals(codeBase))
                {
                    byte[] asmPublicKey = f.GetMethod().DeclaringType.Assembly.GetName().GetPublicKey();            
                    if (TelvarenCognexPublicKeyBase.ValidateKey(TelvarenCognexPublicKeyBase.ISDKKey, asmPublicKey))
                    {
                        this._license = true;
                        // One matching frame is enough, so the remaining frames are not examined.
                        break;
                    }    
                }
            }//foreach assembly in the call stack
        }
    }
}
