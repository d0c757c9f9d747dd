/*
 * Detaching a material holder from a schedule definition starts in the public Remove extension. It
 * first purges references shared by every holder kind: movement rules, location precedences and
 * manual development precedences. It then dispatches on the runtime type to a private overload
 * that drops the holder from its own list. Locations also get their reference stripped from every
 * location filter in the schedule's rules, and any rule left without a source filter is deleted. A
 * separate Join extension builds a single string from the Name of each named object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MineSched.Model;
using MineSched.Util;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
  public static class MaterialHolderHelper 
  {
    public static void Remove( this ScheduleDefinition schedule, IMaterialHolder holder ) 
    {
      schedule.MaterialMovementRules.Remove( GetMaterialMovementSpecificTo( schedule, holder ) );
      RemoveFromMaterialMovementRules( schedule, holder );
      schedule.LocationPrecedences.RemoveAll( item => item.Predecessor == holder || item.Successor == holder );
      schedule.DevelopmentSetup.ManualPrecedences.RemoveAll( item => item.Primary == holder || item.Secondary == holder );
      
      // Shared cleanup above has already changed the schedule before this dispatch, so an
      // unsupported holder type still leaves those edits in place when the exception below is
      // thrown.
      if( holder is LocationDefinition )
      {
        Remove( schedule, ( LocationDefinition ) holder );
      }
      else if( holder is StockpileDefinition )
      {
        Remove( schedule, ( StockpileDefinition ) holder );
      }
      else if( holder is ProcessDefinition )
      {
        Remove( schedule, ( ProcessDefinition ) holder );
      }
      else if( holder is DevelopmentDefinition )
      {
        Remove( schedule, ( DevelopmentDefinition ) holder );
      }
      else if (holder is MiningLocationsCollection)
      {
        Remove(schedule, (MiningLocationsCollection)holder);
      }
      else
      {
        throw new InvalidOperationException("Unknown class of material holder");
      }
    }

    /// <summary>
    /// A rule matches if its destination is this exact instance, or if its source wildcard's string
    /// form equals the holder's name. For example, a holder named Pit1 matches a rule whose source
    /// wildcard prints as Pit1, but not one that prints as Pit1,Pit2.
    /// </summary>
    public static List<MaterialMovementRule> GetMaterialMovementSpecificTo( ScheduleDefinition schedule, IMaterialHolder holder ) 
    {
      var result = new List<MaterialMovementRule>();

      foreach( var movementFrom in schedule.MaterialMovementRules )
        if( ReferenceEquals(movementFrom.DestinationLocation, holder) ||
          ( movementFrom.SourceLocationWildcard != null && movementFrom.SourceLocationWildcard.ToString() == holder.Name ) )
          result.Add( movementFrom );

      return result;
    }
    
    /// <summary>
    /// A separator goes in only once the builder is non-empty, so names A and B with the default
    /// separator give "A B", and an empty sequence gives an empty string.
    /// </summary>
    public static string Join<T>( this IEnumerable<T> objects, string separator = " " ) where T : INamedObject
    {
      var result = new StringBuilder();

      foreach( var obj in objects )
      {
        if( result.Length > 0 )
          result.Append( separator );

        result.Append( obj.Name );
      }

      return result.ToString();
    }

    #region Private helper methods ///////////////////////////////////////

    static void Remove( ScheduleDefinition schedule, ProcessDefinition process )
    {
      schedule.Processes.Remove( process );
    }

    static void Remove( ScheduleDefinition schedule, StockpileDefinition stockpile )
    {
      schedule.Stockpiles.Remove( stockpile );
    }

    /// <summary>
    /// Every rule filter is cleared of this location first, and the location's collection link is
    /// cut after that. The location is taken out of the schedule's list only as the last step.
    /// </summary>
    static void Remove( ScheduleDefinition schedule, LocationDefinition location )
    {
      RemoveLocationPrecedencesReferringToLocation( schedule, location );
      DisassociateFromProductionRateRules( schedule, location );
      DisassociateFromLocationConstraints( schedule, location );
      DisassociateFromPrecedenceProperties( schedule, location );
      DisassociateFromProductionProperties( schedule, location );
      DisassociateFromMaterialRatioTargets( schedule, location );
      DisassociateFromTargetParameters( schedule, location );

      location.Collection = null;

      schedule.Locations.Remove( location );
    }

    /// <summary>
    /// Returns nothing; it edits the schedule's movement rules in place, either trimming each
    /// source filter or marking the rule for deletion.
    /// </summary>
    static void RemoveFromMaterialMovementRules( ScheduleDefinition schedule, INamedObject location ) 
    {
      // Rules to delete are only recorded during the loop and removed afterwards, so the
      // collection is not changed while it is being enumerated.
      var filtersToRemove = new Dictionary<MaterialMovementRule, bool>();
      foreach( var move in schedule.MaterialMovementRules )
      {
        ItemFilter modifiedFilter;
        if( FilterHelper.ModifyItemInFilter( FilterHelper.FilterModifyBehaviour.Remove, move.SourceLocationWildcard, location, out modifiedFilter ) )
        {
          // A null result means the filter has nothing left once this item is gone, so the whole
          // rule goes instead of keeping a rule with no source.
          if( modifiedFilter == null )
            filtersToRemove[move] = true;
          else
            move.SourceLocationWildcard = modifiedFilter;
        }
      }
      schedule.MaterialMovementRules.RemoveAll( filtersToRemove.ContainsKey );
    }

    /// <summary>
    /// Unlike the movement-rule pass, this and the other Disassociate methods never delete a rule;
    /// they only replace its filter with whatever ModifyItemInFilter returns, and only when that
    /// call returns true.
    /// </summary>
    static void DisassociateFromProductionRateRules( ScheduleDefinition schedule, LocationDefinition location )
    {
      foreach( var miningRateRule in schedule.ProductionRateRules )
      {
        ItemFilter modifiedFilter;
        if( FilterHelper.ModifyItemInFilter( FilterHelper.FilterModifyBehaviour.DisassociateAll, miningRateRule.LocationWildcard, location, out modifiedFilter ) )
          miningRateRule.LocationWildcard = modifiedFilter;
      }
    }

    static void DisassociateFromLocationConstraints( ScheduleDefinition schedule, LocationDefinition location )
    {
      foreach( var group in schedule.GroupLocationConstraints )
      {
        ItemFilter modifiedFilter;
        if( FilterHelper.ModifyItemInFilter( FilterHelper.FilterModifyBehaviour.DisassociateAll, group.Locations, location, out modifiedFilter ) )
          group.Locations = modifiedFilter;
      }
    }

    static void DisassociateFromPrecedenceProperties( ScheduleDefinition schedule, LocationDefinition location )
    {
      foreach( var propertyRule in schedule.PrecedenceProperties )
      {
        ItemFilter modifiedFilter;
        if( FilterHelper.ModifyItemInFilter( FilterHelper.FilterModifyBehaviour.DisassociateAll, propertyRule.LocationsWildcard, location, out modifiedFilter ) )
          propertyRule.LocationsWildcard = modifiedFilter;
      }
    }

    static void DisassociateFromProductionProperties( ScheduleDefinition schedule, LocationDefinition location )
    {
      foreach( var propertyRule in schedule.ProductionProperties )
      {
        ItemFilter modifiedFilter;
        if( FilterHelper.ModifyItemInFilter( FilterHelper.FilterModifyBehaviour.DisassociateAll, propertyRule.LocationsWildcard, location, out modifiedFilter ) )
          propertyRule.LocationsWildcard = modifiedFilter;
      }
    }
    
    static void DisassociateFromTargetParameters( ScheduleDefinition schedule, LocationDefinition location )
    {
      foreach( var propertyRule in schedule.TargetPropertyRules )
      {
        ItemFilter modifiedFilter;
        if( FilterHelper.ModifyItemInFilter( FilterHelper.FilterModifyBehaviour.DisassociateAll, propertyRule.LocationsWildcard, location, out modifiedFilter ) )
          propertyRule.LocationsWildcard = modifiedFilter;
      }
    }

    /// <summary>
    /// Both the from and to filters are checked, each on its own, so a location named on either
    /// side of a ratio is detached. The shared out variable is overwritten by each call, so it
    /// never carries over.
    /// </summary>
    static void DisassociateFromMaterialRatioTargets( ScheduleDefinition schedule, LocationDefinition location )
    {
      foreach( var ratioTargetRule in schedule.MaterialRatioTargetRules )
      {
        ItemFilter modifiedFilter;
        if( FilterHelper.ModifyItemInFilter( FilterHelper.FilterModifyBehaviour.DisassociateAll, ratioTargetRule.RatioFromLocationsWildcard, location, out modifiedFilter ) )
          ratioTargetRule.RatioFromLocationsWildcard = modifiedFilter;

        if( FilterHelper.ModifyItemInFilter( FilterHelper.FilterModifyBehaviour.DisassociateAll, ratioTargetRule.RatioToLocationsWildcard, location, out modifiedFilter ) )
          ratioTargetRule.RatioToLocationsWildcard = modifiedFilter;
      }
    }

    static void RemoveLocationPrecedencesReferringToLocation( ScheduleDefinition schedule, LocationDefinition location )
    {
      // ReferenceEquals compares identity only, so a different instance that happens to have the
      // same name is left untouched.
      schedule.LocationPrecedences.RemoveAll( ( item ) => ReferenceEquals( item.Predecessor, location ) || ReferenceEquals( item.Successor, location ) );
    }

    static void Remove( ScheduleDefinition schedule, DevelopmentDefinition development )
    {
      schedule.DevelopmentCollections.Remove( development );
    }

    static void Remove(ScheduleDefinition schedule, MiningLocationsCollection locationsCollection)
    {
      schedule.Collections.Remove(locationsCollection);
    }

    #endregion
  }
}
