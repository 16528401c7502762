/*
 * Backs the unlabeled-images page of a classify property sheet by reading the current image from,
 * and advancing images through, the Classifier held by the page's ClassifyViewModel configuration.
 * Initialize runs one advance when the page starts, and NextImageCommand is obtained by the name
 * "NextImage". EnableNext is a stored flag that CanNextImage reports, and Expression is a plain
 * stored string.
 */
using Cognex.Designer.Utils;
using Cognex.Foundations.Mvvm;
using Cognex.InSight.Services;
using Cognex.InSight.MiroDor;
using Cognex.InSight.MiroDor.ViewModels;
using Cognex.ServiceLocator;
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media;

#pragma warning disable 8019
#pragma warning disable 219
#pragma warning disable 168

namespace Cognex.InSight.MiroDor.ViewModels.PropertySheets
{
    public partial class UnlabeledImagesViewModel : Cognex.InSight.Controls.ViewModels.PropertySheetChildViewModel
    {
        /// <summary>
        /// Backing field for EnableNext, false until something sets it.
        /// </summary>
        private bool enableNext;

        private string expression;

        /// <summary>
        /// Setting this flag has no side effects; CanNextImage simply returns its current value.
        /// </summary>
        public bool EnableNext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => enableNext;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => enableNext = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanNextImage()
        {
            return EnableNext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task Initialize()
        {
            await NextImage();
        }

        public IPropertySheetService PropertySheetService
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ((ClassifyViewModel)PropertySheetConfiguration).PropertySheetService;
        }

        public ImageSource CurrentImage
        {
            // Both casts must hold: the configuration must be a ClassifyViewModel and its
            // Classifier a Classifier, otherwise InvalidCastException is thrown. The image is read
            // afresh on every get.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ((Classifier)((ClassifyViewModel)PropertySheetConfiguration).Classifier).CurrentImage;
        }
        public Cognex.Common.Commands.IAsyncCommand NextImageCommand
        {
            // CommandHelper.Create is called on every read with the name "NextImage", and its
            // result is cast to IAsyncCommand, which throws if the returned object is not one.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (Cognex.Common.Commands.IAsyncCommand)CommandHelper.Create("NextImage");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task NextImage()
        {
            // Any exception from the casts or from Classifier.NextImage is caught and discarded,
            // so the returned task never faults and callers get no signal that the advance failed.
            try
            {
                await ((Classifier)((ClassifyViewModel)PropertySheetConfiguration).Classifier).NextImage();
            }
            catch (Exception)
            {
            }
        }

        public string Expression
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => expression;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => expression = value;
        }
    }
}
