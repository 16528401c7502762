/*
 * Reports camera model mismatches to the system search. ErrorSearch passes the component to
 * FindCam, which yields one error when the component is an In-Sight device whose project camera
 * model is set and differs from its actual model, and no error otherwise.
 */
using System.Collections.Generic;
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.InSight.Multicam.IDE.Properties;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.Search {
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Export( typeof(ISystemSearcher) )]
    class InSightDeviceSearcher : ISystemSearcher {
        public ErrorInformation[] ErrorSearch( IApplicationComponent component ) {
            List<ErrorInformation> list = new List<ErrorInformation>();
            list.AddRange( FindCam( component ) );
            return list.ToArray();
        }

        public TagSearchReference[] Search( IApplicationComponent component, Regex filter ) {
            return null;
        }

        private ErrorInformation[] FindCam( IApplicationComponent c ) {
          List<ErrorInformation> errors = new List<ErrorInformation>();

          var camera = c as InSightDevice;
          if ( camera != null ) {
            InSightDevice insightDevice = camera;
            // With no project model set, no error is reported, whatever the actual model is.
            if ( (insightDevice.ProjectCameraModel != null)  && 
                 ( (insightDevice.ActualCameraModel != insightDevice.ProjectCameraModel) ) ) {
              // The error is named after the component's handle, and its message fills in the
              // project model first and then the actual model.
              errors.Add( new ErrorInformation( Resources.ModelMismatch2, string.Format( Resources.TheProjectsCameraModel0IsDifferentThanThe, insightDevice.ProjectCameraModel, insightDevice.ActualCameraModel ), c.Handle.Name, true ) );
            }
          }
          return errors.ToArray();
        }
    }
}
