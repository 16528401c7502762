namespace Cognex.Explorer {
    public partial class IconResources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_BatchRunDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_BatchRunDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_Configure {
            get {
                object obj = ResourceManager.GetObject("validation_Configure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_ConfigureDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_ConfigureDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_Export {
            get {
                object obj = ResourceManager.GetObject("validation_Export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_ExportDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_ExportDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_Import {
            get {
                object obj = ResourceManager.GetObject("validation_Import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_ImportDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_ImportDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_New {
            get {
                object obj = ResourceManager.GetObject("validation_New", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_NewDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_NewDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_Repair {
            get {
                object obj = ResourceManager.GetObject("validation_Repair", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_RepairDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_RepairDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_Run {
            get {
                object obj = ResourceManager.GetObject("validation_Run", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_RunDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_RunDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_Stop {
            get {
                object obj = ResourceManager.GetObject("validation_Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_StopDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_StopDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_TestRun {
            get {
                object obj = ResourceManager.GetObject("validation_TestRun", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap validation_TestRunDisabled {
            get {
                object obj = ResourceManager.GetObject("validation_TestRunDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_BarCode_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_BarCode_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_BarCode_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_BarCode_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_BarCodeDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_BarCodeDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_BarCodeDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_BarCodeDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadfnd16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadfnd16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadfnd32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadfnd32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadinspct16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadinspct16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadinspct32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadinspct32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadInspect_Grpbydfctindx16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadInspect_Grpbydfctindx16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadInspect_Grpbydfctindx32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadInspect_Grpbydfctindx32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadInspect_Grpbydfcttype16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadInspect_Grpbydfcttype16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadInspect_Grpbydfcttype32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadInspect_Grpbydfcttype32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadInspect_Nogrp16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadInspect_Nogrp16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadInspect_Nogrp32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadInspect_Nogrp32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadInspect_Zmtosel16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadInspect_Zmtosel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_beadInspect_Zmtosel32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_beadInspect_Zmtosel32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Blob_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Blob_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Blob_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Blob_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_BlobDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_BlobDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_BlobDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_BlobDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_ClockedDataStorage_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_ClockedDataStorage_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_ClockedDataStorage_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_ClockedDataStorage_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_ClockedDataStorageDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_ClockedDataStorageDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_ClockedDataStorageDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_ClockedDataStorageDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_CoordinateTransforms_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_CoordinateTransforms_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_CoordinateTransforms_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_CoordinateTransforms_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_CoordinateTransformsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_CoordinateTransformsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_CoordinateTransformsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_CoordinateTransformsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_DataMatrix_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_DataMatrix_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_DataMatrix_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_DataMatrix_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_DataMatrixDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_DataMatrixDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_DataMatrixDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_DataMatrixDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Edge_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Edge_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Edge_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Edge_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_EdgeDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_EdgeDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_EdgeDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_EdgeDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Functions_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Functions_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Functions_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Functions_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_FunctionsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_FunctionsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_FunctionsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_FunctionsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Generic_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Generic_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Generic_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Generic_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_GenericDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_GenericDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_GenericDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_GenericDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Geometry_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Geometry_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Geometry_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Geometry_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_GeometryDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_GeometryDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_GeometryDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_GeometryDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Graphics_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Graphics_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Graphics_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Graphics_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_GraphicsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_GraphicsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_GraphicsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_GraphicsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Histogram_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Histogram_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Histogram_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Histogram_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_HistogramDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_HistogramDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_HistogramDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_HistogramDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Image_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Image_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Image_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Image_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_ImageDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_ImageDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_ImageDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_ImageDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_InputOutput_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_InputOutput_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_InputOutput_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_InputOutput_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_InputOutputDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_InputOutputDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_InputOutputDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_InputOutputDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Math_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Math_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Math_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Math_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_MathDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_MathDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_MathDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_MathDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_OCVOCR_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_OCVOCR_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_OCVOCR_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_OCVOCR_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_OCVOCRDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_OCVOCRDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_OCVOCRDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_OCVOCRDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_PatternMatch_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_PatternMatch_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_PatternMatch_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_PatternMatch_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_PatternMatchDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_PatternMatchDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_PatternMatchDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_PatternMatchDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_PDF417_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_PDF417_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_PDF417_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_PDF417_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_PDF417Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_PDF417Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_QRCode_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_QRCode_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_QRCode_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_QRCode_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_QRCodeDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_QRCodeDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_QRCodeDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_QRCodeDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Structures_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Structures_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Structures_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Structures_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_StructuresDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_StructuresDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_StructuresDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_StructuresDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Text_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Text_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_Text_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_Text_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_TextDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_TextDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_TextDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_TextDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_VisionDataAccess_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_VisionDataAccess_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_VisionDataAccess_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_VisionDataAccess_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_VisionDataAccessDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_VisionDataAccessDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_VisionDataAccessDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_VisionDataAccessDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_WaferID_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_WaferID_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_WaferID_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_WaferID_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_WaferIDDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_WaferIDDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_WaferIDDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_WaferIDDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_x2DBarcode_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_x2DBarcode_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_x2DBarcode_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_x2DBarcode_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_x2DBarcodeDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_x2DBarcodeDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_x2DBarcodeDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_x2DBarcodeDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xball_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xball_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xball_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xball_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xballDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xballDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xballDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xballDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBarcode_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBarcode_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBarcode_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBarcode_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBarcode2_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBarcode2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBarcode2_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBarcode2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBarcode2Disabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBarcode2Disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBarcode2Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBarcode2Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBarcodeDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBarcodeDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBarcodeDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBarcodeDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap visiontools_xBlob_16 {
            get {
                object obj = ResourceManager.GetObject("visiontools_xBlob_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
