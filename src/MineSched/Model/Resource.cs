using System;
using System.Drawing;

namespace MineSched.Model {
    /// <summary>
    /// Base of every resource of a schedule (mining resources and activity resources): a named,
    /// optional entity with an image and the calendars that govern when it works.
    /// </summary>
    public class Resource : OptionalEntity, INamedObject, IHasImage, IHasCalendars {

        string _Name;
        Image _Image;
        Color? _ImageColor;
        bool _UseCustomImage;
        FixedBindingList<Calendar> _Calendars;

        public string Name {
            get { return _Name; }
            set {
                if (_Name != value) {
                    _Name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        /// <summary>The calendars of this resource; created on first use, never null.</summary>
        public FixedBindingList<Calendar> Calendars {
            get { return _Calendars ?? (_Calendars = new FixedBindingList<Calendar>()); }
        }

        public Image Image {
            get { return _Image; }
        }

        public bool UseCustomImage {
            get { return _UseCustomImage; }
        }

        public Color? ImageColor {
            get { return _ImageColor; }
            set {
                if (_ImageColor != value) {
                    _ImageColor = value;
                    RaisePropertyChanged("ImageColor");
                }
            }
        }

        public void SetImage(Image image, bool customImage) {
            if (customImage != _UseCustomImage || !ReferenceEquals(_Image, image)) {
                _Image = image;
                _UseCustomImage = customImage;
                RaisePropertyChanged("Image");
                RaisePropertyChanged("UseCustomImage");
            }
        }

        public KnownColor[] ColorsList() {
            return ColorHelper.StandardColors;
        }

        public override string ToString() {
            return Name;
        }
    }
}
