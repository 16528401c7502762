/*
 * Input for ImageImporter: the owner window for the progress dialog, the image types accepted
 * without an error, and a dialog filter placed before the reader's own.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MivaNix;

#pragma warning disable SDK001

namespace Cognex.VisionProUI.Controls.Internal.Utils
{
    public class LoadImageParameters
    {
        public Window ParentWindow { get; private set; }

        /// <summary>
        /// Only exact runtime types match, because the importer compares GetType() against this
        /// list.
        /// </summary>
        public List<Type> TypesAllowed { get; private set; } = new List<Type>();

        public string Filter { get; set; } =
            "Image Files (*.bmp, *.png, *.jpg, *.jpeg, *.tif, *.tiff,*.cdb, *.idb)" +
            "|*.bmp;*.png;*.jpg;*.jpeg;*.tif;*.tiff;*.cdb;*.idb";

        public LoadImageParameters(Window parentWindow)
        {
            ParentWindow = parentWindow;
        }

        public void AddTypeAllowed<T>() where T : IImage
        {
            TypesAllowed.Add(typeof(T));
        }
    }
}
