// Stands in for the core namespace of the maker's deep-learning runtime ViDi2: the geometry values, the results a
// processed sample carries (markings, views, regions, matches, features) as the interfaces the callers read, and the
// enumerations they name. No model runs here, so no sample is ever made by this stand-in.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

namespace ViDi2
{
    /// <summary>How the runtime uses the graphics cards.</summary>
    public enum GpuMode { SingleDevicePerTool = 0, Deferred = 1, NoSupport = 2 }

    /// <summary>The kinds of tool (numbered as the tool type constants of part 163).</summary>
    public enum ToolType { Unknown = 0, Blue = 1, Read = 2, Red = 3, Green = 4, GreenHighDetail = 5, GreenQuickHighDetail = 6, RedHighDetail = 7, RedQuickHighDetail = 8 }

    /// <summary>The red tool's modes.</summary>
    public enum RedMode { Supervised = 0, Unsupervised = 1 }

    /// <summary>Why a view was not processed.</summary>
    public enum ViewError { None = 0, ErrorInProcessing = 1, ErrorInPostProcessing = 2 }

    /// <summary>A size in pixels.</summary>
    public struct Size
    {
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; }
        public double Height { get; }
        public bool IsEmpty => Width == 0 && Height == 0;
    }

    /// <summary>A closed interval.</summary>
    public struct Interval
    {
        public Interval(double lower, double upper) { Lower = lower; Upper = upper; }
        public double Lower { get; }
        public double Upper { get; }
    }

    /// <summary>A point in pixels.</summary>
    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
    }

    /// <summary>A 2D affine pose as its six coefficients (x' = A11 x + A12 y + TX, y' = A21 x + A22 y + TY).</summary>
    public class Transform2D
    {
        public Transform2D(double a11, double a12, double a21, double a22, double tx, double ty)
        { A11 = a11; A12 = a12; A21 = a21; A22 = a22; TX = tx; TY = ty; }
        public double A11 { get; }
        public double A12 { get; }
        public double A21 { get; }
        public double A22 { get; }
        public double TX { get; }
        public double TY { get; }
    }

    /// <summary>An image the runtime processes or gives back (a score map, a mask).</summary>
    public interface IImage : IDisposable
    {
        int Width { get; }
        int Height { get; }
        int Channels { get; }
        int BitsPerChannel { get; }
        /// <summary>The image's pixels as a bitmap.</summary>
        System.Drawing.Bitmap Bitmap { get; }
    }

    /// <summary>A named list (streams, tools, workspaces).</summary>
    public interface INameList<T> : IEnumerable<T>
    {
        int Count { get; }
        IList<string> Names { get; }
        T this[string name] { get; }
    }

    public interface IImageInfo { int BitsPerChannel { get; } int Channels { get; } string Filename { get; } int Height { get; } int Width { get; } }
    public interface ISetInfo { string Color { get; } string Name { get; } }
    public interface ITag { string Name { get; } string Color { get; } double Score { get; } }
    public interface IMap { IImage Data { get; } string Color { get; } double Scale { get; } string Name { get; } }

    public interface IFeature
    {
        double Angle { get; }
        IFeature Covers { get; }
        bool IsSelected { get; }
        string Name { get; }
        Point Position { get; }
        double Score { get; }
        Size Size { get; }
    }

    public interface IRegion
    {
        double Area { get; }
        Point Center { get; }
        string Color { get; }
        double Compactness { get; }
        double Coverage { get; }
        ReadOnlyCollection<IRegion> Covers { get; }
        int Height { get; }
        ReadOnlyCollection<ReadOnlyCollection<Point>> Inners { get; }
        bool IsSelected { get; }
        string Name { get; }
        ReadOnlyCollection<Point> Outer { get; }
        double Perimeter { get; }
        double Score { get; }
        int Width { get; }
    }

    public interface ILabelCheckResult { int Height { get; } double LabelQuality { get; } int Width { get; } int X { get; } int Y { get; } }

    public interface IMatch { ReadOnlyCollection<IFeature> Features { get; } bool IsSelected { get; } string ModelName { get; } double Score { get; } }
    public interface INodeModelMatch : IReadModelMatch
    {
        double AspectRatio { get; }
        ReadOnlyCollection<Point> NodePoints { get; }
        double Orientation { get; }
        Transform2D Pose { get; }
        double Scale { get; }
        double Shear { get; }
    }
    public interface IReadModelMatch : IMatch { string FeatureString { get; } Point Position { get; } string PrettifiedString { get; } }
    public interface IStringModelMatch : IReadModelMatch { }
    public interface IRegexModelMatch : IReadModelMatch { }
    public interface ILayoutModelMatchRegion { ReadOnlyCollection<IFeature> Features { get; } string Name { get; } int Occurrences { get; } Point Origin { get; } Size Size { get; } }
    public interface ILayoutModelMatch : IMatch { bool AllRegionsPassed { get; } ReadOnlyCollection<ILayoutModelMatchRegion> Regions { get; } }

    public interface IView
    {
        bool Bookmark { get; }
        string Group { get; }
        bool HasMask { get; }
        string InvalidMessage { get; }
        bool IsLabeled { get; }
        IImage Mask { get; }
        string Memo { get; }
        Transform2D Pose { get; }
        ViewError ProcessingError { get; }
        Transform2D RefPose { get; }
        Size Size { get; }
    }
    public interface ILabeledView : IView { bool LabelChecking { get; } bool Manual { get; } bool Train { get; } bool Validation { get; } }
    public interface IRedView : IView
    {
        bool ALEncoded { get; }
        double FilteredScore { get; }
        RedMode Mode { get; }
        ReadOnlyCollection<IRegion> Regions { get; }
        double Score { get; }
        ReadOnlyCollection<IMap> ScoreMaps { get; }
        ReadOnlyDictionary<string, double> Scores { get; }
        Interval Threshold { get; }
        double Uncertainty { get; }
    }
    public interface IRedLabeledView : IRedView, ILabeledView
    {
        ReadOnlyDictionary<string, double> Background { get; }
        ReadOnlyCollection<ILabelCheckResult> LabelCheckResults { get; }
        ReadOnlyCollection<IRegion> LabeledRegions { get; }
        double LabelQuality { get; }
        XmlElement Metrics { get; }
    }
    public interface IGreenView : IView { ITag BestTag { get; } bool Exclusive { get; } ReadOnlyCollection<ITag> Tags { get; } double Threshold { get; } double Uncertainty { get; } }
    public interface IGreenLabeledView : IGreenView, ILabeledView { IEnumerable<string> LabeledTags { get; } double LabelQuality { get; } bool SimilarityReference { get; } bool Unknown { get; } }
    public interface IBlueView : IView
    {
        bool AspectRatioFeatures { get; }
        ReadOnlyCollection<IFeature> Features { get; }
        ReadOnlyCollection<IMatch> Matches { get; }
        bool OrientedFeatures { get; }
        bool ScaledFeatures { get; }
    }
    public interface IBlueLabeledView : IBlueView, ILabeledView { XmlElement FeatureMetrics { get; } ReadOnlyCollection<IFeature> LabeledFeatures { get; } ReadOnlyCollection<IMatch> LabeledMatches { get; } }

    /// <summary>What one tool found in one processed sample.</summary>
    public interface IMarking
    {
        DateTime Added { get; }
        double Duration { get; }
        double DurationPostProcess { get; }
        double DurationProcessOnly { get; }
        IImageInfo ImageInfo { get; }
        IEnumerable<IImageInfo> ImageInfos { get; }
        DateTime Processed { get; }
        IEnumerable<ISetInfo> Sets { get; }
        string ToolName { get; }
        ToolType ToolType { get; }
        ReadOnlyCollection<IView> Views { get; }
    }
    public interface IRedMarking : IMarking { }
    public interface IGreenMarking : IMarking { }
    public interface IBlueMarking : IMarking { }

    /// <summary>A processed image and the markings of the tools that ran on it.</summary>
    public interface ISample : IDisposable
    {
        IImage Image { get; }
        Dictionary<string, IMarking> Markings { get; }
    }
}
