/*
 * Holds named Guid fields parsed from string literals when the class is first used, with an Info
 * getter that lists every public field as 'name : value' by reflection, in whatever order
 * reflection returns them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Seldelio.Common
{
    public static class PluginGuids
    {
        /// <summary>
        /// Access a string list of all constants in this class
        /// </summary>
        public static List<string> Info
        {
            get
            {
                List<string> strings = new List<string>();
                foreach (FieldInfo info in typeof(PluginGuids).GetFields())
                {
                    strings.Add(info.Name + " : " + info.GetValue(null).ToString());
                }
                return strings;
            }
        }

        public static Guid SeldelioCommonPlugin = new Guid("{FA97263B-450F-4ac8-93A8-640CC80A4558}");
        public static Guid SeldelioCommonSystemInstance = new Guid("{E217550C-7099-423a-8D7F-AACD99E45257}");
        /// <summary>
        /// Parsed without braces while its neighbours use braces. The Guid string constructor
        /// accepts both forms, and ToString drops the braces, so Info shows every entry in the same
        /// form.
        /// </summary>
        public static Guid SeldelioDeviceCategory = new Guid("91A1735B-E5C8-42cb-94B4-3D14B23F699F");
        public static Guid SeldelioSystemInstance = new Guid("{93D235FB-C0F6-4C6E-8609-72AF3B2DCAEB}");
        public static Guid SeldelioWpfFrame = new Guid("9ee631c2-083c-44d3-a5f6-481516080eb1");
        public static Guid SeldelioParameterEditor = new Guid("2f1e68ba-0eca-4b4b-b522-a7f9ce3be62b");
        public static Guid SeldelioAC30Common = new Guid("{89851887-93C8-4B6E-A3E4-7D0AFCF5F20B}");
        public static Guid SeldelioStartQuickToolWizard = new Guid("{51D03C22-1299-401E-B05C-B2CB7EA9554C}");
        public static Guid SeldelioTraceFactory = new Guid("{59CB4197-5C9B-4BBA-A895-609D3C30EE1A}");
    }
}
