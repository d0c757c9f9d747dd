// The rest of the InSite data service reference (Crew and Employee are in InSiteEntityRef.cs): the
// context and the entity types the client reads or links to.
namespace MineSched.InSite.InSiteEntityRef
{
    /// <summary>
    /// The OData (V3) service of one InSite instance.
    /// </summary>
    public partial class InSiteDataEntities : global::System.Data.Services.Client.DataServiceContext
    {
        /// <summary>
        /// Initialize a new InSiteDataEntities object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public InSiteDataEntities(global::System.Uri serviceRoot) :
                base(serviceRoot)
        {
            this.ResolveName = new global::System.Func<global::System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new global::System.Func<string, global::System.Type>(this.ResolveTypeFromName);
        }
        /// <summary>
        /// Server type names are taken in this namespace by their last part.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected global::System.Type ResolveTypeFromName(string typeName)
        {
            string name = typeName.Substring(typeName.LastIndexOf('.') + 1);
            return this.GetType().Assembly.GetType(string.Concat("MineSched.InSite.InSiteEntityRef.", name), false);
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected string ResolveNameFromType(global::System.Type clientType)
        {
            return string.Concat("InSite.", clientType.Name);
        }
        /// <summary>
        /// There are no comments for DataMappingRuleSets in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Data.Services.Client.DataServiceQuery<DataMappingRuleSet> DataMappingRuleSets
        {
            get
            {
                if ((this._DataMappingRuleSets == null))
                {
                    this._DataMappingRuleSets = base.CreateQuery<DataMappingRuleSet>("DataMappingRuleSets");
                }
                return this._DataMappingRuleSets;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Data.Services.Client.DataServiceQuery<DataMappingRuleSet> _DataMappingRuleSets;
    }
    /// <summary>
    /// A named rule set by which the server maps an uploaded file onto its tables.
    /// </summary>
    /// <KeyProperties>
    /// DataMappingRuleSetID
    /// </KeyProperties>
    [global::System.Data.Services.Common.EntitySetAttribute("DataMappingRuleSets")]
    [global::System.Data.Services.Common.DataServiceKeyAttribute("DataMappingRuleSetID")]
    public partial class DataMappingRuleSet
    {
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int DataMappingRuleSetID { get; set; }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Name { get; set; }
        /// <summary>
        /// The program the rule set is for, e.g. "MineSched".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Type { get; set; }
    }
    /// <summary>
    /// There are no comments for Contract in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ContractID
    /// </KeyProperties>
    [global::System.Data.Services.Common.EntitySetAttribute("Contracts")]
    [global::System.Data.Services.Common.DataServiceKeyAttribute("ContractID")]
    public partial class Contract
    {
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ContractID { get; set; }
    }
    /// <summary>
    /// There are no comments for SiteEmployee in the schema.
    /// </summary>
    /// <KeyProperties>
    /// SiteEmployeeID
    /// </KeyProperties>
    [global::System.Data.Services.Common.EntitySetAttribute("SiteEmployees")]
    [global::System.Data.Services.Common.DataServiceKeyAttribute("SiteEmployeeID")]
    public partial class SiteEmployee
    {
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int SiteEmployeeID { get; set; }
    }
}
