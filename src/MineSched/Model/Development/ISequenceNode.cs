using System;
using System.Collections.Generic;

namespace MineSched.Model.Development
{
	/// <summary>
	/// A node in the development schedule, typically a plan or section, but also a tie line
	/// </summary>
	public interface ISequenceNode : INamedObject, IComparable
	{
        IEnumerable<ISequenceNode> Predecessors { get; }
        /// <summary>
        /// The misspelt member name is part of the contract, so implementers must use it exactly.
        /// </summary>
        IEnumerable<ISequenceNode> Succesors { get; }
	}
}
