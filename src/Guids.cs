/*
 * Groups fixed identifiers into static classes: Guid fields parsed once, from literal text or from
 * numeric parts, when a class is first used, plus int and string constants. Every class except
 * stringPair has the same Info getter. It walks the class's own public fields by reflection and
 * renders each as 'name : value', so a field added to a class appears in its list with no other
 * change. Nothing here depends on call order. Info reads the values at the moment it is called and
 * builds a fresh list each time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Seldelio.Common
{
    /// <summary>
    /// Holds three Guid fields written in braced form. They are public static fields, not
    /// constants, and Info finds them as ordinary static fields.
    /// </summary>
    public static class TypeGuids
    {
        /// <summary>
        /// Access a string list of all constants in this class
        /// </summary>
        public static List<string> Info
        {
            get
            {
                // A new list is built on each read, so a caller may change the returned list
                // without affecting later results.
                List<string> strings = new List<string>();
                // GetFields with no binding flags returns public fields only, and in a static
                // class those are all static. Reflection does not promise declaration order, so
                // callers should not rely on the order of the list.
                foreach (FieldInfo info in typeof(TypeGuids).GetFields())
                {
                    // The target is null because every field is static. ToString renders a Guid as
                    // lowercase hyphenated digits with no braces, so the braced literals below
                    // show as bare digits in the list.
                    strings.Add(info.Name + " : " + info.GetValue(null).ToString());
                }
                return strings;
            }
        }

        /// <summary>
        /// The Guid string constructor accepts the braced form. An ill-formed literal would throw
        /// during the class's static initialization, on first use of any of its members.
        /// </summary>
        public static Guid SeldelioServiceCommand = new Guid("{10E000A4-43AD-4492-A426-90E867DDC452}");
        public static Guid SeldelioServiceCategory = new Guid("{8000E260-4978-42CF-AAD3-308F45B53E44}");
        public static Guid AC30ProjectWizard = new Guid("{B9BFE6AB-F692-4B97-ABB8-0ADE9A99E9AB}");
    }

    /// <summary>
    /// Mixes Guids parsed from strings with Guids built from their numeric parts; both give the
    /// same kind of value, and the comment above each numeric one shows its string form.
    /// </summary>
    public static class CoDeSysGuids
    {
        /// <summary>
        /// Access a string list of all constants in this class
        /// </summary>
        public static List<string> Info
        {
            get
            {
                List<string> strings = new List<string>();
                foreach (FieldInfo info in typeof(CoDeSysGuids).GetFields())
                {
                    strings.Add(info.Name + " : " + info.GetValue(null).ToString());
                }
                return strings;
            }
        }

        /// <summary>
        /// These literals have no braces and mix upper and lower case. Guid parsing ignores case,
        /// and Guids compare by value, so the written style makes no difference.
        /// </summary>
        public static Guid ViewCategory = new Guid("7550CC92-8A35-4635-A6A8-7B1882215928");
        public static Guid PreferencesCategory = new Guid("1AD19A5C-CC4A-400a-BA50-29328B8EEFB8");
        public static Guid WindowCategory = new Guid("F5E1F8E5-8EB7-481a-AA37-562F7BC9C464");
        public static Guid HelpCategory = new Guid("AB91AD5B-A221-457b-B0A7-04DEC62342CB");
        //! Build category
        public static Guid BuildCategory = new Guid("414200ce-c35b-4217-93a1-2d86f73732b0");
        //! Device category
        public static Guid DeviceCategory = new Guid("61aca6d6-f298-47be-972e-99601e7e9410");
        //! File category
        public static Guid FileCategory = new Guid("933fd0d8-81ea-4955-b480-24146f7ddd40");
        //! Installation category
        public static Guid InstallationCategory = new Guid("5d307819-752a-4ea4-bcac-d96d23491133");
        //! Library manager category
        public static Guid LibraryManagerCategory = new Guid("ad0b4c59-2bdc-4c59-af24-0347972cc4e8");
        //! Device objects category
        public static Guid ObjectCategory = new Guid("02abb186-7154-49dd-9b61-6357ac0d60ee");
        //! Online/debug category
        public static Guid OnlineCategory = new Guid("8ddbe3c7-2966-4ba9-a27b-7db46265241d");
        // {D2F02EDB-8505-46aa-A9FA-C12B12910F74}
        public static Guid GUID_INPUTASSISTANTSERVICE = new Guid(0xd2f02edb, 0x8505, 0x46aa, 0xa9, 0xfa, 0xc1, 0x2b, 0x12, 0x91, 0xf, 0x74);
        // {D21A3FC9-711A-4446-BC4F-AFDB13D4D084}
        public static Guid GUID_CATEGORY_POUS = new Guid(0xd21a3fc9, 0x711a, 0x4446, 0xbc, 0x4f, 0xaf, 0xdb, 0x13, 0xd4, 0xd0, 0x84);
        // {F769CD81-01CE-4a23-B68F-9DA743F87FD5}
        public static Guid GUID_CATEGORY_VARIABLES = new Guid(0xf769cd81, 0x1ce, 0x4a23, 0xb6, 0x8f, 0x9d, 0xa7, 0x43, 0xf8, 0x7f, 0xd5);
        // {c9e63a55-4e27-4440-9f79-e1cbdf183d70}
        public static Guid GUID_CATEGORY_TRACE_VARIABLES = new Guid(0xc9e63a55, 0x4e27, 0x4440, 0x9f, 0x79, 0xe1, 0xcb, 0xdf, 0x18, 0x3d, 0x70);
        // {4e3d7936-ab2b-4cfc-acfb-45f33f350485}
        public static Guid GUID_CATEGORY_PARAMETER = new Guid(0x4e3d7936, 0xab2b, 0x4cfc, 0xac, 0xfb, 0x45, 0xf3, 0x3f, 0x35, 0x04, 0x85);
        // {418320af-d2cf-42ce-816a-e045373c00d0}
        public static Guid GUID_CATEGORY_GLOBAL_VARIABLES = new Guid(0x418320af, 0xd2cf, 0x42ce, 0x81, 0x6a, 0xe0, 0x45, 0x37, 0x3c, 0x00, 0xd0);
        // {2241f47d-ff54-401d-9b58-1b55b530a1a5}
        public static Guid GUID_CATEGORY_LOCAL_VARIABLES = new Guid(0x2241f47d, 0xff54, 0x401d, 0x9b, 0x58, 0x1b, 0x55, 0xb5, 0x30, 0xa1, 0xa5);
        // {B06828CD-F400-4f26-AB61-EE945B3E0264}
        public static Guid GUID_CATEGORY_INSTANCECALLS = new Guid(0xb06828cd, 0xf400, 0x4f26, 0xab, 0x61, 0xee, 0x94, 0x5b, 0x3e, 0x02, 0x64);
        // {560CFF22-3AAB-4707-853D-91B6D702C666}
        public static Guid GUID_CODESYSLOGINSERVICE = new Guid(0x560cff22, 0x3aab, 0x4707, 0x85, 0x3d, 0x91, 0xb6, 0xd7, 0x02, 0xc6, 0x66);
        // {c7a2dcea-d175-45b1-a85b-4d589bcdbcbe}
        public static Guid GUID_LOGIN_ACTIVE_APPLICATION_COMMAND = new Guid(0xc7a2dcea, 0xd175, 0x45b1, 0xa8, 0x5b, 0x4d, 0x58, 0x9b, 0xcd, 0xbc, 0xbe);
        // {d796bf41-64f2-400d-bff7-6ac496ba2ffc}
        public static Guid GUID_LOGIN_SELECTED_APPLICATION_COMMAND = new Guid(0xd796bf41, 0x64f2, 0x400d, 0xbf, 0xf7, 0x6a, 0xc4, 0x96, 0xba, 0x2f, 0xfc);
        // {87cf633b-c70d-4e11-b40a-61bd7008fc78}
        public static Guid GUID_LOGOUT_ACTIVE_APPLICATION_COMMAND = new Guid(0x87cf633b, 0xc70d, 0x4e11, 0xb4, 0x0a, 0x61, 0xbd, 0x70, 0x08, 0xfc, 0x78);
        // {ad6955d2-2713-4828-9d6c-1c0cf20abdbe}
        public static Guid GUID_LOGOUT_SELECTED_APPLICATION_COMMAND = new Guid(0xad6955d2, 0x2713, 0x4828, 0x9d, 0x6c, 0x1c, 0x0c, 0xf2, 0x0a, 0xbd, 0xbe);
        // 84d12aa5-3225-473b-9df6-18af40889bdf
        public static Guid GUID_DEVICEOBJECTFACTORY = new Guid(0x84d12aa5, 0x3225, 0x473b, 0x9d, 0xf6, 0x18, 0xaf, 0x40, 0x88, 0x9b, 0xdf);
        // {6F9DAC99-8DE1-4efc-8465-68AC443B7D08}
        public static Guid GUID_POUOBJECT = new Guid(0x6f9dac99, 0x8de1, 0x4efc, 0x84, 0x65, 0x68, 0xac, 0x44, 0x3b, 0x7d, 0x08);
        // {CC393387-A21C-4f68-A3E3-84C36951965D}
        public static Guid GUID_STIMPLEMENTATIONOBJECTFACTORY = new Guid(0xcc393387, 0xa21c, 0x4f68, 0xa3, 0xe3, 0x84, 0xc3, 0x69, 0x51, 0x96, 0x5d);
        // {AE1DE277-A207-4a28-9EFB-456C06BD52F3}
        public static Guid GUID_TASKCONFIGOBJECT = new Guid(0xae1de277, 0xa207, 0x4a28, 0x9e, 0xfb, 0x45, 0x6c, 0x06, 0xbd, 0x52, 0xf3);
        // {98A2708A-9B18-4f31-82ED-A1465B24FA2D}
        public static Guid GUID_TASKOBJECT = new Guid(0x98a2708a, 0x9b18, 0x4f31, 0x82, 0xed, 0xa1, 0x46, 0x5b, 0x24, 0xfa, 0x2d);
        // {977AAA11-CA74-4883-9815-218B43EEE295}
        public static Guid GUID_TASKCONFIGFACTORY = new Guid(0x977aaa11, 0xca74, 0x4883, 0x98, 0x15, 0x21, 0x8b, 0x43, 0xee, 0xe2, 0x95);
        public static Guid DeviceEditorPlugin = new Guid("bf8e6be2-43a8-45a1-8a24-53776e2d3cd4");
        /// <summary>
        /// Written as 32 digits with no hyphens or braces, a form the Guid string constructor also
        /// accepts.
        /// </summary>
        public static Guid ProjectArchiveService = new Guid("F23B52ADF5EC4785BC13F1FB7F998DB5");
    }

    public static class PluginConstants
    {
        /// <summary>
        /// A compile-time constant, which GetFields still returns. GetValue(null) yields the boxed
        /// int, and ToString prints it in decimal rather than in the hex form written here.
        /// </summary>
        public const int SeldelioDeviceCategory = 0x9ca4;

        /// <summary>
        /// Access a string list of all constants in this class
        /// </summary>
        public static List<string> Info
        {
            get
            {
                List<string> strings = new List<string>();
                foreach (FieldInfo info in typeof(PluginConstants).GetFields())
                {
                    strings.Add(info.Name + " : " + info.GetValue(null).ToString());
                }
                return strings;
            }
        }
    }

    public static class DeviceIdConstantsProvisional
    {
        /// <summary>
        /// Info lists these string constants exactly as written, inner space included, because they
        /// are plain text and are not parsed.
        /// </summary>
        public const string NextGenVersatile = "0000 0001";

        // Provisional target Ids
        public const string CommsFE = "0001 0001";
        public const string IOFE = "0001 0002";
        public const string MotorControlPMFE = "0001 0003";
        public const string MotorControlIMFE = "0001 0004";
        public const string MMIFE = "0001 0005";
        public const string FeedbackFE = "0001 0006";

        /// <summary>
        /// Access a string list of all constants in this class
        /// </summary>
        public static List<string> Info
        {
            get
            {
                List<string> strings = new List<string>();
                foreach (FieldInfo info in typeof(DeviceIdConstantsProvisional).GetFields())
                {
                    strings.Add(info.Name + " : " + info.GetValue(null).ToString());
                }
                return strings;
            }
        }
    }

    /// <summary>
    /// A plain pair of settable strings with no behaviour of its own; both properties are null
    /// until set.
    /// </summary>
    public class stringPair
    {
        public string Message { get; set; }
        public string Detail { get; set; }
    }
}
