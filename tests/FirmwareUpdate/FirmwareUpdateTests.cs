using System;
using System.Collections.Generic;
using System.Net;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.API;
using Xunit;
using SensorFirmwareFile = Cognex.InSight.FirmwareUpdate.FirmwareFileModel;
using SensorFirmwareUpdate = Cognex.InSight.FirmwareUpdate.FirmwareUpdateModel;

namespace Tests.FirmwareUpdate
{
    public class FirmwareUpdateTests
    {
        // Part 075: the id made for a device found by address and MAC id reads back as that pair.
        [Fact]
        public void AddressAndMacIdReadBack()
        {
            var device = new DeviceModel { IPAddress = IPAddress.Parse("192.168.0.5"), MacAddress = "00:D0:24:01:02:03" };
            ResolveDevice resolve;
            Assert.True(ResolveDevice.TryParse(ResolveDevice.CreateId(ResolveDevice.ResolveType.ByAddressAndMacId, device), out resolve));
            Assert.Equal(ResolveDevice.ResolveType.ByAddressAndMacId, resolve.HowToResolve);
            Assert.Equal(device.IPAddress, resolve.Address);
        }

        // Part 066: a copied update keeps the patch and package status of its selected firmware file.
        [Fact]
        public void CopiedUpdateKeepsPatchFile()
        {
            var update = new SensorFirmwareUpdate { SelectedFirmwareFile = new SensorFirmwareFile { PatchVersion = new Version(6, 1), IsPackageFile = true } };
            var copy = new SensorFirmwareUpdate();
            copy.Copy(update);
            Assert.True(copy.SelectedFirmwareFile.IsPatchUpdate);
            Assert.True(copy.SelectedFirmwareFile.IsPackageFile);
        }

        // Part 075: firmware files whose paths differ only in case are one file in a set.
        [Fact]
        public void FirmwareFilePathsMatchWithoutCase()
        {
            var files = new HashSet<FirmwareFileModel> { new FirmwareFileModel { Path = "/fw/IS8000-6.1.0.upd" } };
            Assert.Contains(new FirmwareFileModel { Path = "/FW/is8000-6.1.0.UPD" }, files);
        }

        // Part 075: a gateway whose last byte is 128 or more reads back as it was set.
        [Fact]
        public void HighGatewayReadsBack()
        {
            var settings = new Cognex.Launcher.Sdk.InSightController.CommCardIdSettings { GatewayString = IPAddress.Parse("192.168.0.254") };
            Assert.Equal(IPAddress.Parse("192.168.0.254"), settings.GatewayString);
        }

        // Part 075: a product id with a wildcard family matches a device of its series.
        [Fact]
        public void WildcardFamilyMatchesDevice()
        {
            Assert.True(new ProductId("*.130.*.*").IsProductSupported(new ProductId("11.130.20.113")));
        }

        // Part 075: a copied startup state keeps its support for validation.
        [Fact]
        public void CopiedStartupStateKeepsValidate()
        {
            var state = new Cognex.Launcher.Sdk.InSightController.InSightControllerStartupState { SupportsValidate = true };
            Assert.True(((Cognex.Launcher.Sdk.InSightController.InSightControllerStartupState)state.Copy()).SupportsValidate);
        }
    }
}
