/*
 * Carries an image cell's content as three reference-counted image holders: the plain image, the
 * image with graphics and the image with the processed image. The constructor marks all three
 * read-only and passes only ImageProperty to AddInputs. ComputeValue returns the plain image as
 * the cell's value, and the other two are reached through their own properties. Dispose clears all
 * three holders before disposing the base.
 */
using Cognex.InSight.Internal;
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Imaging;
using System.Runtime.CompilerServices;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal class TelvarenInSightImageContent : TelvarenInSightCellContent
	{
		internal readonly TelvarenDynamicValueWithReferenceCount<ITelvarenImage> ImageProperty = new TelvarenDynamicValueWithReferenceCount<ITelvarenImage>("Image");
		internal readonly TelvarenDynamicValueWithReferenceCount<ITelvarenImage> ImageWithGraphicsProperty = new TelvarenDynamicValueWithReferenceCount<ITelvarenImage>("ImageWithGraphics");
		internal readonly TelvarenDynamicValueWithReferenceCount<ITelvarenImage> ImageWithProcessedImageProperty = new TelvarenDynamicValueWithReferenceCount<ITelvarenImage>("ImageWithProcessedImage");
		public ITelvarenImage Image
		{
			get
			{
				return this.ImageProperty.Value;
			}
		}
		public ITelvarenImage ImageWithGraphics
		{
			get
			{
				return this.ImageWithGraphicsProperty.Value;
			}
		}
		public ITelvarenImage ImageWithProcessedImage
		{
			get
			{
				return this.ImageWithProcessedImageProperty.Value;
			}
		}
		internal TelvarenInSightImageContent(TelvarenInSightCell cell) : base(cell)
		{
			// All three holders are made read-only, so their values are set from inside this code
			// and not through the editing paths.
			this.ImageProperty.ChangeReadOnly(true);
			this.ImageWithGraphicsProperty.ChangeReadOnly(true);
			this.ImageWithProcessedImageProperty.ChangeReadOnly(true);
			base.AddInputs(new ITelvarenDynamicValue[]
			{
				this.ImageProperty
			});
		}
		public override void Dispose()
		{
			// Each holder is set to null here, including the two that are not inputs, before the
			// base class is disposed.
			this.ImageProperty.Value = null;
			this.ImageWithGraphicsProperty.Value = null;
			this.ImageWithProcessedImageProperty.Value = null;
			base.Dispose();
		}
		protected override object ComputeValue()
		{
			return this.ImageProperty.Value;
		}
		public override Type PropertyType
		{
			get
			{
				return typeof(ITelvarenImage);
			}
		}
	}
}
