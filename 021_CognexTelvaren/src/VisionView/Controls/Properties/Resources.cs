using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
namespace Cognex.Telvaren.VisionView.Controls.Properties
{
   [DebuggerNonUserCode]
   [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.5.0.0")]
   public class Resources
   {
      private static ResourceManager _resourceManager;
      private static object _internalSyncObject;
      private static CultureInfo _resourceCulture;
      private static Bitmap __AdjustImage_32x32;
      private static Bitmap __AdjustImageOptions;
      private static Bitmap __Alert;
      private static Bitmap __AlertClear;
      private static Bitmap __AllSensors;
      private static Bitmap __arrowDown;
      private static Bitmap __arrowLeft;
      private static Bitmap __arrowMenu;
      private static Bitmap __arrowMultiLeft;
      private static Bitmap __arrowNext;
      private static Bitmap __arrowPrevious;
      private static Bitmap __arrowRight;
      private static Bitmap __arrowUp;
      private static Bitmap __BackupToUSB;
      private static Bitmap __BendDown;
      private static Bitmap __BendUp;
      private static Bitmap __BlueCaret;
      private static Bitmap __BoxCheck;
      private static Bitmap __BrowserDir;
      private static Bitmap __CalibrateTouch;
      private static Bitmap __ChangeJob_16x16;
      private static Bitmap __ChangeJob_32x32;
      private static Bitmap __CheckMark;
      private static Bitmap __Continue;
      private static Bitmap __de_DE;
      private static Bitmap __DeleteIcon;
      private static Bitmap __DeleteJob;
      private static Bitmap __DiamondPlate;
      private static Bitmap __DiamondPlateDark;
      private static Bitmap __DiamondPlateLight;
      private static Bitmap __DisplaySetup;
      private static Bitmap __en_US;
      private static Bitmap __es_ES;
      private static Bitmap __FilmstripOptions;
      private static Bitmap __FlipH;
      private static Bitmap __FlipV;
      private static Bitmap __FocusAuto;
      private static Bitmap __FocusManual;
      private static Bitmap __FocusSave;
      private static Bitmap __FocusStepDown;
      private static Bitmap __FocusStepUp;
      private static Bitmap __ForceConnection;
      private static Bitmap __fr_FR;
      private static Bitmap __Freeze;
      private static Bitmap __Frozen;
      private static Bitmap __FrozenSavingLg;
      private static Bitmap __FrozenSavingSm;
      private static Bitmap __GenericCamera;
      private static Bitmap __GoldDiamond;
      private static Bitmap __GrayTexture;
      private static Bitmap __GreenTexture;
      private static Bitmap __ImageQuality;
      private static Bitmap __ImageViewer;
      private static Bitmap __InSight;
      private static Bitmap __Intellect;
      private static Bitmap __it_IT;
      private static Bitmap __ja_JP;
      private static Bitmap __JobControlOptions;
      private static Bitmap __ko_KR;
      private static Bitmap __LiveAcquisition_16x16;
      private static Bitmap __LiveAcquisition_32x32;
      private static Bitmap __LogOff;
      private static Bitmap __NetworkSetup;
      private static Bitmap __NetworkStorage;
      private static Bitmap __NextHandle;
      private static Bitmap __NextView_32x32;
      private static Bitmap __nl_NL;
      private static Bitmap __Nudge_Action;
      private static Bitmap __Nudge_CCW;
      private static Bitmap __Nudge_CW;
      private static Bitmap __Nudge_Dec;
      private static Bitmap __Nudge_E;
      private static Bitmap __Nudge_Inc;
      private static Bitmap __Nudge_N;
      private static Bitmap __Nudge_NE;
      private static Bitmap __Nudge_NW;
      private static Bitmap __Nudge_S;
      private static Bitmap __Nudge_SE;
      private static Bitmap __Nudge_SW;
      private static Bitmap __Nudge_W;
      private static Bitmap __Offline40;
      private static Bitmap __Online40;
      private static Bitmap __Pause;
      private static Bitmap __Paused;
      private static Bitmap __Point;
      private static Bitmap __pt_PT;
      private static Bitmap __Refresh;
      private static Bitmap __RemoteSubnetIcon;
      private static Bitmap __RemovableMedia;
      private static Bitmap __RestoreFromUSB;
      private static Bitmap __ResultsQueue_32x32;
      private static Bitmap __Retry;
      private static Bitmap __Rotate_CCW;
      private static Bitmap __Rotate_CW;
      private static Bitmap __RunButton;
      private static Bitmap __RunButtonDisabled;
      private static Bitmap __RunButtonKey;
      private static Bitmap __SaveJob;
      private static Bitmap __SaveJobAs;
      private static Bitmap __ScrollDown;
      private static Bitmap __ScrollLeft;
      private static Bitmap __ScrollRight;
      private static Bitmap __ScrollUp;
      private static Bitmap __SecuritySettings;
      private static Bitmap __SendToSensor;
      private static Bitmap __Sensors;
      private static Bitmap __SensorSetup;
      private static Bitmap __Setting;
      private static Bitmap __SoftOffline_32x32;
      private static Bitmap __SoftOnline_16x16;
      private static Bitmap __SoftOnline_32x32;
      private static Bitmap __SoftOnOffline_32x32;
      private static Bitmap __Tile_Default;
      private static Bitmap __Tile_OneStack;
      private static Bitmap __Tile_SideBySide;
      private static Bitmap __Tile_SingleRow;
      private static Bitmap __Tile_Stacks;
      private static Bitmap __Tools;
      private static Bitmap __Trigger_16x16;
      private static Bitmap __Trigger_32x32;
      private static Bitmap __UpOne;
      private static Bitmap __WorldMap;
      private static Bitmap __XMark;
      private static Bitmap __YellowTexture;
      private static Bitmap __zh_CN;
      private static Bitmap __Zoom;
      private static Bitmap __Zoom1To1;
      private static Bitmap __ZoomIn;
      private static Bitmap __ZoomOut;
      private static Bitmap __ZoomReset;
      private static Bitmap __ZoomToFill;
      private static Bitmap __ZoomToFit;

      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public static ResourceManager ResourceManager
      {
         get
         {
            if (object.ReferenceEquals((object) Resources._resourceManager, null))
            {
               Monitor.Enter(Resources.InternalSyncObject);
               try
               {
                  if (object.ReferenceEquals((object) Resources._resourceManager, null))
                     Interlocked.Exchange<ResourceManager>(ref Resources._resourceManager, new ResourceManager("Cognex.Telvaren.VisionView.Controls.Properties.Resources", typeof (Resources).Assembly));
               }
               finally
               {
                  Monitor.Exit(Resources.InternalSyncObject);
               }
            }
            return Resources._resourceManager;
         }
      }

      public static object InternalSyncObject
      {
        get
        {
            if (object.ReferenceEquals((object) Resources._internalSyncObject, null))
                Interlocked.CompareExchange(ref Resources._internalSyncObject, new object(), (object) null);

            return Resources._internalSyncObject;
        }
      }

      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public static CultureInfo Culture
      {
         get
         {
            return Resources._resourceCulture;
         }
         set
         {
            Resources._resourceCulture = value;
         }
      }

      public static Bitmap AdjustImage_32x32
      {
        get
        {
          if (Resources.__AdjustImage_32x32 == null)
            Resources.__AdjustImage_32x32 = (Bitmap) Resources.ResourceManager.GetObject("AdjustImage_32x32", Resources._resourceCulture);

          return Resources.__AdjustImage_32x32;
        }
        set
        {
          Resources.__AdjustImage_32x32 = value;
        }
      }

      public static Bitmap AdjustImageOptions
      {
        get
        {
          if (Resources.__AdjustImageOptions == null)
            Resources.__AdjustImageOptions = (Bitmap) Resources.ResourceManager.GetObject("AdjustImageOptions", Resources._resourceCulture);

          return Resources.__AdjustImageOptions;
        }
        set
        {
          Resources.__AdjustImageOptions = value;
        }
      }

      public static Bitmap Alert
      {
        get
        {
          if (Resources.__Alert == null)
            Resources.__Alert = (Bitmap) Resources.ResourceManager.GetObject("Alert", Resources._resourceCulture);

          return Resources.__Alert;
        }
        set
        {
          Resources.__Alert = value;
        }
      }

      public static Bitmap AlertClear
      {
        get
        {
          if (Resources.__AlertClear == null)
            Resources.__AlertClear = (Bitmap) Resources.ResourceManager.GetObject("AlertClear", Resources._resourceCulture);

          return Resources.__AlertClear;
        }
        set
        {
          Resources.__AlertClear = value;
        }
      }

      public static Bitmap AllSensors
      {
        get
        {
          if (Resources.__AllSensors == null)
            Resources.__AllSensors = (Bitmap) Resources.ResourceManager.GetObject("AllSensors", Resources._resourceCulture);

          return Resources.__AllSensors;
        }
        set
        {
          Resources.__AllSensors = value;
        }
      }

      public static Bitmap arrowDown
      {
        get
        {
          if (Resources.__arrowDown == null)
            Resources.__arrowDown = (Bitmap) Resources.ResourceManager.GetObject("arrowDown", Resources._resourceCulture);

          return Resources.__arrowDown;
        }
        set
        {
          Resources.__arrowDown = value;
        }
      }

      public static Bitmap arrowLeft
      {
        get
        {
          if (Resources.__arrowLeft == null)
            Resources.__arrowLeft = (Bitmap) Resources.ResourceManager.GetObject("arrowLeft", Resources._resourceCulture);

          return Resources.__arrowLeft;
        }
        set
        {
          Resources.__arrowLeft = value;
        }
      }

      public static Bitmap arrowMenu
      {
        get
        {
          if (Resources.__arrowMenu == null)
            Resources.__arrowMenu = (Bitmap) Resources.ResourceManager.GetObject("arrowMenu", Resources._resourceCulture);

          return Resources.__arrowMenu;
        }
        set
        {
          Resources.__arrowMenu = value;
        }
      }

      public static Bitmap arrowMultiLeft
      {
        get
        {
          if (Resources.__arrowMultiLeft == null)
            Resources.__arrowMultiLeft = (Bitmap) Resources.ResourceManager.GetObject("arrowMultiLeft", Resources._resourceCulture);

          return Resources.__arrowMultiLeft;
        }
        set
        {
          Resources.__arrowMultiLeft = value;
        }
      }

      public static Bitmap arrowNext
      {
        get
        {
          if (Resources.__arrowNext == null)
            Resources.__arrowNext = (Bitmap) Resources.ResourceManager.GetObject("arrowNext", Resources._resourceCulture);

          return Resources.__arrowNext;
        }
        set
        {
          Resources.__arrowNext = value;
        }
      }

      public static Bitmap arrowPrevious
      {
        get
        {
          if (Resources.__arrowPrevious == null)
            Resources.__arrowPrevious = (Bitmap) Resources.ResourceManager.GetObject("arrowPrevious", Resources._resourceCulture);

          return Resources.__arrowPrevious;
        }
        set
        {
          Resources.__arrowPrevious = value;
        }
      }

      public static Bitmap arrowRight
      {
        get
        {
          if (Resources.__arrowRight == null)
            Resources.__arrowRight = (Bitmap) Resources.ResourceManager.GetObject("arrowRight", Resources._resourceCulture);

          return Resources.__arrowRight;
        }
        set
        {
          Resources.__arrowRight = value;
        }
      }

      public static Bitmap arrowUp
      {
        get
        {
          if (Resources.__arrowUp == null)
            Resources.__arrowUp = (Bitmap) Resources.ResourceManager.GetObject("arrowUp", Resources._resourceCulture);

          return Resources.__arrowUp;
        }
        set
        {
          Resources.__arrowUp = value;
        }
      }

      public static Bitmap BackupToUSB
      {
        get
        {
          if (Resources.__BackupToUSB == null)
            Resources.__BackupToUSB = (Bitmap) Resources.ResourceManager.GetObject("BackupToUSB", Resources._resourceCulture);

          return Resources.__BackupToUSB;
        }
        set
        {
          Resources.__BackupToUSB = value;
        }
      }

      public static Bitmap BendDown
      {
        get
        {
          if (Resources.__BendDown == null)
            Resources.__BendDown = (Bitmap) Resources.ResourceManager.GetObject("BendDown", Resources._resourceCulture);

          return Resources.__BendDown;
        }
        set
        {
          Resources.__BendDown = value;
        }
      }

      public static Bitmap BendUp
      {
        get
        {
          if (Resources.__BendUp == null)
            Resources.__BendUp = (Bitmap) Resources.ResourceManager.GetObject("BendUp", Resources._resourceCulture);

          return Resources.__BendUp;
        }
        set
        {
          Resources.__BendUp = value;
        }
      }

      public static Bitmap BlueCaret
      {
        get
        {
          if (Resources.__BlueCaret == null)
            Resources.__BlueCaret = (Bitmap) Resources.ResourceManager.GetObject("BlueCaret", Resources._resourceCulture);

          return Resources.__BlueCaret;
        }
        set
        {
          Resources.__BlueCaret = value;
        }
      }

      public static Bitmap BoxCheck
      {
        get
        {
          if (Resources.__BoxCheck == null)
            Resources.__BoxCheck = (Bitmap) Resources.ResourceManager.GetObject("BoxCheck", Resources._resourceCulture);

          return Resources.__BoxCheck;
        }
        set
        {
          Resources.__BoxCheck = value;
        }
      }

      public static Bitmap BrowserDir
      {
        get
        {
          if (Resources.__BrowserDir == null)
            Resources.__BrowserDir = (Bitmap) Resources.ResourceManager.GetObject("BrowserDir", Resources._resourceCulture);

          return Resources.__BrowserDir;
        }
        set
        {
          Resources.__BrowserDir = value;
        }
      }

      public static Bitmap CalibrateTouch
      {
        get
        {
          if (Resources.__CalibrateTouch == null)
            Resources.__CalibrateTouch = (Bitmap) Resources.ResourceManager.GetObject("CalibrateTouch", Resources._resourceCulture);

          return Resources.__CalibrateTouch;
        }
        set
        {
          Resources.__CalibrateTouch = value;
        }
      }

      public static Bitmap ChangeJob_16x16
      {
        get
        {
          if (Resources.__ChangeJob_16x16 == null)
            Resources.__ChangeJob_16x16 = (Bitmap) Resources.ResourceManager.GetObject("ChangeJob_16x16", Resources._resourceCulture);

          return Resources.__ChangeJob_16x16;
        }
        set
        {
          Resources.__ChangeJob_16x16 = value;
        }
      }

      public static Bitmap ChangeJob_32x32
      {
        get
        {
          if (Resources.__ChangeJob_32x32 == null)
            Resources.__ChangeJob_32x32 = (Bitmap) Resources.ResourceManager.GetObject("ChangeJob_32x32", Resources._resourceCulture);

          return Resources.__ChangeJob_32x32;
        }
        set
        {
          Resources.__ChangeJob_32x32 = value;
        }
      }

      public static Bitmap CheckMark
      {
        get
        {
          if (Resources.__CheckMark == null)
            Resources.__CheckMark = (Bitmap) Resources.ResourceManager.GetObject("CheckMark", Resources._resourceCulture);

          return Resources.__CheckMark;
        }
        set
        {
          Resources.__CheckMark = value;
        }
      }

      public static Bitmap Continue
      {
        get
        {
          if (Resources.__Continue == null)
            Resources.__Continue = (Bitmap) Resources.ResourceManager.GetObject("Continue", Resources._resourceCulture);

          return Resources.__Continue;
        }
        set
        {
          Resources.__Continue = value;
        }
      }

      public static Bitmap de_DE
      {
        get
        {
          if (Resources.__de_DE == null)
            Resources.__de_DE = (Bitmap) Resources.ResourceManager.GetObject("de_DE", Resources._resourceCulture);

          return Resources.__de_DE;
        }
        set
        {
          Resources.__de_DE = value;
        }
      }

      public static Bitmap DeleteIcon
      {
        get
        {
          if (Resources.__DeleteIcon == null)
            Resources.__DeleteIcon = (Bitmap) Resources.ResourceManager.GetObject("DeleteIcon", Resources._resourceCulture);

          return Resources.__DeleteIcon;
        }
        set
        {
          Resources.__DeleteIcon = value;
        }
      }

      public static Bitmap DeleteJob
      {
        get
        {
          if (Resources.__DeleteJob == null)
            Resources.__DeleteJob = (Bitmap) Resources.ResourceManager.GetObject("DeleteJob", Resources._resourceCulture);

          return Resources.__DeleteJob;
        }
        set
        {
          Resources.__DeleteJob = value;
        }
      }

      public static Bitmap DiamondPlate
      {
        get
        {
          if (Resources.__DiamondPlate == null)
            Resources.__DiamondPlate = (Bitmap) Resources.ResourceManager.GetObject("DiamondPlate", Resources._resourceCulture);

          return Resources.__DiamondPlate;
        }
        set
        {
          Resources.__DiamondPlate = value;
        }
      }

      public static Bitmap DiamondPlateDark
      {
        get
        {
          if (Resources.__DiamondPlateDark == null)
            Resources.__DiamondPlateDark = (Bitmap) Resources.ResourceManager.GetObject("DiamondPlateDark", Resources._resourceCulture);

          return Resources.__DiamondPlateDark;
        }
        set
        {
          Resources.__DiamondPlateDark = value;
        }
      }

      public static Bitmap DiamondPlateLight
      {
        get
        {
          if (Resources.__DiamondPlateLight == null)
            Resources.__DiamondPlateLight = (Bitmap) Resources.ResourceManager.GetObject("DiamondPlateLight", Resources._resourceCulture);

          return Resources.__DiamondPlateLight;
        }
        set
        {
          Resources.__DiamondPlateLight = value;
        }
      }

      public static Bitmap DisplaySetup
      {
        get
        {
          if (Resources.__DisplaySetup == null)
            Resources.__DisplaySetup = (Bitmap) Resources.ResourceManager.GetObject("DisplaySetup", Resources._resourceCulture);

          return Resources.__DisplaySetup;
        }
        set
        {
          Resources.__DisplaySetup = value;
        }
      }

      public static Bitmap en_US
      {
        get
        {
          if (Resources.__en_US == null)
            Resources.__en_US = (Bitmap) Resources.ResourceManager.GetObject("en_US", Resources._resourceCulture);

          return Resources.__en_US;
        }
        set
        {
          Resources.__en_US = value;
        }
      }

      public static Bitmap es_ES
      {
        get
        {
          if (Resources.__es_ES == null)
            Resources.__es_ES = (Bitmap) Resources.ResourceManager.GetObject("es_ES", Resources._resourceCulture);

          return Resources.__es_ES;
        }
        set
        {
          Resources.__es_ES = value;
        }
      }

      public static Bitmap FilmstripOptions
      {
        get
        {
          if (Resources.__FilmstripOptions == null)
            Resources.__FilmstripOptions = (Bitmap) Resources.ResourceManager.GetObject("FilmstripOptions", Resources._resourceCulture);

          return Resources.__FilmstripOptions;
        }
        set
        {
          Resources.__FilmstripOptions = value;
        }
      }

      public static Bitmap FlipH
      {
        get
        {
          if (Resources.__FlipH == null)
            Resources.__FlipH = (Bitmap) Resources.ResourceManager.GetObject("FlipH", Resources._resourceCulture);

          return Resources.__FlipH;
        }
        set
        {
          Resources.__FlipH = value;
        }
      }

      public static Bitmap FlipV
      {
        get
        {
          if (Resources.__FlipV == null)
            Resources.__FlipV = (Bitmap) Resources.ResourceManager.GetObject("FlipV", Resources._resourceCulture);

          return Resources.__FlipV;
        }
        set
        {
          Resources.__FlipV = value;
        }
      }

      public static Bitmap FocusAuto
      {
        get
        {
          if (Resources.__FocusAuto == null)
            Resources.__FocusAuto = (Bitmap) Resources.ResourceManager.GetObject("FocusAuto", Resources._resourceCulture);

          return Resources.__FocusAuto;
        }
        set
        {
          Resources.__FocusAuto = value;
        }
      }

      public static Bitmap FocusManual
      {
        get
        {
          if (Resources.__FocusManual == null)
            Resources.__FocusManual = (Bitmap) Resources.ResourceManager.GetObject("FocusManual", Resources._resourceCulture);

          return Resources.__FocusManual;
        }
        set
        {
          Resources.__FocusManual = value;
        }
      }

      public static Bitmap FocusSave
      {
        get
        {
          if (Resources.__FocusSave == null)
            Resources.__FocusSave = (Bitmap) Resources.ResourceManager.GetObject("FocusSave", Resources._resourceCulture);

          return Resources.__FocusSave;
        }
        set
        {
          Resources.__FocusSave = value;
        }
      }

      public static Bitmap FocusStepDown
      {
        get
        {
          if (Resources.__FocusStepDown == null)
            Resources.__FocusStepDown = (Bitmap) Resources.ResourceManager.GetObject("FocusStepDown", Resources._resourceCulture);

          return Resources.__FocusStepDown;
        }
        set
        {
          Resources.__FocusStepDown = value;
        }
      }

      public static Bitmap FocusStepUp
      {
        get
        {
          if (Resources.__FocusStepUp == null)
            Resources.__FocusStepUp = (Bitmap) Resources.ResourceManager.GetObject("FocusStepUp", Resources._resourceCulture);

          return Resources.__FocusStepUp;
        }
        set
        {
          Resources.__FocusStepUp = value;
        }
      }

      public static Bitmap ForceConnection
      {
        get
        {
          if (Resources.__ForceConnection == null)
            Resources.__ForceConnection = (Bitmap) Resources.ResourceManager.GetObject("ForceConnection", Resources._resourceCulture);

          return Resources.__ForceConnection;
        }
        set
        {
          Resources.__ForceConnection = value;
        }
      }

      public static Bitmap fr_FR
      {
        get
        {
          if (Resources.__fr_FR == null)
            Resources.__fr_FR = (Bitmap) Resources.ResourceManager.GetObject("fr_FR", Resources._resourceCulture);

          return Resources.__fr_FR;
        }
        set
        {
          Resources.__fr_FR = value;
        }
      }

      public static Bitmap Freeze
      {
        get
        {
          if (Resources.__Freeze == null)
            Resources.__Freeze = (Bitmap) Resources.ResourceManager.GetObject("Freeze", Resources._resourceCulture);

          return Resources.__Freeze;
        }
        set
        {
          Resources.__Freeze = value;
        }
      }

      public static Bitmap Frozen
      {
        get
        {
          if (Resources.__Frozen == null)
            Resources.__Frozen = (Bitmap) Resources.ResourceManager.GetObject("Frozen", Resources._resourceCulture);

          return Resources.__Frozen;
        }
        set
        {
          Resources.__Frozen = value;
        }
      }

      public static Bitmap FrozenSavingLg
      {
        get
        {
          if (Resources.__FrozenSavingLg == null)
            Resources.__FrozenSavingLg = (Bitmap) Resources.ResourceManager.GetObject("FrozenSavingLg", Resources._resourceCulture);

          return Resources.__FrozenSavingLg;
        }
        set
        {
          Resources.__FrozenSavingLg = value;
        }
      }

      public static Bitmap FrozenSavingSm
      {
        get
        {
          if (Resources.__FrozenSavingSm == null)
            Resources.__FrozenSavingSm = (Bitmap) Resources.ResourceManager.GetObject("FrozenSavingSm", Resources._resourceCulture);

          return Resources.__FrozenSavingSm;
        }
        set
        {
          Resources.__FrozenSavingSm = value;
        }
      }

      public static Bitmap GenericCamera
      {
        get
        {
          if (Resources.__GenericCamera == null)
            Resources.__GenericCamera = (Bitmap) Resources.ResourceManager.GetObject("GenericCamera", Resources._resourceCulture);

          return Resources.__GenericCamera;
        }
        set
        {
          Resources.__GenericCamera = value;
        }
      }

      public static Bitmap GoldDiamond
      {
        get
        {
          if (Resources.__GoldDiamond == null)
            Resources.__GoldDiamond = (Bitmap) Resources.ResourceManager.GetObject("GoldDiamond", Resources._resourceCulture);

          return Resources.__GoldDiamond;
        }
        set
        {
          Resources.__GoldDiamond = value;
        }
      }

      public static Bitmap GrayTexture
      {
        get
        {
          if (Resources.__GrayTexture == null)
            Resources.__GrayTexture = (Bitmap) Resources.ResourceManager.GetObject("GrayTexture", Resources._resourceCulture);

          return Resources.__GrayTexture;
        }
        set
        {
          Resources.__GrayTexture = value;
        }
      }

      public static Bitmap GreenTexture
      {
        get
        {
          if (Resources.__GreenTexture == null)
            Resources.__GreenTexture = (Bitmap) Resources.ResourceManager.GetObject("GreenTexture", Resources._resourceCulture);

          return Resources.__GreenTexture;
        }
        set
        {
          Resources.__GreenTexture = value;
        }
      }

      public static byte[] HScrollCursor
      {
        get
        {
          object @object = Resources.ResourceManager.GetObject("HScrollCursor", Resources._resourceCulture);
          return (byte[]) @object;
        }
      }

      public static Bitmap ImageQuality
      {
        get
        {
          if (Resources.__ImageQuality == null)
            Resources.__ImageQuality = (Bitmap) Resources.ResourceManager.GetObject("ImageQuality", Resources._resourceCulture);

          return Resources.__ImageQuality;
        }
        set
        {
          Resources.__ImageQuality = value;
        }
      }

      public static Bitmap ImageViewer
      {
        get
        {
          if (Resources.__ImageViewer == null)
            Resources.__ImageViewer = (Bitmap) Resources.ResourceManager.GetObject("ImageViewer", Resources._resourceCulture);

          return Resources.__ImageViewer;
        }
        set
        {
          Resources.__ImageViewer = value;
        }
      }

      public static Bitmap InSight
      {
        get
        {
          if (Resources.__InSight == null)
            Resources.__InSight = (Bitmap) Resources.ResourceManager.GetObject("InSight", Resources._resourceCulture);

          return Resources.__InSight;
        }
        set
        {
          Resources.__InSight = value;
        }
      }

      public static Bitmap Intellect
      {
        get
        {
          if (Resources.__Intellect == null)
            Resources.__Intellect = (Bitmap) Resources.ResourceManager.GetObject("Intellect", Resources._resourceCulture);

          return Resources.__Intellect;
        }
        set
        {
          Resources.__Intellect = value;
        }
      }

      public static Bitmap it_IT
      {
        get
        {
          if (Resources.__it_IT == null)
            Resources.__it_IT = (Bitmap) Resources.ResourceManager.GetObject("it_IT", Resources._resourceCulture);

          return Resources.__it_IT;
        }
        set
        {
          Resources.__it_IT = value;
        }
      }

      public static Bitmap ja_JP
      {
        get
        {
          if (Resources.__ja_JP == null)
            Resources.__ja_JP = (Bitmap) Resources.ResourceManager.GetObject("ja_JP", Resources._resourceCulture);

          return Resources.__ja_JP;
        }
        set
        {
          Resources.__ja_JP = value;
        }
      }

      public static Bitmap JobControlOptions
      {
        get
        {
          if (Resources.__JobControlOptions == null)
            Resources.__JobControlOptions = (Bitmap) Resources.ResourceManager.GetObject("JobControlOptions", Resources._resourceCulture);

          return Resources.__JobControlOptions;
        }
        set
        {
          Resources.__JobControlOptions = value;
        }
      }

      public static Bitmap ko_KR
      {
        get
        {
          if (Resources.__ko_KR == null)
            Resources.__ko_KR = (Bitmap) Resources.ResourceManager.GetObject("ko_KR", Resources._resourceCulture);

          return Resources.__ko_KR;
        }
        set
        {
          Resources.__ko_KR = value;
        }
      }

      public static Bitmap LiveAcquisition_16x16
      {
        get
        {
          if (Resources.__LiveAcquisition_16x16 == null)
            Resources.__LiveAcquisition_16x16 = (Bitmap) Resources.ResourceManager.GetObject("LiveAcquisition_16x16", Resources._resourceCulture);

          return Resources.__LiveAcquisition_16x16;
        }
        set
        {
          Resources.__LiveAcquisition_16x16 = value;
        }
      }

      public static Bitmap LiveAcquisition_32x32
      {
        get
        {
          if (Resources.__LiveAcquisition_32x32 == null)
            Resources.__LiveAcquisition_32x32 = (Bitmap) Resources.ResourceManager.GetObject("LiveAcquisition_32x32", Resources._resourceCulture);

          return Resources.__LiveAcquisition_32x32;
        }
        set
        {
          Resources.__LiveAcquisition_32x32 = value;
        }
      }

      public static Bitmap LogOff
      {
        get
        {
          if (Resources.__LogOff == null)
            Resources.__LogOff = (Bitmap) Resources.ResourceManager.GetObject("LogOff", Resources._resourceCulture);

          return Resources.__LogOff;
        }
        set
        {
          Resources.__LogOff = value;
        }
      }

      public static Bitmap NetworkSetup
      {
        get
        {
          if (Resources.__NetworkSetup == null)
            Resources.__NetworkSetup = (Bitmap) Resources.ResourceManager.GetObject("NetworkSetup", Resources._resourceCulture);

          return Resources.__NetworkSetup;
        }
        set
        {
          Resources.__NetworkSetup = value;
        }
      }

      public static Bitmap NetworkStorage
      {
        get
        {
          if (Resources.__NetworkStorage == null)
            Resources.__NetworkStorage = (Bitmap) Resources.ResourceManager.GetObject("NetworkStorage", Resources._resourceCulture);

          return Resources.__NetworkStorage;
        }
        set
        {
          Resources.__NetworkStorage = value;
        }
      }

      public static Bitmap NextHandle
      {
        get
        {
          if (Resources.__NextHandle == null)
            Resources.__NextHandle = (Bitmap) Resources.ResourceManager.GetObject("NextHandle", Resources._resourceCulture);

          return Resources.__NextHandle;
        }
        set
        {
          Resources.__NextHandle = value;
        }
      }

      public static Bitmap NextView_32x32
      {
        get
        {
          if (Resources.__NextView_32x32 == null)
            Resources.__NextView_32x32 = (Bitmap) Resources.ResourceManager.GetObject("NextView_32x32", Resources._resourceCulture);

          return Resources.__NextView_32x32;
        }
        set
        {
          Resources.__NextView_32x32 = value;
        }
      }

      public static Bitmap nl_NL
      {
        get
        {
          if (Resources.__nl_NL == null)
            Resources.__nl_NL = (Bitmap) Resources.ResourceManager.GetObject("nl_NL", Resources._resourceCulture);

          return Resources.__nl_NL;
        }
        set
        {
          Resources.__nl_NL = value;
        }
      }

      public static Bitmap Nudge_Action
      {
        get
        {
          if (Resources.__Nudge_Action == null)
            Resources.__Nudge_Action = (Bitmap) Resources.ResourceManager.GetObject("Nudge_Action", Resources._resourceCulture);

          return Resources.__Nudge_Action;
        }
        set
        {
          Resources.__Nudge_Action = value;
        }
      }

      public static Bitmap Nudge_CCW
      {
        get
        {
          if (Resources.__Nudge_CCW == null)
            Resources.__Nudge_CCW = (Bitmap) Resources.ResourceManager.GetObject("Nudge_CCW", Resources._resourceCulture);

          return Resources.__Nudge_CCW;
        }
        set
        {
          Resources.__Nudge_CCW = value;
        }
      }

      public static Bitmap Nudge_CW
      {
        get
        {
          if (Resources.__Nudge_CW == null)
            Resources.__Nudge_CW = (Bitmap) Resources.ResourceManager.GetObject("Nudge_CW", Resources._resourceCulture);

          return Resources.__Nudge_CW;
        }
        set
        {
          Resources.__Nudge_CW = value;
        }
      }

      public static Bitmap Nudge_Dec
      {
        get
        {
          if (Resources.__Nudge_Dec == null)
            Resources.__Nudge_Dec = (Bitmap) Resources.ResourceManager.GetObject("Nudge_Dec", Resources._resourceCulture);

          return Resources.__Nudge_Dec;
        }
        set
        {
          Resources.__Nudge_Dec = value;
        }
      }

      public static Bitmap Nudge_E
      {
        get
        {
          if (Resources.__Nudge_E == null)
            Resources.__Nudge_E = (Bitmap) Resources.ResourceManager.GetObject("Nudge_E", Resources._resourceCulture);

          return Resources.__Nudge_E;
        }
        set
        {
          Resources.__Nudge_E = value;
        }
      }

      public static Bitmap Nudge_Inc
      {
        get
        {
          if (Resources.__Nudge_Inc == null)
            Resources.__Nudge_Inc = (Bitmap) Resources.ResourceManager.GetObject("Nudge_Inc", Resources._resourceCulture);

          return Resources.__Nudge_Inc;
        }
        set
        {
          Resources.__Nudge_Inc = value;
        }
      }

      public static Bitmap Nudge_N
      {
        get
        {
          if (Resources.__Nudge_N == null)
            Resources.__Nudge_N = (Bitmap) Resources.ResourceManager.GetObject("Nudge_N", Resources._resourceCulture);

          return Resources.__Nudge_N;
        }
        set
        {
          Resources.__Nudge_N = value;
        }
      }

      public static Bitmap Nudge_NE
      {
        get
        {
          if (Resources.__Nudge_NE == null)
            Resources.__Nudge_NE = (Bitmap) Resources.ResourceManager.GetObject("Nudge_NE", Resources._resourceCulture);

          return Resources.__Nudge_NE;
        }
        set
        {
          Resources.__Nudge_NE = value;
        }
      }

      public static Bitmap Nudge_NW
      {
        get
        {
          if (Resources.__Nudge_NW == null)
            Resources.__Nudge_NW = (Bitmap) Resources.ResourceManager.GetObject("Nudge_NW", Resources._resourceCulture);

          return Resources.__Nudge_NW;
        }
        set
        {
          Resources.__Nudge_NW = value;
        }
      }

      public static Bitmap Nudge_S
      {
        get
        {
          if (Resources.__Nudge_S == null)
            Resources.__Nudge_S = (Bitmap) Resources.ResourceManager.GetObject("Nudge_S", Resources._resourceCulture);

          return Resources.__Nudge_S;
        }
        set
        {
          Resources.__Nudge_S = value;
        }
      }

      public static Bitmap Nudge_SE
      {
        get
        {
          if (Resources.__Nudge_SE == null)
            Resources.__Nudge_SE = (Bitmap) Resources.ResourceManager.GetObject("Nudge_SE", Resources._resourceCulture);

          return Resources.__Nudge_SE;
        }
        set
        {
          Resources.__Nudge_SE = value;
        }
      }

      public static Bitmap Nudge_SW
      {
        get
        {
          if (Resources.__Nudge_SW == null)
            Resources.__Nudge_SW = (Bitmap) Resources.ResourceManager.GetObject("Nudge_SW", Resources._resourceCulture);

          return Resources.__Nudge_SW;
        }
        set
        {
          Resources.__Nudge_SW = value;
        }
      }

      public static Bitmap Nudge_W
      {
        get
        {
          if (Resources.__Nudge_W == null)
            Resources.__Nudge_W = (Bitmap) Resources.ResourceManager.GetObject("Nudge_W", Resources._resourceCulture);

          return Resources.__Nudge_W;
        }
        set
        {
          Resources.__Nudge_W = value;
        }
      }

      public static Bitmap Offline40
      {
        get
        {
          if (Resources.__Offline40 == null)
            Resources.__Offline40 = (Bitmap) Resources.ResourceManager.GetObject("Offline40", Resources._resourceCulture);

          return Resources.__Offline40;
        }
        set
        {
          Resources.__Offline40 = value;
        }
      }

      public static Bitmap Online40
      {
        get
        {
          if (Resources.__Online40 == null)
            Resources.__Online40 = (Bitmap) Resources.ResourceManager.GetObject("Online40", Resources._resourceCulture);

          return Resources.__Online40;
        }
        set
        {
          Resources.__Online40 = value;
        }
      }

      public static byte[] PanCursor
      {
        get
        {
          object @object = Resources.ResourceManager.GetObject("PanCursor", Resources._resourceCulture);
          return (byte[]) @object;
        }
      }

      public static Bitmap Pause
      {
        get
        {
          if (Resources.__Pause == null)
            Resources.__Pause = (Bitmap) Resources.ResourceManager.GetObject("Pause", Resources._resourceCulture);

          return Resources.__Pause;
        }
        set
        {
          Resources.__Pause = value;
        }
      }

      public static Bitmap Paused
      {
        get
        {
          if (Resources.__Paused == null)
            Resources.__Paused = (Bitmap) Resources.ResourceManager.GetObject("Paused", Resources._resourceCulture);

          return Resources.__Paused;
        }
        set
        {
          Resources.__Paused = value;
        }
      }

      public static Bitmap Point
      {
        get
        {
          if (Resources.__Point == null)
            Resources.__Point = (Bitmap) Resources.ResourceManager.GetObject("Point", Resources._resourceCulture);

          return Resources.__Point;
        }
        set
        {
          Resources.__Point = value;
        }
      }

      public static Bitmap pt_PT
      {
        get
        {
          if (Resources.__pt_PT == null)
            Resources.__pt_PT = (Bitmap) Resources.ResourceManager.GetObject("pt_PT", Resources._resourceCulture);

          return Resources.__pt_PT;
        }
        set
        {
          Resources.__pt_PT = value;
        }
      }

      public static Bitmap Refresh
      {
        get
        {
          if (Resources.__Refresh == null)
            Resources.__Refresh = (Bitmap) Resources.ResourceManager.GetObject("Refresh", Resources._resourceCulture);

          return Resources.__Refresh;
        }
        set
        {
          Resources.__Refresh = value;
        }
      }

      public static Bitmap RemoteSubnetIcon
      {
        get
        {
          if (Resources.__RemoteSubnetIcon == null)
            Resources.__RemoteSubnetIcon = (Bitmap) Resources.ResourceManager.GetObject("RemoteSubnetIcon", Resources._resourceCulture);

          return Resources.__RemoteSubnetIcon;
        }
        set
        {
          Resources.__RemoteSubnetIcon = value;
        }
      }

      public static Bitmap RemovableMedia
      {
        get
        {
          if (Resources.__RemovableMedia == null)
            Resources.__RemovableMedia = (Bitmap) Resources.ResourceManager.GetObject("RemovableMedia", Resources._resourceCulture);

          return Resources.__RemovableMedia;
        }
        set
        {
          Resources.__RemovableMedia = value;
        }
      }

      public static Bitmap RestoreFromUSB
      {
        get
        {
          if (Resources.__RestoreFromUSB == null)
            Resources.__RestoreFromUSB = (Bitmap) Resources.ResourceManager.GetObject("RestoreFromUSB", Resources._resourceCulture);

          return Resources.__RestoreFromUSB;
        }
        set
        {
          Resources.__RestoreFromUSB = value;
        }
      }

      public static Bitmap ResultsQueue_32x32
      {
        get
        {
          if (Resources.__ResultsQueue_32x32 == null)
            Resources.__ResultsQueue_32x32 = (Bitmap) Resources.ResourceManager.GetObject("ResultsQueue_32x32", Resources._resourceCulture);

          return Resources.__ResultsQueue_32x32;
        }
        set
        {
          Resources.__ResultsQueue_32x32 = value;
        }
      }

      public static Bitmap Retry
      {
        get
        {
          if (Resources.__Retry == null)
            Resources.__Retry = (Bitmap) Resources.ResourceManager.GetObject("Retry", Resources._resourceCulture);

          return Resources.__Retry;
        }
        set
        {
          Resources.__Retry = value;
        }
      }

      public static Bitmap Rotate_CCW
      {
        get
        {
          if (Resources.__Rotate_CCW == null)
            Resources.__Rotate_CCW = (Bitmap) Resources.ResourceManager.GetObject("Rotate_CCW", Resources._resourceCulture);

          return Resources.__Rotate_CCW;
        }
        set
        {
          Resources.__Rotate_CCW = value;
        }
      }

      public static Bitmap Rotate_CW
      {
        get
        {
          if (Resources.__Rotate_CW == null)
            Resources.__Rotate_CW = (Bitmap) Resources.ResourceManager.GetObject("Rotate_CW", Resources._resourceCulture);

          return Resources.__Rotate_CW;
        }
        set
        {
          Resources.__Rotate_CW = value;
        }
      }

      public static Bitmap RunButton
      {
        get
        {
          if (Resources.__RunButton == null)
            Resources.__RunButton = (Bitmap) Resources.ResourceManager.GetObject("RunButton", Resources._resourceCulture);

          return Resources.__RunButton;
        }
        set
        {
          Resources.__RunButton = value;
        }
      }

      public static Bitmap RunButtonDisabled
      {
        get
        {
          if (Resources.__RunButtonDisabled == null)
            Resources.__RunButtonDisabled = (Bitmap) Resources.ResourceManager.GetObject("RunButtonDisabled", Resources._resourceCulture);

          return Resources.__RunButtonDisabled;
        }
        set
        {
          Resources.__RunButtonDisabled = value;
        }
      }

      public static Bitmap RunButtonKey
      {
        get
        {
          if (Resources.__RunButtonKey == null)
            Resources.__RunButtonKey = (Bitmap) Resources.ResourceManager.GetObject("RunButtonKey", Resources._resourceCulture);

          return Resources.__RunButtonKey;
        }
        set
        {
          Resources.__RunButtonKey = value;
        }
      }

      public static Bitmap SaveJob
      {
        get
        {
          if (Resources.__SaveJob == null)
            Resources.__SaveJob = (Bitmap) Resources.ResourceManager.GetObject("SaveJob", Resources._resourceCulture);

          return Resources.__SaveJob;
        }
        set
        {
          Resources.__SaveJob = value;
        }
      }

      public static Bitmap SaveJobAs
      {
        get
        {
          if (Resources.__SaveJobAs == null)
            Resources.__SaveJobAs = (Bitmap) Resources.ResourceManager.GetObject("SaveJobAs", Resources._resourceCulture);

          return Resources.__SaveJobAs;
        }
        set
        {
          Resources.__SaveJobAs = value;
        }
      }

      public static Bitmap ScrollDown
      {
        get
        {
          if (Resources.__ScrollDown == null)
            Resources.__ScrollDown = (Bitmap) Resources.ResourceManager.GetObject("ScrollDown", Resources._resourceCulture);

          return Resources.__ScrollDown;
        }
        set
        {
          Resources.__ScrollDown = value;
        }
      }

      public static Bitmap ScrollLeft
      {
        get
        {
          if (Resources.__ScrollLeft == null)
            Resources.__ScrollLeft = (Bitmap) Resources.ResourceManager.GetObject("ScrollLeft", Resources._resourceCulture);

          return Resources.__ScrollLeft;
        }
        set
        {
          Resources.__ScrollLeft = value;
        }
      }

      public static Bitmap ScrollRight
      {
        get
        {
          if (Resources.__ScrollRight == null)
            Resources.__ScrollRight = (Bitmap) Resources.ResourceManager.GetObject("ScrollRight", Resources._resourceCulture);

          return Resources.__ScrollRight;
        }
        set
        {
          Resources.__ScrollRight = value;
        }
      }

      public static Bitmap ScrollUp
      {
        get
        {
          if (Resources.__ScrollUp == null)
            Resources.__ScrollUp = (Bitmap) Resources.ResourceManager.GetObject("ScrollUp", Resources._resourceCulture);

          return Resources.__ScrollUp;
        }
        set
        {
          Resources.__ScrollUp = value;
        }
      }

      public static Bitmap SecuritySettings
      {
        get
        {
          if (Resources.__SecuritySettings == null)
            Resources.__SecuritySettings = (Bitmap) Resources.ResourceManager.GetObject("SecuritySettings", Resources._resourceCulture);

          return Resources.__SecuritySettings;
        }
        set
        {
          Resources.__SecuritySettings = value;
        }
      }

      public static Bitmap SendToSensor
      {
        get
        {
          if (Resources.__SendToSensor == null)
            Resources.__SendToSensor = (Bitmap) Resources.ResourceManager.GetObject("SendToSensor", Resources._resourceCulture);

          return Resources.__SendToSensor;
        }
        set
        {
          Resources.__SendToSensor = value;
        }
      }

      public static Bitmap Sensors
      {
        get
        {
          if (Resources.__Sensors == null)
            Resources.__Sensors = (Bitmap) Resources.ResourceManager.GetObject("Sensors", Resources._resourceCulture);

          return Resources.__Sensors;
        }
        set
        {
          Resources.__Sensors = value;
        }
      }

      public static Bitmap SensorSetup
      {
        get
        {
          if (Resources.__SensorSetup == null)
            Resources.__SensorSetup = (Bitmap) Resources.ResourceManager.GetObject("SensorSetup", Resources._resourceCulture);

          return Resources.__SensorSetup;
        }
        set
        {
          Resources.__SensorSetup = value;
        }
      }

      public static Bitmap Setting
      {
        get
        {
          if (Resources.__Setting == null)
            Resources.__Setting = (Bitmap) Resources.ResourceManager.GetObject("Setting", Resources._resourceCulture);

          return Resources.__Setting;
        }
        set
        {
          Resources.__Setting = value;
        }
      }

      public static Bitmap SoftOffline_32x32
      {
        get
        {
          if (Resources.__SoftOffline_32x32 == null)
            Resources.__SoftOffline_32x32 = (Bitmap) Resources.ResourceManager.GetObject("SoftOffline_32x32", Resources._resourceCulture);

          return Resources.__SoftOffline_32x32;
        }
        set
        {
          Resources.__SoftOffline_32x32 = value;
        }
      }

      public static Bitmap SoftOnline_16x16
      {
        get
        {
          if (Resources.__SoftOnline_16x16 == null)
            Resources.__SoftOnline_16x16 = (Bitmap) Resources.ResourceManager.GetObject("SoftOnline_16x16", Resources._resourceCulture);

          return Resources.__SoftOnline_16x16;
        }
        set
        {
          Resources.__SoftOnline_16x16 = value;
        }
      }

      public static Bitmap SoftOnline_32x32
      {
        get
        {
          if (Resources.__SoftOnline_32x32 == null)
            Resources.__SoftOnline_32x32 = (Bitmap) Resources.ResourceManager.GetObject("SoftOnline_32x32", Resources._resourceCulture);

          return Resources.__SoftOnline_32x32;
        }
        set
        {
          Resources.__SoftOnline_32x32 = value;
        }
      }

      public static Bitmap SoftOnOffline_32x32
      {
        get
        {
          if (Resources.__SoftOnOffline_32x32 == null)
            Resources.__SoftOnOffline_32x32 = (Bitmap) Resources.ResourceManager.GetObject("SoftOnOffline_32x32", Resources._resourceCulture);

          return Resources.__SoftOnOffline_32x32;
        }
        set
        {
          Resources.__SoftOnOffline_32x32 = value;
        }
      }

      public static Bitmap Tile_Default
      {
        get
        {
          if (Resources.__Tile_Default == null)
            Resources.__Tile_Default = (Bitmap) Resources.ResourceManager.GetObject("Tile_Default", Resources._resourceCulture);

          return Resources.__Tile_Default;
        }
        set
        {
          Resources.__Tile_Default = value;
        }
      }

      public static Bitmap Tile_OneStack
      {
        get
        {
          if (Resources.__Tile_OneStack == null)
            Resources.__Tile_OneStack = (Bitmap) Resources.ResourceManager.GetObject("Tile_OneStack", Resources._resourceCulture);

          return Resources.__Tile_OneStack;
        }
        set
        {
          Resources.__Tile_OneStack = value;
        }
      }

      public static Bitmap Tile_SideBySide
      {
        get
        {
          if (Resources.__Tile_SideBySide == null)
            Resources.__Tile_SideBySide = (Bitmap) Resources.ResourceManager.GetObject("Tile_SideBySide", Resources._resourceCulture);

          return Resources.__Tile_SideBySide;
        }
        set
        {
          Resources.__Tile_SideBySide = value;
        }
      }

      public static Bitmap Tile_SingleRow
      {
        get
        {
          if (Resources.__Tile_SingleRow == null)
            Resources.__Tile_SingleRow = (Bitmap) Resources.ResourceManager.GetObject("Tile_SingleRow", Resources._resourceCulture);

          return Resources.__Tile_SingleRow;
        }
        set
        {
          Resources.__Tile_SingleRow = value;
        }
      }

      public static Bitmap Tile_Stacks
      {
        get
        {
          if (Resources.__Tile_Stacks == null)
            Resources.__Tile_Stacks = (Bitmap) Resources.ResourceManager.GetObject("Tile_Stacks", Resources._resourceCulture);

          return Resources.__Tile_Stacks;
        }
        set
        {
          Resources.__Tile_Stacks = value;
        }
      }

      public static Bitmap Tools
      {
        get
        {
          if (Resources.__Tools == null)
            Resources.__Tools = (Bitmap) Resources.ResourceManager.GetObject("Tools", Resources._resourceCulture);

          return Resources.__Tools;
        }
        set
        {
          Resources.__Tools = value;
        }
      }

      public static Bitmap Trigger_16x16
      {
        get
        {
          if (Resources.__Trigger_16x16 == null)
            Resources.__Trigger_16x16 = (Bitmap) Resources.ResourceManager.GetObject("Trigger_16x16", Resources._resourceCulture);

          return Resources.__Trigger_16x16;
        }
        set
        {
          Resources.__Trigger_16x16 = value;
        }
      }

      public static Bitmap Trigger_32x32
      {
        get
        {
          if (Resources.__Trigger_32x32 == null)
            Resources.__Trigger_32x32 = (Bitmap) Resources.ResourceManager.GetObject("Trigger_32x32", Resources._resourceCulture);

          return Resources.__Trigger_32x32;
        }
        set
        {
          Resources.__Trigger_32x32 = value;
        }
      }

      public static Bitmap UpOne
      {
        get
        {
          if (Resources.__UpOne == null)
            Resources.__UpOne = (Bitmap) Resources.ResourceManager.GetObject("UpOne", Resources._resourceCulture);

          return Resources.__UpOne;
        }
        set
        {
          Resources.__UpOne = value;
        }
      }

      public static Bitmap WorldMap
      {
        get
        {
          if (Resources.__WorldMap == null)
            Resources.__WorldMap = (Bitmap) Resources.ResourceManager.GetObject("WorldMap", Resources._resourceCulture);

          return Resources.__WorldMap;
        }
        set
        {
          Resources.__WorldMap = value;
        }
      }

      public static Bitmap XMark
      {
        get
        {
          if (Resources.__XMark == null)
            Resources.__XMark = (Bitmap) Resources.ResourceManager.GetObject("XMark", Resources._resourceCulture);

          return Resources.__XMark;
        }
        set
        {
          Resources.__XMark = value;
        }
      }

      public static Bitmap YellowTexture
      {
        get
        {
          if (Resources.__YellowTexture == null)
            Resources.__YellowTexture = (Bitmap) Resources.ResourceManager.GetObject("YellowTexture", Resources._resourceCulture);

          return Resources.__YellowTexture;
        }
        set
        {
          Resources.__YellowTexture = value;
        }
      }

      public static Bitmap zh_CN
      {
        get
        {
          if (Resources.__zh_CN == null)
            Resources.__zh_CN = (Bitmap) Resources.ResourceManager.GetObject("zh_CN", Resources._resourceCulture);

          return Resources.__zh_CN;
        }
        set
        {
          Resources.__zh_CN = value;
        }
      }

      public static Bitmap Zoom
      {
        get
        {
          if (Resources.__Zoom == null)
            Resources.__Zoom = (Bitmap) Resources.ResourceManager.GetObject("Zoom", Resources._resourceCulture);

          return Resources.__Zoom;
        }
        set
        {
          Resources.__Zoom = value;
        }
      }

      public static Bitmap Zoom1To1
      {
        get
        {
          if (Resources.__Zoom1To1 == null)
            Resources.__Zoom1To1 = (Bitmap) Resources.ResourceManager.GetObject("Zoom1To1", Resources._resourceCulture);

          return Resources.__Zoom1To1;
        }
        set
        {
          Resources.__Zoom1To1 = value;
        }
      }

      public static byte[] ZoomCursor
      {
        get
        {
          object @object = Resources.ResourceManager.GetObject("ZoomCursor", Resources._resourceCulture);
          return (byte[]) @object;
        }
      }

      public static Bitmap ZoomIn
      {
        get
        {
          if (Resources.__ZoomIn == null)
            Resources.__ZoomIn = (Bitmap) Resources.ResourceManager.GetObject("ZoomIn", Resources._resourceCulture);

          return Resources.__ZoomIn;
        }
        set
        {
          Resources.__ZoomIn = value;
        }
      }

      public static Bitmap ZoomOut
      {
        get
        {
          if (Resources.__ZoomOut == null)
            Resources.__ZoomOut = (Bitmap) Resources.ResourceManager.GetObject("ZoomOut", Resources._resourceCulture);

          return Resources.__ZoomOut;
        }
        set
        {
          Resources.__ZoomOut = value;
        }
      }

      public static Bitmap ZoomReset
      {
        get
        {
          if (Resources.__ZoomReset == null)
            Resources.__ZoomReset = (Bitmap) Resources.ResourceManager.GetObject("ZoomReset", Resources._resourceCulture);

          return Resources.__ZoomReset;
        }
        set
        {
          Resources.__ZoomReset = value;
        }
      }

      public static Bitmap ZoomToFill
      {
        get
        {
          if (Resources.__ZoomToFill == null)
            Resources.__ZoomToFill = (Bitmap) Resources.ResourceManager.GetObject("ZoomToFill", Resources._resourceCulture);

          return Resources.__ZoomToFill;
        }
        set
        {
          Resources.__ZoomToFill = value;
        }
      }

      public static Bitmap ZoomToFit
      {
        get
        {
          if (Resources.__ZoomToFit == null)
            Resources.__ZoomToFit = (Bitmap) Resources.ResourceManager.GetObject("ZoomToFit", Resources._resourceCulture);

          return Resources.__ZoomToFit;
        }
        set
        {
          Resources.__ZoomToFit = value;
        }
      }

      public static bool PreloadCachedResources()
      {
        bool flag = true;
        if (Resources.AdjustImage_32x32 == null)
          flag = false;

        if (Resources.AdjustImageOptions == null)
          flag = false;

        if (Resources.Alert == null)
          flag = false;

        if (Resources.AlertClear == null)
          flag = false;

        if (Resources.AllSensors == null)
          flag = false;

        if (Resources.arrowDown == null)
          flag = false;

        if (Resources.arrowLeft == null)
          flag = false;

        if (Resources.arrowMenu == null)
          flag = false;

        if (Resources.arrowMultiLeft == null)
          flag = false;

        if (Resources.arrowNext == null)
          flag = false;

        if (Resources.arrowPrevious == null)
          flag = false;

        if (Resources.arrowRight == null)
          flag = false;

        if (Resources.arrowUp == null)
          flag = false;

        if (Resources.BackupToUSB == null)
          flag = false;

        if (Resources.BendDown == null)
          flag = false;

        if (Resources.BendUp == null)
          flag = false;

        if (Resources.BlueCaret == null)
          flag = false;

        if (Resources.BoxCheck == null)
          flag = false;

        if (Resources.BrowserDir == null)
          flag = false;

        if (Resources.CalibrateTouch == null)
          flag = false;

        if (Resources.ChangeJob_16x16 == null)
          flag = false;

        if (Resources.ChangeJob_32x32 == null)
          flag = false;

        if (Resources.CheckMark == null)
          flag = false;

        if (Resources.Continue == null)
          flag = false;

        if (Resources.de_DE == null)
          flag = false;

        if (Resources.DeleteIcon == null)
          flag = false;

        if (Resources.DeleteJob == null)
          flag = false;

        if (Resources.DiamondPlate == null)
          flag = false;

        if (Resources.DiamondPlateDark == null)
          flag = false;

        if (Resources.DiamondPlateLight == null)
          flag = false;

        if (Resources.DisplaySetup == null)
          flag = false;

        if (Resources.en_US == null)
          flag = false;

        if (Resources.es_ES == null)
          flag = false;

        if (Resources.FilmstripOptions == null)
          flag = false;

        if (Resources.FlipH == null)
          flag = false;

        if (Resources.FlipV == null)
          flag = false;

        if (Resources.FocusAuto == null)
          flag = false;

        if (Resources.FocusManual == null)
          flag = false;

        if (Resources.FocusSave == null)
          flag = false;

        if (Resources.FocusStepDown == null)
          flag = false;

        if (Resources.FocusStepUp == null)
          flag = false;

        if (Resources.ForceConnection == null)
          flag = false;

        if (Resources.fr_FR == null)
          flag = false;

        if (Resources.Freeze == null)
          flag = false;

        if (Resources.Frozen == null)
          flag = false;

        if (Resources.FrozenSavingLg == null)
          flag = false;

        if (Resources.FrozenSavingSm == null)
          flag = false;

        if (Resources.GenericCamera == null)
          flag = false;

        if (Resources.GoldDiamond == null)
          flag = false;

        if (Resources.GrayTexture == null)
          flag = false;

        if (Resources.GreenTexture == null)
          flag = false;

        if (Resources.ImageQuality == null)
          flag = false;

        if (Resources.ImageViewer == null)
          flag = false;

        if (Resources.InSight == null)
          flag = false;

        if (Resources.Intellect == null)
          flag = false;

        if (Resources.it_IT == null)
          flag = false;

        if (Resources.ja_JP == null)
          flag = false;

        if (Resources.JobControlOptions == null)
          flag = false;

        if (Resources.ko_KR == null)
          flag = false;

        if (Resources.LiveAcquisition_16x16 == null)
          flag = false;

        if (Resources.LiveAcquisition_32x32 == null)
          flag = false;

        if (Resources.LogOff == null)
          flag = false;

        if (Resources.NetworkSetup == null)
          flag = false;

        if (Resources.NetworkStorage == null)
          flag = false;

        if (Resources.NextHandle == null)
          flag = false;

        if (Resources.NextView_32x32 == null)
          flag = false;

        if (Resources.nl_NL == null)
          flag = false;

        if (Resources.Nudge_Action == null)
          flag = false;

        if (Resources.Nudge_CCW == null)
          flag = false;

        if (Resources.Nudge_CW == null)
          flag = false;

        if (Resources.Nudge_Dec == null)
          flag = false;

        if (Resources.Nudge_E == null)
          flag = false;

        if (Resources.Nudge_Inc == null)
          flag = false;

        if (Resources.Nudge_N == null)
          flag = false;

        if (Resources.Nudge_NE == null)
          flag = false;

        if (Resources.Nudge_NW == null)
          flag = false;

        if (Resources.Nudge_S == null)
          flag = false;

        if (Resources.Nudge_SE == null)
          flag = false;
        
        if (Resources.Nudge_SW == null)
          flag = false;
        
        if (Resources.Nudge_W == null)
          flag = false;
        
        if (Resources.Offline40 == null)
          flag = false;
        
        if (Resources.Online40 == null)
          flag = false;
        
        if (Resources.Pause == null)
          flag = false;
        
        if (Resources.Paused == null)
          flag = false;
        
        if (Resources.Point == null)
          flag = false;
        
        if (Resources.pt_PT == null)
          flag = false;
        
        if (Resources.Refresh == null)
          flag = false;
        
        if (Resources.RemoteSubnetIcon == null)
          flag = false;
        
        if (Resources.RemovableMedia == null)
          flag = false;
        
        if (Resources.RestoreFromUSB == null)
          flag = false;
        
        if (Resources.ResultsQueue_32x32 == null)
          flag = false;
        
        if (Resources.Retry == null)
          flag = false;
        
        if (Resources.Rotate_CCW == null)
          flag = false;
        
        if (Resources.Rotate_CW == null)
          flag = false;
        
        if (Resources.RunButton == null)
          flag = false;
        
        if (Resources.RunButtonDisabled == null)
          flag = false;
        
        if (Resources.RunButtonKey == null)
          flag = false;
        
        if (Resources.SaveJob == null)
          flag = false;

        if (Resources.SaveJobAs == null)
          flag = false;

        if (Resources.ScrollDown == null)
          flag = false;

        if (Resources.ScrollLeft == null)
          flag = false;

        if (Resources.ScrollRight == null)
          flag = false;

        if (Resources.ScrollUp == null)
          flag = false;

        if (Resources.SecuritySettings == null)
          flag = false;

        if (Resources.SendToSensor == null)
          flag = false;

        if (Resources.Sensors == null)
          flag = false;

        if (Resources.SensorSetup == null)
          flag = false;

        if (Resources.Setting == null)
          flag = false;

        if (Resources.SoftOffline_32x32 == null)
          flag = false;

        if (Resources.SoftOnline_16x16 == null)
          flag = false;

        if (Resources.SoftOnline_32x32 == null)
          flag = false;

        if (Resources.SoftOnOffline_32x32 == null)
          flag = false;

        if (Resources.Tile_Default == null)
          flag = false;

        if (Resources.Tile_OneStack == null)
          flag = false;

        if (Resources.Tile_SideBySide == null)
          flag = false;

        if (Resources.Tile_SingleRow == null)
          flag = false;

        if (Resources.Tile_Stacks == null)
          flag = false;

        if (Resources.Tools == null)
          flag = false;

        if (Resources.Trigger_16x16 == null)
          flag = false;

        if (Resources.Trigger_32x32 == null)
          flag = false;

        if (Resources.UpOne == null)
          flag = false;

        if (Resources.WorldMap == null)
          flag = false;

        if (Resources.XMark == null)
          flag = false;

        if (Resources.YellowTexture == null)
          flag = false;

        if (Resources.zh_CN == null)
          flag = false;

        if (Resources.Zoom == null)
          flag = false;

        if (Resources.Zoom1To1 == null)
          flag = false;

        if (Resources.ZoomIn == null)
          flag = false;

        if (Resources.ZoomOut == null)
          flag = false;

        if (Resources.ZoomReset == null)
          flag = false;

        if (Resources.ZoomToFill == null)
          flag = false;

        if (Resources.ZoomToFit == null)
          flag = false;

        return flag;
      }

      public class ResourceNames
      {
         public const string AdjustImage_32x32 = "AdjustImage_32x32";
         public const string AdjustImageOptions = "AdjustImageOptions";
         public const string Alert = "Alert";
         public const string AlertClear = "AlertClear";
         public const string AllSensors = "AllSensors";
         public const string arrowDown = "arrowDown";
         public const string arrowLeft = "arrowLeft";
         public const string arrowMenu = "arrowMenu";
         public const string arrowMultiLeft = "arrowMultiLeft";
         public const string arrowNext = "arrowNext";
         public const string arrowPrevious = "arrowPrevious";
         public const string arrowRight = "arrowRight";
         public const string arrowUp = "arrowUp";
         public const string BackupToUSB = "BackupToUSB";
         public const string BendDown = "BendDown";
         public const string BendUp = "BendUp";
         public const string BlueCaret = "BlueCaret";
         public const string BoxCheck = "BoxCheck";
         public const string BrowserDir = "BrowserDir";
         public const string CalibrateTouch = "CalibrateTouch";
         public const string ChangeJob_16x16 = "ChangeJob_16x16";
         public const string ChangeJob_32x32 = "ChangeJob_32x32";
         public const string CheckMark = "CheckMark";
         public const string Continue = "Continue";
         public const string de_DE = "de_DE";
         public const string DeleteIcon = "DeleteIcon";
         public const string DeleteJob = "DeleteJob";
         public const string DiamondPlate = "DiamondPlate";
         public const string DiamondPlateDark = "DiamondPlateDark";
         public const string DiamondPlateLight = "DiamondPlateLight";
         public const string DisplaySetup = "DisplaySetup";
         public const string en_US = "en_US";
         public const string es_ES = "es_ES";
         public const string FilmstripOptions = "FilmstripOptions";
         public const string FlipH = "FlipH";
         public const string FlipV = "FlipV";
         public const string FocusAuto = "FocusAuto";
         public const string FocusManual = "FocusManual";
         public const string FocusSave = "FocusSave";
         public const string FocusStepDown = "FocusStepDown";
         public const string FocusStepUp = "FocusStepUp";
         public const string ForceConnection = "ForceConnection";
         public const string fr_FR = "fr_FR";
         public const string Freeze = "Freeze";
         public const string Frozen = "Frozen";
         public const string FrozenSavingLg = "FrozenSavingLg";
         public const string FrozenSavingSm = "FrozenSavingSm";
         public const string GenericCamera = "GenericCamera";
         public const string GoldDiamond = "GoldDiamond";
         public const string GrayTexture = "GrayTexture";
         public const string GreenTexture = "GreenTexture";
         public const string HScrollCursor = "HScrollCursor";
         public const string ImageQuality = "ImageQuality";
         public const string ImageViewer = "ImageViewer";
         public const string InSight = "InSight";
         public const string Intellect = "Intellect";
         public const string it_IT = "it_IT";
         public const string ja_JP = "ja_JP";
         public const string JobControlOptions = "JobControlOptions";
         public const string ko_KR = "ko_KR";
         public const string LiveAcquisition_16x16 = "LiveAcquisition_16x16";
         public const string LiveAcquisition_32x32 = "LiveAcquisition_32x32";
         public const string LogOff = "LogOff";
         public const string NetworkSetup = "NetworkSetup";
         public const string NetworkStorage = "NetworkStorage";
         public const string NextHandle = "NextHandle";
         public const string NextView_32x32 = "NextView_32x32";
         public const string nl_NL = "nl_NL";
         public const string Nudge_Action = "Nudge_Action";
         public const string Nudge_CCW = "Nudge_CCW";
         public const string Nudge_CW = "Nudge_CW";
         public const string Nudge_Dec = "Nudge_Dec";
         public const string Nudge_E = "Nudge_E";
         public const string Nudge_Inc = "Nudge_Inc";
         public const string Nudge_N = "Nudge_N";
         public const string Nudge_NE = "Nudge_NE";
         public const string Nudge_NW = "Nudge_NW";
         public const string Nudge_S = "Nudge_S";
         public const string Nudge_SE = "Nudge_SE";
         public const string Nudge_SW = "Nudge_SW";
         public const string Nudge_W = "Nudge_W";
         public const string Offline40 = "Offline40";
         public const string Online40 = "Online40";
         public const string PanCursor = "PanCursor";
         public const string Pause = "Pause";
         public const string Paused = "Paused";
         public const string Point = "Point";
         public const string pt_PT = "pt_PT";
         public const string Refresh = "Refresh";
         public const string RemoteSubnetIcon = "RemoteSubnetIcon";
         public const string RemovableMedia = "RemovableMedia";
         public const string RestoreFromUSB = "RestoreFromUSB";
         public const string ResultsQueue_32x32 = "ResultsQueue_32x32";
         public const string Retry = "Retry";
         public const string Rotate_CCW = "Rotate_CCW";
         public const string Rotate_CW = "Rotate_CW";
         public const string RunButton = "RunButton";
         public const string RunButtonDisabled = "RunButtonDisabled";
         public const string RunButtonKey = "RunButtonKey";
         public const string SaveJob = "SaveJob";
         public const string SaveJobAs = "SaveJobAs";
         public const string ScrollDown = "ScrollDown";
         public const string ScrollLeft = "ScrollLeft";
         public const string ScrollRight = "ScrollRight";
         public const string ScrollUp = "ScrollUp";
         public const string SecuritySettings = "SecuritySettings";
         public const string SendToSensor = "SendToSensor";
         public const string Sensors = "Sensors";
         public const string SensorSetup = "SensorSetup";
         public const string Setting = "Setting";
         public const string SoftOffline_32x32 = "SoftOffline_32x32";
         public const string SoftOnline_16x16 = "SoftOnline_16x16";
         public const string SoftOnline_32x32 = "SoftOnline_32x32";
         public const string SoftOnOffline_32x32 = "SoftOnOffline_32x32";
         public const string Tile_Default = "Tile_Default";
         public const string Tile_OneStack = "Tile_OneStack";
         public const string Tile_SideBySide = "Tile_SideBySide";
         public const string Tile_SingleRow = "Tile_SingleRow";
         public const string Tile_Stacks = "Tile_Stacks";
         public const string Tools = "Tools";
         public const string Trigger_16x16 = "Trigger_16x16";
         public const string Trigger_32x32 = "Trigger_32x32";
         public const string UpOne = "UpOne";
         public const string WorldMap = "WorldMap";
         public const string XMark = "XMark";
         public const string YellowTexture = "YellowTexture";
         public const string zh_CN = "zh_CN";
         public const string Zoom = "Zoom";
         public const string Zoom1To1 = "Zoom1To1";
         public const string ZoomCursor = "ZoomCursor";
         public const string ZoomIn = "ZoomIn";
         public const string ZoomOut = "ZoomOut";
         public const string ZoomReset = "ZoomReset";
         public const string ZoomToFill = "ZoomToFill";
         public const string ZoomToFit = "ZoomToFit";
      }
   }
}
