namespace SharedGeometryModelWrapper.Gems
{
    public partial class Workspace
    {
        /// <summary>
        /// Opens the workspace at <paramref name="url"/>. When the database holds no such
        /// workspace, <see cref="Url"/> and <see cref="Name"/> are null.
        /// </summary>
        public Workspace(string url)
        {
            var definition = SADM.GemsDatabase.Workspace(url);
            _cachedHeaderTableName = string.Empty;
            if (definition == null)
            {
                _type = WorkspaceType.TYPE_UNDEFINED;
                _subType = WorkspaceSubtype.SUBTYPE_UNDEFINED;
                return;
            }
            _name = definition.Name;
            _url = url;
            _type = (WorkspaceType)definition.Type;
            _subType = (WorkspaceSubtype)definition.Subtype;
            _description = definition.Description;
        }
    }
}
