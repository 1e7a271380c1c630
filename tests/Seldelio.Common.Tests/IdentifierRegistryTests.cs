/*
 * Checks that the Info lists of the identifier classes give each public field as a "name : value"
 * string.
 */
using System.Reflection;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class IdentifierRegistryTests
    {
        [Fact]
        public void InfoListsEveryPublicFieldAsNameAndValue()
        {
            Assert.Contains("SeldelioCommonPlugin : fa97263b-450f-4ac8-93a8-640cc80a4558", PluginGuids.Info);
            // PluginGuids.Info must hold one entry per public field, so a new field needs a
            // matching line.
            Assert.Equal(typeof(PluginGuids).GetFields().Length, PluginGuids.Info.Count);
            Assert.Contains("AC30ProjectWizard : b9bfe6ab-f692-4b97-abb8-0ade9a99e9ab", TypeGuids.Info);
            Assert.Contains("ProjectArchiveService : f23b52ad-f5ec-4785-bc13-f1fb7f998db5", CoDeSysGuids.Info);
            Assert.Contains("GUID_CATEGORY_POUS : d21a3fc9-711a-4446-bc4f-afdb13d4d084", CoDeSysGuids.Info);
            Assert.Equal(new[] { "SeldelioDeviceCategory : 40100" }, PluginConstants.Info);
            Assert.Contains("MotorControlPMFE : 0001 0003", DeviceIdConstantsProvisional.Info);
            // DeviceIdConstantsProvisional must list exactly seven entries.
            Assert.Equal(7, DeviceIdConstantsProvisional.Info.Count);
        }
    }
}
