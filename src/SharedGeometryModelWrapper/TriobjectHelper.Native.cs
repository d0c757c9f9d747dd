/*
 * Wraps a SADM.Triobject through the handle in _ptr. Trisolation helpers are built on the first
 * read of Trisolations. CreateTrisolation adds to the native list, and to the cached list only if
 * that list already exists, because a later first read builds it from the native list anyway.
 */
using System.Collections.Generic;
using System.Linq;

namespace SharedGeometryModelWrapper
{
    public unsafe partial class TriobjectHelper
    {
        internal TriobjectHelper(SADM.Triobject triobject)
        {
            _ptr = SADM.Handles.New<SADM.TriobjectHelper>(triobject);
        }

        ~TriobjectHelper()
        {
            Dispose(false);
        }

        internal SADM.Triobject Data
        {
            get { return SADM.Handles.Target<SADM.Triobject>(_ptr); }
        }

        public string Name
        {
            get { return Data.Name; }
        }

        public List<TrisolationHelper> Trisolations
        {
            get { return _trisolations ?? (_trisolations = Data.Trisolations.Select(t => new TrisolationHelper(t)).ToList()); }
        }

        public TrisolationHelper CreateTrisolation(string name)
        {
            var trisolation = new SADM.Trisolation { Name = name };
            Data.Trisolations.Add(trisolation);
            var helper = new TrisolationHelper(trisolation);
            if (_trisolations != null)
            {
                _trisolations.Add(helper);
            }
            return helper;
        }

        /// <summary>
        /// Frees the handle at most once: clearing _ptr makes a second call do nothing.
        /// Module1.delete releases the target as well as freeing the block.
        /// </summary>
        private void delete()
        {
            if (_ptr != null)
            {
                Module1.delete(_ptr);
                _ptr = null;
            }
        }
    }
}
