/*
 * Turns the first data binding in a collection that has a recorded update failure into one
 * exception. The message names the destination and source as "Tool.Path" and appends the innermost
 * non-null message from the failure's exception chain.
 */
using System;
using System.Windows.Forms;
#region Using directives
using Cognex.VisionPro.Implementation;
#endregion
namespace Cognex.VisionPro.Implementation.Internal{
  #region Class CogToolHelpers (public)
  /// <summary>
  /// The CogToolHelpers class has public static methods
  /// that assist in testing ICogTool objects.
  /// </summary>
  /// <supplement name="VisionPro Foundation.NET" version="6.0.0">
  /// 
  ///  <!--padding-->
  ///  <header span="3,1"/>
  /// 
  /// </supplement>
  public class CogToolHelpers{
    /// <summary>
    /// This method is used to check for exceptions
    /// on data binding.
    /// </summary>
    /// <param name="dataBindings">An instance of 
    /// CogDataBindingsCollection</param>
    public static Exception GetExceptionForInvalidDataBindings(
      CogDataBindingsCollection dataBindings){
      // Stays null when the collection is null or no binding has failed, and null then means there
      // is no error.
      Exception ex = null;
      if (dataBindings != null)
        foreach (CogDataBinding	dataBinding in dataBindings)
          if (dataBinding.UpdateException != null){
            // The source is cast to ICogTool, so a non-null source of any other type throws
            // InvalidCastException.
            ICogTool sourceTool = (ICogTool) dataBinding.Source;
            string sourceToolName = sourceTool != null ? sourceTool.Name : "";
            string sourcePath = dataBinding.SourcePath;
            // A tool named "Blob1" with path "Results.Count" gives "Blob1.Results.Count"; without
            // a tool name only the path is used.
            string sourceString =
              (sourceToolName == "") ? sourcePath : sourceToolName + "." + sourcePath;
            ICogTool destinationTool = (ICogTool) dataBinding.Destination;
            string destinationToolName = destinationTool != null ? destinationTool.Name : "";
            string destinationPath = dataBinding.DestinationPath;
            string destinationString =
              (destinationToolName == "") ? destinationPath : destinationToolName + "." + destinationPath;
            string msg = CogLocalizer.FormatString(typeof(CogToolBase), "RkDataBindingFailed", destinationString, sourceString);
            string separator = "";
            string innerMsg = "";
            // Walks down the InnerException chain and keeps the last non-null message found, which
            // is the deepest one.
            for (Exception thisEx = dataBinding.UpdateException; thisEx != null; thisEx = thisEx.InnerException)
              if (thisEx.Message != null)
                innerMsg = thisEx.Message;
            if (innerMsg != "")
              separator = " ";
            msg = msg + separator + innerMsg;
            ex = new Exception(msg);
            // Only the first failing binding is reported.
            break;
          }
      return ex;
    }
  }
  #endregion
}
