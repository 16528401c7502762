/*
 * Wraps an annulus graphic so the display can hit-test, measure, paint and interactively edit it.
 * All geometry comes from the wrapped SolmetorGraphicAnnulus, whose center is in image
 * coordinates. Painting, labels and CreateRegion scale the radii by the context's ImageScale and
 * map the center through SensorToClient. GetEditHandles builds up to three nested handles that all
 * share the same graphic object: an outer-radius handle, an inner-radius handle and a move handle.
 * Each handle snapshots the graphic at MouseAdjustStart and computes every Adjust from that
 * snapshot, so repeated Adjust calls during one drag do not compound.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// 再生可能な円グラフィックを描写します。
    /// </summary>
    public class SolmetorDisplayableAnnulus : SolmetorEditableDisplayGraphic, ISolmetorDisplayableCompositeSubregionGraphic
    {
        /// <summary>
        /// The annulus being shown and edited. The same object is handed to the base class and
        /// returned by both InSightGraphic and Annulus, so every edit made here changes the
        /// underlying graphic directly.
        /// </summary>
        private readonly SolmetorGraphicAnnulus mAnnulus;

        /// <summary>
        /// 表示可能な円グラフィックの新しいインスタンスを初期化して、指定されたグラフィックの値に使用します。
        /// </summary>
        /// <param name="graphic">表現されるグラフィック</param>
        public SolmetorDisplayableAnnulus(SolmetorGraphicAnnulus graphic)
            : base(graphic, SolmetorEditFlags.Move | SolmetorEditFlags.Resize)
        {
            mAnnulus = graphic;
        }

        /// <summary>
        /// この表示対象のグラフィックを描画するために使用する、InSightグラフィックオブジェクトを取得します。
        /// </summary>
        public override SolmetorGraphic InSightGraphic
        {
            get { return mAnnulus; }
        }

        /// <summary>
        /// 対象の円グラフィックを表すグラフィックを取得します。
        /// </summary>
        public SolmetorGraphicAnnulus Annulus
        {
            get { return mAnnulus; }
        }

        /// <summary>
        /// Hit tolerance in image units, shared by Contains and the radius handles: 2 when
        /// InnerRadius is under 20, otherwise 5. It depends on the inner radius alone, so a ring
        /// with inner radius 10 and outer radius 200 still gets the narrow tolerance of 2.
        /// </summary>
        internal int ResizeTolerance
        {
            get { return (Annulus.InnerRadius < 20) ? 2 : 5; }
        }

        /// <summary>
        /// 指定されたイメージポイントがこの領域の境界線に配置されているか、または領域の内部に存在するか判断をします。
        /// </summary>
        /// <param name="p">テストするポイント</param>
        /// <param name="context">表示コンテキストのインスタンス</param>
        /// <returns>ポイントが領域に含まれている場合はtrue。それ以外の場合はfalse</returns>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // The distance from the test point to the center decides membership in both branches
            // below.
            double dist = GraphicMath.PointToPointDist((PointF)p, (PointF)Annulus.Center);
            // When the ring is narrower than the tolerance, the test becomes a band around the
            // outer radius. Example: inner 10, outer 11, tolerance 2 (inner is under 20). A point
            // at distance 12.5 gives |12.5 − 11| = 1.5 < 2, so it counts as inside even though it
            // lies beyond the outer edge.
            if ((Annulus.OuterRadius - Annulus.InnerRadius) < ResizeTolerance)
                // tool solid arc, so check distance from guideline.
                return Math.Abs(dist - Annulus.OuterRadius) < ResizeTolerance;
            // Both circle boundaries are inclusive, and the hole inside the inner circle is
            // excluded.
            return dist <= Annulus.OuterRadius && dist >= Annulus.InnerRadius;
        }

        /// <summary>
        /// 内部半径と外部半径の間のリングの面積を取得します。
        /// </summary>
        public override double Area
        {
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            get
            {
                // The area of the ring; the hole is subtracted, as in Contains.
                double r = Math.PI * (Annulus.OuterRadius * Annulus.OuterRadius - Annulus.InnerRadius * Annulus.InnerRadius);
                return r;
            }
        }

        /// <summary>
        /// この表示対象のグラフィックを囲む、最小の軸平行な長方形を取得します。
        /// </summary>
        public override RectangleF BoundingBox
        {
            get
            {
                // Takes the larger of the two radii, so the box still encloses the shape if
                // InnerRadius ever exceeds OuterRadius. The box uses Column as X and Row as Y, in
                // image units.
                float radius = Math.Max(Annulus.InnerRadius, Annulus.OuterRadius);
                return new RectangleF(Annulus.Center.Column - radius, Annulus.Center.Row - radius, radius * 2, radius * 2);
            }
        }

        /// <summary>
        /// 環状要素の描画全体が、グラフィック領域内に描かれているかどうかを判断します。
        /// </summary>
        /// <returns>領域内ならtrue、それ以外はfalse</returns>
        public override bool IsInBounds()
        {
            // Tests only the leftmost, topmost, rightmost and bottommost points of the outer
            // circle against EditBounds. For an axis-aligned rectangular bound, these four points
            // decide whether the whole circle fits.
            return EditBounds.Contains(Annulus.Center.Column - Annulus.OuterRadius, Annulus.Center.Row) &&
                   EditBounds.Contains(Annulus.Center.Column, Annulus.Center.Row - Annulus.OuterRadius) &&
                   EditBounds.Contains(Annulus.Center.Column + Annulus.OuterRadius, Annulus.Center.Row) &&
                   EditBounds.Contains(Annulus.Center.Column, Annulus.Center.Row + Annulus.OuterRadius);
        }

        /// <summary>
        /// この表示対象のグラフィックが、指定された領域に完全に含まれているかどうかを判断します。
        /// </summary>
        /// <param name="region">テストする領域</param>
        /// <returns>true if this drawable is contained by the specified region; false otherwise.</returns>
        public override bool IsContainedInRegion(SolmetorDisplayableRegion region)
        {
            // Compares bounding boxes only. The result says whether the annulus's square box lies
            // inside the other region's bounding box, not inside that region's exact shape.
            return region.BoundingBox.Contains(BoundingBox);
        }

        /// <summary>
        /// この表示対象のグラフィックで定義された領域が含まれている領域を作成します。
        /// </summary>
        /// <param name="context">表示コンテキストのインスタンス</param>
        /// <returns>内径と外径の間の環状領域</returns>
        public Region CreateRegion(ISolmetorDisplayContext context)
        {
            // Radii are converted to client pixels with ImageScale, to match the center that
            // SensorToClient converts on the next line.
            float i = (float)(Annulus.InnerRadius * context.ImageScale), o = (float)(Annulus.OuterRadius * context.ImageScale);
            PointF c = context.SensorToClient(Annulus.Center);
            // Orders the two radii so the smaller one always forms the hole.
            if (i > o)
            {
                float temp = i;
                i = o;
                o = temp;
            }
            GraphicsPath pi = new GraphicsPath(), po = new GraphicsPath();
            pi.AddEllipse(c.X - i, c.Y - i, i * 2, i * 2);
            po.AddEllipse(c.X - o, c.Y - o, o * 2, o * 2);
            Region ri = new Region(pi), ro = new Region(po);
            // Excluding the inner disc from the outer disc leaves the ring. The temporary region
            // and both paths are disposed here; the returned Region belongs to the caller, who
            // must dispose it.
            ro.Exclude(ri);
            ri.Dispose();
            pi.Dispose();
            po.Dispose();
            return ro;
        }

        /// <summary>
        /// この表示対象のグラフィックを、指定された値分だけ移動します。
        /// </summary>
        /// <param name="dx">X座標のシフト量</param>
        /// <param name="dy">Y座標のシフト量</param>
        public void Translate(float dx, float dy)
        {
            // Builds a new location and assigns it back through the graphic's Center setter. The
            // radii are not touched.
            SolmetorImageLocation newCenter = new SolmetorImageLocation();
            newCenter.Column = Annulus.Center.Column + dx;
            newCenter.Row = Annulus.Center.Row + dy;
            mAnnulus.Center = newCenter;
        }

        /// <summary>
        /// 指定された回転ポイント周辺のこの円グラフィックを回転させます。
        /// </summary>
        /// <param name="rotationPoint">回転座標点</param>
        /// <param name="theta">回転角度</param>
        public void Rotate(PointF rotationPoint, double theta)
        {
            PointF pt = new PointF();
            pt.X = Annulus.Center.Column;
            pt.Y = Annulus.Center.Row;
            pt = GraphicMath.RotatePoint(rotationPoint, pt, theta);
            // Only the center moves, because a circle keeps its shape under rotation.
            // SolmetorImageLocation takes the row first, so Y is passed before X.
            Annulus.Center = new SolmetorImageLocation(pt.Y, pt.X);
        }

        /// <summary>
        /// グラフィックオブジェクトで使用する編集モードを変更します。
        /// </summary>
        /// <param name="flags">編集モード</param>
        public void SetEditFlags(SolmetorEditFlags flags)
        {
            EditFlags = flags;
        }

        /// <summary>
        /// 現在の色を使用して円グラフィックにラベルを描画します。
        /// 描画される文字位置は、グラフィックの上部に表示されます。
        /// </summary>
        /// <param name="buffer">画像バッファ</param>
        /// <param name="context">表示コンテキストのインスタンス</param>
        /// <param name="label">描画される文字</param>
        /// <param name="font">描画に使用するフォント</param>
        /// <param name="color">使用される色または空の色を設定します</param>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public void DrawLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, string label, SolmetorFont font, Color color)
        {
            // Color.Empty means no explicit color was given, so the same color Paint would use is
            // chosen.
            if (color == Color.Empty) color = GetDrawColor(context);
            PaintLabel(buffer, context, label, font, color);
        }

        /// <summary>
        /// 与えられた値によって、この描画可能なグラフィックの外径と内径の値を調整します。
        /// </summary>
        /// <param name="editMode">調節するために使用する編集モード</param>
        /// <param name="dx">X座標のシフト量</param>
        /// <param name="dy">Y座標のシフト量</param>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            // Only Move and Resize are handled; any other flag leaves the graphic unchanged.
            switch (editMode)
            {
                case SolmetorEditFlags.Move:
                    // Move shifts the center by dx columns and dy rows.
                    Annulus.Center = new SolmetorImageLocation(Annulus.Center.Row + dy, Annulus.Center.Column + dx);
                    break;
                case SolmetorEditFlags.Resize:
                    // In Resize, dy changes the inner radius and dx the outer one, and the clamps
                    // that follow keep 0 ≤ InnerRadius ≤ OuterRadius. Example: inner 10, outer 12,
                    // dx 0, dy 5 gives inner 15. Because dy is not zero, the outer radius stays at
                    // 12 and the inner radius is cut back to 12.
                    Annulus.InnerRadius += dy;
                    Annulus.OuterRadius += dx;
                    if (Annulus.InnerRadius < 0)
                        Annulus.InnerRadius = 0;
                    // When only the outer radius changed (dy is 0) and it shrank past the inner
                    // radius, the outer radius is held at the inner value rather than dragging the
                    // inner radius down. Example: inner 10, outer 12, dx −5 gives outer 7, which
                    // is then raised back to 10.
                    if (Annulus.OuterRadius < Annulus.InnerRadius && dy == 0)
                        Annulus.OuterRadius = Annulus.InnerRadius;
                    if (Annulus.InnerRadius > Annulus.OuterRadius)
                        Annulus.InnerRadius = Annulus.OuterRadius;
                    break;
            }
        }

        /// <summary>
        /// 円グラフィックの形式を示す文字列を取得します。
        /// </summary>
        public override string AdjustmentString
        {
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            get { return string.Format(Resources.InSightDisplay.DisplayableTorusAdjustmentFormat, FormatPoint(Annulus.Center), Annulus.InnerRadius, Annulus.OuterRadius); }
        }

        /// <summary>
        /// Shared by Paint and DrawLabel. The label is centered horizontally on the client center,
        /// with its bottom edge at the top of the outer circle. Example: center (100, 100),
        /// OuterRadius 20, ImageScale 1, text 40×10. scaledOuterRadius is 19.5, so the text is
        /// drawn at x = 80 and y = (int)70.5 = 70.
        /// </summary>
        private void PaintLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, string label, SolmetorFont font, Color color)
        {
            // Can't draw an empty string
            if (string.IsNullOrEmpty(label)) return;
            // Caller may have passed null if no specific custom font is desired
            if (font == null) font = buffer.DefaultFont;
            // Measure the string, we'll need the width and height to position it
            SizeF stringSize = buffer.MeasureString(label, font);
            // Determine offsets of label from circle 0, 0
            Point centerAbove = GraphicMath.RoundPoint(context.SensorToClient(Annulus.Center));
            // The half-pixel reduction matches the outer radius drawn in Paint, so the label sits
            // on the circle as drawn.
            float scaledOuterRadius = (float)(Annulus.OuterRadius * context.ImageScale) - 0.5F;
            // The drawn string is centered above the 0 point of the circle...
            buffer.DrawString(label, font, color,
                (int)(centerAbove.X - (stringSize.Width / 2)),
                (int)(centerAbove.Y - scaledOuterRadius - stringSize.Height));
        }

        /// <summary>
        /// 画像バッファ内に、環状グラフィックを描画します。
        /// Paint calls <see cref="GetDrawColor"/> and <see cref="GetLineWidth"/> in
        /// order to determine how to render the annular fill.
        /// </summary>
        /// <param name="buffer">画像バッファ</param>
        /// <param name="context">表示コンテキストのインスタンス</param>
        /// <param name="transparentColor">グラフィックの透明色</param>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            // Color and line width come from the base class for this context. Both circles and the
            // label use the same color.
            Color color = GetDrawColor(context);
            int width = GetLineWidth(context);

            PointF center = context.SensorToClient(Annulus.Center);
            // Each radius is scaled to client pixels and reduced by half a pixel before the
            // circle's bounding square is built around the client center.
            float scaled = (float)(Annulus.InnerRadius * context.ImageScale) - 0.5f;
            buffer.DrawEllipse(color, center.X - scaled, center.Y - scaled, scaled * 2, scaled * 2, width);
            float zoom = (float)(Annulus.OuterRadius * context.ImageScale) - 0.5f;
            buffer.DrawEllipse(color, center.X - zoom, center.Y - zoom, zoom * 2, zoom * 2, width);

            // The label is drawn centered above the outer circle
            PaintLabel(buffer, context, Annulus.Label, buffer.DefaultFont, color);
        }

        /// <summary>
        /// 表示対象領域に原点を描画します。
        /// </summary>
        /// <param name="buffer">指定された InSight ImageBuffer</param>
        /// <param name="context">表示コンテキストのインスタンス</param>
        /// <param name="editMode">描画対象の位置に使用する編集モード</param>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            // Move passes the center's row and column, rounded. Resize passes 0 followed by the
            // outer and inner radii, each truncated to int.
            Point center = GraphicMath.RoundPoint(context.SensorToClient(Annulus.Center));
            if (editMode == SolmetorEditFlags.Move)
                DrawMoveOrigin(buffer, center, GraphicMath.Round(Annulus.Center.Row), GraphicMath.Round(Annulus.Center.Column));
            else if (editMode == SolmetorEditFlags.Resize)
                DrawResizeOrigin(buffer, center, 0, (int)Annulus.OuterRadius, (int)Annulus.InnerRadius);
        }

        /// <summary>
        /// 描画対象のグラフィックを編集するために使用する、 <see cref="SolmetorEditHandle"/> のインスタンスのコレクションを取得します。
        /// </summary>
        /// <returns>編集ハンドルの配列</returns>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override SolmetorEditHandle[] GetEditHandles()
        {
            // The outer-radius handle is added first, then the inner-radius handle, then the move
            // handle. Each is created only if its edit flag is allowed, so the array holds between
            // zero and three handles.
            ArrayList handles = new ArrayList();
            if (CanEdit(SolmetorEditFlags.Resize))
            {
                handles.Add(new ResizeEditHandle(this, false));
                handles.Add(new ResizeEditHandle(this, true));
            }
            if (CanEdit(SolmetorEditFlags.Move))
            {
                handles.Add(new MoveEditHandle(this));
            }
            return (SolmetorEditHandle[])handles.ToArray(typeof(SolmetorEditHandle));
        }

        // Abstract base class for annular ellipse edit handles
        private abstract class AnnulusEditHandle : SolmetorEditHandle
        {
            protected readonly SolmetorDisplayableAnnulus mAnnulus;
            protected readonly SolmetorGraphicAnnulus mAnnulusGraphic;
            /// <summary>
            /// Snapshot of the annulus, set at MouseAdjustStart and cleared at MouseAdjustStop.
            /// Adjust in both subclasses reads it, so a drag must begin with MouseAdjustStart.
            /// </summary>
            protected SolmetorGraphicAnnulus mOriginal = null;

            internal AnnulusEditHandle(SolmetorDisplayableAnnulus annulus)
            {
                mAnnulus = annulus;
                mAnnulusGraphic = annulus.Annulus;
            }

            /// <summary>
            /// マウスでの調整を開始する前に、現在の円グラフィックをコピーします。
            /// </summary>
            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                // Adjust measures every step from this snapshot taken at the start of the drag,
                // not from the geometry left by the previous step.
                mOriginal = (SolmetorGraphicAnnulus)mAnnulus.Annulus.Clone();
            }

            /// <summary>
            /// マウスによる調整が完了したときに、コピーされた円グラフィックをクリアします。
            /// </summary>
            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOriginal = null;
            }
        }

        // Moves an annular ellipse by its center
        private class MoveEditHandle : AnnulusEditHandle
        {
            internal MoveEditHandle(SolmetorDisplayableAnnulus annulus)
                : base(annulus)
            {
            }

            /// <summary>
            /// 指定されたイメージポイントが、エディットハンドルの対象であるかどうかを判断します。
            /// これが環状領域内にある場合、trueが戻り、失敗では、falseが返って来ます。
            /// </summary>
            /// <param name="mouse">判断対象のマウス画像のポイント</param>
            /// <param name="context">使用される表示コンテキスト</param>
            /// <returns>マウスがエディットハンドルの優先領域内にあればtrue、それ以外はfalse</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The move handle covers the same area as Contains, including the band used for
                // thin rings.
                return !mAnnulus.Contains(mouse, context) ? null : HitTestResult.Interior.Create(this, mouse);
            }

            /// <summary>
            /// 現在の調整の文字列形式を取得します。
            /// </summary>
            public override string CurrentAdjustmentString
            {
                [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
                get { return string.Format(Resources.InSightDisplay.EditableGraphicCenterAdjustmentFormat, FormatPoint(mAnnulusGraphic.Center)); }
            }

            /// <summary>
            /// マウスカーソルを代表するために使用するエディットハンドルのインスタンスを取得します。
            /// この実装の場合、移動できるようにした、つまり、カーソルは、 X と Y 軸の両方に沿ってサイズ変更が可能であることを示します。
            /// </summary>
            /// <param name="context">表示コンテキストのインスタンス</param>
            /// <returns>移動カーソル</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            /// <summary>
            /// 与えられたイメージポイント基いてグラフィックの中心を移動させるための値を調整します。
            /// </summary>
            /// <param name="originalMouse">マウス位置（開始時）</param>
            /// <param name="mouse">マウス位置（終了時）</param>
            /// <param name="context">表示コンテキストのインスタンス</param>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // New center = center at drag start + total mouse offset. Example: start center at
                // row 50, column 80, with the mouse moved from (10, 10) to (13, 7), gives row 53,
                // column 77.
                mAnnulusGraphic.Center = new SolmetorImageLocation(
                    mOriginal.Center.Row + mouse.Row - originalMouse.Row,
                    mOriginal.Center.Column + mouse.Column - originalMouse.Column);
            }

            /// <summary>
            /// キーボードを使用してグラフィックを修正するときに使用する編集モードを取得します。
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Move; }
            }
        }

        // An edit handle to resize an annular ellipse
        private class ResizeEditHandle : AnnulusEditHandle
        {
            private readonly bool mResizingInnerRadius;
            /// <summary>
            /// Angle of the mouse around the center. HitTest records it and GetMouseCursor reads
            /// it, so the cursor reflects the most recent hit test.
            /// </summary>
            private int mLastMouseAngle = 0;

            internal ResizeEditHandle(SolmetorDisplayableAnnulus annulus, bool resizeInnerRadius)
                : base(annulus)
            {
                mResizingInnerRadius = resizeInnerRadius;
            }

            /// <summary>
            /// 指定されたイメージポイントが、エディットハンドルの対象であるかどうかを判断します。
            /// これが円の輪郭線上にある場合、trueが戻り、失敗では、falseが返って来ます。
            /// アノテーションの半径が最大20にある場合、当たり判定のテストは、
            /// グラフィックの境界線を超えて、楕円の内部に入ることを避けるために、より感度が小さくなります。
            /// </summary>
            /// <param name="mouse">判断対象のマウス画像のポイント</param>
            /// <param name="context">使用される表示コンテキスト</param>
            /// <returns>マウスがエディットハンドルの優先領域内にあればtrue、それ以外はfalse</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                mLastMouseAngle = (int)GraphicMath.PointToPointAngle((PointF)mAnnulusGraphic.Center, (PointF)mouse);
                // Each resize handle hit-tests only its own circle, using the shared
                // ResizeTolerance.
                float rad = mResizingInnerRadius ? mAnnulusGraphic.InnerRadius : mAnnulusGraphic.OuterRadius;
                return HitTestCircle(mouse, mAnnulusGraphic.Center, rad, mAnnulus.ResizeTolerance, context);
            }

            /// <summary>
            /// 現在の調整の文字列形式を取得します。
            /// </summary>
            public override string CurrentAdjustmentString
            {
                [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
                get
                {
                    if (mResizingInnerRadius)
                        return string.Format(Resources.InSightDisplay.DisplayableTorusInnerRadiusAdjustmentFormat, mAnnulusGraphic.InnerRadius);
                    return string.Format(Resources.InSightDisplay.DisplayableTorusOuterRadiusAdjustmentFormat, mAnnulusGraphic.OuterRadius);
                }
            }

            /// <summary>
            /// 拡大縮小に適切なカーソルを戻します。
            /// </summary>
            /// <param name="context">表示コンテキストのインスタンス</param>
            /// <returns>変更カーソル</returns>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor(mLastMouseAngle, context);
            }

            /// <summary>
            /// 与えられた イメージポイント に従って、環状の半径を拡張、または縮小してグラフィックを修正します。
            /// </summary>
            /// <param name="originalMouse">マウス位置（開始時）</param>
            /// <param name="mouse">マウス位置（終了時）</param>
            /// <param name="context">表示コンテキストのインスタンス</param>
            [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The new radius is the distance from the original center to the mouse. The inner
                // radius is capped at the original outer radius, and the outer radius is floored
                // at the original inner radius, so dragging either circle past the other stops at
                // it. Example: inner 10, outer 30, dragging the inner circle to distance 40 gives
                // inner 30.
                if (mResizingInnerRadius)
                    mAnnulusGraphic.InnerRadius = (float)
                        Math.Min(mOriginal.OuterRadius, GraphicMath.PointToPointDist((PointF)mOriginal.Center, (PointF)mouse));
                else
                    mAnnulusGraphic.OuterRadius = (float)
                        Math.Max(mOriginal.InnerRadius, GraphicMath.PointToPointDist((PointF)mOriginal.Center, (PointF)mouse));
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
