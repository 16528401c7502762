namespace Cognex.InSight.Controls.Authorization
{
    /// <summary>
    /// The object containing the results of the authorization dialog.
    /// </summary>
    public class AuthorizationResult
    {
        /// <summary>
        /// The result of what the user chose in the authorization dialog.
        /// </summary>
        public AuthorizationUIResult Result { get; set; }

        /// <summary>
        /// The FENVAVEL user name provided or selected.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// The FENVAVEL password provided or selected.
        /// </summary>
        public string Password { get; set; }
    }
}
