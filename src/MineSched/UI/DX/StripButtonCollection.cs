/*
 * A typed list of StripButton built on CollectionBase. After each clear, insert, remove or replace
 * completes, the owning DialogButtonStrip's UpdateButtons is called. The pre-change hooks are
 * empty, so no change is vetoed or validated here beyond the base class. Membership tests use
 * StripButton's reference equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;

using MineSched.Util;
using System.Windows.Forms;
using System.ComponentModel;

namespace MineSched.UI.DX
{
    /// <summary>
    /// Represents a strongly typed collection of <see cref="StripButton"/> objects.
    /// </summary>
    [ListBindable(false)]
    public class StripButtonCollection : CollectionBase, IList<StripButton>
    {


        /// <summary>
        /// This owner is called after every completed change, so it must not be null when the
        /// collection is modified.
        /// </summary>
        DialogButtonStrip _Container;

        public StripButtonCollection(DialogButtonStrip container)
        {
            _Container = container;
        }
        protected override void OnClear()
        {

        }

        protected override void OnClearComplete()
        {

            _Container.UpdateButtons();
        }

        protected override void OnInsert(int index, object value)
        {

        }

        protected override void OnInsertComplete(int index, object value)
        {

            _Container.UpdateButtons();
        }

        protected override void OnRemove(int index, object value)
        {


        }

        protected override void OnRemoveComplete(int index, object value)
        {

            _Container.UpdateButtons();
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {

        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {

            _Container.UpdateButtons();
        }


        public void AddRange(StripButton[] buttons)
        {
            // Each Add completes separately, so adding n buttons calls UpdateButtons n times. A
            // null array throws.
            foreach (StripButton button in buttons)
                Add(button);
        }



        public int IndexOf(StripButton item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, StripButton item)
        {
            List.Insert(index, item);
        }

        public StripButton this[int index]
        {
            get
            {
                // The indexer setter is a replacement, so it goes through OnSetComplete and also
                // refreshes the strip.
                return (StripButton)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public void Add(StripButton item)
        {
            List.Add(item);
        }

        public bool Contains(StripButton item)
        {
            return List.Contains(item);
        }

        public void CopyTo(StripButton[] array, int arrayIndex)
        {
            List.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(StripButton item)
        {
            // Remove returns false for an instance that is not in the list, so no removal happens
            // and UpdateButtons is not called.
            if (!List.Contains(item))
                return false;
            List.Remove(item);
            return true;
        }


        public IEnumerator<StripButton> GetEnumerator()
        {
            return List.OfType<StripButton>().GetEnumerator();
        }



        /// <summary>
        /// The outer loop runs over the requested results, so argument order sets the priority.
        /// Find(OK, Yes) returns the OK button even when a Yes button comes earlier in the
        /// collection. When nothing matches, the result is null.
        /// </summary>
        internal StripButton Find(params DialogResult[] values)
        {
            foreach (var v in values)
                foreach (StripButton button in this)
                {
                    if (button.Result == v)
                        return button;
                }
            return null;
        }
    }
}
