/*
 * Holds a control's null text as a customisable resource and moves it between the resource and
 * live controls. Apply and Extract resolve a target name through the inherited GetPossibleTargets,
 * then use the first operator that offers a null-text setter or getter. ReadFromXML and WriteToXML
 * store Text as element content, and Clone, CopyFrom and Equals work on Text alone.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using MineSched.UI.Core.RunTimeCustomisation.Detail;
using MineSched.UI.RunTimeCustomisation;
using MineSched.Util.RuntimeResources;
using MineSched.WinForms.RunTimeCustomisation;

namespace MineSched.UI.DX.RunTimeCustomisation
{
    /// <summary>
    /// 空文本资源解析器。
    /// </summary>
    [RuntimeResource("nulltext")]
    public class NullTextResource : DXRuntimeResource, ITextResource
    {
        #region IRuntimeResourceEditor Members

        /// <summary>
        /// 操作符是否支持设置空文本。
        /// </summary>
        protected override bool CanApply(IControlOperator op)
        {
            // Used by the inherited GetPossibleTargetsAt, so only controls whose operator can set
            // null text are offered as targets for this resource.
            return op.NullTextSetter != null;
        }

        /// <summary>
        /// 编辑时的界面。
        /// </summary>
        /// <returns></returns>
        public override IRuntimeResourceEditor GetEditor()
        {
            return new SimpleStringResourceEditor();
        }

        /// <summary>
        /// 应用于容器。
        /// </summary>
        /// <param name="container"></param>
        /// <param name="targetName"></param>
        public override void Apply(object container, string targetName)
        {
            // ToArray runs the whole lazy lookup, including field reflection and the control
            // search, before any setter is called. Only the first candidate with a setter receives
            // Text; later matches for the same name are left untouched.
            var ps = GetPossibleTargets(container, targetName).ToArray();
            foreach (var pair in ps)
            {
                var del = pair.Value.NullTextSetter;
                if (del != null)
                {
                    del(pair.Key, Text);
                    break;
                }
            }
        }

        /// <summary>
        /// 从容器上抽取出来。
        /// </summary>
        /// <param name="container"></param>
        /// <param name="targetName"></param>
        public override void Extract(object container, string targetName)
        {
            var ps = GetPossibleTargets(container, targetName).ToArray();
            foreach (var pair in ps)
            {
                var del = pair.Value.NullTextGetter;
                if (del != null)
                {
                    // Mirrors Apply: the first candidate whose operator has a null-text getter
                    // supplies Text. If none has one, Text keeps its previous value.
                    Text = del(pair.Key);
                    break;
                }
            }
        }
        #endregion

        #region ISimpleStringResource Members

        /// <summary>
        /// 返回或设置提示文本。
        /// </summary>
        public string Text { get; set; }

        #endregion

        #region IRuntimeResource Members

        /// <summary>
        /// 从XML解析。
        /// </summary>
        /// <param name="elem"></param>
        public override void ReadFromXML(XElement elem)
        {
            // Value joins all text inside the element, so an empty element gives an empty string,
            // not null.
            Text = elem.Value;
        }

        /// <summary>
        /// 写入XML。
        /// </summary>
        /// <param name="elem"></param>
        public override void WriteToXML(XElement elem)
        {
            // A null Text adds nothing, so reading this element back yields an empty string rather
            // than null.
            elem.Add(Text);
        }

        /// <summary>
        /// 返回一个副本。
        /// </summary>
        /// <returns></returns>
        public override RuntimeResource Clone()
        {
            return new NullTextResource()
            {
                Text = Text
            };
        }

        /// <summary>
        /// 等同性比较。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            var other = obj as NullTextResource;
            if (other == null)
            {
                return false;
            }
            // Two null texts compare equal, and an object of any other type is never equal.
            return string.Equals(this.Text, other.Text,
                                StringComparison.InvariantCulture);

        }

        /// <summary>
        /// 取哈希值。
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A null Text hashes to 0.
            return this.Text == null ? 0 : this.Text.GetHashCode();
        }

        /// <summary>
        /// 从源数值复制。
        /// </summary>
        /// <param name="source"></param>
        public override void CopyFrom(RuntimeResource source)
        {
            // Any ITextResource source can be copied from, not only NullTextResource. Any other
            // source clears Text to an empty string instead of leaving it unchanged.
            var textSource = source as ITextResource;
            if (textSource != null)
            {
                this.Text = textSource.Text;
            }
            else
            {
                this.Text = string.Empty;
            }
        }

        #endregion
    }

}
