// Stand-in for the DevExpress WinForms suite (DevExpress.Data): event arguments shared by the data views.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, -1) { }

        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; private set; }

        public int ControllerRow { get; private set; }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(int rowHandle, int groupRowHandle, object fieldValue, object item, CustomSummaryProcess process)
        {
            RowHandle = rowHandle;
            GroupRowHandle = groupRowHandle;
            FieldValue = fieldValue;
            Item = item;
            SummaryProcess = process;
            TotalValueReady = false;
        }

        public int RowHandle { get; private set; }

        public int GroupRowHandle { get; private set; }

        public object FieldValue { get; private set; }

        public object Item { get; private set; }

        public CustomSummaryProcess SummaryProcess { get; private set; }

        public object TotalValue { get; set; }

        public bool TotalValueReady { get; set; }
    }

    public delegate void CustomSummaryExistEventHandler(object sender, CustomSummaryExistEventArgs e);

    public class CustomSummaryExistEventArgs : EventArgs
    {
        public CustomSummaryExistEventArgs(object item)
        {
            Item = item;
            Exists = true;
        }

        public object Item { get; private set; }

        public bool Exists { get; set; }
    }
}
