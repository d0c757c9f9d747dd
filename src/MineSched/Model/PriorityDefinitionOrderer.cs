using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MineSched.Util.Localization;
using MineSched.Util;
using SCG = System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model.Properties;

namespace MineSched.Model
{
   public static class PriorityDefinitionExtensions
   {
      /// <summary>
      /// Orders the <see cref="PriorityDefinition"/> items.
      /// </summary>
      /// <param name="priorityDefinitions">The priority definitions.</param>
      /// <returns></returns>
      public static IOrderedEnumerable<PriorityDefinition> OrderByAscending(
         this IEnumerable<PriorityDefinition> priorityDefinitions
      )
      {
         // Enumerable.OrderBy is a stable sort, so items that compare equal keep their input
         // order.
         return priorityDefinitions.OrderBy(p => p, new PriorityDefinitionOrderer());
      }
   }
   /// <summary>
   /// Helper class to order a collection of PriorityDefinitions.
   /// </summary>
   public class PriorityDefinitionOrderer : SCG::IComparer<PriorityDefinition>
   {
      // Compares two priority definitions in the best way we can.
      // If this comparison always returns 0, our OrderBy will fall back to the underlying
      // physical ordering of the collection, which is what we want in this case.
      public int Compare(PriorityDefinition x, PriorityDefinition y)
      {
         return ComparePriorityDefinition(x, y);
      }

      /// <summary>
      /// Null sorts before any definition. Definitions are compared column by column in order, and
      /// the first column that differs decides.
      /// </summary>
      public static int ComparePriorityDefinition(PriorityDefinition first, PriorityDefinition second)
      {
         int defaultResult = 0;
         if (first == null)
         {
            if (second == null)
            {
               defaultResult = 0; //Both null.
            }
            else
            {
               defaultResult = -1; // second is greater.
            }
         }
         else { // first is not null
            if (second == null)
            {
               defaultResult = 1; // first is greater.
            }
            else
            {
               // Columns must be the very same instance; values from different column sets cannot
               // be compared and throw.
               if (!object.ReferenceEquals(first.Columns, second.Columns))
               {
                  //Columns Don't match!
                  throw new InvalidOperationException();
               }
               // With zero columns the result stays 0, leaving the input order unchanged.
               for (int i = 0; i < first.Columns.Count; ++i)
               {
                  defaultResult = first.GetPriorityValue(i).CompareTo(second.GetPriorityValue(i));
                  if (defaultResult != 0)
                  {
                     break;
                  }
               }
            }
         }
         return defaultResult;
      }

   }
}
