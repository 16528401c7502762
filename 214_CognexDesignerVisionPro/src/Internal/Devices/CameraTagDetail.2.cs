/*
 * Extends TagAddress with two settable text properties, Category and Comment, and adds no logic of
 * its own.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using System;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Devices;
    using Cognex.VisionPro;
    using Microsoft.Win32;

    class CameraTagDetail : TagAddress
    {
        public String Category { get; set; }

        public string Comment { get; set; }
    }
}
