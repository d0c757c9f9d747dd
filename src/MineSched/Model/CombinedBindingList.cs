using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace MineSched.Model
{
    /// <summary>
    /// A read-only list of the items of several binding lists in turn, rebuilt whenever one of
    /// them changes. Items that are not a T are left out.
    /// </summary>
    public class CombinedBindingList<T> : BindingList<T>
    {
        private readonly IBindingList[] sources;

        public CombinedBindingList(params IBindingList[] sources)
        {
            this.sources = sources.Where(s => s != null).ToArray();
            foreach (IBindingList source in this.sources)
            {
                source.ListChanged += SourceListChanged;
            }

            AllowNew = false;
            AllowEdit = false;
            AllowRemove = false;
            Rebuild();
        }

        private void SourceListChanged(object sender, ListChangedEventArgs e)
        {
            // A change of an item's own property leaves the membership as it is.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                object changed = ((IList)sender)[e.NewIndex];
                int index = changed is T ? IndexOf((T)changed) : -1;
                if (index >= 0)
                {
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index, e.PropertyDescriptor));
                }

                return;
            }

            Rebuild();
        }

        private void Rebuild()
        {
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                Items.Clear();
                foreach (T item in sources.SelectMany(s => s.OfType<T>()))
                {
                    Items.Add(item);
                }
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }

            if (raise)
            {
                ResetBindings();
            }
        }
    }
}
