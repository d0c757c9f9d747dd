/*
 * Models a precedence rule between two location definitions, with change notification on its
 * editable fields and per-column validation for an error-reporting grid. The Predecessor,
 * Successor and DelayDays setters raise a property-changed event only when the stored value
 * actually changes. Key and HasNamedWildcard are recomputed from the current endpoints on every
 * read. InLoop and IsDuplicate are plain flags set from outside. GetPropertyError reads those
 * flags, the endpoint names and the wildcard helper to report a warning or information message for
 * the requested column.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Model.Properties;
using DevExpress.XtraEditors.DXErrorProvider;
using SCG = System.Collections.Generic;

namespace MineSched.Model
{
   public class LocationPrecedence : OptionalEntity, ICloneable, IDXDataErrorInfo
   {   
      #region Properties

      private LocationDefinition predecessor;
      public LocationDefinition Predecessor
      {
         get { return predecessor; }
         set
         {
            // The comparison is by reference, so assigning a different instance with the same name
            // still raises the event.
            if (!object.ReferenceEquals(predecessor, value))
            {
               predecessor = value;
               RaisePropertyChanged("Predecessor");
            }
         }
      }

      private LocationDefinition successor;
      public LocationDefinition Successor
      {
         get { return successor; }
         set
         {
            if (!object.ReferenceEquals(successor, value))
            {
               successor = value;
               RaisePropertyChanged("Successor");
            }
         }
      }

      public string Key
      {
         // The key is built from the current pair on each read, so it follows any change to either
         // endpoint; null endpoints are passed to the helper unchanged.
         get { return NamedWildcardHelper.GetCanonizedPrecedenceKey(Predecessor, Successor); }
      }

      public bool InLoop { get; set; }

      public bool IsDuplicate {get; set;}

      public bool HasNamedWildcard
      {
         get
         {
            // The result is true when either non-null endpoint's name contains a wildcard
            // according to the helper, and false when both endpoints are null.
            return
               (Predecessor != null && NamedWildcardHelper.ContainsWildcard(Predecessor.Name)) ||
               (Successor != null && NamedWildcardHelper.ContainsWildcard(Successor.Name));
         }
      }

      private decimal delayDays;
      [DefaultValue(typeof(decimal), "0")]
      public decimal DelayDays
      {
         get { return delayDays; }
         set
         {
            // Decimal equality ignores scale, so replacing 1.0 with 1.00 leaves the field alone
            // and raises no event.
            if (delayDays != value)
            {
               delayDays = value;
               RaisePropertyChanged("DelayDays");
            }
         }
      }
      #endregion Properties

      public LocationPrecedence Clone()
      {
         //Clone the object.
         var newValue = (LocationPrecedence)MemberwiseClone();

         //Clear the propertychanged flags.
         newValue.ClearPropertyChanged();

         return newValue;
      }

      #region IDataErrorInfo Members

      public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
      {
         // Starting from None means that a column with no rule, or one that passes its checks,
         // reports nothing.
         info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.None;
         // A missing endpoint becomes an empty name, so the pattern check below can always be
         // given both sides.
         string predName = Predecessor == null ? string.Empty : Predecessor.Name;
         string succName = Successor == null ? string.Empty : Successor.Name;

         if (propertyName == "Predecessor")
         {
            if (Predecessor == null)
            {
               info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
               info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
            }
            else
            {
               //Validate an entire pattern, which checks for wildcards, etc....
               string validationError;
               // Both branches pass the same pair of names to the helper; only the leading flag
               // differs, true here and false under Successor.
               if (!NamedWildcardHelper.IsValidExpression(true, predName, succName, out validationError))
               {
                  info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                  info.ErrorText = validationError;
               }
            }
         }
         else if (propertyName == "Successor")
         {
            if (Successor == null)
            {
               info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
               info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
            }
            else
            {
               //Validate an entire pattern, which checks for wildcards, etc....
               string validationError;
               if (!NamedWildcardHelper.IsValidExpression(false, predName, succName, out validationError))
               {
                  info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                  info.ErrorText = validationError;
               }
            }
         }
         else if (propertyName == "HasNamedWildcard")
         {
            // The checks are ordered loop, then duplicate, then wildcard, so a row that is both
            // looped and duplicated shows only the loop warning. A looped row whose endpoints
            // share a name skips the loop warning and falls through to the duplicate check.
            if (InLoop && predecessor != null && successor != null && !predecessor.Name.Equals(successor.Name))
            {
               info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
               info.ErrorText = Resources.LocationPrecedence_GetPropertyError_Warning__this_row_is_part_of_a_precedences_loop_which_may_prevent_mining_of_some_locations;
            }
            else if (IsDuplicate)
            {
               info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
               info.ErrorText = Resources.ManualPrecedence_GetPropertyError_Warning__this_row_is_a_duplicate_of_another_row;
            }
            else if (HasNamedWildcard)
            {
               // Named wildcards are reported at Information level rather than as a Warning, so
               // they are flagged without being treated as a problem.
               info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information;
               info.ErrorText = Resources.ManualSequence_GetError_Precedences_created_with_named_wildcards;
            }
         }
      }

      /// <summary>
      /// Gets the error.
      /// </summary>
      /// <param name="info">The info.</param>
      public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
      {
      }
      #endregion

      /// <summary>
      /// ICloneable.Clone
      /// </summary>
      object ICloneable.Clone()
      {
         // The explicit interface member delegates to the typed Clone, so both paths return the
         // same shallow copy with its change flags cleared.
         return Clone();
      }
   }
}
