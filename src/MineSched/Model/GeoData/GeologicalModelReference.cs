using System;
using System.Collections.Generic;
using System.ComponentModel;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Model.GeoData
{
  /// <summary>
  /// The files a geological model source reads (a block model, strings, grids or a CSV file),
  /// with the attributes last read from them and the file state they were read at.
  /// </summary>
  [Serializable]
  public abstract class GeologicalModelReference : INotifyPropertyChanged, ICloneable
  {
    [NonSerialized]
    protected ScheduleDefinition _Schedule;

    private readonly GeologicalModelAttributeBindingList attributes = new GeologicalModelAttributeBindingList();
    private object attributesState;

    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    protected GeologicalModelReference(ScheduleDefinition schedule)
    {
      _Schedule = schedule;
    }

    public ScheduleDefinition Schedule
    {
      get { return _Schedule; }
    }

    /// <summary>
    /// The attributes of the model, as last read by <see cref="SetAttributes"/>.
    /// </summary>
    public GeologicalModelAttributeBindingList Attributes
    {
      get { return attributes; }
    }

    /// <summary>
    /// Replaces the attributes and remembers the model state they were read from.
    /// </summary>
    public void SetAttributes(IEnumerable<GeologicalModelAttribute> newAttributes, object state)
    {
      attributesState = state;
      attributes.Clear();
      foreach (var attribute in newAttributes)
        attributes.Add(attribute);
      RaisePropertyChanged("Attributes");
    }

    /// <summary>
    /// True when the attributes were never read, or the model changed since they were.
    /// </summary>
    public virtual bool AttributesNeedUpdating
    {
      get { return attributesState == null || !attributesState.Equals(State); }
    }

    /// <summary>True when every file of the model is there.</summary>
    public abstract bool Exists { get; }

    /// <summary>
    /// A value that compares equal as long as the model's files are unchanged.
    /// </summary>
    public abstract object State { get; }

    /// <summary>The write time and checksum of the model's newest file.</summary>
    public abstract ModificationSnapshot GetStateTimeStamp();

    public abstract object Clone();

    public virtual void AssignFrom(GeologicalModelReference other)
    {
      attributesState = other.attributesState;
      attributes.Clear();
      foreach (var attribute in other.Attributes)
        attributes.Add(attribute);
    }

    protected void RaisePropertyChanged(string property)
    {
      var handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(property));
    }
  }
}
