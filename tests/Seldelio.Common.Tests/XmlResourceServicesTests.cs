using System.IO;
using System.Xml.Linq;
using Seldelio.Common.Motors;
using Seldelio.Common.Services;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class XmlResourceServicesTests
    {
        [Fact]
        public void ObjectToXmlReadsBackAsTheSameObject()
        {
            InductionMotorData motor = new InductionMotorData { Model = "IM-7", Frequency = "50" };

            XDocument doc = XmlResourceServices.ObjectToXml(motor);
            InductionMotorData back = (InductionMotorData)XmlResourceServices.ReadXmlFromXDocument(doc, typeof(InductionMotorData));

            Assert.Equal("IM-7", back.Model);
            Assert.Equal("50", back.Frequency);
        }

        [Fact]
        public void FailuresGiveNull()
        {
            string bad = Path.GetTempFileName();
            try
            {
                File.WriteAllText(bad, "<MotorData><Manufacturers>");
                Assert.Null(XmlResourceServices.ReadXmlFromFile(bad, typeof(MotorData)));
            }
            finally
            {
                File.Delete(bad);
            }
            Assert.Null(XmlResourceServices.ReadXmlFromFile(Path.Combine(Path.GetTempPath(), "no-such-catalogue.xml"), typeof(MotorData)));
            Assert.Null(XmlResourceServices.ObjectToXml(null));
            Assert.Null(XmlResourceServices.ReadXmlFromResource("Seldelio.Common.Resources.None.xml", typeof(MotorData)));
            Assert.Null(XmlResourceServices.GetXElementFromXmlResource("Seldelio.Common.Resources.None.xml"));
        }

        [Fact]
        public void GetResourcePathDropsNameAndLeadingNamespace()
        {
            Assert.Equal("Resources/Dev/", XmlResourceServices.GetResourcePath("A.Resources.Dev.X.xml"));
            Assert.Equal(string.Empty, XmlResourceServices.GetResourcePath("A.Data.Dev.X.xml"));
        }

        [Fact]
        public void GetResourceStreamByNameFindsResourceByEndOfName()
        {
            using (Stream stream = XmlResourceServices.GetResourceStreamByName("G.RESOURCES"))
            {
                Assert.NotNull(stream);
                Assert.True(stream.Length > 0);
            }
        }
    }
}
