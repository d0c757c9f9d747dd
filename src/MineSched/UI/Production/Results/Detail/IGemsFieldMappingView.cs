/*
 * A view that holds a GEMS workspace URL, its field values and the field mappings, all settable.
 */
using System.Collections.Generic;

using MineSched.Model.GraphicalOutput;


namespace MineSched.UI.Production.Results.Detail
{
	public interface IGemsFieldMappingView
	{
		string WorkspaceUrl { get; set; }
		IEnumerable<GemsFieldValueInfo> FieldValues { get; set; }

		IEnumerable<GemsFieldMapping> FieldMappings { get; set; }
	}
}
