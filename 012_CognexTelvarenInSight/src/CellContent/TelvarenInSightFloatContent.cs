namespace Cognex.Telvaren.InSight.CellContent
{
	using System;
	using Cognex.Telvaren.Drawing;
	using Cognex.Telvaren.InSight;

	using SolmetorCell = Cognex.InSight.Cell.SolmetorCell;
	using SolmetorCellFloat = Cognex.InSight.Cell.SolmetorCellFloat;
	using SolmetorCellFormat = Cognex.InSight.Internal.SolmetorCellFormat;

	/// <summary>
	/// TelvarenInSight Content Class for SolmetorCellFloat type cells.
	/// </summary>
	internal class TelvarenInSightFloatContent : TelvarenInSightCellContent
	{
		/// <summary>
		/// Numbers are right-aligned and vertically centered so that decimal places line up down a
		/// column.
		/// </summary>
		private static readonly TelvarenStringFormat __defaultStringFormat = new TelvarenStringFormat( TelvarenHorizontalAlignment.Right, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None );

		/// <summary>
		/// Used until the cell tag supplies a format, and again whenever the tag no longer yields
		/// one.
		/// </summary>
		private string _numericFormatString = "f3";

		/// <summary>
		/// Create a content class for the specified cell.
		/// </summary>
		/// <param name="cell">The cell to be supported by this content class.</param>
		internal TelvarenInSightFloatContent( TelvarenInSightCell cell ) : base( cell )
		{
			// The format follows the cell tag, so a tag change has to rebuild the text.
			this.CellTagProperty.ValueChanged += new EventHandler( this.UpdateNumericFormat );
			// Runs once at construction so that TextProperty is filled before any tag change
			// arrives.
			this.UpdateNumericFormat( null, null );
		}

		/// <summary>
		/// Release this content object.
		/// </summary>
		public override void Dispose()
		{
			// Detaches the handler added in the constructor so this object is no longer kept alive
			// by the tag property.
			this.CellTagProperty.ValueChanged -= new EventHandler( this.UpdateNumericFormat );
			base.Dispose();
		}

		/// <summary>
		/// Compute the numeric value from the Float cell contents.
		/// </summary>
		/// <returns>The cell's numeric value.</returns>
		protected override object ComputeValue()
		{
			return this.Result.Value;
		}

		/// <summary>
		/// Gets the type of cell content for this class. See CellContentType.
		/// </summary>
		public override Type PropertyType
		{
			get { return typeof( float ); } 
		}

		/// <summary>
		/// Get the In-Sight Float Cell from the In-Sight system.
		/// </summary>
		internal SolmetorCellFloat Result
		{
			get { return (SolmetorCellFloat) this.SolmetorCellProperty.Value; }
		}

		private void UpdateNumericFormat( object sender, EventArgs e )
		{
			// A null result means the tag carries no format, and the fixed "f3" default is used
			// instead.
			SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag( this.CellTagProperty.Value );
			if ( cellFormat != null )
			{
				this._numericFormatString = cellFormat.NumericFormatString;
			}
			else
			{
				this._numericFormatString = "f3";
			}

			// Text is recomputed here so it picks up the new format right away.
			this.TextProperty.Value = this.ToString();
		}

		/// <summary>
		/// Return the Text property for this cell.
		/// </summary>
		/// <returns>The text representation of this float value.</returns>
		public override String ToString()
		{
			// A cell in error shows "#ERR" instead of a number.
			if ( this.Result.Error )
			{
				return "#ERR";
			}

			// Formats with the application culture instead of the thread culture. For example, 1.5
			// under "f3" gives "1.500", with a decimal separator that depends on the culture.
			return this.Result.Value.ToString( this._numericFormatString, TelvarenApplication.Culture );
		}

		/// <summary>
		/// Gets the default stirng format to use for display
		/// </summary>
		protected override TelvarenStringFormat DefaultStringFormat
		{
			get { return TelvarenInSightFloatContent.__defaultStringFormat; }
		}
	}
}
