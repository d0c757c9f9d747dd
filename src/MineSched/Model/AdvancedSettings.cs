namespace MineSched.Model {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using MineSched.Util.Localization;


  /// <summary>
  /// This class keeps track of, and optionally enables user editing of, a collection of spreadsheets containing model data.
  /// </summary>
  public class AdvancedSettings :IEquatable<AdvancedSettings>
  {
    /// <summary>
    /// Maps each combined category to the sub-categories it stands for. Categories that appear as
    /// keys here are left out of PersistentSheets.
    /// </summary>
    static Dictionary<Category, Category[]> categoryToSubCategoriesDictionary = new Dictionary<Category, Category[]>()
    {
      { Category.AllPriorityDefinitions, new[] { Category.DevelopmentPriorityDefinitions, Category.ProductionPriorityDefinitions, Category.SurfacePriorityDefinitions } }
    };
    /// <summary>
    /// Event args carry details of the worksheets that change on advanced mode change.
    /// </summary>
    public class AdvancedSettingsEventArgs :EventArgs
    {
      private Category[] categories;

      /// <summary>
      /// Constructor
      /// </summary>
      public AdvancedSettingsEventArgs(Category[] categories)
      {
        this.categories = categories;
      }

      /// <summary>
      /// The categories of worksheets changed
      /// </summary>
      public Category[] Categories { get { return categories;} }
    }

    /// <summary>
    /// Identifies worksheets with categories of data.
    /// </summary>
    /// <remarks>
    /// <para>
    /// For each category, the category's display name is its non-qualified Enum.ToString() plus
    /// the word 'Worksheet'.  If the second word of this display name is capitalised then that word is
    /// also part of the sheet's name for workbook scripting.
    /// </para>
    /// <para>
    /// When we add a new category, we must update the list of worksheet names in the xlsx file.
    /// </para>
    /// </remarks>
    [EnumVariation("WorksheetDisplayName")]
    public enum Category { 
      Locations,
      Cutoffs,
      MaterialMovement,
      ProcessRates,
      ResourceCapacities,
      ProductionRates,
      DevelopmentRates,
      GroupLocationConstraints,
      SpatialRelationships,
      PolygonPrecedences,
      ProductionParameters,
      ActivityAnimation,
      Tracking,
      HeadingNames,
      HeadingParameters,
      Precedences,
      DevelopmentPriorityDefinitions,
      ProductionPriorityDefinitions,
      SurfacePriorityDefinitions,
      AllPriorityDefinitions,
    }

    bool advancedMode;
    Dictionary<Category,bool> spreadsheetDriven;

    /// <summary>
    /// Default constructor.
    /// </summary>
    /// <remarks>
    /// No worksheets are in spreadsheet driven mode by default.
    /// </remarks>
    public AdvancedSettings()
    {
      this.advancedMode = false;
      this.spreadsheetDriven = new Dictionary<Category, bool>();
    }

    /// <summary>
    /// Event notifying advanced settings change
    /// </summary>
    public event EventHandler<AdvancedSettingsEventArgs> AdvancedSettingsChanged;
    /// <summary>
    /// Event notifying advanced settings will change shortly
    /// </summary>
    public event EventHandler<AdvancedSettingsEventArgs> AdvancedSettingsChanging;

    /// <summary>
    /// Indicates whether the category is a combined category (such as AllPriorityDefinitions) where sub-categories are autonomous
    /// </summary>
    /// <param name="category">The category to check</param>
    /// <returns><c>true</c> if the category is a combined category, <c>false</c> otherwise</returns>
    public static bool IsCombinedCategory(Category category)
    {
      return categoryToSubCategoriesDictionary.ContainsKey(category);
    }

    /// <summary>
    /// All worksheet categories displayed in the Spreadsheet Driven Data dialog
    /// </summary>
    public static IEnumerable<Category> PersistentSheets
    {
      get
      {
        if (persistentWorksheets == null)
        {
          // Computed once on first read and cached. It holds every category except the
          // non-persistent ones and the combined keys, which leaves the sub-categories in.
          persistentWorksheets = Enum.GetValues(typeof (Category))
            .Cast<Category>()
            .Except(NonPersistentSheets)
            .Except(categoryToSubCategoriesDictionary.Keys)
            .ToArray();
        }
        return persistentWorksheets;
      }
    }

    /// <summary>
    /// Worksheet categories with no domain impact
    /// </summary>
    public static IEnumerable<Category> NonPersistentSheets
    {
      get
      {
        if (nonPersistentWorksheets == null)
        {
          nonPersistentWorksheets = new[]
          {
            Category.HeadingNames,
            Category.HeadingParameters
          };
        }
        return nonPersistentWorksheets;
      }
    }

    /// <summary>
    /// Set or unset the advanced mode status.
    /// </summary>
    public bool AdvancedMode
    {
      get
      {
        return advancedMode;
      }
      set
      {
        // Setting the current value again raises no events.
        if (advancedMode != value)
        {
          // Toggling the mode changes the effective state of every persistent sheet, so all of
          // them are reported.
          RaiseAdvancedModeChanging(PersistentSheets.ToArray());
          this.advancedMode = value;
          RaiseAdvancedModeChanged(PersistentSheets.ToArray());
        }
      }
    }

    /// <summary>
    /// Returns true if <paramref name="expected"/> contains exactly the same categories as <paramref name="actual"/>.
    /// </summary>
    public static bool HasAllCategories(IEnumerable<Category> expected, IEnumerable<Category> actual)
    {
      // Combined categories are dropped from both sides before comparing. Any duplicate in actual
      // fails the check. For example, expected {A, B} against actual {A, A} has equal counts but
      // fails the Distinct test.
      Category[] expectedSheets = expected.Where(category => !IsCombinedCategory(category)).ToArray();
      Category[] actualSheets = actual.Where(category => !IsCombinedCategory(category)).ToArray();
      return
        actualSheets.Count() == actualSheets.Distinct().Count() &&
        expectedSheets.Count() == actualSheets.Count() &&
        !expectedSheets.Except(actualSheets).Any();
    }

    /// <summary>
    /// Determines whether the supplied list of worksheet categories contains exactly the same elements as PersistentSheets.
    /// </summary>
    public static bool HasAllPersistentCategories(IEnumerable<Category> categories)
    {
      return HasAllCategories(PersistentSheets, categories);
    }

    /// <summary>
    /// Determines whether the supplied list of worksheet categories contains exactly the same elements as NonPersistentSheets.
    /// </summary>
    public static bool HasAllNonPersistentCategories(IEnumerable<Category> categories)
    {
      return HasAllCategories(NonPersistentSheets, categories);
    }

    /// <summary>
    /// Indicate whether the specified worksheet is in spreadsheet driven mode (user data is non editable).
    /// </summary>
    /// <param name="category">Category of spreadsheet to check</param>
    /// <returns>True if the model data stored in <paramref name="category"/>'s spreadsheet is actively
    /// driving the model.</returns>
    public bool IsSpreadsheetDriven(Category category)
    {
      // The dictionary starts empty. A category with no entry counts as not driven.
      return AdvancedMode && spreadsheetDriven.ContainsKey(category) && spreadsheetDriven[category];
    }

    /// <summary>
    /// Set the spreadsheet driven state of the specified spreadsheet <paramref name="category"/>.
    /// </summary>
    /// <param name="driven">True to actively drive the model with the model
    /// data stored in the worksheet, false otherwise.</param>
    /// <param name="category">Category of the spreadsheet modify</param>
    public void SetSpreadsheetDriven(bool driven, Category category)
    {
      Category[] subCategories;
      // A combined category fans out to its sub-categories, which are then set together.
      if (categoryToSubCategoriesDictionary.TryGetValue(category, out subCategories))
      {
        // The combined category's own flag is stored, but PersistentSheets leaves combined
        // categories out. Equals, GetHashCode and AssignFrom therefore ignore it, and AssignFrom
        // clears it.
        spreadsheetDriven[category] = driven;
      }
      else // regular category
      {
        subCategories = new[] { category };
      }
      SetSpreadsheetDriven(driven, subCategories);
    }

    private void SetSpreadsheetDriven(bool driven, Category[] categories)
    {
      var raiseAdvancedModeChanged = false;
      // The change test looks at every category and goes through IsSpreadsheetDriven.
      // While AdvancedMode is false, a set to true therefore always raises both events, and a set
      // to false never does.
      if( categories.Any( c => IsSpreadsheetDriven( c ) != driven ) )
      {
        raiseAdvancedModeChanged = true;
        RaiseAdvancedModeChanging( categories );
      }
      foreach (var category in categories)
      {
        spreadsheetDriven[category] = driven;
      }
      if (raiseAdvancedModeChanged)
      {
        RaiseAdvancedModeChanged(categories);
      }
    }

    /// <summary>
    /// Assigns the state of <code>source</code> to this object 
    /// </summary>
    /// <param name="source"> An AdvancedSettings object expected to have the same PersistentSheets.
    /// </param>
    public void AssignFrom(AdvancedSettings source)
    {
      // These events carry an empty category array because no arguments are passed to the params
      // parameter. They are raised even when nothing differs.
      RaiseAdvancedModeChanging();
      spreadsheetDriven.Clear();
      foreach (var category in PersistentSheets)
      {
        // Values are read through IsSpreadsheetDriven. If the source has AdvancedMode off, every
        // stored flag here becomes false.
        spreadsheetDriven.Add(category, source.IsSpreadsheetDriven(category));
      }
      this.advancedMode = source.AdvancedMode;
      RaiseAdvancedModeChanged();
    }

    /// <summary>
    /// Returns true is the specified object is equal to this object.
    /// </summary>
    /// <param name="obj">Object to compare</param>
    /// <returns>True when object is equal to this object, false otherwise</returns>
    public override bool Equals(object obj)
    {
      return this.Equals( obj as AdvancedSettings);
    }

    /// <summary>
    /// Get a hash code of this object
    /// </summary>
    /// <returns>hashcode</returns>
    public override int GetHashCode()
    {
      // advancedmode flag: +1 for true
      int result = this.advancedMode ? 1 : 0;

      // spreadsheet driven: +2 * n for the n-th driven spreadsheet
      int power = 1;
      foreach (var category in PersistentSheets)
      {
        if (IsSpreadsheetDriven(category))
        {
          // The power counter only advances on driven sheets, so the hash depends on how many
          // sheets are driven, not which ones. With advanced mode on and any two sheets driven,
          // the hash is 1 + 2 + 4 = 7. This stays consistent with Equals.
          result += 2 * power++;
        }
      }
      return result;
    }


    private static Category[] persistentWorksheets;

    private static Category[] nonPersistentWorksheets;

    /// <summary>
    /// Returns true when this object is equal to <code>other</code>
    /// </summary>
    public bool Equals(AdvancedSettings other)
    {
      // Sheets are compared through IsSpreadsheetDriven. Two objects with AdvancedMode off are
      // equal whatever flags they have stored.
      bool result = (other != null) && (AdvancedMode == other.AdvancedMode);
      foreach (var category in PersistentSheets)
      {
        result = result && IsSpreadsheetDriven(category) == other.IsSpreadsheetDriven(category);
        if (!result)
          break;
      }
      return result;
    }

    private void RaiseAdvancedModeChanged( params Category[] categories )
    {
      if( this.AdvancedSettingsChanged != null )
      {
        this.AdvancedSettingsChanged( this, new AdvancedSettingsEventArgs( categories ) );
      }
    }

    private void RaiseAdvancedModeChanging(params Category[] categories)
    {
      if (this.AdvancedSettingsChanging != null)
      {
        this.AdvancedSettingsChanging(this, new AdvancedSettingsEventArgs(categories));
      }
    }
  }
}
