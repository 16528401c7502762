namespace Cognex.Designer.InSight.Devices
{
    #region Using Directives

    using System.Reflection;

    #endregion

    /// <summary>
    /// Provides a wrapper in which a reference to the current assembly can be
    /// obtained in the form of an System.Reflection.Assembly instance.
    /// </summary>
    public static class AssemblyReference
    {
        /// <summary>
        /// Gets an System.Reflection.Assembly instance that represents the
        /// current assembly.
        /// </summary>
        /// <value>
        /// An System.Reflection.Assembly object that represents the current
        /// assembly.
        /// </value>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();

        /// <summary>
        /// Class Constructor
        /// </summary>
        static AssemblyReference()
        {
        }
    }
}
