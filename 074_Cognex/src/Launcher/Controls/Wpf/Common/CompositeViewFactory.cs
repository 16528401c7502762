/*
 * Chains view factories so each CreateFor call tries the registered factories in insertion order
 * and returns the first non-null window, or null if none makes one. The constructor registers a
 * DefaultViewFactory first, so it is always tried before any factory added later.
 */
using Cognex.Mvvm;
using Cognex.Mvvm.Wpf.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Launcher.Controls.Wpf.Common
{
    public class CompositeViewFactory : IViewFactory
    {
        readonly List<IViewFactory> factories;


        public List<IViewFactory> Factories => factories;

        public void Add(IViewFactory factory)
        {
            if (factory == null)
                throw new ArgumentNullException(nameof(factory));
            Factories.Add(factory);
        }

        public CompositeViewFactory()
        {
            factories = new List<IViewFactory>();
            Add(new DefaultViewFactory());
        }

        public Window CreateFor(CompletableViewModel viewModel)
        {       
            // Select is lazy, so factories after the first one that returns a window are not
            // called.
            return Factories.Select(f => f.CreateFor(viewModel)).FirstOrDefault(w => w != null);
        }
    }
}
