/*
 * Captures once, in a static constructor that first runs an initialization call, the assembly
 * holding this code and exposes it as Get.
 */
namespace Cognex.Designer.Scripting.JavaScript.IDE {
    using System.Reflection;
    
    
    public abstract class AssemblyReference {
        
        public static readonly Assembly Get;
        
        static AssemblyReference() {
            CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.YMefJXmzGS16H();
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
