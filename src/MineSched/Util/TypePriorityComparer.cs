/*
 * Orders objects by the first type in a given priority list that their mapped type is assignable
 * to, putting earlier list entries first and nulls last.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util
{
    public class TypePriorityComparer<T> : IComparer<T>
    {
        private Type[] types;
        private Func<T, Type> getTypeFunc;
        public TypePriorityComparer(IEnumerable<Type> types, Func<T, Type> getTypeFunc)
        {
            // ToArray copies the list, so later changes to the source do not affect ordering.
            this.types = types.ToArray();
            this.getTypeFunc = getTypeFunc;
        }

        public int Compare(T x, T y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;
                else
                    return 1;
            }
            else
            {
                if (y == null)
                    return -1;
            }

            int p1 = GetPriority(x);
            int p2 = GetPriority(y);
            // Higher priority sorts first. With types [A, B], an A scores 2 and a B scores 1, so
            // Compare(anA, aB) returns -1.
            return p2 - p1;
        }

        private int GetPriority(T typedObject)
        {
            if (typedObject != null)
            {
                var type = getTypeFunc(typedObject);
                if(type != null)
                {
                    for (int i = 0; i < types.Length; i++)
                    {
                        if (types[i].IsAssignableFrom(type))
                        {
                            // The first matching entry wins, so more specific types must come
                            // before their base types. An object matching no entry scores 0, and
                            // one whose mapped type is null scores -1, placing both after all
                            // matched objects.
                            return types.Length - i;
                        }
                    }
                    return 0;
                }                
            }
            return -1;
        }
    }
}
