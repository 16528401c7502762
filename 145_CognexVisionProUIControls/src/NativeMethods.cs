/*
 * Holds Win32 window-message numbers, window and tree-view style bits, tree-view messages and
 * notifications, and custom-draw stage and return codes as int constants. It also holds sequential
 * struct layouts for tree-view items, insert requests, notification headers, custom-draw data and
 * tooltip text. The class has no state and no methods; the constants serve as message numbers,
 * style masks and notification codes, and the structs serve as marshalling layouts. Several values
 * are sums or unions of others, so the ranges and bit combinations noted below matter when
 * matching a received value.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;
#endregion

namespace Cognex.VisionProUI.Controls
{
  /// <summary>
  /// Constants here are compile-time literals, so referencing them copies the value into the caller
  /// and needs no instance; a nested type is named as NativeMethods.TvItem and so on.
  /// </summary>
  internal class NativeMethods
  {
    /// <summary>
    /// Item-level draw stages are CddsItem OR'ed with a plain stage: CddsItemprepaint 65537 = 65536
    /// | CddsPrepaint 1, and CddsItempostpaint 65538 = 65536 | 2. Test (stage &amp; CddsItem) != 0
    /// to tell item stages from whole-control stages.
    /// </summary>
    public const int CddsItem = 65536;
    public const int CddsItemposterase = 65540;
    public const int CddsItempostpaint = 65538;
    public const int CddsItempreerase = 65539;
    public const int CddsItemprepaint = 65537;
    public const int CddsPosterase = 4;
    public const int CddsPostpaint = 2;
    public const int CddsPreerase = 3;
    public const int CddsPrepaint = 1;
    /// <summary>
    /// CddsSubitem 131072 is 2 × 65536, a separate bit. A sub-item stage carries both bits, so
    /// compare with masks rather than equality when both may be set.
    /// </summary>
    public const int CddsSubitem = 131072;
    /// <summary>
    /// Cdrf values are returned from a custom-draw notification and may be OR'ed;
    /// CdrfNotifyitemdraw 32 | CdrfNotifypostpaint 16 gives 48. CdrfDodefault is 0, so it adds
    /// nothing to such a combination.
    /// </summary>
    public const int CdrfDodefault = 0;
    public const int CdrfNewfont = 2;
    public const int CdrfNotifyitemdraw = 32;
    public const int CdrfNotifyposterase = 64;
    public const int CdrfNotifypostpaint = 16;
    /// <summary>
    /// Same value as CdrfNotifyitemdraw (32), so a switch cannot have both as separate cases; which
    /// meaning applies depends on the draw stage being answered.
    /// </summary>
    public const int CdrfNotifysubitemdraw = 32;
    public const int CdrfSkipdefault = 4;
    /// <summary>
    /// Nm codes are negative and arrive in Nmhdr.code, so compare them as signed ints; NmCustomdraw
    /// is -12.
    /// </summary>
    public const int NmClick = -2;
    public const int NmCustomdraw = -12;
    public const int NmDblclk = -3;
    public const int NmRclick = -5;
    public const int NmRdblclk = -6;
    public const int NmReleasedcapture = -16;
    /// <summary>
    /// Tvi values are negative handle sentinels rather than real items. To place them in the IntPtr
    /// fields of TvInsertstruct, wrap them with new IntPtr(value); for example, TviRoot -65536
    /// marks the tree root as parent.
    /// </summary>
    public const int TviFirst = -65535;
    public const int TviLast = -65534;
    public const int TviRoot = -65536;
    public const int TviSort = -65533;
    /// <summary>
    /// Each Tvm message that carries text has a narrow form (suffix a) and a wide form (suffix w).
    /// The unsuffixed constant always equals the w value here; for example, TvmInsertitem and
    /// TvmInsertitemw are both 4402, while TvmInsertitema is 4352.
    /// </summary>
    public const int TvmDeleteitem = 4353;
    public const int TvmEditlabel = 4417;
    /// <summary>
    /// The narrow edit-label message (4366) differs from the wide one (4417), so code that builds
    /// strings as narrow text must send the a variant.
    /// </summary>
    public const int TvmEditlabela = 4366;
    public const int TvmEditlabelw = 4417;
    public const int TvmEndeditlabelnow = 4374;
    public const int TvmEnsurevisible = 4372;
    public const int TvmExpand = 4354;
    public const int TvmGeteditcontrol = 4367;
    public const int TvmGetindent = 4358;
    public const int TvmGetisearchstring = 4416;
    public const int TvmGetisearchstringa = 4375;
    public const int TvmGetisearchstringw = 4416;
    public const int TvmGetitem = 4414;
    public const int TvmGetitema = 4364;
    public const int TvmGetitemheight = 4380;
    public const int TvmGetitemrect = 4356;
    public const int TvmGetitemw = 4414;
    public const int TvmGetnextitem = 4362;
    public const int TvmGetvisiblecount = 4368;
    public const int TvmHittest = 4369;
    public const int TvmInsertitem = 4402;
    public const int TvmInsertitema = 4352;
    public const int TvmInsertitemw = 4402;
    public const int TvmSelectitem = 4363;
    public const int TvmSetbkcolor = 4381;
    public const int TvmSetimagelist = 4361;
    public const int TvmSetindent = 4359;
    public const int TvmSetitem = 4415;
    public const int TvmSetitema = 4365;
    public const int TvmSetitemheight = 4379;
    public const int TvmSetitemw = 4415;
    public const int TvmSettextcolor = 4382;
    /// <summary>
    /// Tvn notifications follow the same pattern: the unsuffixed code equals the w code, and every
    /// a code is 49 higher. For example, TvnBegindraga -407 = -456 + 49, and TvnSelchanginga -401 =
    /// -450 + 49.
    /// </summary>
    public const int TvnBegindrag = -456;
    public const int TvnBegindraga = -407;
    public const int TvnBegindragw = -456;
    public const int TvnBeginlabeledit = -459;
    public const int TvnBeginlabeledita = -410;
    public const int TvnBeginlabeleditw = -459;
    public const int TvnBeginrdrag = -457;
    public const int TvnBeginrdraga = -408;
    public const int TvnBeginrdragw = -457;
    public const int TvnEndlabeledit = -460;
    public const int TvnEndlabeledita = -411;
    public const int TvnEndlabeleditw = -460;
    public const int TvnGetdispinfo = -452;
    public const int TvnGetdispinfoa = -403;
    public const int TvnGetdispinfow = -452;
    public const int TvnItemexpanded = -455;
    public const int TvnItemexpandeda = -406;
    public const int TvnItemexpandedw = -455;
    public const int TvnItemexpanding = -454;
    public const int TvnItemexpandinga = -405;
    public const int TvnItemexpandingw = -454;
    public const int TvnSelchanged = -451;
    public const int TvnSelchangeda = -402;
    public const int TvnSelchangedw = -451;
    public const int TvnSelchanging = -450;
    public const int TvnSelchanginga = -401;
    public const int TvnSelchangingw = -450;
    public const int TvnSetdispinfo = -453;
    public const int TvnSetdispinfoa = -404;
    public const int TvnSetdispinfow = -453;
    /// <summary>
    /// Tvs values are single-bit style flags for a tree-view window and combine with OR;
    /// TvsHasbuttons | TvsHaslines | TvsLinesatroot = 1 | 2 | 4 = 7.
    /// </summary>
    public const int TvsCheckboxes = 0x100;
    public const int TvsEditlabels = 8;
    public const int TvsFullrowselect = 0x1000;
    public const int TvsHasbuttons = 1;
    public const int TvsHaslines = 2;
    public const int TvsLinesatroot = 4;
    public const int TvsRtlreading = 0x40;
    public const int TvsShowselalways = 0x20;
    public const int TvsTrackselect = 0x200;
    /// <summary>
    /// Wm values are window-message numbers, matched against a message's Msg field; these are
    /// mostly written in hex.
    /// </summary>
    public const int WmActivate = 0x0006;
    public const int WmActivateapp = 0x001C;
    public const int WmAfxfirst = 0x0360;
    public const int WmAfxlast = 0x037F;
    /// <summary>
    /// WmUser 0x0400 and WmApp 0x8000 start the ranges for private messages; custom codes are built
    /// as an offset from one of them.
    /// </summary>
    public const int WmApp = 0x8000;
    public const int WmAskcbformatname = 0x030C;
    public const int WmCanceljournal = 0x004B;
    public const int WmCancelmode = 0x001F;
    public const int WmCapturechanged = 0x0215;
    public const int WmChangecbchain = 0x030D;
    /// <summary>
    /// WmChangeuistate 0x127, WmUpdateuistate 296 (0x128) and WmQueryuistate 297 (0x129) are
    /// consecutive, though two of them are written in decimal.
    /// </summary>
    public const int WmChangeuistate = 0x127;
    public const int WmChar = 0x0102;
    public const int WmChartoitem = 0x002F;
    public const int WmChildactivate = 0x0022;
    public const int WmChoosefontGetlogfont = 0x0401;
    public const int WmClear = 0x0303;
    public const int WmClose = 0x0010;
    public const int WmCommand = 0x0111;
    public const int WmCommnotify = 0x0044;
    public const int WmCompacting = 0x0041;
    public const int WmCompareitem = 0x0039;
    public const int WmContextmenu = 0x007B;
    public const int WmCopy = 0x0301;
    public const int WmCopydata = 0x004A;
    public const int WmCreate = 0x0001;
    public const int WmCtlcolor = 0x0019;
    public const int WmCtlcolorbtn = 0x0135;
    public const int WmCtlcolordlg = 0x0136;
    public const int WmCtlcoloredit = 0x0133;
    public const int WmCtlcolorlistbox = 0x0134;
    public const int WmCtlcolormsgbox = 0x0132;
    public const int WmCtlcolorscrollbar = 0x0137;
    public const int WmCtlcolorstatic = 0x0138;
    public const int WmCut = 0x0300;
    public const int WmDeadchar = 0x0103;
    public const int WmDeleteitem = 0x002D;
    public const int WmDestroy = 0x0002;
    public const int WmDestroyclipboard = 0x0307;
    public const int WmDevicechange = 0x0219;
    public const int WmDevmodechange = 0x001B;
    public const int WmDisplaychange = 0x007E;
    public const int WmDrawclipboard = 0x0308;
    public const int WmDrawitem = 0x002B;
    public const int WmDropfiles = 0x0233;
    public const int WmEnable = 0x000A;
    public const int WmEndsession = 0x0016;
    public const int WmEnteridle = 0x0121;
    public const int WmEntermenuloop = 0x0211;
    public const int WmEntersizemove = 0x0231;
    public const int WmErasebkgnd = 0x0014;
    public const int WmExitmenuloop = 0x0212;
    public const int WmExitsizemove = 0x0232;
    public const int WmFontchange = 0x001D;
    public const int WmGetdlgcode = 0x0087;
    public const int WmGetfont = 0x0031;
    public const int WmGethotkey = 0x0033;
    public const int WmGeticon = 0x007F;
    public const int WmGetminmaxinfo = 0x0024;
    public const int WmGetobject = 0x003D;
    public const int WmGettext = 0x000D;
    public const int WmGettextlength = 0x000E;
    public const int WmHandheldfirst = 0x0358;
    public const int WmHandheldlast = 0x035F;
    public const int WmHelp = 0x0053;
    public const int WmHotkey = 0x0312;
    public const int WmHscroll = 0x0114;
    public const int WmHscrollclipboard = 0x030E;
    public const int WmIconerasebkgnd = 0x0027;
    public const int WmImeChar = 0x0286;
    public const int WmImeComposition = 0x010F;
    public const int WmImeCompositionfull = 0x0284;
    public const int WmImeControl = 0x0283;
    public const int WmImeEndcomposition = 0x010E;
    public const int WmImeKeydown = 0x0290;
    /// <summary>
    /// Equal to WmImeComposition (0x010F), so the two cannot be told apart by value alone.
    /// </summary>
    public const int WmImeKeylast = 0x010F;
    public const int WmImeKeyup = 0x0291;
    public const int WmImeNotify = 0x0282;
    public const int WmImeSelect = 0x0285;
    public const int WmImeSetcontext = 0x0281;
    public const int WmImeStartcomposition = 0x010D;
    public const int WmInitdialog = 0x0110;
    public const int WmInitmenu = 0x0116;
    public const int WmInitmenupopup = 0x0117;
    public const int WmInputlangchange = 0x0051;
    public const int WmInputlangchangerequest = 0x0050;
    public const int WmKeydown = 0x0100;
    /// <summary>
    /// WmKeyfirst 0x0100 to WmKeylast 0x0108 is an inclusive range. It covers WmKeydown 0x100
    /// through WmSysdeadchar 0x107, so msg &gt;= WmKeyfirst &amp;&amp; msg &lt;= WmKeylast catches
    /// every keyboard message listed.
    /// </summary>
    public const int WmKeyfirst = 0x0100;
    public const int WmKeylast = 0x0108;
    public const int WmKeyup = 0x0101;
    public const int WmKillfocus = 0x0008;
    public const int WmLbuttondblclk = 0x0203;
    public const int WmLbuttondown = 0x0201;
    public const int WmLbuttonup = 0x0202;
    public const int WmMbuttondblclk = 0x0209;
    public const int WmMbuttondown = 0x0207;
    public const int WmMbuttonup = 0x0208;
    public const int WmMdiactivate = 0x0222;
    public const int WmMdicascade = 0x0227;
    public const int WmMdicreate = 0x0220;
    public const int WmMdidestroy = 0x0221;
    public const int WmMdigetactive = 0x0229;
    public const int WmMdiiconarrange = 0x0228;
    public const int WmMdimaximize = 0x0225;
    public const int WmMdinext = 0x0224;
    public const int WmMdirefreshmenu = 0x0234;
    public const int WmMdirestore = 0x0223;
    public const int WmMdisetmenu = 0x0230;
    public const int WmMditile = 0x0226;
    public const int WmMeasureitem = 0x002C;
    public const int WmMenuchar = 0x0120;
    public const int WmMenuselect = 0x011F;
    public const int WmMouseactivate = 0x0021;
    /// <summary>
    /// WmMousefirst equals WmMousemove (0x0200) and WmMouselast equals WmMousewheel (0x020A). The
    /// Xbutton messages 0x020B to 0x020D therefore fall outside that range check and must be tested
    /// on their own.
    /// </summary>
    public const int WmMousefirst = 0x0200;
    /// <summary>
    /// 673 is 0x02A1 and WmMouseleave 675 is 0x02A3; both lie outside the WmMousefirst..WmMouselast
    /// range.
    /// </summary>
    public const int WmMousehover = 673;
    public const int WmMouselast = 0x020A;
    public const int WmMouseleave = 675;
    public const int WmMousemove = 0x0200;
    public const int WmMousewheel = 0x020A;
    public const int WmMove = 0x0003;
    public const int WmMoving = 0x0216;
    public const int WmNcactivate = 0x0086;
    public const int WmNccalcsize = 0x0083;
    public const int WmNccreate = 0x0081;
    public const int WmNcdestroy = 0x0082;
    public const int WmNchittest = 0x0084;
    public const int WmNclbuttondblclk = 0x00A3;
    public const int WmNclbuttondown = 0x00A1;
    public const int WmNclbuttonup = 0x00A2;
    public const int WmNcmbuttondblclk = 0x00A9;
    public const int WmNcmbuttondown = 0x00A7;
    public const int WmNcmbuttonup = 0x00A8;
    public const int WmNcmousemove = 0x00A0;
    public const int WmNcpaint = 0x0085;
    public const int WmNcrbuttondblclk = 0x00A6;
    public const int WmNcrbuttondown = 0x00A4;
    public const int WmNcrbuttonup = 0x00A5;
    public const int WmNcxbuttondblclk = 0x00AD;
    public const int WmNcxbuttondown = 0x00AB;
    public const int WmNcxbuttonup = 0x00AC;
    public const int WmNextdlgctl = 0x0028;
    public const int WmNextmenu = 0x0213;
    public const int WmNotify = 0x004E;
    public const int WmNotifyformat = 0x0055;
    public const int WmNull = 0x0000;
    public const int WmPaint = 0x000F;
    public const int WmPaintclipboard = 0x0309;
    public const int WmPainticon = 0x0026;
    public const int WmPalettechanged = 0x0311;
    public const int WmPaletteischanging = 0x0310;
    public const int WmParentnotify = 0x0210;
    public const int WmPaste = 0x0302;
    public const int WmPenwinfirst = 0x0380;
    public const int WmPenwinlast = 0x038F;
    public const int WmPower = 0x0048;
    public const int WmPowerbroadcast = 0x0218;
    public const int WmPrint = 0x0317;
    public const int WmPrintclient = 0x0318;
    public const int WmQuerydragicon = 0x0037;
    public const int WmQueryendsession = 0x0011;
    public const int WmQuerynewpalette = 0x030F;
    public const int WmQueryopen = 0x0013;
    public const int WmQueryuistate = 297;
    public const int WmQueuesync = 0x0023;
    public const int WmQuit = 0x0012;
    public const int WmRbuttondblclk = 0x0206;
    public const int WmRbuttondown = 0x0204;
    public const int WmRbuttonup = 0x0205;
    /// <summary>
    /// WmReflect is an offset rather than a message: a reflected message number is the base message
    /// plus 0x2000.
    /// </summary>
    public const int WmReflect = 0x2000;
    public const int WmRenderallformats = 0x0306;
    public const int WmRenderformat = 0x0305;
    /// <summary>
    /// 0x204E is WmReflect 0x2000 + WmNotify 0x004E, the reflected form of a notify message.
    /// </summary>
    public const int WmSendingnotify = 0x204E;
    public const int WmSetcursor = 0x0020;
    public const int WmSetfocus = 0x0007;
    public const int WmSetfont = 0x0030;
    public const int WmSethotkey = 0x0032;
    public const int WmSeticon = 0x0080;
    public const int WmSetredraw = 0x000B;
    public const int WmSettext = 0x000C;
    public const int WmSettingchange = 0x001A;
    public const int WmShowwindow = 0x0018;
    public const int WmSize = 0x0005;
    public const int WmSizeclipboard = 0x030B;
    public const int WmSizing = 0x0214;
    public const int WmSpoolerstatus = 0x002A;
    public const int WmStylechanged = 0x007D;
    public const int WmStylechanging = 0x007C;
    public const int WmSyschar = 0x0106;
    public const int WmSyscolorchange = 0x0015;
    public const int WmSyscommand = 0x0112;
    public const int WmSysdeadchar = 0x0107;
    public const int WmSyskeydown = 0x0104;
    public const int WmSyskeyup = 0x0105;
    public const int WmTcard = 0x0052;
    public const int WmTimechange = 0x001E;
    public const int WmTimer = 0x0113;
    public const int WmUndo = 0x0304;
    public const int WmUpdateuistate = 296;
    public const int WmUser = 0x0400;
    public const int WmUserchanged = 0x0054;
    public const int WmVkeytoitem = 0x002E;
    public const int WmVscroll = 0x0115;
    public const int WmVscrollclipboard = 0x030A;
    public const int WmWindowposchanged = 0x0047;
    public const int WmWindowposchanging = 0x0046;
    /// <summary>
    /// Shares 0x001A with WmSettingchange, so handling either name handles both.
    /// </summary>
    public const int WmWininichange = 0x001A;
    public const int WmXbuttondblclk = 0x020D;
    public const int WmXbuttondown = 0x020B;
    public const int WmXbuttonup = 0x020C;
    /// <summary>
    /// Ws values are window-style bits combined with OR; for example, WsChild | WsVisible =
    /// 0x40000000 | 0x10000000 = 0x50000000.
    /// </summary>
    public const int WsBorder = 0x800000;
    /// <summary>
    /// 0xc00000 is WsBorder 0x800000 | WsDlgframe 0x400000, so a (style &amp; WsCaption) != 0 test
    /// is true when either bit alone is set; use == WsCaption to require both.
    /// </summary>
    public const int WsCaption = 0xc00000;
    public const int WsChild = 0x40000000;
    public const int WsClipchildren = 0x2000000;
    public const int WsClipsiblings = 0x4000000;
    public const int WsDisabled = 0x8000000;
    public const int WsDlgframe = 0x400000;
    public const int WsExAppwindow = 0x40000;
    public const int WsExClientedge = 0x200;
    public const int WsExContexthelp = 0x400;
    public const int WsExControlparent = 0x10000;
    public const int WsExDlgmodalframe = 0x1;
    public const int WsExLayered = 0x00080000;
    /// <summary>
    /// WsExLeft and WsOverlapped are 0. OR-ing them changes nothing, and (style &amp; 0) is always
    /// 0, so they cannot be detected with a mask test.
    /// </summary>
    public const int WsExLeft = 0x0;
    public const int WsExLeftscrollbar = 0x4000;
    public const int WsExMdichild = 0x40;
    public const int WsExRight = 0x1000;
    public const int WsExRtlreading = 0x2000;
    public const int WsExStaticedge = 0x20000;
    public const int WsExToolwindow = 0x80;
    public const int WsExTopmost = 0x8;
    public const int WsHscroll = 0x100000;
    public const int WsMaximize = 0x1000000;
    /// <summary>
    /// WsMaximizebox and WsTabstop share 0x10000, and WsMinimizebox shares 0x20000 with WsGroup in
    /// the Win32 headers. Reading these bits alone cannot tell which meaning was intended.
    /// </summary>
    public const int WsMaximizebox = 0x10000;
    public const int WsMinimize = 0x20000000;
    public const int WsMinimizebox = 0x20000;
    public const int WsOverlapped = 0x0;
    /// <summary>
    /// 0x80000000 exceeds int.MaxValue, so unchecked is needed to fold it into the sign bit, which
    /// makes the constant negative.
    /// </summary>
    public const int WsPopup = unchecked((int)0x80000000);
    public const int WsSysmenu = 0x80000;
    public const int WsTabstop = 0x10000;
    public const int WsThickframe = 0x40000;
    public const int WsVisible = 0x10000000;
    public const int WsVscroll = 0x200000;
    /// <summary>
    /// Declared as a class, so it is passed by reference when marshalled. CharSet.Auto picks the
    /// platform's default character width for the string fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class Tooltiptext
    {
      public Nmhdr hdr;
      public IntPtr hinst;
      /// <summary>
      /// A plain string field marshals as a pointer to a separate text buffer, unlike szText, which
      /// is stored inline.
      /// </summary>
      public string lpszText;
      /// <summary>
      /// ByValTStr with SizeConst 80 reserves an inline buffer of 80 characters. Longer strings are
      /// cut off when marshalled, and the last slot is kept for the terminator.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szText;
      public int uFlags;
    }
    /// <summary>
    /// Sequential layout keeps fields in declaration order; Pack = 1 adds no padding between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Nmcustomdraw
    {
      /// <summary>
      /// Holds one of the Cdds stage values above, and may include the CddsItem bit.
      /// </summary>
      public int dwDrawStage;
      public int dwItemSpec;
      public IntPtr hdc;
      public Nmhdr hdr;
      public IntPtr lItemlParam;
      public Rect rc;
      /// <summary>
      /// Holds per-item state bits for the item being drawn.
      /// </summary>
      public int uItemState;
    }
    /// <summary>
    /// Common header at the start of notification data; code holds one of the negative Nm or Tvn
    /// values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Nmhdr
    {
      public int code;
      public IntPtr hwndFrom;
      public int idFrom;
    }
    /// <summary>
    /// Adds text colour, background colour and nesting depth to the generic custom-draw data for
    /// tree-view items.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Nmtvcustomdraw
    {
      public int clrText;
      public int clrTextBk;
      public int iLevel;
      public Nmcustomdraw nmcd;
    }
    /// <summary>
    /// Four int edges, 16 bytes in all with Pack = 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Rect
    {
      public int bottom;
      public int left;
      public int right;
      public int top;
    }
    /// <summary>
    /// Passed with TvmInsertitem: hParent and hInsertAfter take either real item handles or the Tvi
    /// sentinels wrapped as IntPtr.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TvInsertstruct
    {
      public IntPtr hInsertAfter;
      public IntPtr hParent;
      public TvItem item;
    }
    /// <summary>
    /// The mask field selects which of the other fields are read or written, so fields whose bits
    /// are not set in mask are ignored by the receiver.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TvItem
    {
      public int cChildren;
      /// <summary>
      /// Gives the capacity of the buffer that pszText points to when text is read back, counted in
      /// characters.
      /// </summary>
      public int cchTextMax;
      public IntPtr hItem;
      public int iImage;
      public int iSelectedImage;
      public IntPtr lParam;
      public uint mask;
      /// <summary>
      /// A raw pointer, so the caller owns the text memory and must keep it allocated while the
      /// message is processed.
      /// </summary>
      public IntPtr pszText;
      public uint state;
      /// <summary>
      /// Only state bits also set in stateMask take effect, so state is read together with
      /// stateMask.
      /// </summary>
      public uint stateMask;
    }
  }
}
