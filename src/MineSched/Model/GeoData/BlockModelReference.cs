/*
 * Copies a block model reference: Clone builds a new instance bound to the same schedule, then
 * AssignFrom runs the base copy before taking the source's File.
 */
using System;
using MineSched.Util.IO;
using SharedGeometryModelWrapper;

namespace MineSched.Model.GeoData
{
  [Serializable]
  public class BlockModelReference : SimpleModelReference
  {
    public BlockModelReference(ScheduleDefinition schedule)
      : base(schedule)
    {
    }

    public override object Clone()
    {
      // The schedule is the only state passed in; everything else comes from AssignFrom.
      var clone = new BlockModelReference(Schedule);
      clone.AssignFrom(this);
      return clone;
    }

    public override void AssignFrom(GeologicalModelReference other)
    {
      base.AssignFrom(other);

      BlockModelReference otherBMR = other as BlockModelReference;
      // The file reference is assigned directly, not cloned, so both objects share it.
      File = otherBMR.File;
    }
  }
}
