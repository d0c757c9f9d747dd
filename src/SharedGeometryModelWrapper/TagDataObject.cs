using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace SharedGeometryModelWrapper
{
   /// <summary>
   /// A container for tag file data that presents the data to the caller as an ADO.NET DataTable.
   /// </summary>
   /// <remarks>Callers fetch the data by reading the DataSet property.
   /// 
   /// Once the data is available from the DataSet property, caller can make changes (inserting 
   /// new objects, updating fields in existing objects, deleting existing objects) to the underlying tag file
   /// data by making changes to this DataSet (or DataTable) directly using ADO.NET techniques.
   /// </remarks>
   public partial class TagDataObject : IDisposable
   {
       protected unsafe SADM.TagDataObject* _tagDataObject;

       /// <summary>
       /// Maps each tracked DataRow to its native row index. It is emptied whenever the cached
       /// DataSet is dropped, because those rows belong to the discarded set.
       /// </summary>
       private IDictionary<DataRow, UInt64> _rowIndexMap;
       private DataSet _cachedDataSet;

       /// <summary>
       /// Construct a TagDataObject
       /// </summary>
       public TagDataObject()
       {
           _rowIndexMap = new Dictionary<DataRow, UInt64>();
           _cachedDataSet = null;
       }

       /// <summary>
       /// Release the cached DataSet and the row index map
       /// </summary>
       private unsafe void DisposeTagDataImpl()
       {
           if (_cachedDataSet != null)
           {
               ((IDisposable)_cachedDataSet).Dispose();
               _cachedDataSet = null;
           }
           _rowIndexMap.Clear();
       }

       /// <summary>
       /// Gets the DataSet that represents the tag file contents. Access on this property invokes the LoadDataSet method that builds the DataSet lazily.
       /// This enables changes made to the underlying tag file to be easily reflected in the DataSet.
       /// </summary>
       public DataSet DataSet
       {
           get
           {
               // Built on first read and reused until InvalidateDataSet or Dispose sets it back to
               // null.
               if (_cachedDataSet == null) {
                  _cachedDataSet = LoadDataSet();
               }
               return _cachedDataSet;
           }
       }

       /// <summary>
       /// Invalidates the cached copy of the DataSet so that a fresh copy is generated next time you fetch the DataSet. This can be useful when
       /// you have changed the underlyng tag file and you want to reflect the changes in the DataSet, or you 
       /// just want a fresh copy of the data.
       /// </summary>
       public void InvalidateDataSet()
       {
           if (_cachedDataSet != null)
           {
               ((IDisposable)_cachedDataSet).Dispose();
               _cachedDataSet = null;
           }
           // The entries refer to rows of the discarded DataSet, so the map is emptied along with
           // it.
           _rowIndexMap.Clear();
       }

       /// <summary>
       /// Maps a native column type to the CLR type used for the DataColumn. Native types with no
       /// case here become object.
       /// </summary>
       private static Type GetTypeFromNativeColumn(SADM.TableDataColumnTypeT nativeColumnType)
       {
           switch (nativeColumnType)
           {
               case SADM.TableDataColumnTypeT.BoolTypeT:
                   return typeof(bool);
               case SADM.TableDataColumnTypeT.UInt8TypeT:
                   return typeof(byte);
               case SADM.TableDataColumnTypeT.Int16TypeT:
                   return typeof(Int16);
               case SADM.TableDataColumnTypeT.Int32TypeT:
                   return typeof(Int32);
               case SADM.TableDataColumnTypeT.Int64TypeT:
                   return typeof(Int64);
               case SADM.TableDataColumnTypeT.FloatTypeT:
                   return typeof(float);
               case SADM.TableDataColumnTypeT.DoubleTypeT:
                   return typeof(double);
               case SADM.TableDataColumnTypeT.StringTypeT:
                   return typeof(string);
               case SADM.TableDataColumnTypeT.DateTimeTypeT:
                   return typeof(DateTime);
               default:
                   return typeof(object);
           }
       }

       /// <summary>
       /// Inverse of GetTypeFromNativeColumn. A null column, and any CLR type without a native
       /// match, maps to StringTypeT. Because object maps to string, an object column does not
       /// round-trip.
       /// </summary>
       private static SADM.TableDataColumnTypeT GetNativeTypeFromColumn(DataColumn dataColumn)
       {
           Type dataType;

           if (dataColumn != null) {
              dataType = dataColumn.DataType;
           }
           else {
              dataType = typeof(string);
           }

           SADM.TableDataColumnTypeT nativeType = SADM.TableDataColumnTypeT.StringTypeT;

           if (dataType == typeof(bool))
           {
               nativeType = SADM.TableDataColumnTypeT.BoolTypeT;
           }
           else if (dataType == typeof(byte))
           {
               nativeType = SADM.TableDataColumnTypeT.UInt8TypeT;
           }
           else if (dataType == typeof(Int16))
           {
               nativeType = SADM.TableDataColumnTypeT.Int16TypeT;
           }
           else if (dataType == typeof(Int32))
           {
               nativeType = SADM.TableDataColumnTypeT.Int32TypeT;
           }
           else if (dataType == typeof(Int64))
           {
               nativeType = SADM.TableDataColumnTypeT.Int64TypeT;
           }
           else if (dataType == typeof(float))
           {
               nativeType = SADM.TableDataColumnTypeT.FloatTypeT;
           }
           else if (dataType == typeof(double))
           {
               nativeType = SADM.TableDataColumnTypeT.DoubleTypeT;
           }
           else if (dataType == typeof(string))
           {
               nativeType = SADM.TableDataColumnTypeT.StringTypeT;
           }
           else 
           {
               nativeType = dataType == typeof(DateTime) ? SADM.TableDataColumnTypeT.DateTimeTypeT : SADM.TableDataColumnTypeT.StringTypeT;
           }

           return nativeType;
       }

       private void ColumnChangingHandler(object sender, DataColumnChangeEventArgs eventArgs)
       {
           // ColumnChanging fires before the value is stored in the row, so the native field
           // receives ProposedValue rather than the current value.
           UpdateColumn(eventArgs.Row, eventArgs.Column, eventArgs.ProposedValue);
       }

       private void RowChangingHandler(object sender, DataRowChangeEventArgs eventArgs)
       {
           // Only Add and Delete are forwarded. Field edits reach the native data through
           // ColumnChangingHandler instead.
           switch (eventArgs.Action)
           {
               case DataRowAction.Delete:
                   RemoveRow(eventArgs.Row);
                   break;

               case DataRowAction.Add:
                   AddRow(eventArgs.Row);
                   break;
           }
       }

       private void TableClearHandler(object sender, DataTableClearEventArgs eventArgs)
       {
           // Rows are collected first and removed afterwards, since RemoveRow may change
           // _rowIndexMap and a Dictionary cannot be modified while it is enumerated.
           List<DataRow> rowsToRemove = new List<DataRow>();
           using (IEnumerator<KeyValuePair<DataRow, UInt64>> enumerator = _rowIndexMap.GetEnumerator())
           {
               while (enumerator.MoveNext())
               {
                   KeyValuePair<DataRow, UInt64> pair = enumerator.Current;
                   // The map holds rows from every table in the DataSet, so only rows whose table
                   // name matches exactly are removed.
                   if (string.CompareOrdinal(pair.Key.Table.TableName, eventArgs.Table.TableName) == 0)
                   {
                       rowsToRemove.Add(pair.Key);
                   }
               }
           }

           foreach (DataRow row in rowsToRemove)
           {
               RemoveRow(row);
           }
       }

       private void HookChangeTrackingEvents(DataTable dataTable)
       {
           dataTable.ColumnChanging += ColumnChangingHandler;
           dataTable.RowChanging += RowChangingHandler;
           // Deletes are raised through RowDeleting rather than RowChanging, so RowChangingHandler
           // is attached to both events.
           dataTable.RowDeleting += RowChangingHandler;
           // Clear does not raise a delete event for each row, so a cleared table is handled here.
           dataTable.TableClearing += TableClearHandler;
       }
       
       #region IDisposable Members

       /// <summary>
       /// Overridden method to free resources.
       /// </summary>
       /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
       /// <exclude>Excluding undocumented virtual method.</exclude>
       protected virtual unsafe void Dispose(bool disposing)
       {
          if (disposing) {
             DisposeTagDataImpl();
          }
       }

       /// <summary>
       /// Free resources.
       /// </summary>
       public void Dispose()
       {
          Dispose(true);
          GC.SuppressFinalize(this);
       }

       #endregion
   }
}
