/*
 * Holds the settings of one material class (code, model value, partial attributes, grade flag,
 * prices or costs, comments and display colour) and raises PropertyChanged from its setters so
 * that bound editors refresh. Name and SecondaryName expose Code and ModelValue to generic
 * named-object code. GetPropertyError gives grid editors warnings for an empty or spaced code.
 * Clone makes a shallow copy with no subscribers.
 */
using System.Linq.Expressions;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
namespace MineSched.Model {
[Serializable()]
    public class MaterialClassDefinition : INotifyPropertyChanged, INamedObject, IDXDataErrorInfo, ICloneable, ISecondaryNamedObject {
        /// <summary>
        /// Reserved name for the null material class.
        /// </summary>
        public static readonly string NullMaterialClassName = "__null_material_class__";
        /// <summary>
        /// Transparent colour reserved for the null class, which a new instance never keeps as its
        /// colour.
        /// </summary>
        public static readonly Color NullColor = Color.Transparent;
    private Color color;
    public MaterialClassDefinition() {
    Code = String.Empty;
        ModelValue = String.Empty;
        PartialAttribute = String.Empty;
        PartialSGAttribute = String.Empty;
        CalculateGrades = true;
        Color = NullColor;
        // Random colours are redrawn until one differs from NullColor, so every new class starts
        // visibly coloured.
        while (Color == NullColor) {
            Color = ColorHelper.GetRandomColor();
        }
    }
    private string _Code;
    public string Code {
        get { return _Code; }
        set {
            // The value is stored only after passing through MakeSafeName. Both Code and Name are
            // announced because Name simply returns Code.
            _Code = ScheduleDefinition.MakeSafeName(value);
            FirePropertyChanged("Code");
            FirePropertyChanged("Name");
        }
    }
    private string _ModelValue;
    public string ModelValue {
        // A null ModelValue reads as an empty string, so SecondaryName never yields null.
        get { return _ModelValue ?? String.Empty; }
        set {
            _ModelValue = value;
            FirePropertyChanged("ModelValue");
        }
    }
    private string _PartialAttribute;
    public string PartialAttribute {
        get { return _PartialAttribute; }
        set {
            _PartialAttribute = value;
            FirePropertyChanged("PartialAttribute");
        }
    }
    private string _PartialDensity;
    public string PartialSGAttribute {
        get { return _PartialDensity; }
        set {
            _PartialDensity = value;
            FirePropertyChanged("PartialSGAttribute");
        }
    }
    private bool _CalculateGrade;
    /// <summary>
    /// DefaultValue only describes the default. The value itself comes from the constructor setting
    /// true.
    /// </summary>
    [DefaultValue(true)]
    public bool CalculateGrades {
        get { return _CalculateGrade; }
        set {
            _CalculateGrade = value;
            FirePropertyChanged("CalculateGrades");
        }
    }
    /// <summary>
    /// Selling prices or costs of this class; a class with any counts as ore.
    /// </summary>
    public System.Collections.Generic.List<decimal> SellingPricesOrCosts { get; set; }
    private string _Comments;
    public string Comments {
        get { return _Comments; }
        set {
            _Comments = value;
            FirePropertyChanged("Comments");
        }
    }
    public Color Color {
        get { return this.color; }
        set {
            // The event fires only on a real change, so assigning the same colour raises nothing.
            if (this.color != value) {
                this.color = value;
                FirePropertyChanged("Color");
            }
        }
    }

    protected void FirePropertyChanged(string name) {
        if (PropertyChanged != null) {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
    /// <summary>
    /// Subscribers are kept out of serialization, so listeners such as forms are not written along
    /// with the object.
    /// </summary>
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;
    #region INamedObject Members
    public string Name {
        get { return Code; }
    }

    #endregion

    #region ISecondaryNamedObject Members

    public string SecondaryName {
        get { return ModelValue; }
    }

    #endregion

    public MaterialClassDefinition Clone() {
        // MemberwiseClone copies fields shallowly, so the clone shares the same
        // SellingPricesOrCosts list instance as the original.
        MaterialClassDefinition o = (MaterialClassDefinition)MemberwiseClone();
        // Clearing the event keeps the original's listeners from reacting to edits made on the
        // copy.
        o.PropertyChanged = null;
        return o;
    }
    public void GetError(ErrorInfo info) {
    }
    public void GetPropertyError(string propertyName, ErrorInfo info) {
        // Properties other than Name and Code always get no error. An empty code gives a no-text
        // warning, and a code such as "A B" gives a spaces warning.
        info.ErrorType = ErrorType.None;
        if (propertyName == "Name" || propertyName == "Code") {
            if (string.IsNullOrEmpty(Name)) {
                info.ErrorType = ErrorType.Warning;
                info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
            } else if(Name.Contains(" ")) {                
                info.ErrorType = ErrorType.Warning;
                info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_FieldHasSpaces);
            }
        }                       
    }
    /// <summary>
    /// The untyped ICloneable call forwards to the typed Clone, so both paths give the same
    /// listener-free copy.
    /// </summary>
    object ICloneable.Clone() {
        return this.Clone();
    }
}
}
