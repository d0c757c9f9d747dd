// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.DXErrorProvider): error infos that
// data objects fill in, an error provider that shows them beside bound controls, and a validation
// provider that runs rules on editors. Built on System.Windows.Forms.ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// This stub's ErrorType has none of the User1 to User9 values that the DevExpress ErrorType
    /// enum offers for custom error icons.
    /// </summary>
    public enum ErrorType
    {
        Default,
        Information,
        Warning,
        Critical,
        None
    }

    /// <summary>The error a data object reports for itself or one of its properties.</summary>
    public class ErrorInfo
    {
        public ErrorInfo()
        {
            ErrorText = string.Empty;
            ErrorType = ErrorType.None;
        }

        public ErrorInfo(string errorText, ErrorType errorType)
        {
            ErrorText = errorText;
            ErrorType = errorType;
        }

        public string ErrorText { get; set; }

        public ErrorType ErrorType { get; set; }
    }

    /// <summary>Implemented by data objects that report their own errors to error providers and grids.</summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);

        void GetError(ErrorInfo info);
    }

    public enum ValidationMode
    {
        Manual,
        Auto,
        AutoHideImmediately
    }

    /// <summary>Shows errors beside controls: set by hand, or read from the IDXDataErrorInfo of the
    /// current item of a bound data source. A hidden control keeps its error, but its icon is shown
    /// only while the control is (Mono's ErrorProvider shows it for hidden controls too).</summary>
    public class DXErrorProvider : ErrorProvider
    {
        private readonly Dictionary<Control, ErrorType> errorTypes = new Dictionary<Control, ErrorType>();
        private readonly Dictionary<Control, string> errorTexts = new Dictionary<Control, string>();
        private readonly Dictionary<ErrorType, Icon> icons = new Dictionary<ErrorType, Icon>();
        private object dataSource;
        private string dataMember = string.Empty;
        private BindingManagerBase manager;
        private INotifyPropertyChanged watchedItem;

        public DXErrorProvider()
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public DXErrorProvider(IContainer container) : base(container)
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public DXErrorProvider(ContainerControl parentControl) : base(parentControl)
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public new ContainerControl ContainerControl
        {
            get { return base.ContainerControl; }
            set
            {
                base.ContainerControl = value;
                Rebind();
            }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set { BindToDataAndErrors(value, dataMember); }
        }

        public new void BindToDataAndErrors(object newDataSource, string newDataMember)
        {
            dataSource = newDataSource;
            dataMember = newDataMember ?? string.Empty;
            Rebind();
        }

        public bool HasErrors
        {
            get { return errorTypes.Count > 0; }
        }

        public new void SetError(Control control, string errorText)
        {
            SetError(control, errorText, ErrorType.Default);
        }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null)
                return;
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None)
            {
                errorTypes.Remove(control);
                errorTexts.Remove(control);
                base.SetError(control, string.Empty);
                return;
            }
            errorTypes[control] = errorType;
            errorTexts[control] = errorText;
            ShowIcon(errorType);
            control.VisibleChanged -= OnControlVisibleChanged;
            control.VisibleChanged += OnControlVisibleChanged;
            OnControlVisibleChanged(control, EventArgs.Empty);
        }

        public new string GetError(Control control)
        {
            string errorText;
            return control != null && errorTexts.TryGetValue(control, out errorText) ? errorText : string.Empty;
        }

        private void OnControlVisibleChanged(object sender, EventArgs e)
        {
            var control = (Control)sender;
            base.SetError(control, control.Visible ? GetError(control) : string.Empty);
        }

        public void SetErrorType(Control control, ErrorType errorType)
        {
            SetError(control, GetError(control), errorType);
        }

        public IList<Control> GetControlsWithError()
        {
            return errorTypes.Keys.ToList();
        }

        public void ClearErrors()
        {
            errorTypes.Clear();
            errorTexts.Clear();
            base.Clear();
        }

        /// <summary>
        /// Every control with an error shows the provider's single Icon, so a warning and an error
        /// on two controls both show the icon of the more severe type. DevExpress's DXErrorProvider
        /// instead picks each control's icon from that control's own ErrorType.
        /// </summary>
        private void ShowIcon(ErrorType errorType)
        {
            Icon icon;
            if (!icons.TryGetValue(errorType, out icon))
            {
                switch (errorType)
                {
                    case ErrorType.Information: icon = SystemIcons.Information; break;
                    case ErrorType.Warning: icon = SystemIcons.Warning; break;
                    default: icon = SystemIcons.Error; break;
                }
                // Scaled by hand: Mono's system icons have no 16x16 image, and a 32x32 icon is cut to the
                // 16x16 window the default icon gave a control whose error was cleared first.
                icon = Icon.FromHandle(new Bitmap(icon.ToBitmap(), 16, 16).GetHicon());
                icons[errorType] = icon;
            }
            // One provider shows one icon: the most severe type set last wins.
            if (!errorTypes.Values.Any(t => Severity(t) > Severity(errorType)))
                Icon = icon;
        }

        private static int Severity(ErrorType errorType)
        {
            return errorType == ErrorType.Information ? 1 : errorType == ErrorType.Warning ? 2 : 3;
        }

        private void Rebind()
        {
            ClearBoundErrors();
            if (manager != null)
            {
                manager.CurrentChanged -= OnBoundDataChanged;
                manager.CurrentItemChanged -= OnBoundDataChanged;
                manager.BindingComplete -= OnBindingComplete;
                if (manager is CurrencyManager)
                    ((CurrencyManager)manager).ItemChanged -= OnItemChanged;
                manager = null;
            }
            WatchCurrentItem();
            ContainerControl container = ContainerControl;
            if (dataSource == null || container == null)
                return;
            manager = container.BindingContext[dataSource, dataMember];
            manager.CurrentChanged += OnBoundDataChanged;
            manager.CurrentItemChanged += OnBoundDataChanged;
            manager.BindingComplete += OnBindingComplete;
            if (manager is CurrencyManager)
                ((CurrencyManager)manager).ItemChanged += OnItemChanged;
            UpdateBoundErrors();
        }

        private void OnBoundDataChanged(object sender, EventArgs e)
        {
            UpdateBoundErrors();
        }

        private void OnItemChanged(object sender, ItemChangedEventArgs e)
        {
            UpdateBoundErrors();
        }

        private void OnBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            UpdateBoundErrors();
        }

        private void ClearBoundErrors()
        {
            if (manager == null)
                return;
            foreach (Binding binding in manager.Bindings)
                if (binding.Control != null)
                    SetError(binding.Control, string.Empty);
        }

        /// <summary>Follows the current item's own change notifications too.</summary>
        private void WatchCurrentItem()
        {
            object current = manager != null && manager.Count > 0 && manager.Position >= 0 ? manager.Current : null;
            if (current == watchedItem)
                return;
            if (watchedItem != null)
                watchedItem.PropertyChanged -= OnWatchedItemChanged;
            watchedItem = current as INotifyPropertyChanged;
            if (watchedItem != null)
                watchedItem.PropertyChanged += OnWatchedItemChanged;
        }

        private void OnWatchedItemChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateBoundErrors();
        }

        private void UpdateBoundErrors()
        {
            WatchCurrentItem();
            if (manager == null)
                return;
            IDXDataErrorInfo item = null;
            if (manager.Count > 0 && manager.Position >= 0)
                item = manager.Current as IDXDataErrorInfo;
            foreach (Binding binding in manager.Bindings)
            {
                if (binding.Control == null)
                    continue;
                var info = new ErrorInfo();
                if (item != null)
                    item.GetPropertyError(binding.BindingMemberInfo.BindingField, info);
                SetError(binding.Control, info.ErrorText, info.ErrorType);
            }
        }
    }

    /// <summary>A check that the validation provider runs on an editor's value.</summary>
    public abstract class ValidationRuleBase
    {
        protected ValidationRuleBase()
        {
            ErrorType = ErrorType.Default;
            ErrorText = string.Empty;
        }

        public string ErrorText { get; set; }

        public ErrorType ErrorType { get; set; }

        public abstract bool Validate(Control control, object value);
    }

    public abstract class ValidationRule : ValidationRuleBase
    {
    }

    /// <summary>Runs validation rules set on controls and shows the failures with an error provider.</summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRuleBase> rules = new Dictionary<Control, ValidationRuleBase>();
        private readonly DXErrorProvider errorProvider = new DXErrorProvider();
        private ValidationMode validationMode = ValidationMode.Auto;

        public DXValidationProvider()
        {
        }

        public DXValidationProvider(IContainer container) : this()
        {
            container.Add(this);
        }

        public ValidationMode ValidationMode
        {
            get { return validationMode; }
            set { validationMode = value; }
        }

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (control == null)
                return;
            bool known = rules.ContainsKey(control);
            if (rule == null)
            {
                if (known)
                {
                    rules.Remove(control);
                    Unhook(control);
                    errorProvider.SetError(control, string.Empty);
                }
                return;
            }
            rules[control] = rule;
            if (!known)
                Hook(control);
        }

        public ValidationRuleBase GetValidationRule(Control control)
        {
            ValidationRuleBase rule;
            return control != null && rules.TryGetValue(control, out rule) ? rule : null;
        }

        /// <summary>Validates every control with a rule; true when all pass.</summary>
        public bool Validate()
        {
            bool valid = true;
            foreach (Control control in rules.Keys.ToList())
                valid &= Validate(control);
            return valid;
        }

        public bool Validate(Control control)
        {
            ValidationRuleBase rule = GetValidationRule(control);
            if (rule == null)
                return true;
            bool valid = rule.Validate(control, GetValue(control));
            errorProvider.SetError(control, valid ? string.Empty : rule.ErrorText, rule.ErrorType);
            return valid;
        }

        private static object GetValue(Control control)
        {
            var edit = control as BaseEdit;
            return edit != null ? edit.EditValue : control.Text;
        }

        private void Hook(Control control)
        {
            control.Validating += OnControlValidating;
            var edit = control as BaseEdit;
            if (edit != null)
                edit.EditValueChanged += OnControlValueChanged;
            else
                control.TextChanged += OnControlValueChanged;
        }

        private void Unhook(Control control)
        {
            control.Validating -= OnControlValidating;
            var edit = control as BaseEdit;
            if (edit != null)
                edit.EditValueChanged -= OnControlValueChanged;
            else
                control.TextChanged -= OnControlValueChanged;
        }

        private void OnControlValidating(object sender, CancelEventArgs e)
        {
            if (validationMode != ValidationMode.Manual)
                Validate((Control)sender);
        }

        private void OnControlValueChanged(object sender, EventArgs e)
        {
            if (validationMode == ValidationMode.AutoHideImmediately)
                errorProvider.SetError((Control)sender, string.Empty);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control control in rules.Keys)
                    Unhook(control);
                rules.Clear();
                errorProvider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
