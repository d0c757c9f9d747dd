using System;

namespace MineSched.Model.GeoData
{
  /// <summary>
  /// A block model given as a CSV file of block centroids.
  /// </summary>
  [Serializable]
  public class CSVModelReference : SimpleModelReference
  {
    public CSVModelReference(ScheduleDefinition schedule) : base(schedule)
    {
    }

    public override object Clone()
    {
      var clone = new CSVModelReference(Schedule);
      clone.AssignFrom(this);
      return clone;
    }

    public override void AssignFrom(GeologicalModelReference other)
    {
      base.AssignFrom(other);

      CSVModelReference otherCSV = other as CSVModelReference;
      File = otherCSV.File;
    }
  }
}
