using System;
using System.ComponentModel;

using MineSched.Util.Localization;

namespace MineSched.Model.Activities
{
	/// <summary>
	/// Settings used to indicate where an Activity (NOT WorkItem) will be created
	/// </summary>
	[Serializable]
	public class ActivityLocationProperties : OptionalEntity, ICloneable
	{
		private string projectNamePrefix;
		private string projectNameSuffix;
		private QuantityMethod quantityEntryMethod;
		private Decimal delayBeforeActivity;
		private Decimal delayBetweenPolygons;
		private Decimal delayAfterActivity;

		private bool useProductionPrecedences;
		private Activity productionPrecedencesActivity;
		private decimal productionPrecedencesActivityPercent;

		private bool useActivityOnOtherLocationForSplitPrecedences;
		private Activity activityOnOtherLocationForSplitPrecedences;
		private decimal activityOnOtherLocationForSplitPrecedencesPercent;

		private bool useActivityOnSameLocationForSplitPrecedences;
		private Activity activityOnSameLocationForSplitPrecedences;
		private decimal activityOnSameLocationForSplitPrecedencesPercent;

		private bool honourDevelopmentPrec;

		private Decimal fixedNumericQuantity;
		private string relativeExpressionQuantity;
		private string csvFileQuantity;
		private ItemFilter quantityMaterials;
		private string msProjectQuantityUnits;

		/// <summary>
		/// Constructor
		/// </summary>
		public ActivityLocationProperties()
		{
			// The defaults set here should match the DefaultValue attributes on the properties,
			// since those attributes declare what counts as the default value.
			QuantityEntryMethod = QuantityMethod.FixedNumeric;
			// The constructor starts with every material selected, but a null stored later reads
			// back as FilterHelper.Nothing, not All.
			QuantityMaterials = FilterHelper.All;
			DelayBeforeActivity = 0M;
			DelayAfterActivity = 0M;
			DelayBetweenPolygons = 0M;
			UseProductionPrecedences = false;
			HonourDevelopmentPrec = false;
			UseActivityOnOtherLocationForSplitPrecedences = false;
			UseActivityOnSameLocationForSplitPrecedences = false;
			// Percentages start at 100 so that, when a precedence is switched on, the default is
			// the full predecessor activity.
			ActivityOnOtherLocationForSplitPrecedencesPercent = 100M;
			ActivityOnSameLocationForSplitPrecedencesPercent = 100M;
			ProductionPrecedencesActivityPercent = 100M;
		}

		/// <summary>
		/// Name Prefix assigned to the MSProject tasks
		/// </summary>
		public string MSProjectNamePrefix
		{
			get { return projectNamePrefix; }
			set
			{
				projectNamePrefix = value;
				RaisePropertyChanged("MSProjectNamePrefix");
			}
		}

		/// <summary>
		/// Name Suffix assigned to the MSProject tasks
		/// </summary>
		public string MSProjectNameSuffix
		{
			get { return projectNameSuffix; }
			set
			{
				projectNameSuffix = value;
				RaisePropertyChanged("MSProjectNameSuffix");
			}
		}

		/// <summary>
		/// Defines how we are going to entry the Quantity
		/// </summary>
		[DefaultValue(typeof(QuantityMethod), "FixedNumeric")]
		public QuantityMethod QuantityEntryMethod
		{
			get { return this.quantityEntryMethod; }
			set
			{
				quantityEntryMethod = value;
				RaisePropertyChanged("QuantityEntryMethod");
			}
		}

		/// <summary>
		/// Gets or sets the delaytime before activity.
		/// </summary>
		/// <value>The delay before activity.</value>
		[DefaultValue(0)]
		public Decimal DelayBeforeActivity
		{
			get { return delayBeforeActivity; }
			set
			{
				delayBeforeActivity = value;
				RaisePropertyChanged("DelayBeforeActivity");
			}
		}

		/// <summary>
		/// Gets or sets the delaytime between polygons.
		/// </summary>
		/// <value>The delay between polygons.</value>
		[DefaultValue(0)]
		public Decimal DelayBetweenPolygons
		{
			get { return delayBetweenPolygons; }
			set
			{
				delayBetweenPolygons = value;
				RaisePropertyChanged("DelayBetweenPolygons");
			}
		}

