/*
 * Holds a fixed description of one workflow section: its WorkflowSections value, the UI type,
 * whether it is modal, and the scenario configurations that allow it, plus a settable Tag that any
 * caller can use.
 */
using MineSched.Model;
using MineSched.Util.Localization;

namespace MineSched.Logic {
    public class WorkflowSectionDefinition {
        public readonly WorkflowSections Section;
        public readonly System.Type SectionUIType;
        public readonly Modality Modal;
        /// <summary>
        /// Never null after construction: a non-empty caller array is kept as the same instance, so
        /// later changes to that array show here; otherwise a new three-element array is used.
        /// </summary>
        public readonly ScenarioConfigurations[] AllowedConfigurations;

        [NonLocalised]
        public enum Modality {
            Modal,NotModal
        }

        /// <summary>
        /// Modal defaults to NotModal when omitted, and type is stored without checks.
        /// </summary>
        public WorkflowSectionDefinition(WorkflowSections section, System.Type type,
            ScenarioConfigurations[] allowedConfigurations, Modality modal = Modality.NotModal) {
            Section = section;
            Modal = modal;
            // A null or empty list means the section is allowed in every configuration a new
            // scenario can take (surface, underground, both).
            if (allowedConfigurations != null && allowedConfigurations.Length > 0)
                AllowedConfigurations = allowedConfigurations;
            else
                AllowedConfigurations = new[] {
                    ScenarioConfigurations.Surface, ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground
                };
            SectionUIType = type;
        }

        /// <summary>
        /// Taken from the enum member name, so WorkflowSections.Haulage gives "Haulage" and
        /// renaming a member changes this string.
        /// </summary>
        public string ConfigName { get { return Section.ToString(); } }

        public object Tag { get; set; }
    }
}
