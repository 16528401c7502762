/*
 * Attribute built from a security action that carries a settable public key string.
 */
using System.Security.Policy;

namespace System.Security.Permissions {
    public class StrongNameIdentityPermissionAttribute : System.Attribute {
        public StrongNameIdentityPermissionAttribute(SecurityAction action) {
        }
        public string PublicKey="";

    }
}
