using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Telviren.Shape;

namespace Cognex.VisionPro3D
{
    internal partial class Cog3DUtils
    {
        /// <summary>
        /// Leaves oBox untouched when the ROI or the data is null, the data is neither a mesh nor a
        /// range image, or no transform is found.
        /// </summary>
        public unsafe static void GetMappedBox(ICog3DShape vpROI, IPellaRioData vpICVD, Box* oBox)
        {
            if (vpROI != null && vpICVD != null)
            {
                ICog3DTransform pTransform = null;
                Cog3DPointCloudMesh pVisionDataMesh = vpICVD as Cog3DPointCloudMesh;
                CogImage16Range pVisionDataRange = vpICVD as CogImage16Range;
                if (pVisionDataMesh != null)
                {
                    pTransform = pVisionDataMesh.GetTransform3D(".", vpROI.SelectedSpaceName3D);
                }
                else if (pVisionDataRange != null)
                {
                    pTransform = pVisionDataRange.GetTransform3D(".", vpROI.SelectedSpaceName3D);
                }

                if (pTransform != null)
                {
                    // The ROI is mapped with the rigid transform obtained from Module1.dro, from
                    // the ROI's selected 3D space into the data's "." space. A result that is not
                    // a Cog3DBox reaches MakeTelvirenBox as null.
                    Cog3DTransformRigid pRigid = global::Module1.dro(pTransform);
                    Cog3DUtils.MakeTelvirenBox(vpROI.MapShape(pRigid) as Cog3DBox, oBox);
                }
            }
        }
    }
}
