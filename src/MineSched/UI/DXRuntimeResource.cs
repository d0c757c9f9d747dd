/*
 * Base for runtime resources that target DevExpress and WinForms controls. It maps between target
 * names and live objects through a shared, ordered list of control operators. GetPossibleTargetsAt
 * turns a clicked child and point into at most one target name. GetPossibleTargets turns a stored
 * name back into object and operator pairs: it tries an enum value first, then fields, nested
 * controls and the container itself. Derived resources use CanApply to choose which operators they
 * accept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.UI.Core.RunTimeCustomisation.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;
using MineSched.WinForms.RunTimeCustomisation;

namespace MineSched.UI
{
    /// <summary>
    /// 运行时资源,走Devexpress控件。
    /// </summary>
    public abstract class DXRuntimeResource : WinformsRuntimeResource
    {
        /// <summary>
        /// 是否可以应用到指定的操作符。
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        protected abstract bool CanApply(IControlOperator op);

        #region IRuntimeResource成员

        /// <summary>
        /// 获得可能能够容纳的内容。
        /// </summary>
        public override IEnumerable<string> GetPossibleTargetsAt(Control containerControl, Control child,
            Point location)
        {
            //Dialog是可以容纳任何控件的，返回为空。
            if (containerControl is DX.VistaDialog)
            {
                yield break;
            }

            // Operators are tried in list order, and the first one that names a non-empty target
            // and passes CanApply wins, so at most one name is yielded. An operator that matches
            // but fails CanApply lets later operators try.
            foreach (var op in Operators)
            {
                var target = op.GetTargetAt(containerControl, child, location);
                if (!string.IsNullOrEmpty(target) && CanApply(op))
                {
                    yield return target;
                    yield break;
                }
            }
        }

        /// <summary>
        /// 能够容纳当前内容的控件和操作符。
        /// </summary>
        public virtual IEnumerable<KeyValuePair<object, IControlOperator>> GetPossibleTargets(object container, string targetName)
        {
            //枚举的情况
            var prefix = string.Empty;
            // AdjustNames may rewrite both values by reference; afterwards prefix is compared with
            // ENUM to detect an enum value name.
            RuntimeResourcesContainer.AdjustNames(ref prefix, ref targetName);

            var pieces = targetName.Split('.');
            if (prefix == RuntimeResourcesContainer.ENUM
                && pieces.Length >= 2)
            {
                //枚举类型的name[枚举类型名.枚举值再被定义...]
                var enumTypeName = pieces[0];
                // All pieces but the last form the type name: for A.B.Red the loop builds A.B and
                // the value name is Red. With two pieces, such as Color.Red, the loop does not
                // run.
                for (int i = 1; i + 1 < pieces.Length; i++)
                {
                    enumTypeName = enumTypeName + "." + pieces[i];
                }
                var valueName = pieces.Last();
                //默认解析MineSched名称空间下的枚举，如果不是，放弃获取。
                var enumType = ClassHelper.FindTypeWithName(AppDomain.CurrentDomain, "MineSched", enumTypeName);
                if (enumType != null)
                {
                    // If the type or the value is not found, resolution falls through to the
                    // control lookup below with the same pieces.
                    var val = EnumLocalizer.GetEnumValue(enumType, valueName);
                    if (val != null)
                    {
                        //找到枚举，返回枚举值所在的操作符,枚举是没有具体的目标的
                        yield return new KeyValuePair<object, IControlOperator>(val, new EnumOperator());
                        yield break;
                    }
                }
            }
            var containerControl = container as Control;
            if (containerControl != null)
            {
                // $this names the container itself, checked with no subtargets; the field and
                // control lookups are skipped.
                if (targetName == "$this")
                {
                    foreach (var operatorPair in GetPossibleTargets(containerControl, containerControl, new string[0]))
                    {
                        yield return operatorPair;
                    }
                    yield break;
                }
                var firstPiece = pieces[0];
                // The first piece is read as a field of the container's runtime type, public or
                // not. The field's value is then matched with the remaining pieces as subtargets.
                var field = containerControl.GetType().GetField(firstPiece, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (field != null)
                {
                    var value = field.GetValue(containerControl);
                    if (value != null)
                    {
                        foreach (var operatorPair in GetPossibleTargets(containerControl, value, pieces.Skip(1)))
                        {
                            yield return operatorPair;
                        }
                    }
                }
                {
                    // Whatever the field lookup found, every descendant control whose Name equals
                    // the first piece is also tried, so one name can yield pairs from both
                    // sources.
                    var conts = containerControl.Controls.Find(pieces[0], true);
                    foreach (var cont in conts)
                    {
                        foreach (var operatorPair in GetPossibleTargets(containerControl, cont, pieces.Skip(1)))
                        {
                            yield return operatorPair;
                        }
                    }
                }
                // Last, the container itself is offered with all pieces, so an operator can match
                // the whole dotted name against it.
                foreach (var operatorPair in GetPossibleTargets(containerControl, containerControl, pieces))
                {
                    yield return operatorPair;
                }
            }

        }

        private static IEnumerable<KeyValuePair<object, IControlOperator>> GetPossibleTargets(Control container, object target, IEnumerable<string> subtargets)
        {
            // Yields one pair for every operator that accepts the target, in list order, so one
            // object may appear with several operators.
            foreach (var op in Operators)
            {
                var value = op.GetPossibleTarget(container, target, subtargets);
                if (value != null)
                {
                    yield return new KeyValuePair<object, IControlOperator>(value, op);
                }
            }
        }

        #endregion

        /// <summary>
        /// Filled on first access to Operators and then shared by every instance.
        /// </summary>
        private static IEnumerable<IControlOperator> operators;

        private static IEnumerable<IControlOperator> Operators
        {
            get { return operators ?? (operators = GetOperators()); }
        }

        private static IEnumerable<IControlOperator> GetOperators()
        {
            // Order matters: GetPossibleTargetsAt stops at the first accepting operator, and
            // NullTextResource uses the first pair that has the delegate it needs. Earlier entries
            // therefore take precedence over later ones for the same object.
            return new List<IControlOperator>()
                {
                    new EnumOperator(),
                    new RadioGroupItemOperator(),
                    new BarItemOperator(),
                    new BarEditItemOperator(),
                    new ToolStripDropDownItemOperator(),
                    new StripButtonOperator(),

                    new ButtonBaseOperator(),

                    new GridBandOperator(),
                    new GridColumnOperator(),
                    new GridLookupEditOperator(),
                    new LookupEditOperator(),
                    new TreeListColumnOperator(),
                    new GridViewLayoutGroupOperator(),

                    new LabelControlOperator(),
                    new LabelOperator(),
                    new GroupBoxOperator(),
                    new TabPageOperator(),
                    new VGridRowOperator(),
                    new WorkflowItemOperator(),

                    new BaseControlLabelOperator(),
                    //强制重载superTip
                    new BaseControlSuperTipOperator(),
                    new MineSchedCheckEditOperator(),
                    new LayoutItemOperator(),
                    new CheckEditOperator(),
                    new FormOperator(),
                };
        }
    }
}
