/*
 * Wraps a haul line as one segment of a haul route, adding a travel direction and a stored total
 * length. Name, length and collection details are read from the wrapped line. The start and end
 * points swap ends of the line's point list when the direction is Backwards. Setters raise change
 * notifications for bound editors, and the DevExpress error interface warns when the line belongs
 * to a bench-type collection.
 */
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.Util.Localization;

namespace MineSched.Logic.Haulage
{
  public class HaulRouteSegment : INamedObject, INotifyPropertyChanged, IDXDataErrorInfo
  {
    /// <summary>
    /// The line is assigned to the field, not the property, so construction raises no change
    /// notification.
    /// </summary>
    public HaulRouteSegment(HaulLine line)
    {
      haulLine = line;
    }

    HaulLine haulLine;
    public HaulLine HaulLine
    {
      get { return haulLine; }
      set
      {
        // Notification fires only when the line actually changes.
        if (haulLine != value) {
          haulLine = value;
          RaisePropertyChanged("HaulLine");
        }
      }
    }

    LineDirection direction;
    public LineDirection Direction
    {
      get { return direction; }
      set
      {
        if (direction != value) {
          direction = value;
          RaisePropertyChanged("Direction");
        }
      }
    }

    double totalLength;
    public double TotalLength
    {
      get { return totalLength; }
      set
      {
        // Unlike the other setters, this one notifies on every set, even when the value is
        // unchanged.
        totalLength = value;
        RaisePropertyChanged("TotalLength");
      }
    }

    public string Name
    {
      // These getters read through the current HaulLine, so they follow any later reassignment of
      // it.
      get { return HaulLine.Name; }
    }

    public double Length
    {
      get { return HaulLine.Length; }
    }

    public HaulLineCollection Collection
    {
      get { return HaulLine.Collection; }
    }

    public string CollectionName
    {
      get { return HaulLine.CollectionName; }
    }

    public Point3 StartPoint
    {
      get
      {
        // For Backwards, travel starts at the last point; an empty point list yields
        // LastOrDefault's default value.
        if (Direction == LineDirection.Backwards) {
          return HaulLine.Points.LastOrDefault();
        }
        return HaulLine.Points.FirstOrDefault();
      }
    }

    public Point3 EndPoint
    {
      get
      {
        if (Direction == LineDirection.Backwards) {
          return HaulLine.Points.FirstOrDefault();
        }
        return HaulLine.Points.LastOrDefault();
      }
    }

    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged(string property)
    {
      if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(property));
    }
    #endregion // INotifyPropertyChanged


    #region IDataErrorInfo Members

    public void GetError(ErrorInfo info)
    {
      // This is the same as the IDataErrorInfo.Error property, and we're not implementing this.
    }

    public void GetPropertyError(string propertyName, ErrorInfo info)
    {
      // Every property starts with no error; only HaulLine can get a warning.
      info.ErrorType = ErrorType.None;

      // Check that the haul line is not the bench type.
      if (propertyName == "HaulLine" && HaulLine.Collection.CollectionType == HaulLineCollection.Types.Bench) {
        info.ErrorType = ErrorType.Warning;
        info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidHaulRouteSegment_LineIsBenchType);
      }
    }
    #endregion // IDataErrorInfo Members
  }
}
