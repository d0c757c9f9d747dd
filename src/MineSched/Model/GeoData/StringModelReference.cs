/*
 * Copies a string model reference. Clone binds a new instance to the same schedule and fills it
 * through AssignFrom, which copies the inherited state first and then takes the source's File
 * reference.
 */
using System;
using System.IO;
using MineSched.Util.IO;

namespace MineSched.Model.GeoData
{
  [Serializable]
  public class StringModelReference : SimpleModelReference
  {
    public StringModelReference(ScheduleDefinition schedule) : base(schedule)
    {
    }

    public override object Clone()
    {
      var clone = new StringModelReference(Schedule);
      clone.AssignFrom(this);
      return clone;
    }

    public override void AssignFrom(GeologicalModelReference other)
    {
      base.AssignFrom(other);

      StringModelReference otherSMR = other as StringModelReference;
      // The same file reference is shared with the source here as well.
      File = otherSMR.File;
    }
  }
}
