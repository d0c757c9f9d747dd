/*
 * A view that holds settable locations, reports whether their data can be updated, updates data
 * for the locations passed in, and raises an event when the data depends on something new.
 */
using System;
using System.Collections.Generic;

using MineSched.Model;


namespace MineSched.UI.SetupSchedule.Detail
{
	internal interface IEvaluateDataView
	{
		event EventHandler DataDependencyChanged;
		IEnumerable<LocationDefinition> Locations { get; set; }
		bool CanUpdateData { get; }
		void UpdateData(params LocationDefinition[] locations);
	}
}
