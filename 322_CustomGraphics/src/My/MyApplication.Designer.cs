#pragma warning disable 1591

namespace CustomGraphics.My
{
    
    /// <summary>
    /// Provides access to the configuration for the application.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "12.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase
    {
        public MyApplication()
        {
        }
    }
}

#pragma warning restore 1591
