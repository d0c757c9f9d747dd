/*
 * Defines the runtime resource tagged "message", which carries a single Text string. On a
 * TaskProcessorForm, GetPossibleTargetsAt turns a mouse position over its RichTextBox into a
 * message line and yields a target name built from two container constants plus that message. XML
 * reading and writing, Clone, Equals, GetHashCode and CopyFrom all work on Text alone. Apply only
 * asks the form to refresh its messages, and Extract takes Text from the adjusted target name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

using MineSched.Util;
using MineSched.Util.RuntimeResources;
using MineSched.UI.Core;
using MineSched.Graphics3D;
using MineSched.WinForms.RunTimeCustomisation;
using MineSched.Model.Messaging;

namespace MineSched.UI.RunTimeCustomisation
{
    [RuntimeResourceAttribute("message")]
    public class MineSchedMessageResource : WinformsRuntimeResource, ITextResource
    {
        public string Text { get; set; }

        public override IEnumerable<string> GetPossibleTargetsAt(Control containerControl, Control child, Point location)
        {
            if (containerControl is TaskProcessorForm && child is RichTextBox)
            {
                var messageBox = child as RichTextBox;
                var messagesForm = containerControl as TaskProcessorForm;

                // Maps the character under the cursor to a line index. lineStart is a line's start
                // offset and lineEnd its end; adding 1 steps over the '\n'. Example: "ab\ncd" gives
                // line 0 as 0..2 and line 1 as 3..5.
                int charIndex = messageBox.GetCharIndexFromPosition(location);
                string[] split = messageBox.Text.Split('\n');

                int lineStart = 0, lineEnd = 0, lineNumber = -1;
                for (int i = 0; i < split.Length; i++)
                {
                    lineEnd = lineStart + split[i].Length;
                    // The ranges never overlap because the next line starts at lineEnd + 1, and
                    // the <= lets the index of a '\n' count for the line before it. If nothing
                    // matches, lineNumber stays -1 and is passed on as -1.
                    if (charIndex >= lineStart && charIndex <= lineEnd)
                    {
                        lineNumber = i;
                    }
                    lineStart = lineEnd + 1;
                }

                var message = messagesForm.GetMessageAtLine(lineNumber);
                // With no message on that line the sequence is empty.
                if (message != null)
                {
                    yield return string.Format("{0}{1}{2}", RuntimeResourcesContainer.MESSAGE, RuntimeResourcesContainer.NAMESPACE, message.Message);
                }
            }
        }

        public override IRuntimeResourceEditor GetEditor()
        {
            return new SimpleStringResourceEditor();
        }

        public override void ReadFromXML(XElement elem)
        {
            // A missing "text" child element makes Element return null, so reading Value throws.
            Text = elem.Element("text").Value;
        }

        public override void WriteToXML(XElement elem)
        {
            elem.Add(new XElement("text", Text));
        }

        public override RuntimeResource Clone()
        {
            return new MineSchedMessageResource() { Text = Text };
        }

        public override bool Equals(object obj)
        {
            // Equality and GetHashCode both rest only on Text, so two resources whose Text is null
            // compare equal and hash to 0.
            return obj is MineSchedMessageResource && string.Equals(Text, ((MineSchedMessageResource)obj).Text);
        }

        public override int GetHashCode()
        {
            return Text == null ? 0 : Text.GetHashCode();
        }

        public override void CopyFrom(RuntimeResource source)
        {
            // Sources that do not implement ITextResource leave Text unchanged.
            if (source is ITextResource)
            {
                Text = ((ITextResource)source).Text;
            }
        }

        public override void Apply(object container, string targetName)
        {
            // Other containers are ignored, and Text is not pushed anywhere here; the form
            // re-reads messages when refreshing.
            if (container is TaskProcessorForm)
            {
                ((TaskProcessorForm)container).RefreshMessages();
            }
        }

        public override void Extract(object container, string targetName)
        {
            var control = string.Empty;
            // Both names are passed by ref, so Text gets targetName as AdjustNames leaves it, with
            // control starting empty.
            RuntimeResourcesContainer.AdjustNames(ref control, ref targetName);
            Text = targetName;
        }
    }
}
