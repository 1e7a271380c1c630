/*
 * Writes a small catalogue to a temporary file, reads it through the internal ReadXmlFromFile of
 * XmlResourceServices, and checks the manufacturers and motors that result. The finally block
 * deletes the file whether or not an assertion fails.
 */
using System.IO;
using Seldelio.Common.Motors;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class MotorCatalogueTests
    {
        /// <summary>
        /// Two manufacturers: the first has one motor of each kind, the second has an empty
        /// InductionMotors element and no PermanentMagnetMotors element at all, and both must read
        /// back as empty lists.
        /// </summary>
        private const string Catalogue =
            "<MotorData><Manufacturers>" +
            "<MotorManufacturer name=\"Acme\">" +
            "<InductionMotors><InductionMotorData model=\"IM-4\" power=\"4.0\" voltage=\"400\" poles=\"4\" connection=\"Star\" /></InductionMotors>" +
            "<PermanentMagnetMotors><PermanentMagnetMotorData model=\"PM-1\" kT=\"1.5\" ratedTorque=\"12\" backEmf=\"90\" /></PermanentMagnetMotors>" +
            "</MotorManufacturer>" +
            "<MotorManufacturer name=\"Induction Only\"><InductionMotors /></MotorManufacturer>" +
            "</Manufacturers></MotorData>";

        [Fact]
        public void CatalogueFileReadsIntoManufacturersAndMotors()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, Catalogue);
                // Call invokes the internal method by reflection and returns object, so the result
                // is cast back to IMotorData.
                IMotorData data = (IMotorData)XmlResourceServicesTests.Call("ReadXmlFromFile", file, typeof(MotorData));

                Assert.Equal(2, data.Manufacturers.Count);
                IMotorManufacturer acme = data.Manufacturers[0];
                Assert.Equal("Acme", acme.Name);
                IInductionMotorData induction = Assert.Single(acme.InductionMotors);
                Assert.Equal("IM-4", induction.Model);
                // Attribute values stay strings, so "4.0" is not reformatted as a number; Speed,
                // which the XML leaves out, reads as null.
                Assert.Equal("4.0", induction.Power);
                Assert.Equal("Star", induction.Connection);
                Assert.Null(induction.Speed);
                IPermanentMagnetMotorData magnet = Assert.Single(acme.PermanentMagnetMotors);
                Assert.Equal("PM-1", magnet.Model);
                Assert.Equal("1.5", magnet.KT);
                Assert.Equal("90", magnet.BackEmf);

                IMotorManufacturer inductionOnly = data.Manufacturers[1];
                Assert.Empty(inductionOnly.InductionMotors);
                Assert.Empty(inductionOnly.PermanentMagnetMotors);

                // The catalogue file must be closed once it has been read.
                File.WriteAllText(file, Catalogue);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
