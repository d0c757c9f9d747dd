/*
 * Adds property-level and removal notifications to the binding-list drawer for lists of type
 * BindingListWithDynamicProperties. Connect wires both events and then flags every item for
 * redrawing. Disconnect unwires them from each recorded data source before the base teardown.
 * Subclasses hook in through OnListItemChanged, which decides whether the changed item gets
 * redrawn, and through OnListItemRemoved.
 */
using System.ComponentModel;
using System.Drawing;
using MineSched.Graphics3D;
using MineSched.Maths;
using MineSched.Util.DynamicProperties;

namespace MineSched.Graphics
{
    public abstract class DynamicBindingListDrawer<T, TValue> : BindingListDrawer<T> where T : IKeepsListReference<T, TValue, object>
    {
        protected DynamicBindingListDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
        }

        public override void Connect(BindingList<T> items)
        {
            base.Connect(items);

            // Only lists of this dynamic-property type raise these events. A plain BindingList
            // gets the base wiring only.
            var propertyDataSource = items as BindingListWithDynamicProperties<T, TValue>;
            if (propertyDataSource != null)
            {
                propertyDataSource.ItemPropertyChanged += DynamicListOnItemPropertyChanged;
                propertyDataSource.ItemRemoved         += DynamicListOnItemRemoved;
            }

            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        public override void Disconnect()
        {
            foreach (var dataSource in dataSources)
            {
                var propertyDataSource = dataSource as BindingListWithDynamicProperties<T, TValue>;
                if (propertyDataSource != null)
                {
                    propertyDataSource.ItemPropertyChanged -= DynamicListOnItemPropertyChanged;
                    propertyDataSource.ItemRemoved         -= DynamicListOnItemRemoved;
                }
            }
            base.Disconnect();
        }

        protected virtual void OnListItemRemoved(T item)
        {
        }

        /// <summary>
        /// The return value decides whether the changed item is marked for redrawing. The default
        /// of true marks every change.
        /// </summary>
        protected virtual bool OnListItemChanged(ItemPropertyChangedEventArgs<T, TValue> e)
        {
            return true;
        }

        private void DynamicListOnItemPropertyChanged(object sender, ItemPropertyChangedEventArgs<T, TValue> e)
        {
            if (OnListItemChanged(e))
            {
                SetNeedsRedrawing(e.Item);
                OnNeedsRedrawing();
            }
        }

        private void DynamicListOnItemRemoved(object sender, ItemRemovedEventArgs<T> e)
        {
            OnListItemRemoved(e.Item);
            // A removal raises a redraw request but marks no item, since the removed item is no
            // longer in the list.
            OnNeedsRedrawing();
        }
    }
}
