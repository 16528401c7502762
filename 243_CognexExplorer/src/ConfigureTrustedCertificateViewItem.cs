/*
 * Describes one row of a trusted-certificate grid: properties marked with GridViewProperty carry a
 * column key, while the others hold per-row state such as sort order and the device model the row
 * refers to.
 */
using System;
using Cognex.Explorer.ServiceModel;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer
{
    class ConfigureTrustedCertificateViewItem
    {
        [GridViewProperty("")]
        public bool Selected { get; set; }

        [GridViewProperty("")]
        public Image Image { get; set; }

        [GridViewProperty("NameColumn")]
        public string Name { get; set; }

        [GridViewProperty("TypeColumn")]
        public string Type { get; set; }

        [GridViewProperty("StatusColumn")]
        public string Status { get; set; }

        /// <summary>
        /// Joins text onto Status with "; ", so "A" then "B" gives "A; B"; an empty Status is
        /// replaced outright, while empty input leaves a non-empty Status unchanged.
        /// </summary>
        public void AppendToStatus(string status)
        {
            if (string.IsNullOrEmpty(Status))
            {
                Status = status;
                return;
            }

            if (!string.IsNullOrEmpty(status))
                Status = $"{Status}; {status}";
        }

        public int Sort { get; set; }
        public string ConnectionStatus { get; set; }
        [GridViewProperty("StatusIcon")]
        public ConfigureTrustedCertificateStatus StatusIcon { get; set; }
        public IInSightModel Device { get; set; }
        public bool PrependConnectionStatus { get; set; }
        public bool AutoUpdateDisabled { get; set; }
        [GridViewProperty("HostServer")]
        public string HostServer => Device?.GetFenvavelStatus(false)?.FenvavelServer?.Host;
    }
}