		/// <summary>
		/// Gets or sets the delay time after activity.
		/// </summary>
		/// <value>The delay after activity.</value>
		[DefaultValue(0)]
		public Decimal DelayAfterActivity
		{
			get { return delayAfterActivity; }
			set
			{
				delayAfterActivity = value;
				RaisePropertyChanged("DelayAfterActivity");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use production precedences].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use production precedences]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		public bool UseProductionPrecedences
		{
			get { return useProductionPrecedences; }
			set
			{
				useProductionPrecedences = value;
				RaisePropertyChanged("UseProductionPrecedences");
			}
		}

		/// <summary>
		/// Gets or sets the production precedences activity.
		/// </summary>
		/// <value>The production precedences activity.</value>
		public Activity ProductionPrecedencesActivity
		{
			get { return productionPrecedencesActivity; }
			set
			{
				productionPrecedencesActivity = value;
				RaisePropertyChanged("ProductionPrecedencesActivity");
			}
		}

		/// <summary>
		/// Gets or sets the production precedences activity percent.
		/// </summary>
		/// <value>The production precedences activity percent.</value>
		[DefaultValue(100)]
		public decimal ProductionPrecedencesActivityPercent
		{
			get { return productionPrecedencesActivityPercent; }
			set
			{
				// The value is clamped to the range 0 to 100 and not rejected, so 150 is stored as
				// 100 and -5 as 0. The same applies to the other two percent properties.
				productionPrecedencesActivityPercent = Math.Max(0, Math.Min(100, value));
				RaisePropertyChanged("ProductionPrecedencesActivityPercent");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use activity on other location for split precedences].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use activity on other location for split precedences]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		public bool UseActivityOnOtherLocationForSplitPrecedences
		{
			get { return this.useActivityOnOtherLocationForSplitPrecedences; }
			set
			{
				this.useActivityOnOtherLocationForSplitPrecedences = value;
				RaisePropertyChanged("UseActivityOnOtherLocationForSplitPrecedences");
			}
		}

		/// <summary>
		/// Gets or sets the activity on other location for split precedences.
		/// </summary>
		/// <value>The activity on other location for split precedences.</value>
		public Activity ActivityOnOtherLocationForSplitPrecedences
		{
			get { return this.activityOnOtherLocationForSplitPrecedences; }
			set
			{
				this.activityOnOtherLocationForSplitPrecedences = value;
				RaisePropertyChanged("ActivityOnOtherLocationForSplitPrecedences");
			}
		}

		/// <summary>
		/// Gets or sets the activity on other location for split precedences percent.
		/// </summary>
		/// <value>The activity on other location for split precedences percent.</value>
		[DefaultValue(100)]
		public decimal ActivityOnOtherLocationForSplitPrecedencesPercent
		{
			get { return activityOnOtherLocationForSplitPrecedencesPercent; }
			set
			{
				// The value is clamped to 0..100 before it is stored and before listeners are
				// notified.
				activityOnOtherLocationForSplitPrecedencesPercent = Math.Max(0, Math.Min(100, value));
				RaisePropertyChanged("ActivityOnOtherLocationForSplitPrecedencesPercent");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use activity on same location for split precedences].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use activity on same location for split precedences]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		public bool UseActivityOnSameLocationForSplitPrecedences
		{
			get { return this.useActivityOnSameLocationForSplitPrecedences; }
			set
			{
				this.useActivityOnSameLocationForSplitPrecedences = value;
				RaisePropertyChanged("UseActivityOnSameLocationForSplitPrecedences");
			}
		}

		/// <summary>
		/// Gets or sets the activity on same location for split precedences.
		/// </summary>
		/// <value>The activity on same location for split precedences.</value>
		public Activity ActivityOnSameLocationForSplitPrecedences
		{
			get { return this.activityOnSameLocationForSplitPrecedences; }
			set
			{
				this.activityOnSameLocationForSplitPrecedences = value;
				RaisePropertyChanged("ActivityOnSameLocationForSplitPrecedences");
			}
		}

