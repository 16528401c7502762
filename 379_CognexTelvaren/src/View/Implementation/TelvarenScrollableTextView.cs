/*
 * Draws one line of text that can be scrolled sideways when it is wider than its bounds, using a
 * TelvarenScrollController for the offset. When AutoScrollInterval is zero or less, left and right
 * step buttons appear at the ends the text can still move toward. Pressing a button steps by 10,
 * and dragging elsewhere scrolls through the controller. A positive interval starts a Windows
 * Forms timer instead, which steps by 1 per tick. It pauses AutoScrollDwell ticks at the start and
 * at the end, then jumps back to the beginning. DrawString reconfigures the controller and the
 * timer on every paint.
 */
using System;using System.Windows.Forms;using Cognex.Telvaren.Drawing;using Cognex.Telvaren.Drawing.Implementation;using Cognex.Telvaren.Geometry;using Cognex.Telvaren.ComponentModel;using Cognex.Telvaren.ComponentModel.Implementation;using Cognex.Telvaren.Imaging.Implementation;using Cognex.Telvaren.Properties;
namespace Cognex.Telvaren.View.Implementation{
public class TelvarenScrollableTextView:TelvarenTextView{
#region Private
private readonly TelvarenScrollController _controller;private TelvarenButtonView _btnMoveLeft;private TelvarenButtonView _btnMoveRight;private bool _scrolling;private Timer _autoScrollTimer;private int _autoScrollInterval;private int _autoScrollDwell;private int _dwellCount;
#endregion
#region Constructors
public TelvarenScrollableTextView():this((TelvarenNamedItem) null){}public TelvarenScrollableTextView(TelvarenNamedItem name):base(name){_controller=new TelvarenScrollController();}
#endregion
#region Misc
/// <summary>
/// Setting the interval to 0 makes SetupAutoscroll stop and dispose the timer.
/// </summary>
protected override void Dispose(bool disposing){if(disposing){_autoScrollInterval=0;SetupAutoscroll();if(_btnMoveLeft!=null){_btnMoveLeft.Dispose();_btnMoveLeft=null;}if(_btnMoveRight!=null){_btnMoveRight.Dispose();_btnMoveRight=null;}}base.Dispose(disposing);}
#endregion
#region Properties
/// <summary>
/// Changing the interval starts or stops the timer immediately. The dwell is clamped to zero or
/// more and is read when the timer starts or a pause begins.
/// </summary>
public override bool Enabled{get{return EnabledProperty.Value;}set{EnabledProperty.Value=value;}}public int AutoScrollInterval{get{return _autoScrollInterval;}set{if(_autoScrollInterval!=value){_autoScrollInterval=value;SetupAutoscroll();}}}public int AutoScrollDwell{get{return _autoScrollDwell;}set{if(_autoScrollDwell!=value){_autoScrollDwell=Math.Max(0,value);}}}
#endregion
#region Mouse
/// <summary>
/// A press while already captured first ends the previous drag. A press on an enabled button steps
/// 10 units that way; any other press starts a drag. Every press captures the mouse and is
/// consumed.
/// </summary>
public override bool OnMouseDown(TelvarenVector2F location,TelvarenMouseButtons buttons,int clicks,TelvarenModifierKeys modifiers){if(MouseCaptured){_controller.MouseUp(location);}if(_btnMoveLeft!=null&&_btnMoveLeft.Enabled&&_btnMoveLeft.ClientBounds.Contains(location)){_btnMoveLeft.Value=TelvarenCondition.True;if(_controller.Step(-10))OnInvalidated();}else if(_btnMoveRight!=null&&_btnMoveRight.Enabled&&_btnMoveRight.ClientBounds.Contains(location)){_btnMoveRight.Value=TelvarenCondition.True;if(_controller.Step(10))OnInvalidated();}else{_scrolling=true;if(_controller.MouseDown(location))OnInvalidated();}MouseCaptured=true;return true;}public override bool OnMouseMove(TelvarenVector2F location,TelvarenMouseButtons buttons,TelvarenModifierKeys modifiers){if(MouseCaptured){if(_controller.MouseMove(location))OnInvalidated();return true;}return false;}public override bool OnMouseUp(TelvarenVector2F location,TelvarenMouseButtons buttons,TelvarenModifierKeys modifiers){if(MouseCaptured){if(_scrolling){_scrolling=false;if(_controller.MouseUp(location))OnInvalidated();}if(_btnMoveLeft!=null&&_btnMoveLeft.Value!=TelvarenCondition.False){_btnMoveLeft.Value=TelvarenCondition.False;OnInvalidated();}if(_btnMoveRight!=null&&_btnMoveRight.Value!=TelvarenCondition.False){_btnMoveRight.Value=TelvarenCondition.False;OnInvalidated();}MouseCaptured=false;return true;}return false;}
#endregion
#region Drawing
protected virtual TelvarenStringFormatFlags StringFormatFlags{get{return TelvarenStringFormatFlags.NoWrap;}}protected override void DrawString(ITelvarenSurface surface,string txt,ITelvarenFont font,ITelvarenBrush brush,TelvarenRectangleF rect,TelvarenStringFormat format){// clip to the inside of the drawing format
TelvarenRectangleF oldClipBounds=surface.ClipBounds;surface.ClipBounds=new TelvarenRectangleF(rect.Location,rect.Size);
// The text is measured on each draw and laid out at its full width, shifted left by the
// controller's start offset inside the clip.
_controller.Setup(surface.MeasureString(Text,font).X,rect.SizeX);SetupAutoscroll();TelvarenRectangleF r=new TelvarenRectangleF(rect.X-_controller.StartOffset,rect.Y,_controller.TextWidth,rect.SizeY);
surface.DrawString(Text,font,brush,r,format);surface.ClipBounds=oldClipBounds;
// Step buttons are used only without autoscroll. They are created lazily from the bounds in effect
// before clipping, and each is hidden once its end is reached.
if(_autoScrollInterval<=0){if(!_controller.AtBeginning){if(_btnMoveLeft==null)_btnMoveLeft=CreateStepButton(oldClipBounds,true);_btnMoveLeft.Enabled=_btnMoveLeft.Visible=true;_btnMoveLeft.Draw(surface);}else if(_btnMoveLeft!=null&&_btnMoveLeft.Enabled){_btnMoveLeft.Enabled=_btnMoveLeft.Visible=false;}
if(!_controller.AtEnd){if(_btnMoveRight==null)_btnMoveRight=CreateStepButton(oldClipBounds,false);_btnMoveRight.Enabled=_btnMoveRight.Visible=true;_btnMoveRight.Draw(surface);}else if(_btnMoveRight!=null&&_btnMoveRight.Enabled){_btnMoveRight.Enabled=_btnMoveRight.Visible=false;}}}
#endregion
#region Events
/// <summary>
/// Buttons are sized from the bounds, so they are dropped here and rebuilt at the next draw.
/// </summary>
protected override void OnClientBoundsChanged(){if(_btnMoveLeft!=null){_btnMoveLeft.Dispose();_btnMoveLeft=null;}if(_btnMoveRight!=null){_btnMoveRight.Dispose();_btnMoveRight=null;}base.OnClientBoundsChanged();}
#endregion
#region Private Methods
private TelvarenButtonView CreateStepButton(TelvarenRectangleF rect,bool onLeft){TelvarenButtonView v=new TelvarenButtonView();
v.Container=this;v.Background=TelvarenColors.LightGray;v.Border=new TelvarenBorder(TelvarenBorderShape.RoundedRectangle,TelvarenBorderEffect.Flat,6,0,0,false);
v.HorizontalIconAlignment=TelvarenHorizontalAlignment.Center;v.VerticalIconAlignment=TelvarenVerticalAlignment.Middle;
v.Enabled=true;v.Visible=true;
v.Icon=TelvarenImage.CacheBitmap(onLeft?Resources.ScrollTextLeft:Resources.ScrollTextRight);
// Example: a 300x40 area gives a width of min(40, 75, 50) = 40 and a corner radius of min(6, 40/6)
// = 6, never below 1. An empty area leaves the button without bounds.
if(rect.SizeX*rect.SizeY>0){int sy=(int)rect.SizeY;int sx=(int)Math.Min(Math.Min(sy,rect.SizeX/4),50);
v.ClientBounds=new TelvarenRectangleF(onLeft?rect.X:rect.LastX-sx,rect.Y,sx,rect.SizeY);int border=Math.Min(sy,sx);
// The timer runs only while the text is wider than the content area less both margins, and
// starting it rewinds the text and begins a dwell. Each tick counts down the dwell first; when it
// expires at the end, the text rewinds and dwells again. Otherwise a tick steps by 1, and reaching
// the end begins a dwell.
v.Border=new TelvarenBorder(TelvarenBorderShape.RoundedRectangle,TelvarenBorderEffect.Flat,Math.Max(1,Math.Min(6,border/6)),0,0,false);}return v;}private void SetupAutoscroll(){bool wantAutoscroll=_autoScrollInterval>0&&_controller.TextWidth>this.ContentDrawingBounds.SizeX-2*Border.Margin;bool haveAutoscroll=_autoScrollTimer!=null;if(wantAutoscroll&&!haveAutoscroll){_controller.Reset();_dwellCount=_autoScrollDwell;_autoScrollTimer=new Timer();_autoScrollTimer.Interval=_autoScrollInterval;_autoScrollTimer.Tick+=AutoScrollTimerOnTick;_autoScrollTimer.Enabled=true;}else if(haveAutoscroll&&!wantAutoscroll){_autoScrollTimer.Enabled=false;_autoScrollTimer.Dispose();_autoScrollTimer=null;}}private void AutoScrollTimerOnTick(object sender,EventArgs eventArgs){if(_dwellCount>0){if(--_dwellCount<=0&&_controller.AtEnd){_controller.Reset();_dwellCount=_autoScrollDwell;OnInvalidated();return;}}else{if(_controller.AtEnd){_dwellCount=_autoScrollDwell;return;}_controller.Step(1);OnInvalidated();}}
#endregion
}}
