using System;

namespace MineSched.Model {

  /// <summary>
  /// Has information about grouping field including which are inlcuded and whether they are in
  /// ascending or descending order.
  /// </summary>
  public class GroupingFieldInfo {

    /// <summary>
    /// Initializes a new instance of the <see cref="GroupingFieldInfo"/> class.
    /// </summary>
    /// <param name="field">The field.</param>
    public GroupingFieldInfo(GroupingFields field) {
      this.Field = field;
      this.Include = true;
      this.SortOrder = FieldSortOrder.Ascending;
    }

    /// <summary>
    /// Gets or sets the field.
    /// </summary>
    /// <value>The field.</value>
    public GroupingFields Field { get; set; }

    /// <summary>
    /// Gets or sets the sort order.
    /// </summary>
    /// <value>The sort order.</value>
    public FieldSortOrder SortOrder { get; set; }

    /// <summary>
    /// Determines whether this instance is include.
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance is include; otherwise, <c>false</c>.
    /// </returns>
    public bool Include {
      // Location is always reported as included, whatever was last set.
      get { return this.IsMandatoryGroup || this.include; }
      // The stored flag is kept even for Location, so it takes effect if Field later changes.
      set { this.include = value; }
    }
    private bool include;

    public bool IsMandatoryGroup {
      get { return Field == GroupingFields.Location; }
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString() {
      // Example output: "Field: Location, included = True (mandatory), Ascending".
      return string.Format("Field: {0}, included = {1}{2}, {3}", this.Field, this.Include, this.IsMandatoryGroup? " (mandatory)": string.Empty, this.SortOrder);
    }

    /// <summary>
    /// Creates a shallow copy of the grouping field information.
    /// </summary>
    /// <returns>A new instance with the same values.</returns>
    public GroupingFieldInfo Clone() {
      // All members are values, so the copy is independent.
      return (GroupingFieldInfo) MemberwiseClone();
    }
  }
}
