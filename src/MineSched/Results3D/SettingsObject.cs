/*
 * Wraps a settings XML element, deep-copied on construction so later edits to the source element
 * do not reach this object.
 */
using System.Xml.Linq;
using JetBrains.Annotations;

namespace MineSched.Results3D {
    public class SettingsObject : AnimationObject {
        [NotNull]
        private readonly XElement settingsXML;

        public SettingsObject([NotNull] XElement x)
            : base(null) {
            settingsXML = new XElement(x);
        }

        [NotNull]
        public XElement SettingsXML {
            get { return settingsXML; }
        }
    }
}
