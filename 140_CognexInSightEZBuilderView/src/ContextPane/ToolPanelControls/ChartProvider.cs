/*
 * Builds the chart controls for a tool: histogram and edge-profile graphics the tool already has
 * in its cells, plus cells tagged for such charts that have no graphic yet. Tagged locations are
 * collected first, then merged with the existing graphics, filtered to valid locations and ordered
 * by column and then row. An existing graphic wins over a tag at the same cell. A tag on its own
 * gets a blank placeholder graphic, made by writing a blank record and parsing it back with the
 * graphic's reader constructor. Titles come from the cell comment, with resource strings as the
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.EZBuilderView.Tools;


namespace Cognex.InSight.EZBuilderView.ContextPane.ToolPanelControls
{
	using Resources = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
	public static class ChartProvider
	{
		/// <summary>
		/// Tag names given to FindAllTaggedLocations; each one maps to a single graphic type in
		/// FindTaggedCharts.
		/// </summary>
		private const string HistogramTag = @"Histogram";
		private const string EdgeProfileTag = @"EdgeProfile";

		/// <summary>
		/// Tools managed by InspectEdgeToolMgr get no charts. FindTaggedCharts runs at call time,
		/// but the returned sequence is lazy: graphics are read and controls built only when the
		/// caller enumerates it, and again on each enumeration.
		/// </summary>
		public static IEnumerable<DisplayableChartControl> CreateControls(EasyBuilderSystem system, EasyBuilderTool tool)
		{
			if (tool.Manager is InspectEdgeToolMgr)
				return Enumerable.Empty<DisplayableChartControl>();

			Dictionary<SolmetorCellLocation, Type> knownChartLocations = FindTaggedCharts(tool);
			return CreateChartControls(system, tool, knownChartLocations);
		}

		private static IEnumerable<DisplayableChartControl> CreateChartControls(EasyBuilderSystem system,
			EasyBuilderTool tool, Dictionary<SolmetorCellLocation, Type> knownChartLocations)
		{
			// ToDictionary throws if two chart graphics share a cell location, so at most one
			// histogram or edge profile per cell is expected.
			Dictionary<SolmetorCellLocation, SolmetorGraphic> existingGraphics = tool.CellGraphics.Where(g => (g is SolmetorGraphicHistogram || g is SolmetorGraphicEdgeProfile)).ToDictionary(g => g.CellLocation, g => g);

			// Union drops locations found in both sets. Example: an existing histogram at row 5,
			// column 2 and tags at row 3, column 2 and row 1, column 0 come out as (1,0), (3,2),
			// (5,2), because column is compared before row.
			IOrderedEnumerable<SolmetorCellLocation> orderedChartLocations =
				existingGraphics.Keys.Union(knownChartLocations.Keys)
				.Where(loc => loc.IsValid).OrderBy(loc => loc.Column).ThenBy(loc => loc.Row);

			foreach (SolmetorCellLocation chartLocation in orderedChartLocations)
			{
				SolmetorGraphic graphic;
				Type graphicType;
				DisplayableChartControl control = null;

				// The live graphic is used first; only a location with no graphic falls back to
				// its tagged type.
				if (existingGraphics.TryGetValue(chartLocation, out graphic))
					control = CreateChartControl(system, tool, graphic);

				else if (knownChartLocations.TryGetValue(chartLocation, out graphicType))
					control = CreateChartControl(system, tool, chartLocation, graphicType);

				// A tagged type with no placeholder builder gives null and is skipped.
				if (control != null)
					yield return control;
			}
		}

		/// <summary>
		/// A cell tagged for both kinds ends up as an edge profile, because the edge-profile pass
		/// runs second and overwrites the entry.
		/// </summary>
		private static Dictionary<SolmetorCellLocation, Type> FindTaggedCharts(EasyBuilderTool tool)
		{
			Dictionary<SolmetorCellLocation, Type> taggedLocations = new Dictionary<SolmetorCellLocation, Type>();
			foreach (SolmetorCellLocation histogramLoc in tool.FindAllTaggedLocations(HistogramTag))
				taggedLocations[histogramLoc] = typeof(SolmetorGraphicHistogram);

			foreach (SolmetorCellLocation edgepLoc in tool.FindAllTaggedLocations(EdgeProfileTag))
				taggedLocations[edgepLoc] = typeof(SolmetorGraphicEdgeProfile);

			return taggedLocations;
		}

		/// <summary>
		/// Chooses the cell's comment text first, then a name for the graphic's kind, then the
		/// default tab name. The default is also used when graphic is null or of another kind.
		/// </summary>
		private static string GetChartTitle(EasyBuilderTool tool, SolmetorGraphic graphic)
		{
			String title = null;
			if (graphic != null)
			{
                title = tool.GetCellCommentText(graphic.CellLocation);
				if (String.IsNullOrEmpty(title))
				{
					if (graphic is Cognex.InSight.Graphic.SolmetorGraphicHistogram)
                        title = Resources.Histogram;
					else if (graphic is Cognex.InSight.Graphic.SolmetorGraphicEdgeProfile)
                        title = Resources.EdgeProfile;
				}
			}
			return title ?? Resources.ChartDefaultTabName;
		}

		private static DisplayableChartControl CreateChartControl(EasyBuilderSystem system, EasyBuilderTool tool, SolmetorGraphic graphic)
		{
			// The chart wraps just this one graphic.
			SolmetorDisplayableChart chart = new SolmetorDisplayableChart(new[] { graphic })
			{
				Opacity = 0.0,
				HighlightCell = new SolmetorCellLocation(0, 0)
			};

			return new DisplayableChartControl
			{
				DisplayableChart = chart,
				EasyBuilderSystem = system,
				GraphicCellLocation = graphic.CellLocation,
				Text = GetChartTitle(tool, graphic)
			};
		}

		/// <summary>
		/// Returns null for any type other than the two chart graphic types.
		/// </summary>
		private static DisplayableChartControl CreateChartControl(EasyBuilderSystem system,
			EasyBuilderTool tool, SolmetorCellLocation chartLocation, Type graphicType)
		{
			DisplayableChartControl control = null;
            if (graphicType == typeof(SolmetorGraphicHistogram))
			{
                SolmetorGraphicHistogram hist = CreateEmptyHistogram(system.InSight.Language, chartLocation);
				control = CreateChartControl(system, tool, hist);
			}
            else if (graphicType == typeof(SolmetorGraphicEdgeProfile))
			{
                SolmetorGraphicEdgeProfile edge = CreateEmptyEdgeProfile(system.InSight.Language, chartLocation);
				control = CreateChartControl(system, tool, edge);
			}

			return control;
		}

		/// <summary>
		/// Writes five short values before the graphic data: three fixed values, then the row and
		/// column of loc. The buffer is sized as the header size plus the data length the caller
		/// passes, and the caller must write its data into the same writer.
		/// </summary>
		private static IspWriter CreateWriter(SolmetorInSightLanguage language, SolmetorCellLocation loc, int graphicDataLength)
		{
			const int headerSize = 10;

			int size = headerSize + graphicDataLength;
			IspWriter writer = new IspWriter(size, language);
			writer.Write((short)3);
			writer.Write((short)-1);
			writer.Write((short)122);
			writer.Write((short)loc.Row);
			writer.Write((short)loc.Column);
			return writer;
		}

		/// <summary>
		/// Fills all 256 bins with zero, then writes -1 and an empty statistics string, and parses
		/// the bytes with the histogram's reader constructor.
		/// </summary>
		private static SolmetorGraphicHistogram CreateEmptyHistogram(SolmetorInSightLanguage language, SolmetorCellLocation loc)
		{
			const int bins = 256;

			byte[] data;
			string stats = String.Empty;
			using (IspWriter writer = CreateWriter(language, loc, 1033))
			{
				for (int i = 0; i < bins; ++i)
					writer.Write((int)0);

				writer.Write((int)-1);
				writer.Write(stats);

				data = writer.GetBuffer();
			}

			using (MemoryStream stream = new MemoryStream(data, false))
			using (IspReader reader = new IspReader(stream, SolmetorInSightLanguage.English))
				return new SolmetorGraphicHistogram(reader);
		}

		/// <summary>
		/// Writes four zero ints as the body and parses them back with the edge profile's reader
		/// constructor, in the same way as the histogram placeholder.
		/// </summary>
		private static SolmetorGraphicEdgeProfile CreateEmptyEdgeProfile(SolmetorInSightLanguage language, SolmetorCellLocation loc)
		{
			const int edgeProfileDataLength = 16;
			byte[] data;
			using (IspWriter writer = CreateWriter(language, loc, edgeProfileDataLength))
			{
				writer.Write((int)0);
				writer.Write((int)0);
				writer.Write((int)0);
				writer.Write((int)0);
				data = writer.GetBuffer();
			}

			using (MemoryStream stream = new MemoryStream(data, false))
			using (IspReader reader = new IspReader(stream, SolmetorInSightLanguage.English))
				return new SolmetorGraphicEdgeProfile(reader);
		}
	}
}
