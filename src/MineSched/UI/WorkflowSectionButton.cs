/*
 * Holds the data for one workflow toolbar button: its section definition, name, caption, image and
 * child buttons, all fixed at construction as readonly fields. Children lets buttons nest into a
 * tree, and two properties stay settable afterwards.
 */
using System.Drawing;
using MineSched.Logic;

namespace MineSched.UI
{
    public class WorkflowSectionButton
    {
        public readonly Image Image;   
        public readonly string Name;
        public readonly string Caption;
        public readonly WorkflowSectionButton[] Children;
        public readonly WorkflowSectionDefinition Section;
        public WorkflowSectionButton(WorkflowSectionDefinition sectionDefinition, string name, string caption, Image image, WorkflowSectionButton[] children, bool replaceSpaceInCaptionWithNewLine = true)
        {
            Section = sectionDefinition;
            Children = children;
            Image = image;
            Name = name;
            Caption = caption;
            this.ReplaceSpaceInCaptionWithNewLine = replaceSpaceInCaptionWithNewLine;
        }

        public bool ReplaceSpaceInCaptionWithNewLine { get; set; }
        /// <summary>
        /// Settable at any time, unlike the readonly fields; nothing in this class assigns it.
        /// </summary>
        public WorkflowSectionButton LastSelectedChild { get; set; }

    }
}
