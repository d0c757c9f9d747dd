/*
 * Stores a dialog's XML definition as a runtime resource under the "dialog" key and moves it
 * between a live VistaDialog and resource XML. ReadFromXML prefixes the inner dialog element with
 * a declaration and DOCTYPE before parsing, and WriteToXML appends the document root. Extract
 * reads a live dialog's XML, while Apply reloads a dialog of matching name with the stored root
 * and its last arguments. Equality and hashing both use the serialised XML text.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using MineSched.Util.RuntimeResources;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Drawing;
using MineSched.WinForms.RunTimeCustomisation;
using MineSched.UI.DX;

namespace MineSched.UI.RunTimeCustomisation
{
    [RuntimeResource("dialog")]
    public class VistaDialogRuntimeResource : WinformsRuntimeResource
    {
        public XDocument DialogXML { get; set; }

        /// <summary>
        /// Returns the root's maininstruction text when the document, root and that element all
        /// exist, otherwise "Dialog".
        /// </summary>
        public override string ToString()
        {
            if (DialogXML != null)
            {
                if (DialogXML.Root != null)
                {
                    if (DialogXML.Root.Element("maininstruction") != null)
                    {
                        return DialogXML.Root.Element("maininstruction").Value;
                    }
                }
            }
            return "Dialog";
        }

        /// <summary>
        /// Yields the container's Name only for a VistaDialog; otherwise yields nothing, and child
        /// and location are never read.
        /// </summary>
        public override IEnumerable<string> GetPossibleTargetsAt(System.Windows.Forms.Control containerControl, System.Windows.Forms.Control child, System.Drawing.Point location)
        {
            if (containerControl is VistaDialog)
            {
                yield return ((VistaDialog)containerControl).Name;
                yield break;
            }
        }

        public override IRuntimeResourceEditor GetEditor()
        {
            return new VistaDialogResourceEditor();
        }

        public override void ReadFromXML(XElement elem)
        {
            string docType = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + Environment.NewLine
                + "<!DOCTYPE dialog SYSTEM \"../../../../../../Libraries/MineSched.UI.Core/Resources/MineSchedDialog.dtd\">" + Environment.NewLine;
            // When elem has no dialog child, Element returns null and the ToString call throws.
            string fullXML = docType + elem.Element("dialog").ToString();
            XDocument doc = VistaDialog.ParseXML(fullXML);
            DialogXML = doc;
        }

        public override void WriteToXML(XElement elem)
        {
            elem.Add(this.DialogXML.Root);
        }

        public override Util.RuntimeResources.RuntimeResource Clone()
        {
            VistaDialogRuntimeResource res = new VistaDialogRuntimeResource();
            // The clone shares the same XDocument instance, so later edits to that document show
            // in both.
            res.DialogXML = this.DialogXML;
            return res;
        }

        public override bool Equals(object obj)
        {
            VistaDialogRuntimeResource other = obj as VistaDialogRuntimeResource;
            if (other == null)
                return false;
            // Equal means identical serialised text, and GetHashCode hashes that same string so
            // the two agree.
            return this.DialogXML.ToString() == other.DialogXML.ToString();
        }

        public override int GetHashCode()
        {
            return this.DialogXML.ToString().GetHashCode();
        }

        public override void Apply(object container, string targetName)
        {
            if (container is VistaDialog)
            {
                VistaDialog dlg = (VistaDialog)container;
                // A dialog whose Name differs from targetName is left untouched.
                if (dlg.Name == targetName)
                    dlg.ReloadFromXML(DialogXML.Root, dlg.LastArguments);
            }
        }
        public override void Extract(object container, string targetName)
        {
            if (container is VistaDialog)
            {
                VistaDialog dlg = (VistaDialog)container;
                // The temporary wrapper gives ReadFromXML a parent to search for the dialog child,
                // then replaces this resource's document.
                this.ReadFromXML(new XElement("tempwrapper", dlg.DialogXML));
            }
        }
        public override void CopyFrom(Util.RuntimeResources.RuntimeResource other)
        {
            // A direct cast, so an argument of any other type throws InvalidCastException; the
            // document reference is shared, not copied.
            this.DialogXML = ((VistaDialogRuntimeResource)other).DialogXML;
        }
    }
}
