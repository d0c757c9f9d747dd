/*
 * Holds one customised text string and moves it between controls and XML. Apply and Extract ask
 * the base class for the candidates registered under a target name and use the first operator that
 * has the needed accessor. CanApply leaves out operators without a text setter. Equality, hashing,
 * cloning and copying all depend on Text alone.
 */
using System;
using System.Linq;
using MineSched.UI.Core.RunTimeCustomisation.Detail;
using MineSched.UI.RunTimeCustomisation;
using MineSched.Util.RuntimeResources;
using System.Xml.Linq;

namespace MineSched.UI.DX.RunTimeCustomisation
{
    [RuntimeResource("label")]
    public class LabelResource : DXRuntimeResource, ITextResource
    {
        public String Text
        {
            get;
            set;
        }

        public override IRuntimeResourceEditor GetEditor()
        {
            return new SimpleStringResourceEditor();
        }

        public override void Apply(Object container, String targetName)
        {
            // Candidates are tried in order and the loop stops after the first setter, so at most
            // one target receives the text.
            var items = GetPossibleTargets(container, targetName).ToArray();

            foreach (var keyValue in items)
            {
                Action<Object, String> textSetter;

                if ((textSetter = keyValue.Value.TextSetter) != null)
                {
                    textSetter(keyValue.Key, Text);
                    break;
                }
            }
        }

        public override void Extract(Object container, String targetName)
        {
            var items = GetPossibleTargets(container, targetName).ToArray();

            foreach (var keyValue in items)
            {
                Func<Object, String> textGetter;

                if ((textGetter = keyValue.Value.TextGetter) != null)
                {
                    // If no candidate has a getter, Text keeps its previous value.
                    Text = textGetter(keyValue.Key);
                    break;
                }
            }
        }

        public override void ReadFromXML(XElement elem)
        {
            // Value joins all descendant text, so any child elements are flattened into Text.
            this.Text = elem.Value;
        }

        public override void WriteToXML(XElement elem)
        {
            // Text is added as text content; a null Text adds nothing.
            elem.Add(Text);
        }

        public override RuntimeResource Clone()
        {
            return new LabelResource() { Text = this.Text };
        }

        public override bool Equals(Object obj)
        {
            var o = obj as LabelResource;

            if (o == null)
                return false;

            // Two null texts compare equal, but a null and an empty text do not.
            return String.Equals(Text, o.Text, StringComparison.InvariantCulture);
        }

        public override int GetHashCode()
        {
            return Text == null ? 0 : Text.GetHashCode();
        }

        public override void CopyFrom(RuntimeResource source)
        {
            ITextResource res;

            // Any ITextResource source supplies its text; any other source clears Text to empty
            // rather than leaving it unchanged.
            if ((res = source as ITextResource) != null)
                Text = res.Text;
            else
                Text = String.Empty;
        }

        protected override bool CanApply(MineSched.UI.Core.RunTimeCustomisation.Detail.IControlOperator op)
        {
            return op.TextSetter != null;
        }
    }
}
