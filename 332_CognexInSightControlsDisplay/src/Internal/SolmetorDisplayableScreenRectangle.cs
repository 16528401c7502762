/*
 * Keeps an axis-aligned rectangle in a region graphic and lets the user move and resize it. The
 * rectangle is handled in client pixels: mouse positions go through SensorToClient and are rounded
 * before hit tests and adjustments, and the stored region is never rotated or curved.
 * GetEditHandles can create four corner handles, four side handles and one move handle, all
 * sharing one rectangle. Each handle snapshots Rectangle at MouseAdjustStart and rebuilds it from
 * that snapshot and the total mouse offset on every Adjust. Corner and side resizing is clamped to
 * the sizes given to SetMinMax.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cognex.InSight.Graphic;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// 描画対象が常に画面に垂直で水平であるような長方形を定義します。
    /// </summary>
    internal class SolmetorDisplayableScreenRectangle : SolmetorEditableDisplayGraphic
    {
        //長方形の描画に使用します。
        private readonly SolmetorGraphicRegion mGraphic;
        /// <summary>
        /// Size limits read by LimitWidth and LimitHeight. Both start as Size.Empty: an empty
        /// maximum means no upper limit, and a zero minimum only stops sizes from going below zero.
        /// </summary>
        private Size mMinSize;
        private Size mMaxSize;

        /// <summary>
        /// エディット可能表示用グラフィックの新しいインスタンスを作成し、指定された長方形の位置とサイズを設定します。
        /// </summary>
        /// <param name="rect">定義対象の長方形が表す位置とサイズ</param>
        public SolmetorDisplayableScreenRectangle(Rectangle rect) : base(SolmetorEditFlags.Move | SolmetorEditFlags.Resize)
        {
            mGraphic = new SolmetorGraphicRegion();
            Rectangle = rect;
        }

        /// <summary>
        /// この長方形の描画に使用する、InSightグラフィックオブジェクトを取得します。
        /// </summary>
        public override SolmetorGraphic InSightGraphic
        {
            get { return mGraphic; }
        }

        /// <summary>
        /// 長方形の境界線が占める領域を取得または設定します。
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                Rectangle rect = new Rectangle();
                // Location is floored and size is rounded up to whole pixels. Example: Column 3.2,
                // Row 10.7, Width 5.1, Height 4.0 gives X 3, Y 10, Width 6, Height 4.
                rect.X = (int)Math.Floor(mGraphic.Location.Column);
                rect.Y = (int)Math.Floor(mGraphic.Location.Row);
                rect.Height = (int)Math.Ceiling(mGraphic.Height);
                rect.Width = (int)Math.Ceiling(mGraphic.Width);

                return rect;
            }

            set
            {
                // SolmetorImageLocation takes the row first and the column second, so Y is passed
                // before X.
                mGraphic.Location = new SolmetorImageLocation(value.Y, value.X);
                mGraphic.Height = value.Height;
                mGraphic.Width = value.Width;
                // Angle and Curve are reset on every assignment, so the region stays axis-aligned
                // whatever was set before.
                mGraphic.Angle = 0;
                mGraphic.Curve = 0;
            }
        }

        /// <summary>
        /// Stores the limits without resizing the current rectangle; they take effect on the next
        /// corner or side drag. Passing Size.Empty as the maximum removes the upper limit.
        /// </summary>
        public void SetMinMax(Size min, Size max)
        {
            this.mMinSize = min;
            this.mMaxSize = max;
        }
        

        /// <summary>
        /// 画像バッファ内のグラフィックを描画します。
        /// </summary>
        /// <param name="buffer">画像バッファ</param>
        /// <param name="context">表示コンテキストのインスタンス</param>
        /// <param name="transparentColor">グラフィック内の透明部分を描画する際に使用する色</param>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            // Draws the integer Rectangle directly, with no SensorToClient mapping, because it is
            // already kept in client pixels.
            buffer.DrawRectangle(GetDrawColor(context), Rectangle);
        }

        /// <summary>
        /// 表示対象領域に原点を描画します。
        /// </summary>
        /// <param name="buffer">指定されたCvsImageBufferバッファ</param>
        /// <param name="context">表示コンテキスト</param>
        /// <param name="editMode">原点を描画するためのエディットモード</param>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            Rectangle rect = Rectangle;
            // Integer division rounds the center down for odd sizes. Example: X 10, Width 5 gives
            // an origin X of 12.
            Point origin = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

            switch (editMode)
            {
                case SolmetorEditFlags.Move:
                    // Row (Y) is passed before column (X).
                    DrawMoveOrigin(buffer, origin, rect.Y, rect.X);
                    break;
                case SolmetorEditFlags.Resize:
                    DrawResizeOrigin(buffer, origin, 0.0, rect.Width, rect.Height);
                    break;
            }
        }

        /// <summary>
        /// 長方形サイズ編集用のハンドルとドラッグ用のハンドルを取得します。
        /// </summary>
        /// <returns>長方形編集用のハンドルの配列</returns>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override SolmetorEditHandle[] GetEditHandles()
        {
            // Corner handles 0–3 are added first, then side handles 0–3, then the move handle.
            // Both loops test the same Resize flag, so either all eight resize handles exist or
            // none do.
            var handles = new ArrayList();
            if (CanEdit(SolmetorEditFlags.Resize))
            {
                for (int i = 0; i < 4; ++i)
                {
                    handles.Add(new CornerEditHandle(this, i));
                }
            }
            if (CanEdit(SolmetorEditFlags.Resize))
            {
                for (int i = 0; i < 4; ++i)
                {
                    handles.Add(new SideEditHandle(this, i));
                }
            }
            if (CanEdit(SolmetorEditFlags.Move))
            {
                handles.Add(new MoveEditHandle(this));
            }
            return (SolmetorEditHandle[])handles.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// 編集モードを使用して長方形の位置または範囲を調整します。
        /// </summary>
        /// <param name="editMode">調節するために使用する編集モード</param>
        /// <param name="dx">Xシフト</param>
        /// <param name="dy">Yシフト</param>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            switch (editMode)
            {
                case SolmetorEditFlags.Move:
                    // Move shifts the stored location by dx columns and dy rows.
                    mGraphic.Location = new SolmetorImageLocation(mGraphic.Location.Row + dy, mGraphic.Location.Column + dx);
                    break;
                case SolmetorEditFlags.Resize:
                    // Resize changes only width and height, so the top-left corner stays fixed.
                    // The SetMinMax limits are applied by the edit handles, not on this path.
                    mGraphic.Width += dx;
                    mGraphic.Height += dy;
                    break;
            }
        }

        /// <summary>
        /// スクリーン長方形の調整形式を文字列として取得します。
        /// </summary>
        public override string AdjustmentString
        {
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            get
            {
                return string.Format(InSightDisplay.DisplayableScreenRectangleAdjustmentFormat, FormatPoint(mGraphic.Location), FormatSize(new SizeF(mGraphic.Width, mGraphic.Height)));
            }
        }

        /// <summary>
        /// 指定されたイメージポイントが領域の境界線若しくは内部に位置するかどうかを判断します。
        /// </summary>
        /// <param name="p">テストするポイント</param>
        /// <param name="context">表示コンテキストのインスタンス</param>
        /// <returns>ポイントが領域に含まれている場合はtrue。それ以外の場合はfalse</returns>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // The point is mapped to client pixels and rounded before the test, because Rectangle
            // is kept in client pixels. Rectangle.Contains includes the left and top edges but not
            // the right and bottom ones.
            return Rectangle.Contains(GraphicMath.RoundPoint(context.SensorToClient(p)));
        }

        /// <summary>
        /// 画像長方形によって定義された領域の面積を取得します。
        /// </summary>
        public override double Area
        {
            // Uses the stored float size, not the rounded-up values that Rectangle returns.
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            get { return mGraphic.Width * mGraphic.Height; }
        }

        /// <summary>
        /// 画像長方形の値をRectangleFとして取得します。
        /// </summary>
        public override RectangleF BoundingBox
        {
            // The integer Rectangle converts implicitly to RectangleF.
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            get { return Rectangle; }
        }

        /// <summary>
        /// 長方形内部の境界が描画されている箇所が全て描画領域内かどうかを判断します。
        /// </summary>
        /// <returns>描画領域内ならtrue、それ以外はfalse</returns>
        public override bool IsInBounds()
        {
            // The whole rounded Rectangle must lie inside EditBounds.
            return EditBounds.Contains(Rectangle);
        }

        /// <summary>
        /// 長方形によって定義された領域の端点を調整するエディットハンドルを定義します。
        /// </summary>
        internal abstract class RectangleEditHandle : SolmetorEditHandle
        {
            protected SolmetorDisplayableScreenRectangle mRectangle;
            /// <summary>
            /// Rectangle at drag start. MouseAdjustStart sets it and MouseAdjustStop resets it to
            /// Rectangle.Empty; every Adjust rebuilds the rectangle from it.
            /// </summary>
            protected Rectangle mOriginal;

            /// <summary>
            /// 指定ハンドルの新しいインスタンスを作成します
            /// </summary>
            /// <param name="rectangle">よりハンドルとなる領域を定義する修正対象の長方形</param>
            public RectangleEditHandle(SolmetorDisplayableScreenRectangle rectangle)
            {
                mRectangle = rectangle;
            }

            /// <summary>
            /// マウスによる長方形の調整を開始します。
            /// </summary>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                mOriginal = mRectangle.Rectangle;
            }

            /// <summary>
            /// マウスによる長方形の調整を停止します。
            /// </summary>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOriginal = Rectangle.Empty;
            }

            /// <summary>
            /// マウスがハンドルの範囲内にあるかどうかを判断するためのハンドル許容範囲を取得します。
            /// この実装では、元の長さが20ピクセル以下の小さなグラフィックのハンドルに対処できるように、許容範囲を縮小します。
            /// </summary>
            protected int HandleTolerance
            {
                // Uses the current rectangle, not the one saved at drag start: 2 pixels if either
                // side is under 20, otherwise 5. Example: a 100×15 rectangle gets 2.
                get { return (mRectangle.Rectangle.Width < 20 || mRectangle.Rectangle.Height < 20) ? 2 : 5; }
            }

            /// <summary>
            /// スクリーン座標内の長方形角の対応するポイントを取得します。
            /// </summary>
            /// <param name="index">Linear value 0～3 （左上から時計回り）corresponding to the rectangle corner of interest</param>
            /// <returns>スクリーン座標内のポイント</returns>
            protected Point GetCornerPoint(int index)
            {
                // Corners run clockwise from the top-left: 0 top-left, 1 top-right, 2
                // bottom-right, 3 bottom-left. Right and Bottom are X + Width and Y + Height. Any
                // other index gives Point.Empty.
                switch (index)
                {
                    case 0: return mRectangle.Rectangle.Location;
                    case 1: return new Point(mRectangle.Rectangle.Right, mRectangle.Rectangle.Top);
                    case 2: return new Point(mRectangle.Rectangle.Right, mRectangle.Rectangle.Bottom);
                    case 3: return new Point(mRectangle.Rectangle.Left, mRectangle.Rectangle.Bottom);
                    default: return Point.Empty;
                }
            }

            /// <summary>
            /// 設定された最大または最小の高さに沿ったスクリーン長方形のの高さを修正します。
            /// </summary>
            /// <param name="height">スクリーン長方形の値</param>
            /// <returns>適用限度が適用された後のスクリーン長方形の値</returns>
            protected int LimitHeight(int height)
            {
                // The maximum is applied first and the minimum last, so the minimum wins if it is
                // larger than the maximum. Example: min 30, max 20, height 25 becomes 20 and then
                // 30.
                if (!mRectangle.mMaxSize.IsEmpty && height > mRectangle.mMaxSize.Height)
                    height = mRectangle.mMaxSize.Height;

                if (height < mRectangle.mMinSize.Height)
                    height = mRectangle.mMinSize.Height;

                return height;
            }

            /// <summary>
            /// 長方形の設定された最大または最小の幅のスクリーンを修正します。
            /// </summary>
            /// <param name="width">スクリーン長方形の値</param>
            /// <returns>適用限度が適用された後のスクリーン長方形の値</returns>
            protected int LimitWidth(int width)
            {
                // Same rules as LimitHeight, applied to width.
                if (!mRectangle.mMaxSize.IsEmpty && width > mRectangle.mMaxSize.Width)
                    width = mRectangle.mMaxSize.Width;

                if (width < mRectangle.mMinSize.Width)
                    width = mRectangle.mMinSize.Width;

                return width;
            }
        }

        /// <summary>
        /// 長方形の位置を調整するための編集ハンドルを定義します。
        /// </summary>
        internal class MoveEditHandle : RectangleEditHandle
        {
            /// <summary>
            /// 編集ハンドル用の新しいインスタンスを作成します。
            /// </summary>
            /// <param name="rectangle">編集対象の長方形</param>
            public MoveEditHandle(SolmetorDisplayableScreenRectangle rectangle)
                : base(rectangle)
            {
            }

            /// <summary>
            /// 長方形内部でのマウス位置に基づいて調整対象の値を更新します。
            /// </summary>
            /// <param name="originalMouse">マウス位置（開始時）</param>
            /// <param name="mouse">マウス位置（終了時）</param>
            /// <param name="context">表示コンテキストのインスタンス</param>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Both mouse positions are mapped to client pixels and rounded, and their offset
                // is added to the drag-start rectangle, so the size never changes during a move.
                // Example: start (10, 20, 50, 40) with the mouse moved from (5, 5) to (8, 2) gives
                // (13, 17, 50, 40).
                Point from = GraphicMath.RoundPoint(context.SensorToClient(originalMouse));
                Point to = GraphicMath.RoundPoint(context.SensorToClient(mouse));
                mRectangle.Rectangle = new Rectangle(
                    to.X - from.X + mOriginal.X, 
                    to.Y - from.Y + mOriginal.Y,
                    mOriginal.Width, mOriginal.Height);
            }

            /// <summary>
            /// 現在の調整を表す文字列を取得します。
            /// </summary>
            public override string CurrentAdjustmentString
            {
                [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
                get { return string.Format(InSightDisplay.EditableGraphicLocationAdjustmentFormat, FormatPoint((SolmetorImageLocation)(PointF)mRectangle.Rectangle.Location)); }
            }

            /// <summary>
            /// 指定されたポイント（マウス）が、エディットハンドルの対象であるかどうかを判断します。
            /// これは長方形の内側の場合、trueです。
            /// 外側はfalseです。
            /// </summary>
            /// <param name="mouse">判断対象のマウス位置</param>
            /// <param name="context">使用されている表示コンテキスト</param>
            /// <returns>位置が別のオブジェクトより先行する場合はtrue。しない場合はfalseです。</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                Point screenPoint = GraphicMath.RoundPoint(context.SensorToClient(mouse));
                // The move handle covers the rectangle's interior as Rectangle.Contains defines
                // it.
                return mRectangle.Rectangle.Contains(screenPoint) ? HitTestResult.Interior.Create(this, mouse) : null;
            }

            /// <summary>
            /// マウスカーソルをこのエディットハンドルを通して表すためのインスタンスを取得します。
            /// この場合、マウスのカーソルは、エディットハンドルのインスタンスはXとY軸の両方に沿って広がることを表します。
            /// </summary>
            /// <param name="context">使用されている表示コンテキスト</param>
            /// <returns>マウスカーソル</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            /// <summary>
            /// キーボードを使用してグラフィックを修正するときに使用する編集モードを取得します。
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Move; }
            }
        }

        /// <summary>
        /// 長方形の角部分を編集するための編集ハンドルです。
        /// </summary>
        internal class CornerEditHandle : RectangleEditHandle
        {
            private readonly int mCorner;

            /// <summary>
            /// 指定された角の編集ハンドルの新しいインスタンスを作成します。
            /// </summary>
            /// <param name="rectangle">編集対象の長方形</param>
            /// <param name="corner">編集可能な角の番号（0～3）</param>
            public CornerEditHandle(SolmetorDisplayableScreenRectangle rectangle, int corner)
                : base(rectangle)
            {
                mCorner = corner;
            }

            /// <summary>
            /// 指定された角の位置を調整します。
            /// </summary>
            /// <param name="originalMouse">マウス位置（開始時）</param>
            /// <param name="mouse">マウス位置（終了時）</param>
            /// <param name="context">表示コンテキストのインスタンス</param>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Mapped and rounded as in the move handle, so dx and dy are whole client pixels.
                Point from = GraphicMath.RoundPoint(context.SensorToClient(originalMouse));
                Point to = GraphicMath.RoundPoint(context.SensorToClient(mouse));
                int dx = to.X - from.X;
                int dy = to.Y - from.Y;
                Rectangle o = mOriginal;
                // these could go negative, which will cause the LimitHeight and LimitWidth methods
                // to generate a positive numbers that equate to the limit. We use these results to
                // determine what the actual change was versus what it wanted to be
                int reqDy = mCorner == 0 || mCorner == 1 ? -dy : dy;
                // Left corners (0 and 3) grow in width when dragged left, and top corners (0 and
                // 1, on the line above) grow in height when dragged up, so their deltas are
                // negated.
                int reqDx = mCorner == 0 || mCorner == 3 ? -dx : dx;
                // Clamping the requested size and then subtracting the original size turns the
                // request into the change actually allowed.
                reqDy = LimitHeight(o.Height + reqDy) - o.Height;
                reqDx = LimitWidth(o.Width + reqDx) - o.Width;
                // apply the actual adjustment, truncated by min/max limits
                if (mCorner == 0 || mCorner == 1) o.Y -= reqDy; // top
                // Top and left corners move the origin by the allowed change, so the opposite
                // edges stay put. Example: corner 0, original (10, 10, 50, 40), drag by (5, 5):
                // reqDx and reqDy are −5, giving (15, 15, 45, 35) with the bottom-right still at
                // (60, 50). With a minimum height of 38, reqDy becomes −2, giving Y 12 and height
                // 38.
                if (mCorner == 0 || mCorner == 3) o.X -= reqDx; // left 
                o.Width += reqDx;
                o.Height += reqDy;
                // Assigning through Rectangle writes the result back to the region graphic and
                // resets its angle and curve.
                mRectangle.Rectangle = o;
            }

            /// <summary>
            /// 指定された角の編集ハンドルの完全外形を表すことを決定します。
            /// </summary>
            /// <param name="mouse">マウス</param>
            /// <param name="context">表示コンテキストのインスタンス</param>
            /// <returns>ハンドルが角の位置と重なっていれば色付きの四角形、ではない場合はnull。</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Only the mouse is mapped to client pixels, because the corner Point is already
                // in client pixels.
                return HitTestPoint((SolmetorImageLocation)context.SensorToClient(mouse), (SolmetorImageLocation)(PointF)Point, HandleTolerance, context);
            }

            /// <summary>
            /// 指定された角のイメージポイントを取得します。
            /// </summary>
            /// <param name="context">表示コンテキストのインスタンス</param>
            /// <returns>角のイメージロケーション</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                // Returns the client corner point in row-first order, Y then X.
                return new SolmetorImageLocation(Point.Y, Point.X);
            }

            /// <summary>
            /// 編集ハンドルの描画された描写を行うための編集モードのグラフィックを描画します。
            /// </summary>
            /// <param name="buffer">画像バッファ</param>
            /// <param name="context">描画に使用する表示コンテキスト</param>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                DrawResizeHandle(buffer, Point);
            }

            /// <summary>
            /// 現在の調整の文字列形式を取得します。
            /// </summary>
            public override string CurrentAdjustmentString
            {
                [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
                get { return string.Format(InSightDisplay.EditableGraphicSizeAdjustmentFormat, FormatSize(mRectangle.Rectangle.Size)); }
            }

            /// <summary>
            /// スクリーン角の界面に表示される開始エディットハンドルのカーソルを取得します
            /// </summary>
            /// <param name="context">表示するコンテキストのインスタンス</param>
            /// <returns>原点をエディットハンドルが選択していることを示すカーソル</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                // Corners 0 to 3 give angles 135, 225, 315 and 405. No display context is passed
                // on.
                float angle = mCorner * 90 + 135;
                return GetAngleCursor(angle, null);
            }

            /// <summary>
            /// スクリーン長方形で指定された角の作場イメージポイントを取得します。
            /// </summary>
            private Point Point
            {
                get { return GetCornerPoint(mCorner); }
            }

            /// <summary>
            /// キーボードを使用してグラフィックを修正するときに使用する編集モードを取得します。
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Resize; }
            }
        }

        /// <summary>
        /// スクリーン長方形の一方の側面のサイズを調整する、編集ハンドルを定義します。
        /// </summary>
        internal class SideEditHandle : RectangleEditHandle
        {
            private readonly int mSide;

            /// <summary>
            /// 指定されたスクリーン長方形の端と指定された編集ハンドルの新しいインスタンスを作成します。
            /// </summary>
            /// <param name="rectangle">編集するスクリーン長方形</param>
            /// <param name="side">編集ハンドルで操作するスクリーン長方形の面</param>
            public SideEditHandle(SolmetorDisplayableScreenRectangle rectangle, int side)
                : base(rectangle)
            {
                mSide = side;
            }

            /// <summary>
            /// スクリーン長方形の片側の編集サイズを調整します。
            /// </summary>
            /// <param name="originalMouse">マウス位置（開始時）</param>
            /// <param name="mouse">マウス位置（終了時）</param>
            /// <param name="context">表示コンテキストのインスタンス</param>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                Point from = GraphicMath.RoundPoint(context.SensorToClient(originalMouse));
                Point to = GraphicMath.RoundPoint(context.SensorToClient(mouse));
                int dx = to.X - from.X;
                int dy = to.Y - from.Y;
                Rectangle o = mOriginal;
                // these could go negative, which will cause the LimitHeight and LimitWidth methods
                // to generate a positive numbers that equate to the limit. We use these results to
                // determine what the actual change was versus what it wanted to be
                int reqDy = mSide == 0 ? -dy : dy;
                // Sides run 0 top, 1 right, 2 bottom, 3 left. The top side (0, on the line above)
                // and the left side (3) grow when dragged up or left, so their deltas are negated.
                int reqDx = mSide == 3 ? -dx : dx;
                // As with corners, clamping turns the requested change into the allowed change.
                reqDy = LimitHeight(o.Height + reqDy) - o.Height;
                reqDx = LimitWidth(o.Width + reqDx) - o.Width;

                // apply the actual adjustment, truncated by min/max limits
                switch (mSide)
                {
                    // Top and left sides move the origin by the allowed change so the opposite
                    // edge stays fixed; right and bottom sides only change size. Each side ignores
                    // mouse movement along its own edge. Example: side 3, original (10, 10, 50,
                    // 40), drag dx −4: reqDx is 4, giving X 6 and width 54.
                    case 0: o.Y -= reqDy; o.Height += reqDy; break;
                    case 1: o.Width += reqDx; break;
                    case 2: o.Height += reqDy; break;
                    case 3: o.X -= reqDx; o.Width += reqDx; break;
                }
                mRectangle.Rectangle = o;
            }

            /// <summary>
            /// スクリーン長方形の指定された辺の編集ハンドルの完全外形を表すかどうかを判断します。
            /// </summary>
            /// <param name="mouse">判断対象のマウス位置（イメージ座標）</param>
            /// <param name="context">使用されている表示コンテキスト</param>
            /// <returns>ハンドルがマウス位置と重なっていれば色付きの四角形、ではない場合はnull。</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Side n runs from corner n to corner n + 1, with 3 wrapping back to 0. So side 0
                // is the top edge and side 3 is the left edge.
                PointF p1 = GetCornerPoint(mSide), p2 = GetCornerPoint((mSide + 1) % 4);
                // As with the corner handle, the mouse and the end points are both compared in
                // client coordinates.
                return HitTestLine((SolmetorImageLocation)context.SensorToClient(mouse), (SolmetorImageLocation)p1, (SolmetorImageLocation)p2, HandleTolerance, context);
            }

            /// <summary>
            /// 現在の調整の文字列形式を取得します。
            /// </summary>
            public override string CurrentAdjustmentString
            {
                [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
                get { return string.Format(InSightDisplay.EditableGraphicSizeAdjustmentFormat, FormatSize(mRectangle.Rectangle.Size)); }
            }

            /// <summary>
            /// 指定された側面のスクリーン長方形を通して表わされるエディットハンドルのカーソルを取得します。
            /// </summary>
            /// <param name="context">表示するコンテキストのインスタンス</param>
            /// <returns>カーソルがスクリーン長方形の指定された角の上にホバーしているときに、表示するマウスカーソル</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                // Sides 0 to 3 give angles 90, 180, 270 and 360.
                float angle = mSide * 90 + 90;
                return GetAngleCursor(angle, null);
            }

            /// <summary>
            /// キーボードを使用してグラフィックを修正するときに使用する編集モードを取得します。
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Resize; }
            }
        }
    }
}
