/*
 * Contract for the results step: found and total feature counts, average and maximum error, a
 * feature table, and a calibrating indicator.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
	public interface ICalibrateGridResultsView : ICalibrateGridControlView
	{
		int FeaturesFound { get; set; }
		double AvgError { get; set; }
		double MaxError { get; set; }
		int TotalFeatures { get; set; }
		void ShowResults(double[,] features);
		bool ShowCalibrating { get; set; }
		void HideResults();
	}
}
