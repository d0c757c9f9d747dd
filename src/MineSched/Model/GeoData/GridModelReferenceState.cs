using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Model.GeoData
{
  /// <summary>
  /// The states of all files of a grid model; equal while none of them changed and no grid
  /// file was added or removed.
  /// </summary>
  [Serializable]
  public class GridModelReferenceState
  {
    private readonly FileState[] states;

    public GridModelReferenceState(IEnumerable<FileState> states)
    {
      this.states = states.ToArray();
    }

    public IEnumerable<FileState> States
    {
      get { return states; }
    }

    public override bool Equals(object obj)
    {
      var other = obj as GridModelReferenceState;
      return other != null && other.states.SequenceEqual(states);
    }

    public override int GetHashCode()
    {
      return states.Aggregate(states.Length, (hash, s) => hash * 31 + s.GetHashCode());
    }
  }
}
