/*
 * Declares a flat set of public string constants, each holding its own identifier as its value, so
 * callers can name keys through the compiler instead of retyping literals. The keys fall into
 * families: one Browsigator key per edit-control variant, tab and group-box captions, shared
 * captions for circles, ellipses, lines, points and segments, and an RkTip key beside most
 * captions. Nothing here looks a key up or holds state. The constants only supply the strings, and
 * any lookup happens wherever they are used.
 */
namespace Cognex.VisionPro.Dimensioning.Implementation.Resources
{
    /// <summary>
    /// Every member is a const field, so members are reached through the type name. C# copies const
    /// values into each compiled caller, so changing a value here takes effect in another assembly
    /// only after that assembly is rebuilt.
    /// </summary>
    public class CogControlsResourceKeys
    {
        /// <summary>
        /// Every value in this class copies its identifier character for character: RkHelpFile
        /// holds "RkHelpFile". Identifiers must be unique, so the values are unique too. A new key
        /// written the same way cannot collide with an existing one, while a typo in a value alone
        /// would compile without complaint.
        /// </summary>
        public const string RkHelpFile = "RkHelpFile";  
        /// <summary>
        /// Browsigator keys follow the pattern RkBrowsigator plus the edit control's name, all
        /// ending in EditV2. There are create, intersect, angle and distance variants, so a new
        /// control variant needs its own key added in this block.
        /// </summary>
        public const string RkBrowsigatorCogCreateCircleEditV2 = "RkBrowsigatorCogCreateCircleEditV2";
        public const string RkBrowsigatorCogCreateEllipseEditV2 = "RkBrowsigatorCogCreateEllipseEditV2";
        public const string RkBrowsigatorCogCreateGraphicLabelEditV2 = "RkBrowsigatorCogCreateGraphicLabelEditV2";
        public const string RkBrowsigatorCogCreateLineBisectPointsEditV2 = "RkBrowsigatorCogCreateLineBisectPointsEditV2";
        public const string RkBrowsigatorCogCreateLineParallelEditV2 = "RkBrowsigatorCogCreateLineParallelEditV2";
        public const string RkBrowsigatorCogCreateLinePerpendicularEditV2 = "RkBrowsigatorCogCreateLinePerpendicularEditV2";
        public const string RkBrowsigatorCogCreateLineEditV2 = "RkBrowsigatorCogCreateLineEditV2";
        public const string RkBrowsigatorCogCreateSegmentAvgSegsEditV2 = "RkBrowsigatorCogCreateSegmentAvgSegsEditV2";
        public const string RkBrowsigatorCogCreateSegmentEditV2 = "RkBrowsigatorCogCreateSegmentEditV2";
        /// <summary>
        /// There are eight intersect keys: circle-circle, line-circle, line-ellipse and line-line,
        /// then segment with circle, ellipse, line and segment. The per-pair tip keys further down
        /// use this same pair order.
        /// </summary>
        public const string RkBrowsigatorCogIntersectCircleCircleEditV2 = "RkBrowsigatorCogIntersectCircleCircleEditV2";
        public const string RkBrowsigatorCogIntersectLineCircleEditV2 = "RkBrowsigatorCogIntersectLineCircleEditV2";
        public const string RkBrowsigatorCogIntersectLineEllipseEditV2 = "RkBrowsigatorCogIntersectLineEllipseEditV2";
        public const string RkBrowsigatorCogIntersectLineLineEditV2 = "RkBrowsigatorCogIntersectLineLineEditV2";
        public const string RkBrowsigatorCogIntersectSegmentCircleEditV2 = "RkBrowsigatorCogIntersectSegmentCircleEditV2";
        public const string RkBrowsigatorCogIntersectSegmentEllipseEditV2 = "RkBrowsigatorCogIntersectSegmentEllipseEditV2";
        public const string RkBrowsigatorCogIntersectSegmentLineEditV2 = "RkBrowsigatorCogIntersectSegmentLineEditV2";
        public const string RkBrowsigatorCogIntersectSegmentSegmentEditV2 = "RkBrowsigatorCogIntersectSegmentSegmentEditV2";
        /// <summary>
        /// Angle variants exist only for line-line and point-point. The remaining twelve keys in
        /// this run are distance variants, covering every shape pair listed by name.
        /// </summary>
        public const string RkBrowsigatorCogAngleLineLineEditV2 = "RkBrowsigatorCogAngleLineLineEditV2";
        public const string RkBrowsigatorCogAnglePointPointEditV2 = "RkBrowsigatorCogAnglePointPointEditV2";
        public const string RkBrowsigatorCogDistanceCircleCircleEditV2 = "RkBrowsigatorCogDistanceCircleCircleEditV2";
        public const string RkBrowsigatorCogDistanceLineCircleEditV2 = "RkBrowsigatorCogDistanceLineCircleEditV2";
        public const string RkBrowsigatorCogDistanceLineEllipseEditV2 = "RkBrowsigatorCogDistanceLineEllipseEditV2";
        public const string RkBrowsigatorCogDistancePointCircleEditV2 = "RkBrowsigatorCogDistancePointCircleEditV2";
        public const string RkBrowsigatorCogDistancePointEllipseEditV2 = "RkBrowsigatorCogDistancePointEllipseEditV2";
        public const string RkBrowsigatorCogDistancePointLineEditV2 = "RkBrowsigatorCogDistancePointLineEditV2";
        public const string RkBrowsigatorCogDistancePointPointEditV2 = "RkBrowsigatorCogDistancePointPointEditV2";
        public const string RkBrowsigatorCogDistancePointSegmentEditV2 = "RkBrowsigatorCogDistancePointSegmentEditV2";
        public const string RkBrowsigatorCogDistanceSegmentCircleEditV2 = "RkBrowsigatorCogDistanceSegmentCircleEditV2";
        public const string RkBrowsigatorCogDistanceSegmentEllipseEditV2 = "RkBrowsigatorCogDistanceSegmentEllipseEditV2";
        public const string RkBrowsigatorCogDistanceSegmentLineEditV2 = "RkBrowsigatorCogDistanceSegmentLineEditV2";
        public const string RkBrowsigatorCogDistanceSegmentSegmentEditV2 = "RkBrowsigatorCogDistanceSegmentSegmentEditV2";
        /// <summary>
        /// Tab and group-box captions form a structural group. None of them has an RkTip partner,
        /// unlike most value captions below.
        /// </summary>
        public const string RkSettingsTabCaption = "RkSettingsTabCaption";
        public const string RkGraphicsTabCaption = "RkGraphicsTabCaption";
        public const string RkGraphicsTabResultsGroupBoxCaption = "RkGraphicsTabResultsGroupBoxCaption";
        public const string RkGraphicsTabDiagnosticsGroupBoxCaption = "RkGraphicsTabDiagnosticsGroupBoxCaption";
        /// <summary>
        /// RkShowInputImage, RkWithoutCopy, RkWithCopy and RkNone form a set of four options. Their
        /// tips follow directly below in the same order.
        /// </summary>
        public const string RkShowInputImage = "RkShowInputImage";
        public const string RkWithoutCopy = "RkWithoutCopy";
        public const string RkWithCopy = "RkWithCopy";
        public const string RkNone = "RkNone";
        /// <summary>
        /// Tip keys follow the rule RkTip plus the caption's text after Rk, so RkWithCopy pairs
        /// with RkTipWithCopy. Keeping this rule lets the caption and tip of a setting be matched
        /// from the names alone.
        /// </summary>
        public const string RkTipShowInputImage = "RkTipShowInputImage";
        public const string RkTipWithoutCopy = "RkTipWithoutCopy";
        public const string RkTipWithCopy = "RkTipWithCopy";
        public const string RkTipNone = "RkTipNone";
        public const string RkResultsTabCaption = "RkResultsTabCaption";
        /// <summary>
        /// RkShowIntersectionPoint and RkShowIntersectionPoints differ only by the trailing s. Both
        /// are valid keys, so picking the wrong one still compiles and simply yields the other key.
        /// </summary>
        public const string RkShowIntersectionPoint = "RkShowIntersectionPoint";
        public const string RkShowIntersectionPoints = "RkShowIntersectionPoints";
        /// <summary>
        /// RkIntersects and RkNumPoints are single shared captions, while their tips are split per
        /// intersect pair below. There is one Intersects tip and one NumPoints tip for each of the
        /// eight pairs.
        /// </summary>
        public const string RkIntersects = "RkIntersects";
        public const string RkNumPoints = "RkNumPoints";
        public const string RkTipShowIntersectionPoint = "RkTipShowIntersectionPoint";
        public const string RkTipShowIntersectionPoints = "RkTipShowIntersectionPoints";
        /// <summary>
        /// There are sixteen tip keys here. For each intersect pair the Intersects tip comes first
        /// and the NumPoints tip follows, with pairs in the same order as the Browsigator intersect
        /// keys.
        /// </summary>
        public const string RkTipIntersectCircleCircleIntersects = "RkTipIntersectCircleCircleIntersects";
        public const string RkTipIntersectCircleCircleNumPoints = "RkTipIntersectCircleCircleNumPoints";
        public const string RkTipIntersectLineCircleIntersects = "RkTipIntersectLineCircleIntersects";
        public const string RkTipIntersectLineCircleNumPoints = "RkTipIntersectLineCircleNumPoints";
        public const string RkTipIntersectLineEllipseIntersects = "RkTipIntersectLineEllipseIntersects";
        public const string RkTipIntersectLineEllipseNumPoints = "RkTipIntersectLineEllipseNumPoints";
        public const string RkTipIntersectLineLineIntersects = "RkTipIntersectLineLineIntersects";
        public const string RkTipIntersectLineLineNumPoints = "RkTipIntersectLineLineNumPoints";
        public const string RkTipIntersectSegmentCircleIntersects = "RkTipIntersectSegmentCircleIntersects";
        public const string RkTipIntersectSegmentCircleNumPoints = "RkTipIntersectSegmentCircleNumPoints";
        public const string RkTipIntersectSegmentEllipseIntersects = "RkTipIntersectSegmentEllipseIntersects";
        public const string RkTipIntersectSegmentEllipseNumPoints = "RkTipIntersectSegmentEllipseNumPoints";
        public const string RkTipIntersectSegmentLineIntersects = "RkTipIntersectSegmentLineIntersects";
        public const string RkTipIntersectSegmentLineNumPoints = "RkTipIntersectSegmentLineNumPoints";
        public const string RkTipIntersectSegmentSegmentIntersects = "RkTipIntersectSegmentSegmentIntersects";
        public const string RkTipIntersectSegmentSegmentNumPoints = "RkTipIntersectSegmentSegmentNumPoints";
        /// <summary>
        /// Circle keys come in single forms (input, output, X, Y) and paired A/B forms. Each
        /// caption from RkInputCircle through RkCircleBY has a same-stem tip, in the same order,
        /// starting at RkTipInputCircle.
        /// </summary>
        public const string RkInputCircle = "RkInputCircle";
        public const string RkShowOutputCircle = "RkShowOutputCircle";
        public const string RkOutputCircle = "RkOutputCircle";
        public const string RkCircleA = "RkCircleA";
        public const string RkCircleB = "RkCircleB";
        public const string RkShowCircleA = "RkShowCircleA";
        public const string RkShowCircleB = "RkShowCircleB";
        public const string RkShowInputCircle = "RkShowInputCircle";
        public const string RkCircleAX = "RkCircleAX";
        public const string RkCircleAY = "RkCircleAY";
        public const string RkCircleBX = "RkCircleBX";
        public const string RkCircleBY = "RkCircleBY";
        /// <summary>
        /// RkCircleX and RkCircleY have no same-stem tip. Their tips are instead split per distance
        /// tool below: line-circle, point-circle and segment-circle.
        /// </summary>
        public const string RkCircleX = "RkCircleX";
        public const string RkCircleY = "RkCircleY";
        public const string RkTipInputCircle = "RkTipInputCircle";
        public const string RkTipShowOutputCircle = "RkTipShowOutputCircle";
        public const string RkTipOutputCircle = "RkTipOutputCircle";
        public const string RkTipCircleA = "RkTipCircleA";
        public const string RkTipCircleB = "RkTipCircleB";
        public const string RkTipShowCircleA = "RkTipShowCircleA";
        public const string RkTipShowCircleB = "RkTipShowCircleB";
        public const string RkTipShowInputCircle = "RkTipShowInputCircle";
        public const string RkTipCircleAX = "RkTipCircleAX";
        public const string RkTipCircleAY = "RkTipCircleAY";
        public const string RkTipCircleBX = "RkTipCircleBX";
        public const string RkTipCircleBY = "RkTipCircleBY";
        /// <summary>
        /// Per-tool tip keys are built as RkTip, then the tool, then the shape, then the axis. For
        /// example, RkTipDistanceLineCircleCircleX is the circle X tip for the line-circle distance
        /// variant. One shared caption can thus carry a different tip in each tool.
        /// </summary>
        public const string RkTipDistanceLineCircleCircleX = "RkTipDistanceLineCircleCircleX";
        public const string RkTipDistanceLineCircleCircleY = "RkTipDistanceLineCircleCircleY";
        public const string RkTipDistancePointCircleCircleX = "RkTipDistancePointCircleCircleX";
        public const string RkTipDistancePointCircleCircleY = "RkTipDistancePointCircleCircleY";
        public const string RkTipDistanceSegmentCircleCircleX = "RkTipDistanceSegmentCircleCircleX";
        public const string RkTipDistanceSegmentCircleCircleY = "RkTipDistanceSegmentCircleCircleY";
        /// <summary>
        /// Ellipse keys mirror the circle ones but have no A/B pair. RkEllipse through
        /// RkShowEllipse each have a same-stem tip, while RkEllipseX and RkEllipseY rely on
        /// per-tool tips for the line-, point- and segment-ellipse distances.
        /// </summary>
        public const string RkEllipse = "RkEllipse";
        public const string RkShowOutputEllipse = "RkShowOutputEllipse";
        public const string RkOutputEllipse = "RkOutputEllipse";
        public const string RkShowEllipse = "RkShowEllipse";        
        public const string RkEllipseX = "RkEllipseX";
        public const string RkEllipseY = "RkEllipseY";
        public const string RkTipEllipse = "RkTipEllipse";
        public const string RkTipShowOutputEllipse = "RkTipShowOutputEllipse";
        public const string RkTipOutputEllipse = "RkTipOutputEllipse";
        public const string RkTipShowEllipse = "RkTipShowEllipse";
        public const string RkTipDistanceLineEllipseEllipseX = "RkTipDistanceLineEllipseEllipseX";
        public const string RkTipDistanceLineEllipseEllipseY = "RkTipDistanceLineEllipseEllipseY";
        public const string RkTipDistancePointEllipseEllipseX = "RkTipDistancePointEllipseEllipseX";
        public const string RkTipDistancePointEllipseEllipseY = "RkTipDistancePointEllipseEllipseY";
        public const string RkTipDistanceSegmentEllipseEllipseX = "RkTipDistanceSegmentEllipseEllipseX";
        public const string RkTipDistanceSegmentEllipseEllipseY = "RkTipDistanceSegmentEllipseEllipseY";
        /// <summary>
        /// Line keys from RkShowOutputLine through RkShowLineLabels have same-stem tips in the same
        /// order. RkLineX and RkLineY again use per-tool tips, here for the line-circle,
        /// line-ellipse, point-line and segment-line distances.
        /// </summary>
        public const string RkShowOutputLine = "RkShowOutputLine";
        public const string RkOutputLine = "RkOutputLine";
        public const string RkLine = "RkLine";
        public const string RkShowLine = "RkShowLine"; 
        public const string RkLineA = "RkLineA";
        public const string RkLineB = "RkLineB";
        public const string RkShowLineA = "RkShowLineA";
        public const string RkShowLineB = "RkShowLineB";
        public const string RkShowLineLabels = "RkShowLineLabels";
        public const string RkLineX = "RkLineX";
        public const string RkLineY = "RkLineY";
        public const string RkTipShowOutputLine = "RkTipShowOutputLine";
        public const string RkTipOutputLine = "RkTipOutputLine";
        public const string RkTipLine = "RkTipLine";
        public const string RkTipShowLine = "RkTipShowLine";
        public const string RkTipLineA = "RkTipLineA";
        public const string RkTipLineB = "RkTipLineB";
        public const string RkTipShowLineA = "RkTipShowLineA";
        public const string RkTipShowLineB = "RkTipShowLineB";
        public const string RkTipShowLineLabels = "RkTipShowLineLabels";
        public const string RkTipDistanceLineCircleLineX = "RkTipDistanceLineCircleLineX";
        public const string RkTipDistanceLineCircleLineY = "RkTipDistanceLineCircleLineY";
        public const string RkTipDistanceLineEllipseLineX = "RkTipDistanceLineEllipseLineX";
        public const string RkTipDistanceLineEllipseLineY = "RkTipDistanceLineEllipseLineY";
        public const string RkTipDistancePointLineLineX = "RkTipDistancePointLineLineX";
        public const string RkTipDistancePointLineLineY = "RkTipDistancePointLineLineY";
        public const string RkTipDistanceSegmentLineLineX = "RkTipDistanceSegmentLineLineX";
        public const string RkTipDistanceSegmentLineLineY = "RkTipDistanceSegmentLineLineY";
        /// <summary>
        /// These are generic coordinate keys: start and end points, a bare X and Y, and X0 to Y3
        /// indexed 0 to 3. Each has a same-stem tip in the same order below, as do the three Show
        /// point keys that follow.
        /// </summary>
        public const string RkStartX = "RkStartX";
        public const string RkStartY = "RkStartY";
        public const string RkEndX = "RkEndX";
        public const string RkEndY = "RkEndY";
        public const string RkX = "RkX";
        public const string RkY = "RkY";
        public const string RkX0 = "RkX0";
        public const string RkY0 = "RkY0";
        public const string RkX1 = "RkX1";
        public const string RkY1 = "RkY1";
        public const string RkX2 = "RkX2";
        public const string RkY2 = "RkY2";
        public const string RkX3 = "RkX3";
        public const string RkY3 = "RkY3";
        public const string RkShowPoint = "RkShowPoint";
        public const string RkShowStartPoint = "RkShowStartPoint";
        public const string RkShowEndPoint = "RkShowEndPoint";
        public const string RkTipStartX = "RkTipStartX";
        public const string RkTipStartY = "RkTipStartY";
        public const string RkTipEndX = "RkTipEndX";
        public const string RkTipEndY = "RkTipEndY";
        public const string RkTipX = "RkTipX";
        public const string RkTipY = "RkTipY";
        public const string RkTipX0 = "RkTipX0";
        public const string RkTipY0 = "RkTipY0";
        public const string RkTipX1 = "RkTipX1";
        public const string RkTipY1 = "RkTipY1";
        public const string RkTipX2 = "RkTipX2";
        public const string RkTipY2 = "RkTipY2";
        public const string RkTipX3 = "RkTipX3";
        public const string RkTipY3 = "RkTipY3";
        public const string RkTipShowPoint = "RkTipShowPoint";
        public const string RkTipShowStartPoint = "RkTipShowStartPoint";
        public const string RkTipShowEndPoint = "RkTipShowEndPoint";
        /// <summary>
        /// Segment keys pair A and B forms with single input and output forms. Each caption except
        /// RkSegmentX and RkSegmentY has a same-stem tip in the same order starting at
        /// RkTipSegmentA.
        /// </summary>
        public const string RkSegmentA = "RkSegmentA";
        public const string RkSegmentB = "RkSegmentB";
        public const string RkShowSegmentA = "RkShowSegmentA";
        public const string RkShowSegmentB = "RkShowSegmentB";
        public const string RkShowOutputSegment = "RkShowOutputSegment";
        public const string RkOutputSegment = "RkOutputSegment";
        public const string RkSegment = "RkSegment";
        public const string RkShowSegment = "RkShowSegment"; 
        /// <summary>
        /// RkSegmentX and RkSegmentY take per-tool tips instead: point-segment, segment-circle,
        /// segment-ellipse and segment-line distance.
        /// </summary>
        public const string RkSegmentX = "RkSegmentX";
        public const string RkSegmentY = "RkSegmentY";
        public const string RkSegmentAX = "RkSegmentAX";
        public const string RkSegmentAY = "RkSegmentAY";
        public const string RkSegmentBX = "RkSegmentBX";
        public const string RkSegmentBY = "RkSegmentBY";
        public const string RkTipSegmentA = "RkTipSegmentA";
        public const string RkTipSegmentB = "RkTipSegmentB";
        public const string RkTipShowSegmentA = "RkTipShowSegmentA";
        public const string RkTipShowSegmentB = "RkTipShowSegmentB";
        public const string RkTipShowOutputSegment = "RkTipShowOutputSegment";
        public const string RkTipOutputSegment = "RkTipOutputSegment";
        public const string RkTipSegment = "RkTipSegment";
        public const string RkTipShowSegment = "RkTipShowSegment";
        public const string RkTipSegmentAX = "RkTipSegmentAX";
        public const string RkTipSegmentAY = "RkTipSegmentAY";
        public const string RkTipSegmentBX = "RkTipSegmentBX";
        public const string RkTipSegmentBY = "RkTipSegmentBY";
        /// <summary>
        /// These follow the same RkTip, tool, shape, axis rule. RkTipDistanceSegmentLineSegmentY,
        /// for example, is the segment Y tip for the segment-line distance variant.
        /// </summary>
        public const string RkTipDistancePointSegmentSegmentX = "RkTipDistancePointSegmentSegmentX";
        public const string RkTipDistancePointSegmentSegmentY = "RkTipDistancePointSegmentSegmentY";
        public const string RkTipDistanceSegmentCircleSegmentX = "RkTipDistanceSegmentCircleSegmentX";
        public const string RkTipDistanceSegmentCircleSegmentY = "RkTipDistanceSegmentCircleSegmentY";
        public const string RkTipDistanceSegmentEllipseSegmentX = "RkTipDistanceSegmentEllipseSegmentX";
        public const string RkTipDistanceSegmentEllipseSegmentY = "RkTipDistanceSegmentEllipseSegmentY";
        public const string RkTipDistanceSegmentLineSegmentX = "RkTipDistanceSegmentLineSegmentX";
        public const string RkTipDistanceSegmentLineSegmentY = "RkTipDistanceSegmentLineSegmentY";
        /// <summary>
        /// One RkAngle caption serves several tools, and its four tips are per tool: intersect
        /// line-line, distance point-point, angle point-point and angle line-line.
        /// </summary>
        public const string RkAngle = "RkAngle";        
        public const string RkTipIntersectLineLineAngle = "RkTipIntersectLineLineAngle";
        public const string RkTipDistancePointPointAngle = "RkTipDistancePointPointAngle";
        public const string RkTipAnglePointPointAngle = "RkTipAnglePointPointAngle";
        public const string RkTipAngleLineLineAngle = "RkTipAngleLineLineAngle";
        public const string RkShowArrow = "RkShowArrow";
        public const string RkTipShowArrow = "RkTipShowArrow";
		/// <summary>
		/// Unlike RkAngle, RkDistance has a single shared tip, RkTipDistance, with no per-tool
		/// split.
		/// </summary>
		public const string RkDistance = "RkDistance";
        public const string RkTipDistance = "RkTipDistance";
        /// <summary>
        /// RkYes and RkNo have no tip keys of their own.
        /// </summary>
        public const string RkYes = "RkYes";
        public const string RkNo = "RkNo";        
        /// <summary>
        /// RkDeg and RkRad share one tip, RkTipDegRad, rather than having one each.
        /// </summary>
        public const string RkDeg = "RkDeg";
        public const string RkRad = "RkRad";
        public const string RkTipDegRad = "RkTipDegRad";
        /// <summary>
        /// RkOutputDrawingStyle heads the three draw keys for color, line style and line width.
        /// Only those three have tips.
        /// </summary>
        public const string RkOutputDrawingStyle = "RkOutputDrawingStyle";
        public const string RkDrawColor = "RkDrawColor";
        public const string RkDrawLineStyle = "RkDrawLineStyle";
        public const string RkDrawLineWidth = "RkDrawLineWidth";
        public const string RkTipDrawColor = "RkTipDrawColor";
        public const string RkTipDrawLineStyle = "RkTipDrawLineStyle";
        public const string RkTipDrawLineWidth = "RkTipDrawLineWidth";
        /// <summary>
        /// Graphic label keys use the RkCreateGraphicLabel prefix and put Tip at the end rather
        /// than after Rk, as in RkCreateGraphicLabelTextTip. The RkTip-plus-stem rule used
        /// elsewhere does not apply to them, and the two tab captions have no tips.
        /// </summary>
        public const string RkCreateGraphicLabelContentTabCaption = "RkCreateGraphicLabelContentTabCaption";
        public const string RkCreateGraphicLabelPlacementTabCaption = "RkCreateGraphicLabelPlacementTabCaption";
        public const string RkCreateGraphicLabelSource = "RkCreateGraphicLabelSource";
        public const string RkCreateGraphicLabelSelector = "RkCreateGraphicLabelSelector";
        public const string RkCreateGraphicLabelText = "RkCreateGraphicLabelText";
        public const string RkCreateGraphicLabelInteger = "RkCreateGraphicLabelInteger";
        public const string RkCreateGraphicLabelDouble = "RkCreateGraphicLabelDouble";
        public const string RkCreateGraphicLabelBoolean = "RkCreateGraphicLabelBoolean";
        public const string RkCreateGraphicLabelToolResultConstant = "RkCreateGraphicLabelToolResultConstant";
        public const string RkCreateGraphicLabelAppearance = "RkCreateGraphicLabelAppearance";
        public const string RkCreateGraphicLabelFont = "RkCreateGraphicLabelFont";
        public const string RkCreateGraphicLabelFontPick = "RkCreateGraphicLabelFontPick";
        public const string RkCreateGraphicLabelRotation = "RkCreateGraphicLabelRotation";
        public const string RkCreateGraphicLabelAlignment = "RkCreateGraphicLabelAlignment";
        public const string RkCreateGraphicLabelShowOutputGraphicLabel = "RkCreateGraphicLabelShowOutputGraphicLabel";
        public const string RkCreateGraphicLabelSelectedSpaceName = "RkCreateGraphicLabelSelectedSpaceName";
        /// <summary>
        /// Tips run roughly in caption order. SelectorFormatted, Color, X and Y appear only as
        /// tips, with no caption key carrying the RkCreateGraphicLabel prefix in this class.
        /// </summary>
        public const string RkCreateGraphicLabelSourceTip = "RkCreateGraphicLabelSourceTip";
        public const string RkCreateGraphicLabelSelectorTip = "RkCreateGraphicLabelSelectorTip";
        public const string RkCreateGraphicLabelSelectorFormattedTip = "RkCreateGraphicLabelSelectorFormattedTip";
        public const string RkCreateGraphicLabelTextTip = "RkCreateGraphicLabelTextTip";
        public const string RkCreateGraphicLabelIntegerTip = "RkCreateGraphicLabelIntegerTip";
        public const string RkCreateGraphicLabelDoubleTip = "RkCreateGraphicLabelDoubleTip";
        public const string RkCreateGraphicLabelBooleanTip = "RkCreateGraphicLabelBooleanTip";
        public const string RkCreateGraphicLabelToolResultConstantTip = "RkCreateGraphicLabelToolResultConstantTip";
        public const string RkCreateGraphicLabelAppearanceTip = "RkCreateGraphicLabelAppearanceTip";
        public const string RkCreateGraphicLabelFontTip = "RkCreateGraphicLabelFontTip";
        public const string RkCreateGraphicLabelColorTip = "RkCreateGraphicLabelColorTip";
        public const string RkCreateGraphicLabelFontPickTip = "RkCreateGraphicLabelFontPickTip";
        public const string RkCreateGraphicLabelXTip = "RkCreateGraphicLabelXTip";
        public const string RkCreateGraphicLabelYTip = "RkCreateGraphicLabelYTip";
        public const string RkCreateGraphicLabelRotationTip = "RkCreateGraphicLabelRotationTip";
        public const string RkCreateGraphicLabelAlignmentTip = "RkCreateGraphicLabelAlignmentTip";
        public const string RkCreateGraphicLabelSelectedSpaceNameTip = "RkCreateGraphicLabelSelectedSpaceNameTip";
        public const string RkCreateGraphicLabelShowOutputGraphicLabelTip = "RkCreateGraphicLabelShowOutputGraphicLabelTip";
    }
}
