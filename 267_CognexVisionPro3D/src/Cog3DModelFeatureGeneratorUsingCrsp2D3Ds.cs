/*
 * Fills a list of blank 3D model feature templates from 2D-3D correspondences, putting a new
 * default object of each correspondence's 3D feature type at its model index. The list grows with
 * null padding as needed; a null correspondence list leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
 
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions.Database;
 
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D
{
  public static class Cog3DModelFeatureGeneratorUsingCrsp2D3Ds
  {
    #region utilities

    private static void AppendFeatureModel3DTemplates(List<Cog3DCrsp2D3D>  crsp2D3Ds,
                                                      List<object>        featureTemplatesModel3D,
                                                      string              paramName)
    {
      if(crsp2D3Ds != null)
      {
        for(int i = 0; i < crsp2D3Ds.Count; i++)
        {
          if(crsp2D3Ds[i] == null)
            throw new ArgumentNullException(paramName + "[" + i + "]");

          // Pads with nulls until the index fits; for example, Count 2 and index 4 add three
          // nulls.
          while(crsp2D3Ds[i].FeatureModel3DIndex > (featureTemplatesModel3D.Count - 1))
            featureTemplatesModel3D.Add(null);

          object  model3D = null;

          if(crsp2D3Ds[i].FeatureModel3DType.Equals(typeof(Cog3DVect3)))
            model3D = new Cog3DVect3();
          else if(crsp2D3Ds[i].FeatureModel3DType.Equals(typeof(Cog3DLine)))
            model3D = new Cog3DLine();
          else if(crsp2D3Ds[i].FeatureModel3DType.Equals(typeof(Cog3DLineSeg)))
            model3D = new Cog3DLineSeg();
          else if(crsp2D3Ds[i].FeatureModel3DType.Equals(typeof(Cog3DCircle)))
            model3D = new Cog3DCircle();
          else if(crsp2D3Ds[i].FeatureModel3DType.Equals(typeof(Cog3DCylinder)))
            model3D = new Cog3DCylinder();

          // A later correspondence with the same index replaces the earlier template, and any type
          // outside the five checked raises ArgumentException naming that element.
          if(model3D != null)
            featureTemplatesModel3D[crsp2D3Ds[i].FeatureModel3DIndex] = model3D;

          else
            throw new ArgumentException(paramName + "[" + i + "].FeatureModel3DType is not supported");
        }
      }
    }
    #endregion
  }
}
