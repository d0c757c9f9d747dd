using System;
using System.Collections.Generic;

using MineSched.Model;
using MineSched.Model.Haulage;


namespace MineSched.UI.SetupSchedule.Haulage
{
	/// <summary>
	/// Avoids unnecessary coupling of the controller to its UI equivalent.
	/// </summary>
	/// <remarks>
	/// Yes, I do realise that the controller / view model is not 100% isolated from the UI
	/// through the use of this interface / design pattern - illustrating the point with an
	/// example here to make it clearer.
	/// 
	/// In this example we are ensuring a robust direction between the dependency of two
	/// objects - in this case the view model and the UI object.  The view model (data binding
	/// source) is, theoretically at least, invariant of the UI, but both the UI and the view
	/// model depend on the view model interface.
	/// 
	/// UI           --->     Interface      <---   View Model   
	/// (dependent)      (independent of both)       (dependent) 
	/// 
	/// Thus we make it possible for the view model to persist when we alter the UI as the requirement
	/// for the UI and the view to share a common dependency are severed.
	/// </remarks>
	internal interface IHaulageCollectionsViewModel 
	{
		/// <summary>
		/// Raised before and after a collection is removed so bound views can suspend and resume
		/// updates.
		/// </summary>
		event Action PreCollectionRemoval;
		event Action PostCollectionRemoval;

		FixedBindingList< HaulLineCollection > HaulLineCollections { get; }
		FixedBindingList<HaulLine> HaulLines { get; }

		/// <summary>
		/// A placeholder row used to add a collection; it is not a real entry in
		/// HaulLineCollections.
		/// </summary>
		HaulLineCollection NewCollectionPlaceHolder { get; }
		HaulLineCollection SelectedHaulLineCollection { get; set; }

		/// <summary>
		/// Both the focused collection and the selected ones are passed, since either can be the
		/// target of removal.
		/// </summary>
		bool IsCollectionRemovalEnabled(HaulLineCollection focused, IEnumerable<HaulLineCollection> selected);
		bool CanEditCollection(HaulLineCollection haulageCollection);
		/// <summary>
		/// The callback is optional; when supplied it is asked to confirm deletion of the given
		/// collection.
		/// </summary>
		bool  CanDeleteCollection(HaulLineCollection haulageCollection, Func< HaulLineCollection, bool > confirmCollectionDeleteCallback = null);
		bool ConfirmPendingDelete();
		
		/// <summary>
		/// With no arguments, the name is null and the type is the default Types value.
		/// </summary>
		HaulLineCollection AddHaulCollection(string name = null, HaulLineCollection.Types collectionType = default(HaulLineCollection.Types));

		/// <summary>
		/// Pass the collection being renamed as ignoredCollection so its own name does not count as
		/// a clash.
		/// </summary>
		string EnsureUniqueName(string name, HaulLineCollection ignoredCollection = null);
		/// <summary>
		/// Returns the collections with the new placeholder included, for use as a lookup list.
		/// </summary>
		IList<HaulLineCollection> GetHaulLineCollectionWithNewPlaceHolder();
		bool CanChangeHaulLineCollectionType(HaulLineCollection collection);
	}
}
