using System;
using System.Linq.Expressions;
using System.Drawing;
using MineSched.Util.Localization;
using MineSched.Model.Properties;
using MineSched.Maths;
using Diagram;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.Model
{
   /// <summary>
   /// A named, coloured group of mining locations; it is always active and never lacks a colour.
   /// </summary>
   public class MiningLocationsCollection : BaseLocationDefinition, ICloneable, IDXDataErrorInfo
   {
      //Default collection for type mining locations collection
      public static readonly Color DefaultColour = Color.LightGray;
      public static new MiningLocationsCollection Default = new MiningLocationsCollection() { Name = "Default_Collection", Comment = "Default production collection", ImageColor = DefaultColour };

      public override bool Active 
      { 
         get { return true; }
         // Writes are ignored so a collection cannot be switched off.
         set { }
      }
      public override Color? ImageColor
      {
         get
         {
            // A missing colour is filled in and stored on first read, so later reads see a value.
            if (!base.ImageColor.HasValue)
            {
               base.ImageColor = DefaultColour;
            }
            return base.ImageColor;
         }
         set { base.ImageColor = value; }
      }
      public string Comment { get; set; }

      #region ICloneable Members

      /// <summary>
      /// Makes a copy of MiningLocationsCollection
      /// </summary>
      /// <returns>A clone of MiningLocationsCollection</returns>
      public object Clone()
      {
         var newEntity = this.MemberwiseClone() as MiningLocationsCollection;
         if (newEntity != null) 
         {
            int value = 0;
            // A clone of a collection sitting at the origin is moved to (160,160); any other clone
            // is placed at the origin, so copies do not stack on the original.
            if (newEntity.CanvasLocation == new PointD(0, 0))
            {
               value = 160;
            }
            newEntity.CanvasLocation = new PointD (value,value);
         }
         // This resets the flags on the source object, not on the clone, which keeps the copied
         // flags.
         ResetPropertyChanged();
         return newEntity;
      }
      #endregion
      #region IDataErrorInfo Members

      /// <summary>
      /// Gets the error for a specified column.
      /// </summary>
      /// <param name="propertyName">The property</param>
      /// <param name="info"> DXErrorInfo, which describes an error.</param>
      public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
      {
         info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.None;
         if (propertyName == "Name")
         {
            if (string.IsNullOrEmpty(this.Name))
            {
               info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
               info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_Collection_NoName);
            }
         }
      }

      /// <summary>
      /// Gets the error.
      /// </summary>
      /// <param name="info">The info.</param>
      public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
      {
         // Name is the only field validated, so the row error matches the Name cell error.
         GetPropertyError("Name", info);
      }
      #endregion

      /// <summary>
      /// Converts the specified object into a string.
      /// </summary>
      /// <returns>string</returns>
      public override string ToString()
      {
         return Name;
      }
   }
}
