using Cognex.ThreeD.Graphics;
using Cognex.Tako;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.ThreeD.Controls.Implementation.Tako.GraphicConverters
{
    /// <summary>
    /// Used to convert classes inherited from TexturedGraphic3DBase to instances of a particular class inheriting from ModelBaseWithTextureOrVertexColors"/>.
    /// Converters that inherit from this base class need not implement all of the overrides of TakoGraphicConverter<TGraphic, TOutput>.
    /// </summary>
    /// <typeparam name="TGraphic"></typeparam>
    /// <typeparam name="TOutput"></typeparam>
    public abstract class TakoTexturedGraphicSimpleConverter<TGraphic, TOutput> : TakoGraphicConverter<TGraphic, TOutput>
        where TGraphic : TexturedGraphic3DBase
        where TOutput : ModelBaseWithTextureOrVertexColors
    {
        /// <summary>
        /// The main conversion function.
        /// Will create (and return) a temporary object of type TOutput by converting the properties found in the supplied TGraphic.
        /// </summary>
        /// <param name="graphic">The Graphic (TGraphic) to convert to a Tako model.</param>
        /// <returns>A Tako model of type TOutput, containing the properties of the input Graphic object</returns>
        public abstract TOutput ConvertSimple(TGraphic graphic);

        /// <summary>
        /// Used by this class to sync down your specific Graphic properties to the created model.
        /// </summary>
        /// <param name="graphic">The graphic to get specific properties from.</param>
        /// <param name="model">The model to sync to.</param>
        protected abstract void SyncSpecificPropertiesSimple(TGraphic graphic, TOutput model);

        /// <summary>
        /// Used by this class to sync up your specific Graphic properties from the given model.
        /// </summary>
        /// <param name="graphic">The graphic to sync to.</param>
        /// <param name="model">The model to get the specific properties from.</param>
        protected abstract void SyncSpecificPropertiesFromSimple(TGraphic graphic, TOutput model);

        /// <summary>
        /// The main convert method, which is called by external code, and will return a collection of converted models.
        /// The collection will just have one instance of the converted model.
        /// </summary>
        /// <param name="graphic">The Graphic3DBase object to convert.</param>
        /// <returns>A collection of TOutput objects.</returns>
        public sealed override IEnumerable<TOutput> Convert(TGraphic graphic)
        {
            // Exactly one model per graphic; the other sealed overrides depend on this when they
            // take the first element of the collection.
            return new List<TOutput> { ConvertSimple(graphic) };
        }

        /// <summary>
        /// The code called by this class to sync down all properties, which back end instance and which input Graphic.
        /// This class will pick the first model out of the given collection, so it will always set image properties before calling into the client SyncSpecificPropertiesSimple
        /// code. If you want to change this behavior, you should not use this base class, you should use the very basic TakoGraphicConverter class as the base class on which
        /// to build your converter.
        /// </summary>
        /// <param name="graphic">The Graphic object from which to sync the specified properties.</param>
        /// <param name="models">A collection of Tako models that will be synched.</param>
        protected sealed override void SyncSpecificProperties(TGraphic graphic, IEnumerable<TOutput> models)
        {
            // Only the first model is used, so an empty collection makes First throw
            // InvalidOperationException; Convert always yields exactly one model, so a collection
            // it built is never empty. The texture is set before the subclass sync runs, so the
            // subclass code sees the texture already in place and can change or override it.
            SetImageColorTexture(graphic, models.First());
            SyncSpecificPropertiesSimple(graphic, models.First());
        }

        /// <summary>
        /// Applies the graphic's image to the model as its colour texture, using the texture map as
        /// coordinates; any failed precondition leaves the model unchanged.
        /// </summary>
        private void SetImageColorTexture(TGraphic graphic, TOutput model)
        {
            // Any of these stops texturing: no image, a null or zero-length texture map, or
            // ShowTexture switched off. The model is left untouched, so a texture set by an
            // earlier sync is not cleared here.
            if (graphic.TextureImage is null || graphic.TextureMap is null || graphic.TextureMap.Length == 0 || graphic.ShowTexture is false)
                return;

            // Conversion can still give null, and then nothing is applied instead of passing a
            // null image on to SetColorTexture.
            var takoImage = graphic.TextureImage.ToTakoImage();
            if (takoImage == null)
                return;

            // The converted map is checked again because a non-empty source map can still convert
            // to null or to an empty float array.
            var textureMap = graphic.TextureMap.ToFloatArray();
            if (textureMap == null || textureMap.Length == 0)
                return;

            model.SetColorTexture(takoImage, textureMap);
        }

        /// <summary>
        /// Synch up the Graphic properties with the given model.
        /// </summary>
        /// <param name="graphic">The Graphic object.</param>
        /// <param name="model">The Tako model.</param>
        /// <param name="allModels">The entire collection of models, just in case you need access to it.</param>
        protected sealed override void SyncSpecificPropertiesFrom(TGraphic graphic, TOutput model, IEnumerable<TOutput> allModels)
        {
            // The full model collection is ignored; simple converters only ever get the single
            // model.
            SyncSpecificPropertiesFromSimple(graphic, model);
        }

        /// <summary>
        /// Returns a collection of models suitable for interactivity. Override this method to control the models that support interaction.
        /// This class will simply return the first model in the given collection. If this is not sufficient, you may instead use
        /// the TakoGraphicConverter as you base class and write your own custom override of this method.
        /// </summary>
        /// <param name="graphic">The graphic from which to get interactive models for.</param>
        /// <param name="models">The collection of Tako models for the given graphic.</param>
        /// <returns>A collection of models that are interactive.</returns>
        protected sealed override IEnumerable<TOutput> GetInteractiveModels(TGraphic graphic, IEnumerable<TOutput> models)
        {
            // A new list is returned, so the caller's collection is not handed back; it throws on
            // an empty collection, like the sync above.
            return new List<TOutput> { models.First() };
        }
    }
}
