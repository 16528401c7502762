using System.Reflection;

namespace Cognex.Designer.HMI.Controls
{
   /// <summary>
   /// This is used to get AssemblyReference Information
   /// </summary>
   public abstract class AssemblyReference
   {
      #region Public Members
      /// <summary>
      /// Gets the Assembly Information
      /// </summary>
      public static readonly Assembly Get = Assembly.GetExecutingAssembly();
      #endregion
   }
}
