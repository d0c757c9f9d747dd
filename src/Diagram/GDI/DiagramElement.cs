/*
 * Base class for diagram parts. It stores the owning GDIDiagram, a visibility flag and an
 * arbitrary user object. When the user object implements INotifyPropertyChanged, any property
 * change on it repaints the owning diagram.
 */
using System;
using System.ComponentModel;
namespace Diagram.GDI {
    class DiagramElement : IDisposable {
        public GDIDiagram Diagram = null;
        object _UserObject = null;
        bool _Visible = true;
        /// <summary>
        /// Does nothing while Diagram is null, so changes made before the element is attached to a
        /// diagram cause no repaint.
        /// </summary>
        protected void Invalidate() {
            if (Diagram != null)
                Diagram.DoInvalidate();
        }
        #region UserObject
        void DisconnectUserObject() {
            INotifyPropertyChanged notifier = UserObject as INotifyPropertyChanged;
            if (notifier != null) {
                notifier.PropertyChanged -= notifier_PropertyChanged;
            }
            
        }
        void notifier_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            Invalidate();
        }
        void ConnectUserObject() {
            INotifyPropertyChanged notifier = UserObject as INotifyPropertyChanged;
            if (notifier != null) {
                notifier.PropertyChanged += notifier_PropertyChanged;
            }
        }
        #endregion
        #region Method properties
        public bool Visible {
            get { return _Visible; }
            set {
                _Visible = value;
                Invalidate();
            }
        }
        public object UserObject {
            get { return _UserObject; }
            set {
                // Unsubscribing from the old object first stops it from repainting this element's
                // diagram. Assigning the same object again leaves exactly one handler attached.
                DisconnectUserObject();
                _UserObject = value;
                ConnectUserObject();
            }
        }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// Only detaches the user-object handler; derived classes free their own resources and then
        /// call this.
        /// </summary>
        public virtual void Dispose() {
            DisconnectUserObject();
        }
        #endregion

    }
}