		/// <summary>
		/// Gets or sets the activity on same location for split precedences percent.
		/// </summary>
		/// <value>The activity on same location for split precedences percent.</value>
		[DefaultValue(100)]
		public decimal ActivityOnSameLocationForSplitPrecedencesPercent
		{
			get { return this.activityOnSameLocationForSplitPrecedencesPercent; }
			set
			{
				// The value is clamped to 0..100 before it is stored and before listeners are
				// notified.
				this.activityOnSameLocationForSplitPrecedencesPercent = Math.Max(0, Math.Min(100, value));
				RaisePropertyChanged("ActivityOnSameLocationForSplitPrecedencesPercent");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [honour development prec].
		/// </summary>
		/// <value>
		///   <c>true</c> if [honour development prec]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		public bool HonourDevelopmentPrec
		{
			get { return honourDevelopmentPrec; }
			set
			{
				honourDevelopmentPrec = value;
				RaisePropertyChanged("HonourDevelopmentPrec");
			}
		}

		/// <summary>
		/// The FIXED NUMERIC Value used for the Quantity
		/// </summary>
		public Decimal FixedNumericQuantity
		{
			get { return fixedNumericQuantity; }
			set
			{
				fixedNumericQuantity = value;
				RaisePropertyChanged("FixedNumericQuantity");
			}
		}

		/// <summary>
		/// The RELATIVE EXPRESSION Quantity
		/// </summary>
		public string RelativeExpressionQuantity
		{
			get { return relativeExpressionQuantity; }
			set
			{
				relativeExpressionQuantity = value;
				RaisePropertyChanged("RelativeExpressionQuantity");
			}
		}

		/// <summary>
		/// The CSV Quantity
		/// </summary>
		public string CSVFileQuantity
		{
			get { return csvFileQuantity; }
			set
			{
				csvFileQuantity = value;
				RaisePropertyChanged("CSVFileQuantity");
			}
		}

		/// <summary>
		/// The items to which the quantity filters should be applied.
		/// </summary>
		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
		public ItemFilter QuantityMaterials
		{
			// A null filter reads as Nothing, so callers never get null. This differs from the
			// constructor default of All.
			get { return quantityMaterials ?? FilterHelper.Nothing; }
			set
			{
				quantityMaterials = value;
				RaisePropertyChanged("QuantityMaterials");
			}
		}

		/// <summary>
		/// Gets or sets the MS project quantity units.
		/// </summary>
		/// <value>The MS project quantity units.</value>
		public string MSProjectQuantityUnits
		{
			get { return msProjectQuantityUnits; }
			set
			{
				msProjectQuantityUnits = value;
				RaisePropertyChanged("MSProjectQuantityUnits");
			}
		}

		/// <summary>
		/// The polygon sequence is either the mining sequence or a user expression held in
		/// PolygonSequenceUser.
		/// </summary>
		[NonLocalised]
		public enum PolygonSequenceType
		{
			// The Mining Sequence
			Mining,
			// A custom sequence (from an expression)
			User,
			EngineSplits,
		}

		/// <summary>
		/// Selects which of FixedNumericQuantity, RelativeExpressionQuantity or CSVFileQuantity
		/// supplies the quantity. The fields that are not selected keep their values.
		/// </summary>
		public enum QuantityMethod
		{
			/// <summary>
			/// The Quantity specified is a plain Fixed NUMERIC value
			/// </summary>
			FixedNumeric,
			/// <summary>
			/// The Quantity specified is an EXPRESSION, 
			/// and will change based on the variables used in the expression
			/// </summary>
			RelativeExpression,
			/// <summary>
			/// The Quantity is specified from a CSV file
			/// </summary>
			CSVFile  // specify each linetime, each linecount (PODS), Cumulative Tonnes
		}

		PolygonSequenceType polygonSequence;
		public PolygonSequenceType PolygonSequence
		{
			get { return polygonSequence; }
			set
			{
				polygonSequence = value;
				RaisePropertyChanged("PolygonSequence");
			}
		}

		/// <summary>
		/// This is a boolean view of PolygonSequence. True maps to User, and false maps to Mining.
		/// </summary>
		public bool UseCustomPolygonSequence
		{
			get { return polygonSequence == PolygonSequenceType.User; }
			set
			{
				// This writes the field directly, so no change is raised for either
				// PolygonSequence or UseCustomPolygonSequence.
				polygonSequence = value ? PolygonSequenceType.User : PolygonSequenceType.Mining;
			}
		}

		private string polygonSequenceUser;
		public string PolygonSequenceUser
		{
			get { return polygonSequenceUser; }
			set
			{
				polygonSequenceUser = value;
				RaisePropertyChanged("PolygonSequenceUser");
			}
		}

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public ActivityLocationProperties Clone()
		{
			// The clone is shallow, so the Activity references and the ItemFilter are shared with
			// the source.
			var clone = (ActivityLocationProperties)MemberwiseClone();
			// Subscribers to the source are removed from the clone so that changes to the copy do
			// not notify the original's listeners.
			clone.ClearPropertyChanged();
			return clone;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
