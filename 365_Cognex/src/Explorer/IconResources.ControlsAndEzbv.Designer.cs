namespace Cognex.Explorer {
    public partial class IconResources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawOriginDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawOriginDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawOriginDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawOriginDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawShape_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawShape_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawShape_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawShape_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawShapeDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawShapeDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawShapeDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawShapeDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawShapes_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawShapes_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawShapes_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawShapes_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawShapesDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawShapesDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawShapesDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawShapesDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawSquare_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawSquare_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawSquare_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawSquare_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawSquareDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawSquareDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawSquareDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawSquareDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawText_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawText_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawText_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawText_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawTextDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawTextDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xDrawTextDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xDrawTextDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xExit_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xExit_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xExit_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xExit_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xExitDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xExitDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xExitDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xExitDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xGraph_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xGraph_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xGraph_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xGraph_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xGraphDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xGraphDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xGraphDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xGraphDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xhelp_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xhelp_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xhelp_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xhelp_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xhelpDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xhelpDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xhelpDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xhelpDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xMoveCircle_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xMoveCircle_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xMoveCircle_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xMoveCircle_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xMoveCircleDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xMoveCircleDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xMoveCircleDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xMoveCircleDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xMoveSquare_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xMoveSquare_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xMoveSquare_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xMoveSquare_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xMoveSquareDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xMoveSquareDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xMoveSquareDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xMoveSquareDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPad_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xPad_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPad_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xPad_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPadDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xPadDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPadDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xPadDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailBalls_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailBalls_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailBalls_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailBalls_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailBallsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailBallsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailBallsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailBallsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailLine_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailLine_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailLine_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailLine_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailLineDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailLineDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailLineDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailLineDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailOrb_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailOrb_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailOrb_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailOrb_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailOrbDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailOrbDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xPassFailOrbDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xPassFailOrbDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScroll_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xScroll_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScroll_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xScroll_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollHorizontally_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollHorizontally_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollHorizontally_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollHorizontally_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollHorizontallyDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollHorizontallyDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollHorizontallyDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollHorizontallyDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollHorizontallyDot_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollHorizontallyDot_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollHorizontallyDot_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollHorizontallyDot_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollHorizontallyDotDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollHorizontallyDotDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xScrollHorizontallyDotDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xScrollHorizontallyDotDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xText_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xText_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xText_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xText_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xTextDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xTextDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xTextDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xTextDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xWindows_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xWindows_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xWindows_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xWindows_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xWindowsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xWindowsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xWindowsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xWindowsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xWizard_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xWizard_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xWizard_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xWizard_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xWizardDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("controls_xWizardDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap controls_xWizardDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("controls_xWizardDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap dm60_16 {
            get {
                object obj = ResourceManager.GetObject("dm60_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap dm60_32 {
            get {
                object obj = ResourceManager.GetObject("dm60_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap dm60Connected_16 {
            get {
                object obj = ResourceManager.GetObject("dm60Connected_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap dm60Connected_32 {
            get {
                object obj = ResourceManager.GetObject("dm60Connected_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Evaluating {
            get {
                object obj = ResourceManager.GetObject("Evaluating", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_all_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_all_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_all_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_all_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_all_48 {
            get {
                object obj = ResourceManager.GetObject("ezbv_all_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_bead_inspect_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_bead_inspect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_bead_inspect_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_bead_inspect_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_bead_inspectdis_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_bead_inspectdis_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_bead_inspectdis_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_bead_inspectdis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_bead_track_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_bead_track_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_bead_track_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_bead_track_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_bead_trackdis_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_bead_trackdis_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_bead_trackdis_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_bead_trackdis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_beadinspect_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_beadinspect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_beadinspect_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_beadinspect_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_beadinspectdis_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_beadinspectdis_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_beadinspectdis_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_beadinspectdis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_beadtrack_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_beadtrack_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_beadtrack_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_beadtrack_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_beadtrackdis_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_beadtrackdis_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_beadtrackdis_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_beadtrackdis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_circle_fit_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_circle_fit_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_circle_fit_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_circle_fit_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_circle_fitdis_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_circle_fitdis_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_circle_fitdis_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_circle_fitdis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_clrextractfltr_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_clrextractfltr_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_clrextractfltr_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_clrextractfltr_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_clrtograyfltr_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_clrtograyfltr_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_clrtograyfltr_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_clrtograyfltr_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntblob_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntblob_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntclrblob_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntclrblob_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntclrblob_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntclrblob_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntedgprs_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntedgprs_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntedgs_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntedgs_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntPatMax_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntPatMax_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntPatMaxRedLine_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntPatMaxRedLine_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntptrn_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntptrn_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntrct_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntrct_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntrct_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntrct_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cntrct_48 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cntrct_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_compareflt_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_compareflt_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_compareflt_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_compareflt_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_comppt_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_comppt_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_comppt_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_comppt_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_computefx_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_computefx_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_computefx_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_computefx_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cosflaw_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cosflaw_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cosflaw_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cosflaw_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cosflawDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cosflawDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_cosflawDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_cosflawDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_count_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_count_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_crclfromNpts_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_crclfromNpts_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_crclfromNpts_32 {
            get {
                object obj = ResourceManager.GetObject("ezbv_crclfromNpts_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ezbv_crcllninstrsct_16 {
            get {
                object obj = ResourceManager.GetObject("ezbv_crcllninstrsct_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
