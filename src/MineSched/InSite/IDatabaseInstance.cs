namespace MineSched.InSite
{
    /// <summary>
    /// An instance is passed back to Upload, which sends its Name, and to GetInstanceMappings,
    /// which reads its ODataServiceUri.
    /// </summary>
    public interface IDatabaseInstance
    {
        /// <summary>
        /// The name of the instance database
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The URI used to consume OData V3 services
        /// </summary>
        string ODataServiceUri { get; }
    }
}
