/*
 * Writes HOOPS metafiles for debugging. The model and view segments are each written to the
 * current directory under a name built from a local time stamp, the segment key in hex and an
 * optional postfix. Either argument may be null to skip that file.
 */
using System;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class CogHHelper
    {
        internal static void SaveMetaFileModelView(HBaseModel hBaseModel, HBaseView hBaseView, String fileName = null)
        {
            string filePostFixTemp = "";

            if (!String.IsNullOrEmpty(fileName))
            {
                // With fileName "a" and model key 255 the name is "<stamp>_Model_a__FF.hmf";
                // without a postfix it is "<stamp>_Model_FF.hmf".
                filePostFixTemp = "_" + fileName + "_";
            }

            if (hBaseModel != null)
            {
                HCS.Open_Segment_By_Key(hBaseModel.GetModelKey());
                HCS.Write_Metafile(
                                  ".",
                                  string.Format("{0}_Model{2}_{1}.hmf", GetTimeStamp(), hBaseModel.GetModelKey().ToString("X"), filePostFixTemp),
                                  "save state=texture, follow cross-references");
                HCS.Close_Segment();
            }
            if (hBaseView != null)
            {
                HCS.Open_Segment_By_Key(hBaseView.GetViewKey());
                HCS.Write_Metafile(
                                  ".",
                                  string.Format("{0}_View{2}_{1}.hmf", GetTimeStamp(), hBaseView.GetViewKey().ToString("X"), filePostFixTemp),
                                  "save state=texture, follow cross-references");
                HCS.Close_Segment();
            }
        }

        internal static String GetTimeStamp()
        {
            DateTime dt = DateTime.Now;
            // The stamp has one-second resolution, so two dumps within the same second with the
            // same key and postfix get the same name.
            string temp = string.Format("{0}_{1}", dt.ToString("yyyyMMdd"), dt.ToString("HHmmss"));
            return temp;
        }
    }
}
