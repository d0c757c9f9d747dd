using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Util;
using MineSched.Model;
using DevExpress.XtraGrid.Views.Base;

namespace MineSched.UI.DX.Grids
{
    /// <summary>
    /// Component modifier for adding the "Natural" sorting of a grid column.
    /// </summary>
    /// <remarks>
    /// NaturalSortingGridColumnModifier currently does not extend the <see cref="DevExpress.XtraEditors.Controls.RepositoryItem"/>.
    /// </remarks>
    [ProvideProperty("UseNaturalSorting", typeof(Object))]
    public class NaturalSortingGridColumnModifier : ComponentModifierBase<Object, NaturalSortingGridColumnModifier.ExtendedProperties>
    {
        private IContainer components;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public NaturalSortingGridColumnModifier()
        {
            InitializeComponent();

            // Add a few standard rules for column sorting
            ApplyStandardColumnSortingRules();
        }

        /// <summary>
        /// Create and initialize a NaturalSortingGridColumnModifier with a container.
        /// </summary>
        /// <param name="container">The component container for hosting the component.</param>
        public NaturalSortingGridColumnModifier(IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            // Add a few standard rules for column sorting
            ApplyStandardColumnSortingRules();
        }

        /// <summary>
        /// Designates a <see cref="Type"/> to be ignored from natural sorting.  Instead the
        /// default comparison will be used when sorting instances of the type.
        /// </summary>
        /// <param name="t">The excluded <see cref="Type"/>.</param>
        public void RegisterExcludedType(Type t)
        {
            if (t != null)
                exludedTypes.Add(t);
        }

        /// <summary>
        /// Removes <see cref="Type"/> from the excluded types.  Instances of the type will be affected
        /// by natural sorting.
        /// </summary>
        /// <param name="t">The <see cref="Type"/> to remove from consideration.</param>
        public void UnregisterExcludedType(Type t)
        {
            if (t != null)
                exludedTypes.Remove(t);
        }

        /// <summary>
        /// A <see cref="Type"/> may be transformed into another <see cref="Type"/>, <see cref="object"/>, or other immutable value prior to comparison.
        /// </summary>
        /// <param name="t">The <see cref="Type"/> to transform.</param>
        /// <param name="func">The <see cref="ComparedObjectTransformFunc"/> to transform instances of the type.</param>
        public void RegisterTransformFuncForType(Type t, ComparedObjectTransformFunc func)
        {
            if (t != null && !transformedTypesMap.ContainsKey(t))
                transformedTypesMap.Add(t, func);
        }

        /// <summary>
        /// Remove the <see cref="ComparedObjectTransformFunc"/> assigned to a transformed type.  The associated
        /// estimated type will be used for comparison if necessary.
        /// </summary>
        /// <param name="t">The transformed <see cref="Type"/>.</param>
        public void UnregisterTransformFuncForType(Type t)
        {
            if (t != null && transformedTypesMap.ContainsKey(t))
                transformedTypesMap.Remove(t);
        }

        /// <summary>
        /// Indicates whether natural sorting is enabled.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns>True if enabled.</returns>
        [Category("MineSched")]
        [DefaultValue(false)]
        [Description("Set to true to enable natural sorting of values in the grid column.")]
        public bool GetUseNaturalSorting(object target)
        {
            return Store.Get(target).UseNaturalSorting;
        }

        /// <summary>
        /// Adds or removes natural sorting to the target object.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="value">True to use natural sorting.</param>
        public void SetUseNaturalSorting(object target, bool value)
        {
            Store.Ensure(target).UseNaturalSorting = value;
        }

        /// <summary>
        /// Determine whether the component can be extended.
        /// </summary>
        /// <param name="extendee">The candidate object to extend.</param>
        /// <returns>True if the object can be extended.</returns>
        public override bool CanExtend(object extendee)
        {
            return extendee is GridColumn;
        }

        protected override void Apply(object target, ExtendedProperties value)
        {
            var o = target as GridColumn;
            if (o != null)
                Apply(o, value);
        }

        protected override void UnApply(object target, ExtendedProperties value)
        {
            var o = target as GridColumn;
            if (o != null)
                UnApply(o, value);
        }

        #region Implementation

        /// <summary>
        /// Apply natural sorting on a grid column.
        /// </summary>
        /// <param name="target">The grid column.</param>
        /// <param name="value">The properties for the grid column to extend.</param>
        private void Apply(GridColumn target, ExtendedProperties value)
        {
            if (target != null && value.UseNaturalSorting)
                SetNaturalSorting(target);
        }

        private void UnApply(GridColumn target, ExtendedProperties value)
        {
            if (target != null && value.UseNaturalSorting)
                RemoveNaturalSorting(target);
        }

        private void SetNaturalSorting(GridColumn column)
        {
            if (column != null)
            {
                // Custom mode is what makes the grid raise CustomColumnSort for this column;
                // without it the handler never runs.
                column.SortMode = ColumnSortMode.Custom;
                var view = column.View as GridView;
                if (view != null)
                    view.CustomColumnSort += GridView_CustomColumnSort;
            }
        }

