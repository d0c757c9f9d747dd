/*
 * Base for items placed on a diagram canvas, holding a location, an image and an optional image
 * colour, and reporting changes through PropertyChanged. The Image and ImageColor setters notify
 * only when the value really differs. SetImage updates the image and the custom flag together.
 * Notifications from FirePropertyChanged can be silenced by a subclass overriding RaiseEvents.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using Diagram;

namespace MineSched.Model {
  public abstract class CanvasItem : ICanvasItem, IHasImage {
    public static readonly PointD InvalidCanvasLocation = new PointD(-1000000, 1000000);
    public static readonly PointD DefaultLocation       = new PointD(0, 0);

    private Image image;
    private Color? imageColor;
    private bool useCustomImage;

    protected CanvasItem() {
    }

    protected virtual bool RaiseEvents() {
      return true;
    }

    /// <summary>
    /// Plain auto-property, so moving an item raises no PropertyChanged.
    /// </summary>
    public PointD CanvasLocation { get; set; }

    public Image Image {
      get { return image; }
      set {
        if (!ReferenceEquals(image, value)) {
          image = value;
          FirePropertyChanged("Image");
        }
      }
    }

    public virtual Color? ImageColor {
      get { return imageColor; }
      set {
        // Notifies on a switch between null and a colour, or between two different colours: null
        // to Red fires, but Red to Red or null to null does not.
        if (imageColor.HasValue != value.HasValue || imageColor.HasValue && value.HasValue && imageColor.Value != value.Value) {
          imageColor = value;
          FirePropertyChanged("ImageColor");
        }
      }
    }

    public bool UseCustomImage {
      get { return useCustomImage; }
    }

    public virtual System.Drawing.KnownColor[] ColorsList() {
      return ColorHelper.StandardColors;
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public void SetImage(Image image, bool custom) {
      // Both notifications go out even when only one of the image or the custom flag changed.
      if (custom != useCustomImage || !ReferenceEquals(this.image, image)) {
        this.image     = image;
        useCustomImage = custom;

        FirePropertyChanged("Image");
        FirePropertyChanged("UseCustomImage");
      }
    }

    protected void FirePropertyChanged(string name) {
      var pc = PropertyChanged;
      if (pc != null && RaiseEvents())
        pc(this, new PropertyChangedEventArgs(name));
    }

    protected void OnPropertyChanged<T>(Expression<Func<T>> property) {
      var pc = PropertyChanged;
      if (pc != null) {
        // The cast needs a member-access lambda such as () => Image; any other body throws
        // InvalidCastException.
        var propertyName = ((MemberExpression) property.Body).Member.Name;

        pc(this, new PropertyChangedEventArgs(propertyName));
      }

    }

    protected void ResetPropertyChanged() {
      this.PropertyChanged = null;
    }
  }
}
