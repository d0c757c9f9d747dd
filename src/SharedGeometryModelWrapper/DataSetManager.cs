namespace SharedGeometryModelWrapper
{
    /// <summary>
    /// The geometry model's named data sets.
    /// </summary>
    public static unsafe class DataSetManager
    {
        /// <summary>
        /// Gets the data set of the given name, creating it when <paramref name="create"/> is set;
        /// without it, a name not in use gives <see cref="DataSetHelper.NULL_HANDLE"/>.
        /// </summary>
        public static DataSetHelper GetDataSet(string name, bool create)
        {
            var dataSet = SADM.DataSets.Get(name, create);
            if (dataSet == null)
            {
                return DataSetHelper.NULL_HANDLE;
            }
            var handle = SADM.Handles.New<SADM.DataSetHelper>(dataSet);
            try
            {
                return new DataSetHelper(handle);
            }
            finally
            {
                Module1.delete(handle);
            }
        }

        public static void RemoveDataSet(DataSetHelper dataSet)
        {
            SADM.DataSets.Remove(dataSet.Data);
        }

        public static void Cleanup()
        {
            SADM.DataSets.Cleanup();
        }
    }
}