        private void RemoveNaturalSorting(GridColumn column)
        {
            if (column != null)
            {
                column.SortMode = ColumnSortMode.Default;
                var view = column.View as GridView;
                if (view != null)
                    view.CustomColumnSort -= GridView_CustomColumnSort;
            }
        }

        private void GridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            var view = sender as GridView;
            // Only columns registered in the store are handled, which also filters out columns
            // sharing the view that never enabled natural sorting.
            if (view != null && Store.ContainsKey(e.Column))
            {
                object value1;
                Type type1;
                GetComparableValueAndType(e.Value1, out value1, out type1);

                object value2;
                Type type2;
                GetComparableValueAndType(e.Value2, out value2, out type2);

                // Compares the (possibly transformed) values directly only when both share an excluded
                // type; a DateTime against a transformed or other value still goes through the
                // string comparer.
                if (type1 != null && type1 == type2 && exludedTypes.Contains(type1))
                {
                    var comparable1 = value1 as IComparable;
                    if (comparable1 != null)
                    {
                        e.Result = comparable1.CompareTo(value2);
                        e.Handled = true;
                        return;
                    }

                    // do not handle comparison, use default grid compare
                    e.Handled = false;
                    return;
                }

                // Null values compare as empty strings, so they sort together at one end according
                // to the natural comparer.
                string s1 = value1 != null ? value1.ToString() : String.Empty;
                string s2 = value2 != null ? value2.ToString() : String.Empty;

                // Both sides are compared as their ToString text, so transformed values are
                // ordered by their string form rather than their own Compare.
                e.Result = comparer.Compare(s1, s2);
                e.Handled = true;
            }
        }

        private void GetComparableValueAndType(Object v,  out Object newValue, out Type newType)
        {
            Type vType = v != null ? v.GetType() : null;
            // Lookup is by the exact runtime type; subclasses of a registered type are not
            // transformed.
            if (v != null && transformedTypesMap.ContainsKey(vType))
            {
                v = transformedTypesMap[vType](v);
                // The type is taken from the transformed value, so an EventList that becomes a
                // DateTime can then match the DateTime exclusion.
                vType = v != null ? v.GetType() : null;
            }

            newValue = v;
            newType = vType;
        }

        /// <summary>
        /// Add some standard rules for MineSched specific objects.
        /// </summary>
        private void ApplyStandardColumnSortingRules()
        {
            // The implicit invariant here is that DateTime does not allow Compare() statements to be called
            // between it and its base objects, EventList and Object here.
            // If there existed an explicit DateTime comparison, e.g. DateColumn.CustomColumnSort += new CustomColumnSortEventHandler(DateColumn_CustomColumnSort);
            // then this would add an exclusion.
            RegisterExcludedType(typeof(DateTime));

            // In a grid the EventList column is the Scheduled Date with multiple other columns bound to the List.
            // This causes the Sort Function to return a result of 0 since, the value of the list is compared
            // not the list contents.  We translate the list values to the values we want to compare using
            // this TransformFunc.
            RegisterTransformFuncForType(typeof(EventList), GetEventDateObject);
        }

        /// <summary>
        /// Only a list holding exactly one Date event is reduced to that date; empty, multi-event
        /// or non-date lists are returned unchanged and compared by their own text.
        /// </summary>
        private Object GetEventDateObject(Object o)
        {
            var eventList = o as EventList;

            // Here we allow an event list containing multiple events to evaluate to a "less than" the earliest event
            if (eventList != null &&
                eventList.Events != null &&
                eventList.Events.Count == 1 && eventList.Events[0].Type == SchedulingEventType.Date)
            {
                return eventList.Events[0].Date;
            }

            return o;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private readonly NaturalComparer comparer = new NaturalComparer();
        // Values of type where casting is enough to compare must be excluded.
        private readonly HashSet<Type> exludedTypes = new HashSet<Type>();

        /// <summary>
        /// A function that will be called on a type in order to transform it in some way prior to comparison.
        /// </summary>
        /// <param name="o">The <see cref="object"/> to transform.</param>
        /// <returns>The transformed <see cref="object"/>.</returns>
        public delegate object ComparedObjectTransformFunc(object o);

        // Values of type "Key" will be transformed via the ComparedObjectTransformFunc "Value"
        private readonly Dictionary<Type, ComparedObjectTransformFunc> transformedTypesMap =
            new Dictionary<Type, ComparedObjectTransformFunc>();

        #endregion

        /// <summary>
        /// A container for the extended properties to be stored in the <see cref="ComponentModifierBase{TStoreValue,TExtendedProperties}.Store"/>.
        /// </summary>
        public class ExtendedProperties
        {

            /// <summary>
            /// Create the container with default values (i.e. no sorting).
            /// </summary>
            public ExtendedProperties()
            {
                UseNaturalSorting = false;
            }

            /// <summary>
            /// Indicates whether natural sorting is enabled.
            /// </summary>
            public bool UseNaturalSorting { get; set; }

        }
    }
}
