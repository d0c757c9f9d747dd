/*
 * Points a geological model at gridded files on disk: a seam sequence file, a folder of seam grids
 * and a folder of quality grids, each resolved against the schedule's working directory. It checks
 * that these paths exist, lists the grid names in each folder, and gathers the state of every file
 * into one snapshot from which the newest write time is taken. It also keeps a list of material
 * classes together with the sequence file state they were read from, so callers can tell whether
 * that file has changed since. Copies take clones of each file and folder reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MineSched.Util.IO;
using MineSched.Util.Shared.Geometry;
using SharedGeometryModelWrapper;


namespace MineSched.Model.GeoData
{
  [Serializable]
  public class GridModelReference : GeologicalModelReference
  {

    private FileReference seamSequenceFile;
    private DirectoryReference seamGridFolder;
    private DirectoryReference qualityGridFolder;
    /// <summary>
    /// Sequence file state recorded when the material classes were last set; it stays null until
    /// SetMaterialClasses is first called.
    /// </summary>
    private FileState materialClassesLastUpdated;

    private readonly List<string> materialClasses = new List<string>();


    public GridModelReference(ScheduleDefinition schedule)
      : base(schedule)
    {
    }


    public FileReference SeamSequenceFile
    {
      get { return seamSequenceFile; }
      set
      {
        // Raises the change event only when the new value differs under !=; the two folder setters
        // below raise it on every assignment.
        if (seamSequenceFile != value)
        {
          seamSequenceFile = value;
          RaisePropertyChanged("SeamSequenceFile");
        }
      }
    }


    public DirectoryReference SeamGridFolder
    {
      get { return seamGridFolder; }
      set 
      {
        seamGridFolder = value; 
        RaisePropertyChanged("SeamGridFolder");
      }
    }


    public DirectoryReference QualityGridFolder
    {
      get { return qualityGridFolder; }
      set
      {
        qualityGridFolder = value;
        RaisePropertyChanged("QualityGridFolder");
      }
    }

    public IEnumerable<string> MaterialClasses
    {
      get { return materialClasses; }
    }

    public void SetMaterialClasses(IEnumerable<string> materialClassesList, FileState state)
    {
      // Callers pass the sequence file state the list was read from; the old list is replaced, not
      // merged.
      materialClassesLastUpdated = state;
      materialClasses.Clear();
      materialClasses.AddRange(materialClassesList);
    }

    //has sequence changed since variables file stored
    public bool MaterialClassesNeedUpdating
    {
      get
      {
        // Returns true when the classes were never set, or when the sequence file's current state
        // differs from the stored one, for example after the file is rewritten.
        FileState materialClassesNewState = FileState.Get(_Schedule.WorkingDirectory, SeamSequenceFile);
        bool materialClassesNeedUpdating = true;
        if (materialClassesLastUpdated != null)
          materialClassesNeedUpdating = !materialClassesLastUpdated.Equals(materialClassesNewState);

        return materialClassesNeedUpdating;
      }
    }

    public IEnumerable<string> QualityFolderGridNames
    {
      get
      {
        // With no folder set, an empty list is returned and the disk is not read.
        if (QualityGridFolder == null)
          return new List<string>();
        return GetGridsInFileList(QualityGridFolder.GetFiles(_Schedule.WorkingDirectory));
      }
    }

    public IEnumerable<string> SeamFolderGridNames
    {
      get
      {
        if (SeamGridFolder == null)
          return new List<string>();
        return GetGridsInFileList(SeamGridFolder.GetFiles(_Schedule.WorkingDirectory));
      }
    }

    public override bool Exists
    {
      get
      {
        // Any exception while resolving or probing the paths counts as not existing; all three
        // must be present for the result to be true.
        try
        {
          string seamGridFolderName = FileTools.GetAbsolutePath(_Schedule.WorkingDirectory, SeamGridFolder);
          string qualityGridFolderName = FileTools.GetAbsolutePath(_Schedule.WorkingDirectory, QualityGridFolder);
          return (File.Exists(FileTools.GetAbsolutePath(_Schedule.WorkingDirectory, SeamSequenceFile)) &&
            Directory.Exists(seamGridFolderName) && Directory.Exists(qualityGridFolderName));
        }
        catch (Exception)
        {
          return false;
        }
      }
    }

    public override object State
    {
      get 
      {
        // Builds a fresh snapshot of every tracked file on each read.
        return new GridModelReferenceState(GetAllFileStates());
      }
    }

    public override bool AttributesNeedUpdating
    {
      get
      {
        // Attributes are reported as stale on every check.
        return true;
      }
    }

    public override ModificationSnapshot GetStateTimeStamp()
    {
      GridModelReferenceState gridModelReferenceState = State as GridModelReferenceState;
      // Finds the newest write time across all files, then returns the snapshot of the first file
      // with that time; with times 10:00, 11:00 and 11:00, the second file's snapshot is returned.
      IEnumerable<DateTime> dates = gridModelReferenceState.States.Select<FileState, DateTime>(s => s.WriteTimeStamp.ModifiedUtc);
      DateTime maxDate = dates.Max();
      
      IEnumerable<ModificationSnapshot> timeStamps = gridModelReferenceState.States
        .Where<FileState>(s => s.WriteTimeStamp.ModifiedUtc == maxDate)
        .Select<FileState, ModificationSnapshot>(fs => fs.WriteTimeStamp);
      return timeStamps.FirstOrDefault<ModificationSnapshot>();
    }

    private IEnumerable<FileState> GetAllFileStates()
    {
      var states = new List<FileState>();
      // The sequence file comes first and is added even when unset; files from a folder follow
      // only when that folder is set.
      states.Add(FileState.Get(_Schedule.WorkingDirectory, SeamSequenceFile));
      if (SeamGridFolder != null)
      {
        var seamGridFolderState = SeamGridFolder.GetFiles(_Schedule.WorkingDirectory);
        foreach (var fileName in seamGridFolderState)
        {
          states.Add(FileState.Get(fileName));
        }
      }
      if (QualityGridFolder != null)
      {
        var qualityGridFolderState = QualityGridFolder.GetFiles(_Schedule.WorkingDirectory);
        foreach (var fileName in qualityGridFolderState)
        {
          states.Add(FileState.Get(fileName));
        }
      }
      return states;
    }

    private static IEnumerable<string> GetGridsInFileList(IEnumerable<string> fileList)
    {
      // Keeps files whose extension is .grid in any letter case and strips the extension, so
      // "North.GRID" yields "North".
      return fileList
        .Where<string>(filename => Path.GetExtension(filename).ToLower() == ".grid")
        .Select<string, string>(filename => Path.GetFileNameWithoutExtension(filename));
    }

    public override object Clone()
    {
      // The clone is bound to the same schedule and takes the rest of its values from AssignFrom.
      var clone = new GridModelReference(Schedule);
      clone.AssignFrom(this);
      return clone;
    }

    public override void AssignFrom(GeologicalModelReference other)
    {
      base.AssignFrom(other);

      GridModelReference otherGMR = other as GridModelReference;
      // Assigns clones of the source's references, keeping null as null; going through the
      // properties raises change events on this instance.
      SeamSequenceFile = otherGMR.SeamSequenceFile == null ? null : otherGMR.SeamSequenceFile.Clone();
      SeamGridFolder = otherGMR.SeamGridFolder == null ? null : otherGMR.SeamGridFolder.Clone() as DirectoryReference;
      QualityGridFolder = otherGMR.QualityGridFolder == null ? null : otherGMR.QualityGridFolder.Clone() as DirectoryReference;

      // Material classes are copied by content into this instance's own list.
      materialClasses.Clear();
      materialClasses.AddRange(otherGMR.MaterialClasses);
    }
  }
}
