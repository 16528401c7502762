using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Diagnostics.Logging;
using System.IO;

namespace Cognex.Designer.Remote.Internal
{
	/// <summary>
	/// Default implementation of the project verifier.
	/// </summary>
	public class DefaultProjectFileOpenVerifier : IProjectFileOpenVerifier
	{
        #region Member Variables
        private readonly static ILogger LOGGER;
		#endregion

		#region Constructors

        /// <summary>
        /// The logger is created once for the type, before any instance or static member is used.
        /// </summary>
        static DefaultProjectFileOpenVerifier()
        {
            LOGGER = LogManager.GetLogger( typeof( DefaultProjectFileOpenVerifier ) );
        }
        #endregion

        #region Methods
        #region Public Methods
        /// <summary>
        /// Verifies if the API version of the Designer that was used to save the project
        /// is compatible with this version of the API.  If the project's API version is
        /// newer, then the sensor will not be able to open the project.
        /// </summary>
        /// <param name="systemInfo">The <see cref="ISystemInformation"/> instance that contains the API version for this version of the API.</param>
        /// <param name="projectMetaData">The <see cref="ProjectFileMetaData"/> associated with the designer the project was saved on.</param>
        /// <param name="projectFileName">The project file name.</param>
        public void VerifyVersion( ISystemInformation systemInfo,
                                   ProjectFileMetaData projectMetaData,
                                   string projectFileName )
        {
            // Only a newer file is rejected, so projects from older interface versions still open.
            // For example, file 3.0 against Designer 2.4 fails, while 1.9 against 2.4 passes.
            if( projectMetaData.APIVersion.Major > systemInfo.ApiVersion.Major )
            {
                LOGGER.Trace( $"Error loading project file. The API major version in the file = {projectMetaData.APIVersion}, and the API major version for the Designer = {systemInfo.ApiVersion}. The major versions must match." );
                // The message shows the file name without its folder or extension.
                throw new Cognex.Designer.Implementation.ProjectFileException( string.Format( Properties.Resources.NewerProject,
                                                                                               Path.GetFileNameWithoutExtension( projectFileName ) ) );
            }
            else if( projectMetaData.APIVersion.Major == systemInfo.ApiVersion.Major )
            {
                // Minor versions are compared only when the majors match. File 2.5 against 2.4 is
                // rejected, while 2.4 against 2.5 passes; build and revision are never checked.
                if( projectMetaData.APIVersion.Minor > systemInfo.ApiVersion.Minor )
                {
                    LOGGER.Trace( $"Error loading project file. The API major version in the file = {projectMetaData.APIVersion}, and the API major version for the Designer = {systemInfo.ApiVersion}. The major versions must match." );
                    throw new Cognex.Designer.Implementation.ProjectFileException( string.Format( Properties.Resources.NewerProject,
                                                                                                   Path.GetFileNameWithoutExtension( projectFileName ) ) );
                }
            }
        }

        /// <summary>
        /// View and project checks always succeed here; only the version can reject a file.
        /// </summary>
        public void VerifyView( string settingsLayoutMode,
                                string projectFileName )
        {
            // Nothing to do
            return;
        }

        public void VerifyProject( IProject project )
        {
            //Nothing to do
            return;
        }
        #endregion
        #endregion
    }
}
