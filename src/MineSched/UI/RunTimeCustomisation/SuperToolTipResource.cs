/*
 * Stores a DevExpress super tooltip as three strings (title, content and footer) so that it can be
 * kept as a runtime resource, saved to and loaded from XML, compared and copied. SetupArgs
 * converts between those strings and the DevExpress setup object. Apply pushes the tooltip onto
 * the first matching control target that has a setter, and Extract reads it back from the first
 * target that has a getter.
 */
using System;
using System.Linq;
using DevExpress.Utils;
using MineSched.UI.Core.RunTimeCustomisation.Detail;
using MineSched.Util.RuntimeResources;
using System.Xml.Linq;

namespace MineSched.UI.RunTimeCustomisation
{
    [RuntimeResource("supertip")]
    public class SuperToolTipResource : DXRuntimeResource
    {
        public string Title
        {
            get;
            set;
        }
        
        public string Content
        {
            get;
            set;
        }

        public string Footer
        {
            get;
            set;
        }

        /// <summary>
        /// Each get builds a new setup object from the three strings, so changing the returned
        /// object does not change this resource; assigning null leaves all fields as they were.
        /// </summary>
        public SuperToolTipSetupArgs SetupArgs
        {
            get
            {
                SuperToolTipSetupArgs ssa = new SuperToolTipSetupArgs();
                ssa.Title.Text = this.Title;
                ssa.Contents.Text = this.Content;
                ssa.Footer.Text = this.Footer;
                return ssa;
            }
            set
            {
                if (value != null)
                {
                    this.Title = value.Title.Text;
                    this.Content = value.Contents.Text;
                    this.Footer = value.Footer.Text;
                }
            }
        }

        public override string ToString()
        {
            // The separator literal is a single backslash, giving for example "Save\Saves the
            // plan\F1".
            return Title + "\\" + Content + "\\" + Footer;
        }

        public override IRuntimeResourceEditor GetEditor()
        {
            return new SuperTipEditControl();
        }

        public override void ReadFromXML(XElement elem)
        {
            // A missing child element reads as an empty string, so a field saved as null comes
            // back as "".
            Title = elem.Element("title") == null ? "" : elem.Element("title").Value;
            Content = elem.Element("content") == null ? "" : elem.Element("content").Value;
            Footer = elem.Element("footer") == null ? "" : elem.Element("footer").Value;
        }

        public override void WriteToXML(XElement elem)
        {
            // Null or empty fields are written as no element at all, because XElement.Add skips
            // null arguments.
            elem.Add(
                 (string.IsNullOrEmpty(Title) ? null : new XElement("title", Title)),
                (string.IsNullOrEmpty(Content) ? null : new XElement("content", Content)),
                (string.IsNullOrEmpty(Footer) ? null : new XElement("footer", Footer))
                );
        }

        public override RuntimeResource Clone()
        {
            return new SuperToolTipResource()
            {
                Title = this.Title,
                Content = this.Content,
                Footer = this.Footer
            };
        }

        public override bool Equals(object obj)
        {
            SuperToolTipResource ssa = obj as SuperToolTipResource;
            if (ssa == null)
                return false;
            // A null field equals only another null field, so null and "" count as different here
            // even though they hash the same.
            return string.Equals(Title, ssa.Title, StringComparison.InvariantCulture)
            && string.Equals(Content, ssa.Content, StringComparison.InvariantCulture)
            && string.Equals(Footer, ssa.Footer, StringComparison.InvariantCulture);
        }

        public override int GetHashCode()
        {
            // Null fields hash as "", and because & binds before ^ the Title hash is XOR-ed with
            // the AND of the other two hashes.
            return (this.Title ?? "").GetHashCode() ^ (this.Content ?? "").GetHashCode() & (this.Footer ?? "").GetHashCode();
        }

        public override void Apply(object container, string targetName)
        {
            // Targets are copied to an array before the loop, and only the first target whose
            // operator has a setter receives the tooltip.
            foreach (var pair in GetPossibleTargets(container, targetName).ToArray())
            {
                var setter=pair.Value.SuperTipSetter;
                if (setter != null)
                {
                    setter(pair.Key, this.SetupArgs);
                    break;
                }
            }
        }

        public override void Extract(object container, string targetName)
        {
            // Reads from the first target that exposes a getter and overwrites all three fields
            // from it.
            foreach (var pair in GetPossibleTargets(container, targetName).ToArray())
            {
                var getter= pair.Value.SuperTipGetter;
                if (getter != null)
                {
                    this.SetupArgs = getter(pair.Key);
                    break;
                }
            }
        }

        protected override bool CanApply(IControlOperator op)
        {
            return op.SuperTipSetter != null;
        }

        public override void CopyFrom(RuntimeResource source)
        {
            SuperToolTipResource tsource = source as SuperToolTipResource;
            // A source of another type resets the fields from a new default setup object.
            this.SetupArgs = tsource == null ? new SuperToolTipSetupArgs() : tsource.SetupArgs;
        }
    }
}
