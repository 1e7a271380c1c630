/*
 * Exercises internal static methods of XmlResourceServices through reflection: round-tripping an
 * object through an XDocument, null results on failing input, deriving a resource path, and
 * finding an embedded resource by the end of its name.
 */
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Seldelio.Common.Motors;
using Seldelio.Common.Services;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class XmlResourceServicesTests
    {
        /// <summary>
        /// Calls an internal method of XmlResourceServices. Reflection is used rather than
        /// InternalsVisibleTo: Mono aborts when it reads the friend attributes of an assembly whose
        /// ThemeInfo attribute names PresentationFramework, which it lacks.
        /// </summary>
        internal static object Call(string method, params object[] args)
        {
            // Only non-public static methods are searched, so a misspelled name makes GetMethod
            // return null and the call throw NullReferenceException.
            return typeof(XmlResourceServices).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void ObjectToXmlReadsBackAsTheSameObject()
        {
            InductionMotorData motor = new InductionMotorData { Model = "IM-7", Frequency = "50" };

            XDocument doc = (XDocument)Call("ObjectToXml", motor);
            // The document from ObjectToXml is read back as the same type, so Model and Frequency
            // must survive the round trip.
            InductionMotorData back = (InductionMotorData)Call("ReadXmlFromXDocument", doc, typeof(InductionMotorData));

            Assert.Equal("IM-7", back.Model);
            Assert.Equal("50", back.Frequency);
        }

        [Fact]
        public void FailuresGiveNull()
        {
            string bad = Path.GetTempFileName();
            try
            {
                // The document is never closed, so reading it fails; the method must give null
                // rather than throw.
                File.WriteAllText(bad, "<MotorData><Manufacturers>");
                Assert.Null(Call("ReadXmlFromFile", bad, typeof(MotorData)));
            }
            finally
            {
                File.Delete(bad);
            }
            // A missing file, a null object and an absent resource name must also give null.
            Assert.Null(Call("ReadXmlFromFile", Path.Combine(Path.GetTempPath(), "no-such-catalogue.xml"), typeof(MotorData)));
            Assert.Null(Call("ObjectToXml", new object[] { null }));
            Assert.Null(Call("ReadXmlFromResource", "Seldelio.Common.Resources.None.xml", typeof(MotorData)));
            Assert.Null(Call("GetXElementFromXmlResource", "Seldelio.Common.Resources.None.xml"));
        }

        [Fact]
        public void GetResourcePathDropsNameAndLeadingNamespace()
        {
            // From "A.Resources.Dev.X.xml" the leading "A" and the trailing "X.xml" are dropped,
            // giving "Resources/Dev/"; with Data instead of Resources as the second segment the
            // result is empty.
            Assert.Equal("Resources/Dev/", Call("GetResourcePath", "A.Resources.Dev.X.xml"));
            Assert.Equal(string.Empty, Call("GetResourcePath", "A.Data.Dev.X.xml"));
        }

        [Fact]
        public void GetResourceStreamByNameFindsResourceByEndOfName()
        {
            // An embedded resource whose name ends in "G.RESOURCES" must exist and must not be
            // empty.
            using (Stream stream = (Stream)Call("GetResourceStreamByName", "G.RESOURCES"))
            {
                Assert.NotNull(stream);
                Assert.True(stream.Length > 0);
            }
        }
    }
}
