namespace Cognex.Designer.Sequences.IDE {
    using System.Reflection;
    /// <summary>
    /// To simplify working with reflection, the following static "Get" members return
    /// important data for classes that are in this assembly.
    /// </summary>
    public abstract class AssemblyReference {
        /// <summary>
        /// IDE assembly
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
