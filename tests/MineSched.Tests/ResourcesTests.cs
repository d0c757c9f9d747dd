/*
 * Checks that the program assembly's embedded resources can be read the way the program reads
 * them. One test walks every compiled .resources stream and opens it with the kind of
 * ResourceManager its owner would use. It records the value types it finds, then parses each
 * dialog text against the dialog DTD, opens the embedded master workbook and reads the support
 * regions XML. The Manager and Text helpers fetch a resource class's static ResourceManager by
 * reflection, so the named class must exist in the assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using MineSched.Util;
using SpreadsheetGear;
using Xunit;

namespace MineSched.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryResourceClassAndFormReadsItsEntries()
        {
            // XMLHelper only serves to find the assembly whose manifest resources are checked.
            Assembly program = typeof(XMLHelper).Assembly;
            // Collects the runtime type of each entry value; duplicates collapse, so the asserts
            // below test only that a type is present.
            var kinds = new HashSet<Type>();
            foreach (string name in program.GetManifestResourceNames().Where(n => n.EndsWith(".resources")))
            {
                // A resource class reads through its own ResourceManager, a form through a ComponentResourceManager.
                string baseName = name.Substring(0, name.Length - ".resources".Length);
                // GetType returns null when no type has the stream's base name; the chain below
                // then falls back to a plain ResourceManager built on that base name.
                Type type = program.GetType(baseName);
                // Both static visibilities are searched, so the property is found whether it is
                // public or not.
                PropertyInfo property = type == null ? null : type.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                // Resource classes use their own manager, types without that property get a
                // ComponentResourceManager, and nameless streams get a plain manager.
                ResourceManager manager = property != null ? (ResourceManager)property.GetValue(null, null)
                    : type != null ? new ComponentResourceManager(type) : new ResourceManager(baseName, program);
                // The arguments are invariant culture, create if missing and no parent fallback,
                // so only the neutral entries of each embedded stream are enumerated.
                foreach (DictionaryEntry entry in manager.GetResourceSet(CultureInfo.InvariantCulture, true, false))
                {
                    if (entry.Value != null)
                    {
                        kinds.Add(entry.Value.GetType());
                    }
                }
            }
            // Together these three types show that text, images and colours all deserialise from
            // the streams.
            Assert.Contains(typeof(string), kinds);
            Assert.Contains(typeof(Bitmap), kinds);
            Assert.Contains(typeof(Color), kinds);
            // The translation export reads every entry of the program's resource files in one pass.
            Assert.Contains(program.GetResources(), r => r.Key == "MineSched.UI.MainForm.resources/itemScenario.ItemAppearance.Normal.Font" && r.Value is Font);

            // Each dialog text parses against the dialog DTD, as a customised dialog is read.
            string dtd = Text(program, "MineSched.UI.Core.Properties.Resources", "MineSchedDialogDTD");
            foreach (DictionaryEntry entry in Manager(program, "MineSched.UI.Properties.DialogResources").GetResourceSet(CultureInfo.InvariantCulture, true, false))
            {
                // The same system id is passed to LoadXMLWithDTD together with a reader over the
                // DTD resource text.
                string xml = "<!DOCTYPE dialog SYSTEM \"MineSchedDialog.dtd\">" + entry.Value;
                Assert.Equal("dialog", XMLHelper.LoadXMLWithDTD(new StringReader(xml), "MineSchedDialog.dtd", new StringReader(dtd)).Root.Name.LocalName);
            }

            // The master workbook opens with the sheets the workbook upgrade copies from.
            var master = (byte[])Manager(program, "MineSched.Logic.Properties.Resources").GetObject("Master_MineSched_prod_params_71");
            // OpenFromMemory takes the raw bytes of the resource; the cast above fails if the
            // entry is not a byte array.
            IWorkbook workbook = Factory.GetWorkbookSet().Workbooks.OpenFromMemory(master);
            Assert.NotNull(workbook.Worksheets["ms_location"]);

            // The regions file is a plain embedded file rather than a .resources entry, so it is
            // read straight from its manifest stream by its full name.
            using (var regions = new StreamReader(program.GetManifestResourceStream("MineSched.UI.ErrorHandling.SupportRegions.xml")))
            {
                Assert.Contains("\"Unknown\"", regions.ReadToEnd());
            }
        }

        private static ResourceManager Manager(Assembly program, string className)
        {
            // This throws if the class or its static ResourceManager property is absent, so a
            // renamed resource class fails the test here.
            return (ResourceManager)program.GetType(className).GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null, null);
        }

        private static string Text(Assembly program, string className, string key)
        {
            return Manager(program, className).GetString(key);
        }
    }
}
