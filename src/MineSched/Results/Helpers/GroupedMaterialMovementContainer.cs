using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.Results.Helpers
{
	public class GroupedMaterialMovementContainer<TGroupKey>
	{
		readonly Dictionary<TGroupKey, List<MaterialMovement>> groupedMovements;
		readonly Dictionary<TGroupKey, MaterialMovementContainer> groupedContainers;
		readonly List<MaterialMovement> totalMovements = new List<MaterialMovement>();
		MaterialMovementContainer totalContainer;
		private readonly IGroupKeyTransformer<TGroupKey> transformer;

		public GroupedMaterialMovementContainer( IGroupKeyTransformer<TGroupKey> keyTransformer = null )
		{
			transformer = keyTransformer ?? new DefaultGroupKeyTransformer<TGroupKey>();
			// Both dictionaries use the transformer's comparer, so keys it treats as equal share
			// one group.
			groupedMovements = new Dictionary<TGroupKey, List<MaterialMovement>>( transformer.Comparer );
			groupedContainers = new Dictionary<TGroupKey, MaterialMovementContainer>( transformer.Comparer );
		}
		public void PopulateFromMaterialMovement( IEnumerable<MaterialMovement> movement, Func<MaterialMovement, TGroupKey> getGroupKey, Func<MaterialMovement, bool> isValidMovement = null )
		{
			foreach( var @record in movement )
				if( isValidMovement == null || isValidMovement( @record ) )
				{
					var key = getGroupKey( @record );
					Add( key, @record );
				}
		}
		/// <summary>
		/// reutrns combined quantity of all materialmovement after swell adjustment
		/// </summary>
		public ImmutableCombinedQuantity TotalWithSwell
		{
			// The cast requires MaterialMoved to be an ImmutableCombinedQuantity at runtime;
			// otherwise it throws.
			get { return TotalContainer.MaterialMoved; }
		}
		/// <summary>
		/// returns combined quantity of all materialmovement before swell adjustment
		/// </summary>
		public ImmutableCombinedQuantity TotalNoSwell
		{
			get { return TotalContainer.MaterialMovedBeforeSwell; }
		}
		public MaterialMovementContainer TotalContainer
		{
			get
			{
				// The total container is built lazily and dropped by Add, so totals always reflect
				// every movement added so far.
				if( totalContainer is null )
					totalContainer = new MaterialMovementContainer( totalMovements );
				return totalContainer;
			}
		}
		List<MaterialMovement> Ensure( TGroupKey originalKey, out TGroupKey transformedKey )
		{
			// Keys are transformed before lookup; callers may pass untransformed keys and still
			// hit the same group.
			transformedKey = transformer.Transform( originalKey );
			if( !groupedMovements.TryGetValue( transformedKey, out var list ) )
			{
				list = new List<MaterialMovement>();
				groupedMovements[transformedKey] = list;
			}
			return list;
		}

		/// <summary>
		/// adds a single instance of MaterialMovement to a group of movements under a certain TKey
		/// </summary>
		public void Add( TGroupKey originalKey, MaterialMovement movement )
		{
			// Asking for an unknown key through Ensure creates an empty group, so the key then
			// appears in Keys.
			var list = Ensure( originalKey, out var key );
			list.Add( movement );
			totalMovements.Add( movement );
			totalContainer = null;
			// A cached subtotal container for this key is removed so the next request rebuilds it
			// with the new movement.
			if( groupedContainers.ContainsKey( key ) )
				groupedContainers.Remove( key );
		}

		/// <summary>
		/// returns the container of all objects of type MaterialMovement that are described by the key
		/// </summary>
		public MaterialMovementContainer GetMovementContainer( TGroupKey originalKey )
		{
			var list = Ensure( originalKey, out var key );
			if( !groupedContainers.TryGetValue( key, out var container ) )
			{
				container = new MaterialMovementContainer( list );
				groupedContainers[key] = container;
			}
			// Returns the cached container, which is built from the group's own list and is valid
			// until the next Add under this key.
			return groupedContainers[key];
		}

		/// <summary>
		/// returns combined quantity of all instances of MaterialMovement that are described by the provided key 
		/// after swell
		/// </summary>
		public ImmutableCombinedQuantity GetSubtotalWithSwell( TGroupKey groupKey )
		{
			var container = GetMovementContainer( groupKey );
			return container.MaterialMoved;
		}

		/// <summary>
		/// returns combined quantity of all instances of MaterialMovement that are described by the provided key 
		/// before swell
		/// </summary>
		public ImmutableCombinedQuantity GetSubtotalNoSwell( TGroupKey groupKey )
		{
			var container = GetMovementContainer( groupKey );
			return container.MaterialMovedBeforeSwell;
		}

		/// <summary>
		/// Keys are the transformed keys, not the originals given to Add.
		/// </summary>
		public IEnumerable<TGroupKey> Keys => groupedMovements.Keys;
	}
}
