/*
 * Holds one customisable resource's values per culture, next to a snapshot set, with both
 * dictionaries keyed through CultureInfoComparer.Default. StoreOriginals fills the snapshot from
 * the current values so later edits to Values can be compared against or reverted to what was
 * there before.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using MineSched.Util;
using MineSched.Util.RuntimeResources;
using MineSched.UI.Core;
using MineSched.Graphics3D;
using MineSched.WinForms.RunTimeCustomisation;
using System.Windows.Input;
using MineSched.Model.Messaging;

namespace MineSched.UI.RunTimeCustomisation
{
    public class EditableRuntimeResource
    {
        public string Container { get; set; }
        public string Target { get; set; }
        public string Type { get; set; }

        private Dictionary<CultureInfo, RuntimeResource> values = new Dictionary<CultureInfo, RuntimeResource>(CultureInfoComparer.Default);
        public Dictionary<CultureInfo, RuntimeResource> Values { get { return values; } }

        private Dictionary<CultureInfo, RuntimeResource> originals = new Dictionary<CultureInfo, RuntimeResource>(CultureInfoComparer.Default);
        public Dictionary<CultureInfo, RuntimeResource> Originals { get { return originals; } }

        internal void StoreOriginals()
        {
            // Each culture's value is stored as a Clone and overwrites any earlier snapshot for
            // that culture, while snapshot entries for cultures no longer in values stay as they
            // were.
            foreach (KeyValuePair<CultureInfo, RuntimeResource> p in values) Originals[p.Key] = p.Value.Clone();
        }
    }
}
