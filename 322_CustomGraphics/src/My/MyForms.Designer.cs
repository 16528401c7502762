#pragma warning disable 1591

namespace CustomGraphics.My
{
    using System;
    
    internal sealed partial class MyProject
    {
        /// <summary>
        /// Helper class containing access to the set of forms defined
        /// in this project.
        /// </summary>
        /// <remarks>
        /// Each property returns the default instance of the form class.
        ///</remarks>
        [global::Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed class MyForms
        {
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyForms() :
                    base()
            {
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object o)
            {
                return base.Equals(global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(o));
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal new System.Type GetType()
            {
                return typeof(global::CustomGraphics.My.MyProject.MyForms);
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString()
            {
                return base.ToString();
            }


            [global::System.ThreadStatic()]
            private static global::System.Collections.Hashtable m_FormBeingCreated;
            
            public global::CustomGraphics.Form1 m_Form1;

            public global::CustomGraphics.Form1 Form1
            {
                get
                {
                    this.m_Form1 = Create__Instance__(this.m_Form1);
                    return this.m_Form1;
                }
                set
                {
                    if ((value != this.m_Form1))
                    {
                        if ((value != null))
                        {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_Form1);
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            private static T Create__Instance__<T>(T Instance)
                where T : System.Windows.Forms.Form, new()
            {
                bool SetProjectError(System.Exception exception)
                {
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exception);
                    return true;
                }
                if (((Instance == null) 
                            || Instance.IsDisposed))
                {
                    if ((m_FormBeingCreated != null))
                    {
                        if ((m_FormBeingCreated.ContainsKey(typeof(T)) == true))
                        {
                            throw new System.InvalidOperationException(global::Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_RecursiveFormCreate", new string[0]));
                        }
                    }
                    else
                    {
                        m_FormBeingCreated = new global::System.Collections.Hashtable();
                    }
                    m_FormBeingCreated.Add(typeof(T), null);
                    string b;
                    try
                    {
                        return new T();
                    }
                    catch (global::System.Reflection.TargetInvocationException ex) when (SetProjectError(ex) && ex.InnerException != null)
                    {
                        string f = "WinForms_SeeInnerException";
                        string[] d = new string[] {
                            ex.InnerException.Message
                        };
                        b = global::Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString(f, d);
                        throw new System.InvalidOperationException(b, ex.InnerException);
                    }
                    finally
                    {
                        m_FormBeingCreated.Remove(typeof(T));
                    }
                }
                return Instance;
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            private void Dispose__Instance__<T>(ref T instance)
                where T : System.Windows.Forms.Form
            {
                instance.Dispose();
                instance = null;
            }
        }
    }
}

#pragma warning restore 1591
