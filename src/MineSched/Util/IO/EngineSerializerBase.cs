/*
 * Gives each object written through a TextWriter a numbered ObjectID, reusing the same ID when the
 * object is met again. The writer and the ID map are shared with subclasses. IDs count up from 0
 * in the order GetObjectID first sees each object.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Util.IO
{
    public class EngineSerializerBase
    {
        protected TextWriter writer;

        /// <summary>
        /// Keys use the object's own Equals and GetHashCode, so two distinct objects that compare
        /// equal share a single ID.
        /// </summary>
        public Dictionary<object, ObjectID> ObjectIDMap;

        private int NextObjectID;


        protected EngineSerializerBase( TextWriter writer )
        {
            ObjectIDMap = new Dictionary<object, ObjectID>();
            this.writer = writer;
        }

        public ObjectID GetObjectID(object obj)
        {
            ObjectID result;

            if (ObjectIDMap.TryGetValue(obj, out result))
            {
                return result;
            }

            return AssignObjectID(obj);
        }

        private ObjectID AssignObjectID(object obj)
        {
            var result = new ObjectID(id: NextObjectID++, obj: obj);
            ObjectIDMap[obj] = result;

            return result;
        }

        protected bool IsAssignedObjectID(object obj)
        {
            return ObjectIDMap.ContainsKey(obj);
        }
    }
}
