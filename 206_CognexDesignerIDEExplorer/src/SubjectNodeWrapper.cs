/*
 * Wraps any object passed to the constructor as a tree node whose displayed text is the subject's
 * ToString result.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Explorer
{
    public class SubjectNodeWrapper : BaseNode
    {
        public SubjectNodeWrapper(Object subject)
        {
            Subject = subject;
        }

        public override string Text
        {
            get
            {
                return Subject.ToString();
            }
        }
    }
}
