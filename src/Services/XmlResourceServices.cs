/*
 * Turns XML into objects and objects into XML with XmlSerializer, and finds XML embedded as
 * manifest resources in the executing assembly. The read helpers take a resource name, a file path
 * or an XDocument plus a target type, and return the deserialized object or null. Each failure
 * they catch is traced and returned as null, so callers must test for null and cannot tell a
 * missing source from bad XML. GetResourceStreamByName catches nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Seldelio.Common.Services
{
    public class XmlResourceServices
    {
        internal static object ReadXmlFromResource(string filename, Type target)
        {
            Stream stm = null;
            XmlReader reader = null;
            object result = null;

            try
            {
                // The name must match a manifest resource exactly. When none matches, the stream
                // is null and XmlReader.Create throws, which lands in the catch and gives a null
                // result.
                stm = Assembly.GetExecutingAssembly().GetManifestResourceStream(filename);
                // CloseInput makes closing the reader close the stream too, which is why the
                // finally block closes the stream directly only when no reader was created.
                reader = XmlReader.Create(stm, new XmlReaderSettings { CloseInput = true });
                XmlSerializer serializer = new XmlSerializer(target);
                result = serializer.Deserialize(reader);
            }
            catch
            {
                Trace.TraceError("PDQ:ReadXmlFromResource1");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                else if (stm != null)
                    try
                    {
                        stm.Close();
                    }
                    catch
                    {
                        Trace.TraceError("PDQ:ReadXmlFromResource2");
                    }     
            }
            return result;
        }

        internal static object ReadXmlFromFile(string filename, Type target)
        {
            Stream stm = null;
            XmlReader reader = null;
            object result = null;

            try
            {
                // A missing or unreadable file throws here, leaving both stm and reader null, so
                // the finally block has nothing to close.
                stm = new FileStream(filename, FileMode.Open, FileAccess.Read);
                reader = XmlReader.Create(stm, new XmlReaderSettings { CloseInput = true });
                XmlSerializer serializer = new XmlSerializer(target);
                result = serializer.Deserialize(reader);
            }
            catch
            {
                Trace.TraceError("PDQ:ReadXmlFromResource3");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                else if (stm != null)
                    try
                    {
                        stm.Close();
                    }
                    catch
                    {
                        Trace.TraceError("PDQ:ReadXmlFromResource4");
                    }
            }
            return result;
        }
        internal static object ReadXmlFromXDocument(XDocument doc, Type target)
        {
            XmlReader reader = null;
            object result = null;

            try
            {
                // A null document throws here and is caught like any other failure.
                reader = doc.CreateReader();
                XmlSerializer serializer = new XmlSerializer(target);
                result = serializer.Deserialize(reader);
            }
            catch
            {
                Trace.TraceError("PDQ:ReadXmlFromResource5");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return result;
        }
        internal static XDocument ObjectToXml(object source)
        {
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                // A null source throws here inside the try, so it yields null just like a
                // serialization failure.
                XmlSerializer xmlSerializer = new XmlSerializer(source.GetType());
                xmlSerializer.Serialize(stream, source);

                // The serialized bytes are decoded as UTF-8 and reparsed. The finally block still
                // closes the stream after this return value is computed.
                return XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray()));
            }
            catch
            {
                Trace.TraceError("PDQ:ObjectToXml" );
            }
            finally
            {
                try
                {
                    stream.Close();
                }
                catch
                {
                    Trace.TraceError("PDQ:ObjectToXml2" );
                }
            }
            return null;
        }
        internal static string GetResourcePath(string path)
        {
            string resourcePath = string.Empty;
            try
            {
                // Strips the last two dot-separated parts, then everything before "Resources". For
                // 'Seldelio.Common.Resources.Motor.params.xml' this gives
                // 'Seldelio.Common.Resources.Motor', then 'Resources.Motor', then
                // 'Resources/Motor/'. Too few dots, or no "Resources", makes Remove throw and
                // yields an empty string.
                resourcePath = path.Remove(path.LastIndexOf('.'));
                resourcePath = resourcePath.Remove(resourcePath.LastIndexOf('.'));  //Assume that last part of namespace is the devicename in this plugin..
                resourcePath = resourcePath.Remove(0, resourcePath.IndexOf("Resources"));
                resourcePath = resourcePath.Replace('.', '/') + "/";
            }
            catch
            {
                Trace.TraceError("PDQ:GetResourcePath" );
                resourcePath = string.Empty;
            }
            return resourcePath;
        }
        internal static XElement GetXElementFromXmlResource(string resourcePath)
        {
            Stream stm = null;
            XElement elem = null;
            try
            {
                stm = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath);
                // A missing resource gives a null stream that makes Load throw, so the result is
                // null.
                elem = XElement.Load(stm);
            }
            catch
            {
                Trace.TraceError("PDQ:GetXElementFromXmlResource" );
            }
            finally
            {
                if (stm != null)
                    stm.Close();
            }
            return elem;
        }
        internal static Stream GetResourceStreamByName(string resourceName)
        {
            Assembly current = Assembly.GetExecutingAssembly();
            string[] resources =current.GetManifestResourceNames();
                  
            // Any resource name ending with the given text matches, ignoring case, and the first
            // in the assembly's list wins; 'list.xml' also matches a name ending 'Playlist.xml'.
            // With no match the name becomes null and the next call throws ArgumentNullException
            // uncaught.
            resourceName =
                (from n in resources
                where n.EndsWith(resourceName, StringComparison.InvariantCultureIgnoreCase)
                select n).FirstOrDefault();

            return current.GetManifestResourceStream(resourceName);
        }
    }
}
