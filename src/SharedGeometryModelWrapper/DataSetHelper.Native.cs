using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SharedGeometryModelWrapper
{
    public unsafe partial class DataSetHelper
    {
        ~DataSetHelper()
        {
            Dispose(false);
        }

        internal SADM.GeometryDataSet Data
        {
            get { return SADM.Handles.Target<SADM.GeometryDataSet>(_ptr); }
        }

        /// <summary>
        /// Number of transactions the model keeps for undo; kept, but the stand-in keeps no undo.
        /// </summary>
        public int TransactionLimit
        {
            get { return Data.TransactionLimit; }
            set { Data.TransactionLimit = value; }
        }

        public List<StringHelper> Strings
        {
            get { return _strings ?? (_strings = Data.Strings.Select(s => new StringHelper(s)).ToList()); }
        }

        public List<TriobjectHelper> Triobjects
        {
            get { return _triobjects ?? (_triobjects = Data.Triobjects.Select(t => new TriobjectHelper(t)).ToList()); }
        }

        /// <summary>
        /// Adds a string; with no number, it takes the next number after the highest in use.
        /// </summary>
        public StringHelper CreateString(int? stringNumber)
        {
            var number = stringNumber ?? Data.Strings.Select(s => { int n; return int.TryParse(s.Name, out n) ? n : 0; }).DefaultIfEmpty(0).Max() + 1;
            var geometryString = new SADM.GeometryString { Name = number.ToString(CultureInfo.InvariantCulture) };
            Data.Strings.Add(geometryString);
            var helper = new StringHelper(geometryString);
            if (_strings != null)
            {
                _strings.Add(helper);
            }
            return helper;
        }

        public TriobjectHelper CreateTriobject(string name)
        {
            var triobject = new SADM.Triobject { Name = name };
            Data.Triobjects.Add(triobject);
            var helper = new TriobjectHelper(triobject);
            if (_triobjects != null)
            {
                _triobjects.Add(helper);
            }
            return helper;
        }

        /// <summary>
        /// Loads a file, a GEMS workspace or (with a profile group) GEMS profiles into the data set.
        /// A failure is reported to the host's shared utilities and gives false.
        /// </summary>
        public bool Load(string url, string profileGroup, IEnumerable<string> filterObjects)
        {
            try
            {
                SADM.GeometryStore.Load(Data, url, profileGroup, filterObjects);
                return true;
            }
            catch (Exception exception)
            {
                GeometryModelling.ReportError(exception);
                return false;
            }
            finally
            {
                _strings = null;
                _triobjects = null;
            }
        }

        /// <summary>
        /// Saves the data set to a file or GEMS workspace; 0 when saved. The stand-in writes its own
        /// text format whatever the options and data type ask for.
        /// </summary>
        public int Save(string url, Dictionary<string, string> options, GeometryDataType geometryType)
        {
            try
            {
                SADM.GeometryStore.Save(Data, url);
                return 0;
            }
            catch (Exception exception)
            {
                GeometryModelling.ReportError(exception);
                return 1;
            }
        }

        private void delete()
        {
            if (_ptr != null)
            {
                Module1.delete(_ptr);
                _ptr = null;
            }
        }
    }
}
