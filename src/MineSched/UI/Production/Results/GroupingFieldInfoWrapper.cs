/*
 * Wraps a grouping field description for display, pairing it with a position and a function that
 * turns its field into a readable name. Include and SortOrder read and write straight through to
 * the wrapped info, so changes made via the wrapper land on the shared object.
 */
using System;
using MineSched.Model;

namespace MineSched.UI.Production.Results
{
    internal class GroupingFieldInfoWrapper
    {
        public GroupingFieldInfoWrapper(GroupingFieldInfo info, int order,
                                        Func<GroupingFields, string> fieldNameLocaliserFunc)
        {
            Order = order;
            FieldNameLocaliserFunc = fieldNameLocaliserFunc;
            Info = info;
        }

        public GroupingFieldInfo Info { get; private set; }

        public int Order { get; private set; }

        public string DisplayFieldName
        {
            get
            {
                // The localiser runs on every read, so the name follows whatever the function
                // returns at that moment.
                return FieldNameLocaliserFunc.Invoke(Info.Field);
            }
        }

        public string Caption
        {
            get
            {
                if (!Include)
                {
                    return string.Empty;
                }

                // Order is zero-based while captions count from one, so Order 0 gives "Field 1".
                return string.Format("Field {0}", Order + 1);
            }
        }

        public bool Include
        {
            get
            {
                // A mandatory group always reads as included; setting false still stores it on
                // Info, but this getter keeps returning true.
                return Info.IsMandatoryGroup || Info.Include;
            }

			set
			{
				Info.Include = value;
			}
        }

		public FieldSortOrder SortOrder
		{
			get
			{
				return Info.SortOrder;
			}

			set
			{
				Info.SortOrder = value;
			}
		}

		private Func<GroupingFields, string> FieldNameLocaliserFunc { get; set; }
    }
}
