/*
 * Works out the API version and the friendly version name of the project at the source's path,
 * once, in the constructor. Detectors are tried from the highest detectable version downward. The
 * first scan whose metadata has a positive major version sets both properties and ends the search,
 * and the properties stay read-only afterward.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Project;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
	[Shared]
	[Export(typeof(IProjectVersionDetectionService))]
	internal class ProjectVersionDetectionService : IProjectVersionDetectionService
	{
		private readonly IProjectSource _projectSource;

		private Version _projectApiVersion;

		private string _projectVersion;

		public Version ProjectApiVersion
		{
			get
			{
				return _projectApiVersion;
			}
			private set
			{
				_projectApiVersion = value;
			}
		}

		public string ProjectVersion
		{
			get
			{
				return _projectVersion;
			}
			private set
			{
				_projectVersion = value;
			}
		}

		[ImportingConstructor]
		public ProjectVersionDetectionService([ImportMany] IProjectVersionDetector[] detectors, IProjectSource projectSource)
		{
			_projectSource = projectSource;
			DetectProject(detectors);
		}

		private void DetectProject(IEnumerable<IProjectVersionDetector> detectors)
		{
			// This stays 0.0 only if no detector returns metadata. For example, if the 5.0
			// detector returns null and the 3.0 detector returns 3.2, the result is 3.2, named by
			// the 3.0 detector.
			ProjectApiVersion = new Version(0, 0);
			foreach (IProjectVersionDetector item in from d in detectors
				orderby d.HighestDetectableVersion descending
				select d)
			{
				ProjectFileMetaData projectFileMetaData = item.Scan(_projectSource.ProjectPath);
				if (projectFileMetaData != null)
				{
					ProjectApiVersion = projectFileMetaData.APIVersion;
					// Metadata with a null version or major 0 still overwrites ProjectApiVersion,
					// but the search goes on and ProjectVersion is not set.
					if (ProjectApiVersion != null && ProjectApiVersion.Major > 0)
					{
						ProjectVersion = item.GetFriendlyName(projectFileMetaData);
						break;
					}
				}
			}
		}
	}
}
