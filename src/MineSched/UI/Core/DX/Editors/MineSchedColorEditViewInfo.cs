/*
 * Holds the per-control view state for the color editor. It only adds an OwnerEdit typed as
 * MineSchedColorEdit, which is null when the owner has any other type.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace MineSched.UI.Core.DX.Editors
{
    public class MineSchedColorEditViewInfo : PopupBaseEditViewInfo
    {
        public MineSchedColorEditViewInfo(RepositoryItem item) : base(item) { }
        public new MineSchedColorEdit OwnerEdit
        {
            get { return base.OwnerEdit as MineSchedColorEdit; }
        }
    }


}
