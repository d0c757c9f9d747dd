/*
 * Contract for a heading's editable parameters: profile, optional density, geological model,
 * comments, and user-defined parameter values indexed by definition.
 */
using System.Collections.Generic;

namespace MineSched.Model.Development
{
	public interface IHeadingParameter
	{
		Profile Profile { get; set; }
		decimal? Density { get; set; }
		GeologicalModelSource Model { get; set; }
		string Comments { get; set; }
		IEnumerable<UserDefinedParameterDefinition> StoredUserParameters { get; }
		object this[UserDefinedParameterDefinition userParameter] { get; set; }
	}
}
