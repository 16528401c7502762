#pragma warning disable 1591

namespace CustomGraphics.My
{
    /// <summary>
    /// This class supports the My application model for the Application, Computer, User, WebServices, and MyForms objects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "12.0.0.0")]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed partial class MyProject
    {
        
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed class ThreadSafeObjectProvider<T>
            where T : new()
        {
            [global::System.ThreadStatic()]
            private static T m_ThreadStaticValue;
            
            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden()]
                get
                {
                    if ((m_ThreadStaticValue == null))
                    {
                        m_ThreadStaticValue = new T();
                    }
                    return m_ThreadStaticValue;
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden()]
            public ThreadSafeObjectProvider()
            {
            }
        }
        
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static MyApplication Application
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_AppObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Forms")]
        internal static MyForms Forms
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_MyFormsObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
        internal static MyWebServices WebServices
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_MyWebServicesObjectProvider.GetInstance;
            }
        }
        
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        
        private static readonly ThreadSafeObjectProvider<MyApplication> m_AppObjectProvider = new ThreadSafeObjectProvider<MyApplication>();
        
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();
        
        private static ThreadSafeObjectProvider<MyForms> m_MyFormsObjectProvider = new ThreadSafeObjectProvider<MyForms>();
        
        private static readonly ThreadSafeObjectProvider<MyWebServices> m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<MyWebServices>();
    }
}

#pragma warning restore 1591
