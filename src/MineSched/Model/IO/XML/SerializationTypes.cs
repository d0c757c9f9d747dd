using System;
using System.Xml.Serialization;
using Localization = MineSched.Util.Localization;

#region WriteOptions
namespace MineSched.Model.IO.XML
{
    [Localization.NonLocalised()]
    [Flags]
    public enum WriteOptions
    {
        /// <summary>
        /// Nothing special
        /// </summary>
        Default = 0x0000,
        /// <summary>
        /// Don't serialize any GUI data objects
        /// </summary>
        NoUIData = 0x0001,
        /// <summary>
        /// As you write out, do changes to the object cause the workbook data to also be updated
        /// </summary>
        DontSyncWorkbook = 0x0002,

        /// <summary>
        /// Specifically write out model configuration file with up to v6.0
        /// </summary>
        V60 = 0x0004,
        /// <summary>
        /// Specifically write out model configuration file with up to v6.1
        /// </summary>
        V61 = 0x0008,
        /// <summary>
        /// Specifically write out model configuration file with up to v7.0.x
        /// </summary>
        V70 = 0x0010,
        /// <summary>
        /// Specifically write out model configuration file with up to v7.1.x
        /// </summary>
        V71 = 0x0020,
        /// <summary>
        /// A snapshot of the scenario that keeps the ore blocks still to be mined
        /// </summary>
        SnapshottingWithRemainingOreBlocks = 0x0040,
        /// <summary>
        /// Don't synchronise the workbook before writing
        /// </summary>
        SuppressAutoSync = 0x0080,
    }
}
#endregion

namespace MineSched.Model.IO.XML
{
    #region IPathResolver
    public interface IPathResolver
    {
        /// <summary>
        /// Whether the path provided is relatively referenced to the model root path and hence needs to be resolved against it
        /// or is already absolute
        /// </summary>
        string ResolvePath(string path);
    }
    #endregion
}
