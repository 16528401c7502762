/*
 * Finds chart graphics among the results of an In-Sight connection and turns them into
 * SpreadsheetToolChart entries. While a property sheet edit is in progress, the last property
 * sheet view takes the place of the result set, both for the chart check and for the results URL.
 * The public FindCharts goes through each named view in the result set. For each SVG layer marked
 * as a chart, the per-view overload fetches the SVG over HTTP through the connection's socket. It
 * reads the chart's name from the SVG title, looks up that cell's expression and trims it. Null
 * inputs at any level give false, null or an empty dictionary instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Explorer.Diagnostics;

namespace Cognex.Designer.InSight.IDE.Charts
{
	public static class SvgChartHelper
	{
		/// <summary>
		/// True only when PropSheet exists and IsEditInProgress is true; a null at any step counts
		/// as false.
		/// </summary>
		public static bool ShouldShowPropertySheetChart(SolmetorInSight inSight)
		{
			bool? flag = (inSight?.PropSheet)?.IsEditInProgress;
			return flag != null && flag.GetValueOrDefault();
		}

		public static bool ContainsPropertySheetChart(SolmetorInSight inSight)
		{
			if (inSight == null)
			{
				return false;
			}
			// The cast throws if LastPropertySheetView is set but is not a SolmetorCogView; a null view
			// is passed through and yields false.
			return SvgChartHelper.ShouldShowPropertySheetChart(inSight) && SvgChartHelper.IsChartView((SolmetorCogView)inSight.PropSheet.LastPropertySheetView);
		}

		private static bool IsChartView(SolmetorResultSet resultSet)
		{
			if (resultSet == null || resultSet.Views == null || resultSet.Outputs == null)
			{
				return false;
			}
			string[] views = resultSet.Views;
			for (int i = 0; i < views.Length; i++)
			{
				// Views whose output is missing or not a SolmetorCogView become null and are skipped as
				// non-chart.
				if (SvgChartHelper.IsChartView(resultSet.Outputs[views[i]] as SolmetorCogView))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Only layers that are SolmetorCogSvgLayer with ContentType Chart count; any other layer
		/// objects are ignored.
		/// </summary>
		private static bool IsChartView(SolmetorCogView view)
		{
			if (view == null)
			{
				return false;
			}
			object[] layers = view.Record?.Layers;
			if (layers == null)
			{
				return false;
			}
			foreach (object obj in layers)
			{
				SolmetorCogSvgLayer solmetorCogSvgLayer = obj as SolmetorCogSvgLayer;
				if (solmetorCogSvgLayer != null && solmetorCogSvgLayer.ContentType == SvgLayerContentType.Chart)
				{
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetResultsUrl(SolmetorInSight inSight)
		{
			if (inSight == null)
			{
				return null;
			}
			// During a property sheet edit the URL comes from the last property sheet view, or
			// null if there is none; otherwise it is the result set's ResultsUrl.
			if (SvgChartHelper.ShouldShowPropertySheetChart(inSight))
			{
				SolmetorCogView view = (SolmetorCogView)inSight.PropSheet.LastPropertySheetView;
				return view?.Url;
			}
			return inSight.Results?.ResultsUrl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, SpreadsheetToolChart> FindCharts(SolmetorInSight inSight, string name)
		{
			Dictionary<string, SpreadsheetToolChart> dictionary = new Dictionary<string, SpreadsheetToolChart>();
			SolmetorResultSet results = inSight?.Results;
			if (results?.Outputs == null || results.Views == null)
			{
				return dictionary;
			}
			string[] views = results.Views;
			foreach (string key in views)
			{
				// Outputs that are not a SolmetorCogView become null, for which the overload below
				// returns an empty dictionary.
				SolmetorCogView view = results.Outputs[key] as SolmetorCogView;
				Dictionary<string, SpreadsheetToolChart> dictionary2 = FindCharts(inSight, view, name);
				foreach (string key2 in dictionary2.Keys)
				{
					// The first view to produce a key wins: if views A and B both yield the same
					// path, A's chart is kept.
					if (!dictionary.ContainsKey(key2))
					{
						dictionary.Add(key2, dictionary2[key2]);
					}
				}
			}
			return dictionary;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, SpreadsheetToolChart> FindCharts(SolmetorInSight inSight, SolmetorCogView view, string name)
		{
			Dictionary<string, SpreadsheetToolChart> dictionary = new Dictionary<string, SpreadsheetToolChart>();
			SolmetorResultSet results = inSight?.Results;
			SolmetorCogSocket cogSocket = inSight?.CogSocket;
			if (inSight == null || results == null || cogSocket == null || view == null)
			{
				return dictionary;
			}
			// As in the IsChartView check, a null Record or Layers yields no charts.
			object[] layers = view.Record?.Layers;
			if (layers == null)
			{
				return dictionary;
			}
			foreach (object obj in layers)
			{
				SolmetorCogSvgLayer solmetorCogSvgLayer = obj as SolmetorCogSvgLayer;
				if (solmetorCogSvgLayer != null && solmetorCogSvgLayer.ContentType == SvgLayerContentType.Chart)
				{
					try
					{
						// The layer URL is made absolute, then the SVG is fetched at scale 1.0 in
						// standard orientation.
						string url = cogSocket.MakeHttpUrl(solmetorCogSvgLayer.Url);
						string svgByHttp = cogSocket.GetSvgByHttp(url, 1.0, SolmetorImageOrientation.Standard);
						string svgName = SvgChartHelper.GetSvgName(svgByHttp);
						// The SVG title names the spreadsheet cell whose expression is shown with
						// the chart.
						string expression = results.Cells[svgName]?.Expression;
						string text = SvgChartHelper.RemoveRestoreLink(expression);
						SpreadsheetToolChart spreadsheetToolChart = new SpreadsheetToolChart(svgName, view.Title, text, name, svgByHttp);
						// Add throws on a FullPath already found in this view; the catch below
						// traces it, so the first chart with that path is kept.
						dictionary.Add(spreadsheetToolChart.FullPath, spreadsheetToolChart);
					}
					catch (Exception e)
					{
						// A failure on one layer is traced and only that layer is skipped; the
						// loop goes on with the rest.
						SolmetorTrace.Display.Error.TraceException(e);
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Keeps the text before the first "!$C", so "Plot(A1)!$C$5" becomes "Plot(A1)"; an
		/// expression without that marker is returned whole, and a null or empty one gives an empty
		/// string.
		/// </summary>
		private static string RemoveRestoreLink(string expression)
		{
			if (string.IsNullOrEmpty(expression))
			{
				return string.Empty;
			}
			int num = expression.IndexOf("!$C");
			if (num < 0)
			{
				return expression;
			}
			return expression.Substring(0, num);
		}

		/// <summary>
		/// Returns the text of the first cog:title element directly under the root svg element, or
		/// null if there is none; SVG that fails to parse yields an empty string.
		/// </summary>
		private static string GetSvgName(string svg)
		{
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(svg);
				XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
				xmlNamespaceManager.AddNamespace("svg", "http://www.w3.org/2000/svg");
				xmlNamespaceManager.AddNamespace("cog", "http://www.cognex.com");
				XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/svg:svg/cog:title", xmlNamespaceManager);
				return xmlNodeList?[0]?.InnerText;
			}
			catch (Exception arg)
			{
				arg.ToString();
				return string.Empty;
			}
		}
	}
}
