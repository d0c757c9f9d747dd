/*
 * Adds a design-time UseNaturalSorting property to tree list columns and, when it is true, hooks
 * the owning TreeList's CompareNodeValues event so that column's values are ordered by a
 * NaturalComparer. Per-column settings live in the base class's Store. The Apply and UnApply
 * overrides pass only TreeListColumn targets on to the subscribe and unsubscribe steps, and the
 * shared handler checks the column's setting again at compare time.
 */
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using MineSched.Util;

namespace MineSched.UI.DX
{
    /// <summary>
    /// ProvideProperty pairs by name with GetUseNaturalSorting and SetUseNaturalSorting, which is
    /// how the property appears on the extended components.
    /// </summary>
    [ProvideProperty("UseNaturalSorting", typeof(object))]
    public class NaturalSortingTreeListColumnModifier : ComponentModifierBase<object, NaturalSortingTreeListColumnModifier.ExtendedProperties>
    {
		private IContainer components;
		NaturalComparer comparer = new NaturalComparer();
		
		public class ExtendedProperties
        {
            public ExtendedProperties()
            {
                UseNaturalSorting = false;
            }
            public bool UseNaturalSorting { get; set; }
        }
		
		public NaturalSortingTreeListColumnModifier()
        {
            InitializeComponent();
        }

        public NaturalSortingTreeListColumnModifier(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        [Category("MineSched"), Description("Set to true to enable natural sorting of values in the tree list column.")]
        public bool GetUseNaturalSorting(object target)
        {
            return Store.Get(target).UseNaturalSorting;
        }

        public void SetUseNaturalSorting(object target, bool value)
        {
            Store.Ensure(target).UseNaturalSorting = value;
        }

        public override bool CanExtend(object extendee)
        {
            return extendee is TreeListColumn;
        }

        protected override void Apply(object target, ExtendedProperties value)
        {
            TreeListColumn l = target as TreeListColumn;
            if (l != null)
            {
                Apply(l, value);
            }
        }

        protected override void UnApply(object target, ExtendedProperties value)
        {
            TreeListColumn l = target as TreeListColumn;
            if (l != null)
            {
                UnApply(l, value);
            }
        }

        void Apply(TreeListColumn target, ExtendedProperties value)
        {
            // Nothing is subscribed when the flag is false, so the tree keeps its default ordering
            // for that column.
            if (target != null && value.UseNaturalSorting)
				SetNaturalSorting(target);			
        }

        void UnApply(TreeListColumn target, ExtendedProperties value)
        {
			if (target != null && value.UseNaturalSorting)
				RemoveNaturalSorting(target);				
        }
		
		void SetNaturalSorting(TreeListColumn column)
		{			
			if (column != null) {
				TreeList list = column.TreeList;
				if (list != null)
					list.CompareNodeValues += new CompareNodeValuesEventHandler(tree_CompareNodeValues);
			}
		}
		
		void RemoveNaturalSorting(TreeListColumn column)
		{
			if (column != null) {
				TreeList list = column.TreeList;
				if (list != null)
					list.CompareNodeValues -= new CompareNodeValuesEventHandler(tree_CompareNodeValues);
			}
		}		
		
		void tree_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
		{
			TreeList list = sender as TreeList;
			// Because the event covers all columns, the handler looks up the compared column's own
			// settings and leaves e.Result unchanged for columns without natural sorting.
			ExtendedProperties props = Store[e.Column];
			if (list != null && props != null && props.UseNaturalSorting)
			{	
				// Null sorts as an empty string; a non-string cell value is compared by its text.
				string node1val = e.NodeValue1 != null ? e.NodeValue1.ToString() : string.Empty;
				string node2val = e.NodeValue2 != null ? e.NodeValue2.ToString() : string.Empty;
				e.Result = comparer.Compare(node1val, node2val);
			}
		}		

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

}
