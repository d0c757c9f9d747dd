/*
 * Base for block-subset sub-locations whose text fields come from an associated string file.
 * Subclasses name the file. Values are read through the shared cache using the subset's legacy
 * name and the field name. A null or empty filename means the sub-location has no text field data.
 * The sub-location is named by the subset's legacy name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes
{
    public abstract class PolygonBasedSubLocation : SubLocationWithBlockSubset
    {
        protected readonly GanttChartStringFileCache StringFileCache;

        protected PolygonBasedSubLocation(IScheduleResultsReader reader, MiningLocation resultsMiningLocation, BlockSubset resultsBlockSubset, GanttChartStringFileCache stringFileCache)
            : base(reader, resultsMiningLocation, resultsBlockSubset)
        {
            this.StringFileCache = stringFileCache;
        }

        public override string Name 
        {
            get 
            {
                return this.ResultsBlockSubset.LegacyName;
            }
        }

        public abstract string GetAssociatedStringFilename();

        #region Implementation of IHasTextFieldData

        /// <summary>
        /// A field counts as present only if the lookup yields a non-empty string, so an absent
        /// field and a field with an empty value both give false.
        /// </summary>
        public override bool HasTextFieldData(string fieldName)
        {
            string textField = this.GetTextField(fieldName);
            return !String.IsNullOrEmpty(textField);
        }

        public override string GetTextFieldData(string fieldName)
        {
            return this.GetTextField(fieldName);
        }

        /// <summary>
        /// Both public text-field members route through here, so the filename check and cache
        /// lookup happen on every call.
        /// </summary>
        private string GetTextField(string fieldName)
        {
            string filename = this.GetAssociatedStringFilename();
            if (!String.IsNullOrEmpty(filename))
            {
                return this.StringFileCache.GetDescriptionFieldValue(filename, this.ResultsBlockSubset.LegacyName, fieldName);
            }
            return String.Empty;
        } 

        #endregion

        public override IEnumerable<MaterialMovement> GetMaterialMovementFrom()
        {
            // Deferred LINQ: each enumeration of the result re-scans the movement table, keeping
            // rows whose source location matches and whose source block's subset has the same
            // legacy name.
            return
                Reader.MaterialMovementTable.MaterialMovement.Where(
                    p => p.SourceLocation == ResultsMiningLocation && p.SourceBlock.Subset.LegacyName == ResultsBlockSubset.LegacyName);
        }                
    }
}
