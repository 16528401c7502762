/*
 * Builds a WPF data template for each result item that draws its link arrows. The item's text is
 * parsed into ResultItemLinkTypes flags, and those flags choose which styled Path shapes are
 * stacked into one transparent Grid. SelectTemplate first stores the container in a field, and the
 * style and geometry lookups then resolve named resources against it, so that field must be set
 * before any GetGeometry call. CreatePath turns each style and geometry pair into a Path factory,
 * and every call returns a new DataTemplate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Profiler.ViewModels.ResultsPanel;
using FrameworkElementHelpers;

namespace Cognex.Designer.Profiler.WPF.Panels.Results
{
    internal class LinkTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Holds the container from the latest SelectTemplate call and is the resource scope for
        /// GetGeometry; each call replaces it.
        /// </summary>
        private FrameworkElement dependencyObject;

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A container that is not a FrameworkElement has no FindResource, so no template is
            // returned for it.
            dependencyObject = container as FrameworkElement;
            if (dependencyObject == null) return null;
            if (item == null) return null;
            // Enum.Parse reads the item's ToString text, so the item may be the enum value itself
            // or a flag-name string such as "BeforeEventFlag, EndEventFlag"; text that is not a
            // valid name or number throws instead of returning null.
            var type = (ResultItemLinkTypes)Enum.Parse(typeof(ResultItemLinkTypes), item.ToString());

            // no link
            if (type == ResultItemLinkTypes.LinkUnknown)
                return new DataTemplate {VisualTree = null};
            // FindResource throws when a key is not found; the "as" cast gives null only when the
            // key exists but holds another type.
            var resultItemLinkStyle = dependencyObject.FindResource("ResultItemLinkStyle") as Style;
            var resultItemIoLinkStyle = dependencyObject.FindResource("ResultItemIOLinkStyle") as Style;

            // Every geometry is looked up before the branch is chosen, so every key must resolve
            // from this container even when the current flag combination never draws it.
            var afterOrEndGeometry = GetGeometry("ResultItemLink-Arrow");
            var beforeOrBeginGeometry = GetGeometry("BeforeOrAfter_Arrow");
            var beforeGeometry = GetGeometry("LinkBeforeArrowGeometry");
            var beginGeometry = GetGeometry("LinkBeginArrowGeometry");
            var inputsGeometry = GetGeometry("BeforeLink_InputGeometry");
            var beginEndGeometry = GetGeometry("ResultItemLink-IOBeginBefore-Arrow");
            var beforeAfterGeometry = GetGeometry("ResultItemLink-BeforeEnd-Arrow");
            var endGeometry = GetGeometry("LinkEndArrowGeometry");
            var afterGeometry = GetGeometry("LinkAfterArrowGeometry");
            var outputsGeometry = GetGeometry("AfterLink_OutputGeometry");
            var beforeOnlyStartGeometry = GetGeometry("BeforeLink_InputBeginGeometry");
            var beforeOnlyLineGeometry = GetGeometry("ResultItemLink-Vertical");
            var beforeOnlyEndGeometry = GetGeometry("HorizontalLineLeg");
            var beforeOnlyAfterGeometry = GetGeometry("IOHorizontalHashLineLeg");
            var beginOnlyStartGeometry = GetGeometry("ResultItemLink-IOHorizontalLineLeg");
            var beginOnlyLineGeometry = GetGeometry("IO_DefaultLine");
            var beginOnlyEndGeometry = GetGeometry("VerticalLineLegLowP1");
            var beginOnlyAfterGeometry = GetGeometry("VerticalLineLegLowP2");
            var beforeBeginStartGeometry = GetGeometry("LinkBeforeBeginArrowGeometry");

            // Children appended to a Grid with no rows or columns share one cell and overlap, so
            // the appended paths form a single icon, with later ones drawn over earlier ones.
            var inputOutputGrid = CreateFactory<Grid>();
            // A transparent background, unlike a null one, makes the whole cell hit-testable
            // rather than only the stroked paths.
            inputOutputGrid.SetValue(Panel.BackgroundProperty, Brushes.Transparent);
            // These two values split the flags into four exclusive cases, and each case below
            // draws its own set of shapes.
            var startsWithHash = type.HasFlag(ResultItemLinkTypes.BeforeOrBeginEventFlag) | type.HasFlag(ResultItemLinkTypes.AfterOrEndEventFlag);
            var endsWithHash = type.HasFlag(ResultItemLinkTypes.BeforeAfterEventFlag) | type.HasFlag(ResultItemLinkTypes.BeginEndEventFlag);

            //Start only
            if (startsWithHash && !endsWithHash)
            {
                // In this case each flag adds its shape independently, so several can be drawn
                // together; only the outputs shape uses the IO style.
                if (type.HasFlag(ResultItemLinkTypes.BeforeOrBeginEventFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, beforeOrBeginGeometry));
                if (type.HasFlag(ResultItemLinkTypes.AfterOrEndEventFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, afterOrEndGeometry));
                if (type.HasFlag(ResultItemLinkTypes.BeforeEventFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, beforeGeometry));
                if (type.HasFlag(ResultItemLinkTypes.BeginEventFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, beginGeometry));
                if (type.HasFlag(ResultItemLinkTypes.InputsFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, inputsGeometry));
                if (type.HasFlag(ResultItemLinkTypes.OutputsFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, outputsGeometry));
            }
            //End only
            else if (!startsWithHash && endsWithHash)
            {
                // Inputs keep the plain link style here, while every end-side shape and outputs
                // use the IO style.
                if (type.HasFlag(ResultItemLinkTypes.InputsFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, inputsGeometry));
                if (type.HasFlag(ResultItemLinkTypes.BeforeAfterEventFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beforeAfterGeometry));
                if (type.HasFlag(ResultItemLinkTypes.BeginEndEventFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beginEndGeometry));
                if (type.HasFlag(ResultItemLinkTypes.EndEventFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, endGeometry));
                if (type.HasFlag(ResultItemLinkTypes.AfterEventFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, afterGeometry));
                if (type.HasFlag(ResultItemLinkTypes.OutputsFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, outputsGeometry));
            }
            //Both start and end
            else if (startsWithHash && endsWithHash)
            {
                // These six values split Before/Begin into three exclusive cases and End/After
                // into three. With neither Before nor Begin set, no inner branch runs and the Grid
                // stays empty. For example, Before plus End gives beforeOnly and endOnly, which
                // draws the before-only start, line and end paths.
                var beforeOnly = type.HasFlag(ResultItemLinkTypes.BeforeEventFlag) && !type.HasFlag(ResultItemLinkTypes.BeginEventFlag);
                var beginOnly = !type.HasFlag(ResultItemLinkTypes.BeforeEventFlag) && type.HasFlag(ResultItemLinkTypes.BeginEventFlag);
                var beforeAndBegin = type.HasFlag(ResultItemLinkTypes.BeforeEventFlag) && type.HasFlag(ResultItemLinkTypes.BeginEventFlag);
                var endOnly = type.HasFlag(ResultItemLinkTypes.EndEventFlag) && !type.HasFlag(ResultItemLinkTypes.AfterEventFlag);
                var afterOnly = !type.HasFlag(ResultItemLinkTypes.EndEventFlag) && type.HasFlag(ResultItemLinkTypes.AfterEventFlag);
                var endAndAfter = type.HasFlag(ResultItemLinkTypes.EndEventFlag) && type.HasFlag(ResultItemLinkTypes.AfterEventFlag);

                if (beforeOnly)
                {
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, beforeOnlyStartGeometry));
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beforeOnlyLineGeometry));
                    // When both End and After are set, the outputs geometry stands in place of a
                    // single end leg; with neither set, only the start and line paths are drawn.
                    // The Inputs and Outputs flags are not checked in this case.
                    if (endAndAfter)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, outputsGeometry));
                    else if (endOnly)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beforeOnlyEndGeometry));
                    else if (afterOnly)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beforeOnlyAfterGeometry));
                }
                else if (beginOnly)
                {
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, beginOnlyStartGeometry));
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beginOnlyLineGeometry));
                    if (endAndAfter)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, outputsGeometry));
                    else if (endOnly)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beginOnlyEndGeometry));
                    else if (afterOnly)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beginOnlyAfterGeometry));
                }
                else if (beforeAndBegin)
                {
                    // With both Before and Begin set, the line and end legs are the same
                    // geometries used by the end-only case.
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, beforeBeginStartGeometry));
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, beforeAfterGeometry));
                    if (endAndAfter)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, outputsGeometry));
                    else if (endOnly)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, endGeometry));
                    else if (afterOnly)
                        inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, afterGeometry));
                }
            }
            //Neither start nor end
            else
            {
                // If neither Inputs nor Outputs is set, an empty transparent Grid is returned,
                // which differs from the null visual tree returned for LinkUnknown.
                if (type.HasFlag(ResultItemLinkTypes.InputsFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemLinkStyle, inputsGeometry));
                if (type.HasFlag(ResultItemLinkTypes.OutputsFlag))
                    inputOutputGrid.AppendChild(CreatePath(resultItemIoLinkStyle, outputsGeometry));
            }
            // The factory tree is only a description, and WPF creates a fresh element tree from it
            // for each container that uses the template.
            return new DataTemplate { VisualTree = inputOutputGrid };
        }

        /// <summary>
        /// T has no constraint, so this accepts any type at compile time.
        /// </summary>
        private FrameworkElementFactory CreateFactory<T>()
        {
            return new FrameworkElementFactory(typeof(T));
        }

        /// <summary>
        /// Relies on the field set at the start of SelectTemplate; a missing key throws from
        /// FindResource, and a resource of another type gives null.
        /// </summary>
        private Geometry GetGeometry(string key)
        {
            return dependencyObject.FindResource(key) as Geometry;
        }

        private FrameworkElementFactory CreatePath(Style style, Geometry data)
        {
            // The new Path factory is passed through SetStyle and then SetPathData, each taking
            // the previous call's return value, and the factory returned is whatever SetPathData
            // returns.
            return FrameworkElementExtensions.SetPathData(FrameworkElementExtensions.SetStyle(CreateFactory<Path>(), style), data);
        }
    }
}
