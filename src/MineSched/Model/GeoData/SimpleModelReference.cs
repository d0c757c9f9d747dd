using System;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Model.GeoData
{
  /// <summary>
  /// A geological model held in one file. The file is given either as a geometry source or as a
  /// file name; a file name alone is read as the geometry source of that file.
  /// </summary>
  [Serializable]
  public abstract class SimpleModelReference : GeologicalModelReference
  {
    private FileReference file = FileReference.Empty;
    private IGeometrySource geometrySource;

    protected SimpleModelReference(ScheduleDefinition schedule) : base(schedule)
    {
    }

    /// <summary>The model's file: the geometry source's, where one is set (the editors show and change it here).</summary>
    public FileReference File
    {
      get { return geometrySource != null ? new FileReference(GeometrySourceFactory.ToSerialized(geometrySource)) : file; }
      set
      {
        if (!Equals(File, value))
        {
          file = value ?? FileReference.Empty;
          geometrySource = null;
          RaisePropertyChanged("File");
        }
      }
    }

    public IGeometrySource GeometrySource
    {
      get
      {
        if (geometrySource == null && !string.IsNullOrEmpty(file.Value) && Schedule != null)
          return GeometrySourceFactory.FromSerialized(Schedule.WorkingDirectory, file.Value);
        return geometrySource;
      }
      set
      {
        geometrySource = value;
        RaisePropertyChanged("GeometrySource");
        RaisePropertyChanged("File");
      }
    }

    /// <summary>The file the model is read from, or null when none is set.</summary>
    private string AbsolutePath
    {
      get
      {
        var source = GeometrySource;
        if (source != null)
          return source.FinalAddress;
        return string.IsNullOrEmpty(file.Value) ? null : file.GetAbsolutePath(Schedule.WorkingDirectory);
      }
    }

    public override bool Exists
    {
      get
      {
        var source = GeometrySource;
        if (source != null)
          return source.Exists();
        var path = AbsolutePath;
        return path != null && System.IO.File.Exists(path);
      }
    }

    public override object State
    {
      get { return FileState.Get(AbsolutePath); }
    }

    public override ModificationSnapshot GetStateTimeStamp()
    {
      return FileState.Get(AbsolutePath).WriteTimeStamp;
    }

    public override void AssignFrom(GeologicalModelReference other)
    {
      base.AssignFrom(other);

      var otherSimple = other as SimpleModelReference;
      if (otherSimple != null)
        geometrySource = otherSimple.geometrySource;
    }
  }
}
