/*
 * Two event-argument carriers for editor handlers. One lets a handler report whether something
 * needs updating, starting as false. The other lets a handler pass back a data source object of
 * any type.
 */
using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Util.Localization;
using System;
using System.Linq.Expressions;

namespace MineSched.UI.DX.Editors
{
    public class CheckNeedsUpdatingEventArgs : EventArgs
    {
        private Boolean _NeedsUpdate = false;
        public Boolean NeedsUpdate
        {
            get { return _NeedsUpdate; }
            set { _NeedsUpdate = value; }
        }
    }

    public class UpdateDataSourceEventArgs : EventArgs
    {
        private Object _DataSource;
        public Object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }
    }
}
