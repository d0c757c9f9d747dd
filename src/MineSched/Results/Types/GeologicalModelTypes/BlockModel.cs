/*
 * A geological model that adds a file path to the name held by the base class; the path is stored
 * as given, without checks.
 */
#region Namespace Imports
using System;

#endregion

namespace MineSched.Results.Types.GeologicalModelTypes
{
    [Serializable]
    public class BlockModel : GeologicalModel
    {
        public String FilePath
        {
            get;
            internal set;
        }

        public BlockModel(
            string name,
            String filePath)
            : base(name)
        {
            FilePath = filePath;
        }

        internal BlockModel()
        {

        }
    }
}
