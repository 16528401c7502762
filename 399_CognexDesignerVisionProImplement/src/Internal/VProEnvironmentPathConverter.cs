using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Implementation.Internal
{
   /// <summary>
   /// Provides a converter to parse environment variables in paths.
   /// </summary>
   /// <remarks>It adds the IDE_SHARE variable for centralized deployment.</remarks>
   [Export(typeof(IEnvironmentPathConverter))]
   public class VProEnvironmentPathConverter : EnvironmentPathConverter
   {
      private readonly IDeploymentStatus _deploymentStatus;

      /// <summary>
      /// Initializes a new instance of the <see cref="VProEnvironmentPathConverter"/> class.
      /// </summary>
      /// <param name="projectSource">The project source.</param>
      [ImportingConstructor]
      public VProEnvironmentPathConverter( IProjectSource projectSource, IDeploymentStatus deploymentStatus ) : base( projectSource )
      {
         _deploymentStatus = deploymentStatus;
      }

      /// <inheritdoc />
      public override string ConvertToAbsoluteFilePath( string pathWithEnvironmentVariable )
      {
         // A null path goes to the base unchanged, and deployedPath is used only when shared
         // resources are enabled.
         if( pathWithEnvironmentVariable != null && _deploymentStatus.IsShareIdeResourcesEnabled( out string deployedPath ) )
         {
            // Plain case-sensitive substring replace of every occurrence, e.g. "IDE_SHARE\a.vpp"
            // with deployedPath "D:\S" gives "D:\S\a.vpp".
            pathWithEnvironmentVariable = pathWithEnvironmentVariable.Replace( "IDE_SHARE", deployedPath );
         }

         return base.ConvertToAbsoluteFilePath( pathWithEnvironmentVariable );
      }

      /// <inheritdoc />
      protected override Dictionary<string, string> GetAllEnvironmentVariables()
      {
         Dictionary<string, string> ret = base.GetAllEnvironmentVariables();
         // Add throws if the base already holds an IDE_SHARE key, and the value is null when the
         // variable is unset.
         ret.Add( "IDE_SHARE", Environment.GetEnvironmentVariable( "IDE_SHARE" ) );
         return ret;
      }
   }
}
