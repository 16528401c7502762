namespace Cognex.Telvaren.InSight.CellContent
{
	using System;
	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.Data;
	using Cognex.Telvaren.Data.Implementation;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Telvaren.Drawing;
	using Cognex.Telvaren.Geometry;
	using Cognex.Telvaren.Imaging;
	using Cognex.Telvaren.Imaging.Implementation;
	using Cognex.Telvaren.InSight;

	using SolmetorCell = Cognex.InSight.Cell.SolmetorCell;
	using SolmetorCellImage = Cognex.InSight.Cell.SolmetorCellImage;
	using SolmetorImageOrientation = Cognex.InSight.Cell.SolmetorImageOrientation;
	using SolmetorImageFormat = Cognex.InSight.Cell.SolmetorImageFormat;

	/// <summary>
	/// TelvarenInSight Cell Content class for use with SolmetorCellImage type cells. In order to
	/// incresase performance, two images are made avaliable for use. The main image is
	/// the raw image over which graphics are drawn. However, it is very common to desire to 
	/// display the image with all "active" cell graphics (like the circle tool) drawn over it.
	/// The ImageWithGraphics is provided for this purpose.
	/// </summary>
	internal class TelvarenInSightImageContent : TelvarenInSightCellContent
	{
		internal readonly TelvarenDynamicValueWithReferenceCount<ITelvarenImage> ImageProperty;
		internal readonly TelvarenDynamicValueWithReferenceCount<ITelvarenImage> ImageWithGraphicsProperty;
		internal readonly TelvarenDynamicValueWithReferenceCount<ITelvarenImage> ImageWithProcessedImageProperty;

		/// <summary>
		/// Create a content class for the specified cell.
		/// </summary>
		/// <param name="cell">The cell to be supported by this content class.</param>
		internal TelvarenInSightImageContent( TelvarenInSightCell cell ) : base( cell )
		{
			// Three reference-counted slots hold the raw image, the image with graphics and the
			// processed image.
			this.ImageProperty = new TelvarenDynamicValueWithReferenceCount<ITelvarenImage>( "Image" );
			this.ImageWithGraphicsProperty = new TelvarenDynamicValueWithReferenceCount<ITelvarenImage>( "ImageWithGraphics" );
			this.ImageWithProcessedImageProperty = new TelvarenDynamicValueWithReferenceCount<ITelvarenImage>( "ImageWithProcessedImage" );

			// All three are read-only to consumers and are only assigned from inside the program.
			this.ImageProperty.ChangeReadOnly( true );
			this.ImageWithGraphicsProperty.ChangeReadOnly( true );
			this.ImageWithProcessedImageProperty.ChangeReadOnly( true );

			// Only the raw image is registered as an input, so only changes to it trigger
			// recomputation.
			this.AddInputs( new ITelvarenDynamicValue[] { this.ImageProperty } );
		}

		/// <summary>
		/// Release this content object.
		/// </summary>
		public override void Dispose()
		{
			// Each image is set to null before base disposal so the reference counts on the held
			// images are released.
			this.ImageProperty.Value = null;
			this.ImageWithGraphicsProperty.Value = null;
			this.ImageWithProcessedImageProperty.Value = null;
			base.Dispose();
		}
		
		/// <summary>
		/// Gets the image with no graphic elements.
		/// </summary>
		public ITelvarenImage Image
		{
			get { return this.ImageProperty.Value; }
		}

		/// <summary>
		/// Gets the image with graphic elements of all valid tools.
		/// </summary>
		public ITelvarenImage ImageWithGraphics
		{
			get { return this.ImageWithGraphicsProperty.Value; }
		}

		/// <summary>
		/// Gets the processed image.
		/// </summary>
		public ITelvarenImage ImageWithProcessedImage
		{
			get { return this.ImageWithProcessedImageProperty.Value; }
		}

		/// <summary>
		/// Re-compute the final value of this image. This class does not make sure multiple versions of
		/// the image are available.
		/// </summary>
		/// <returns>The resulting image.</returns>
		protected override object ComputeValue()
		{
			// The value is always the raw image, and the two other images are not kept in step
			// here.
			return this.ImageProperty.Value;
		}

		/// <summary>
		/// Gets the type of cell content for this class. See CellContentType.
		/// </summary>
		public override Type PropertyType
		{
			get { return typeof( ITelvarenImage ); }
		}
	}
}
