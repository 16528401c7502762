using System;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Scripting.JavaScript
{
    /// <summary>
    /// Global helpers available in JavaScript.
    /// </summary>
    public abstract class JsUtils
    {
        /// <summary>
        /// Read a tag from the designer's work model.
        /// </summary>
        /// <param name="path">Path to the tag (for example, `\Camera1\Online`).</param>
        /// <returns>Value of the tag. The returned value is typed (e.g. Boolean, Int32...).</returns>
        public static object ReadTag( string path )
        {
            // Check that the register contains a component
            if ( !Host.Register.Exists( path ) )
              throw new ArgumentException( string.Format( Properties.Resources.Line0CouldNotFindComponent1, string.Empty, path ) );

            // Find the component
            var component = Host.Register.GetComponent( path ) as ITag;
            // The cast yields null when the path names a component that is not an ITag. That case
            // raises the same not-found error as a missing path, so a caller cannot tell the two
            // apart.
            if ( component != null )
            {
              // Read the value of the tag
              return component.GetValue();
            }
            else
              throw new ArgumentException( Properties.Resources.Line0CouldNotFindComponent1 );
        }

        /// <summary>
        /// Write a tag in the designer's work model.
        /// </summary>
        /// <param name="path">Path to the tag (eg. `\Camera1\Online`).</param>
        /// <param name="value">Value to assign to the tag.</param>
        public static void WriteTag( string path, object value )
        {
            // Check that the register contains a component
            if ( Host.Register.Exists( path ) )
            {
                // Find the component
                var component = Host.Register.GetComponent( path ) as ITag;
                // As in ReadTag, an existing component that is not an ITag is reported as not
                // found. The value is passed on unconverted, exactly as the script engine handed
                // it over.
                if ( component != null )
                {
                  // Set the value of the tag
                  component.SetValue( value );
                }
                else
                  throw new ArgumentException( Properties.Resources.Line0CouldNotFindComponent1 );
            }
            else
              throw new ArgumentException( string.Format( Properties.Resources.Line0CouldNotFindComponent1, string.Empty, path ) );
        }

        /// <summary>
        /// Invoke a function.
        /// </summary>
        /// <param name="functionName">Name of the function that need to be invoked.</param>
        /// <param name="args">Arguments to give to the function.</param>
        public static object Invoke( string functionName, params object[] args )
        {
            // Run the function
            return Host.Functions.CreateFunctionProxy(functionName).ExecuteAlt(args);
        }
    }
}
