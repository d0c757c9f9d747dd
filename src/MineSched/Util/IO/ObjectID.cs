/*
 * Pairs an integer ID with the object it stands for, as handed out by EngineSerializerBase.
 */
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Util.IO
{
    public class ObjectID
    {
         public ObjectID(int id, object obj){
             ReferenceObject = obj;
             InternalID = id;
         }
         public object ReferenceObject { get; set; }
         public int InternalID { get; set; }

         /// <summary>
         /// Only InternalID is compared, so IDs for different objects with the same number compare
         /// equal. A null argument throws.
         /// </summary>
         public static bool Compare(ObjectID value1, ObjectID value2)
        {
            return value1.InternalID == value2.InternalID;
        }

        public override string ToString()
        {
            return InternalID.ToString();
        }
    }
}
