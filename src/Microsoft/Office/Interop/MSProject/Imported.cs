/*
 * Declares two integer enumerations naming custom-field and task-field identifiers, with no state
 * and no calls. PjCustomField writes each value as an offset from its first member, while PjField
 * relies on implicit numbering, so both run from 0 upward without gaps. Their numbers overlap but
 * their meanings do not, so a value must stay with the enum it came from.
 */
namespace Microsoft.Office.Interop.MSProject
{
  using System.Security;

  #pragma warning disable 108


  #region 枚举类型

  /// <summary>
  /// Values are consecutive from zero and are marshalled as plain integers, so a member's position
  /// is its wire value. Inserting or reordering members shifts every later ID the application
  /// receives.
  /// </summary>
  public enum PjCustomField
  {
    /// <summary>
    /// Gets the default value 0, and each later member is this member plus an offset, so its value
    /// equals that offset: pjCustomTaskNumber1 is 0 + 12 = 12.
    /// </summary>
    pjCustomTaskBaselineCost1,
    /// <summary>
    /// Each offset must stay unique; if two names shared a value, Enum.ToString would report only
    /// one of them.
    /// </summary>
    pjCustomTaskBaselineWork1 = pjCustomTaskBaselineCost1 + 1,
    pjCustomTaskDuration1 = pjCustomTaskBaselineCost1 + 2,
    /// <summary>
    /// Text1 sits at 3, far from Text2 at 32, so a loop by value from Text1 to Text30 would also
    /// pass every resource and number member.
    /// </summary>
    pjCustomTaskText1 = pjCustomTaskBaselineCost1 + 3,
    /// <summary>
    /// Resource entries take 4 through 11 in the same value space as the task entries.
    /// </summary>
    pjCustomResourceBaselineCost = pjCustomTaskBaselineCost1 + 4,
    pjCustomResourceBaselineWork = pjCustomTaskBaselineCost1 + 5,
    pjCustomResourceActualMaterialWork = pjCustomTaskBaselineCost1 + 6,
    pjCustomResourceBaselineMaterialWork = pjCustomTaskBaselineCost1 + 7,
    pjCustomResourceMaterialLabel = pjCustomTaskBaselineCost1 + 8,
    pjCustomResourceRemainingMaterialWork = pjCustomTaskBaselineCost1 + 9,
    pjCustomResourceMaterialConsumptionCost = pjCustomTaskBaselineCost1 + 10,
    pjCustomResourceGeneric = pjCustomTaskBaselineCost1 + 11,
    /// <summary>
    /// The twenty number fields fill 12 through 31, so pjCustomTaskNumberN equals 11 + N; for
    /// example, Number20 is 31.
    /// </summary>
    pjCustomTaskNumber1 = pjCustomTaskBaselineCost1 + 12,
    pjCustomTaskNumber2 = pjCustomTaskBaselineCost1 + 13,
    pjCustomTaskNumber3 = pjCustomTaskBaselineCost1 + 14,
    pjCustomTaskNumber4 = pjCustomTaskBaselineCost1 + 15,
    pjCustomTaskNumber5 = pjCustomTaskBaselineCost1 + 16,
    pjCustomTaskNumber6 = pjCustomTaskBaselineCost1 + 17,
    pjCustomTaskNumber7 = pjCustomTaskBaselineCost1 + 18,
    pjCustomTaskNumber8 = pjCustomTaskBaselineCost1 + 19,
    pjCustomTaskNumber9 = pjCustomTaskBaselineCost1 + 20,
    pjCustomTaskNumber10 = pjCustomTaskBaselineCost1 + 21,
    pjCustomTaskNumber11 = pjCustomTaskBaselineCost1 + 22,
    pjCustomTaskNumber12 = pjCustomTaskBaselineCost1 + 23,
    pjCustomTaskNumber13 = pjCustomTaskBaselineCost1 + 24,
    pjCustomTaskNumber14 = pjCustomTaskBaselineCost1 + 25,
    pjCustomTaskNumber15 = pjCustomTaskBaselineCost1 + 26,
    pjCustomTaskNumber16 = pjCustomTaskBaselineCost1 + 27,
    pjCustomTaskNumber17 = pjCustomTaskBaselineCost1 + 28,
    pjCustomTaskNumber18 = pjCustomTaskBaselineCost1 + 29,
    pjCustomTaskNumber19 = pjCustomTaskBaselineCost1 + 30,
    pjCustomTaskNumber20 = pjCustomTaskBaselineCost1 + 31,
    /// <summary>
    /// Text2 through Text30 fill 32 through 60, so for N of 2 or more pjCustomTaskTextN is 30 + N.
    /// </summary>
    pjCustomTaskText2 = pjCustomTaskBaselineCost1 + 32,
    pjCustomTaskText3 = pjCustomTaskBaselineCost1 + 33,
    pjCustomTaskText4 = pjCustomTaskBaselineCost1 + 34,
    pjCustomTaskText5 = pjCustomTaskBaselineCost1 + 35,
    pjCustomTaskText6 = pjCustomTaskBaselineCost1 + 36,
    pjCustomTaskText7 = pjCustomTaskBaselineCost1 + 37,
    pjCustomTaskText8 = pjCustomTaskBaselineCost1 + 38,
    pjCustomTaskText9 = pjCustomTaskBaselineCost1 + 39,
    pjCustomTaskText10 = pjCustomTaskBaselineCost1 + 40,
    pjCustomTaskText11 = pjCustomTaskBaselineCost1 + 41,
    pjCustomTaskText12 = pjCustomTaskBaselineCost1 + 42,
    pjCustomTaskText13 = pjCustomTaskBaselineCost1 + 43,
    pjCustomTaskText14 = pjCustomTaskBaselineCost1 + 44,
    pjCustomTaskText15 = pjCustomTaskBaselineCost1 + 45,
    pjCustomTaskText16 = pjCustomTaskBaselineCost1 + 46,
    pjCustomTaskText17 = pjCustomTaskBaselineCost1 + 47,
    pjCustomTaskText18 = pjCustomTaskBaselineCost1 + 48,
    pjCustomTaskText19 = pjCustomTaskBaselineCost1 + 49,
    pjCustomTaskText20 = pjCustomTaskBaselineCost1 + 50,
    pjCustomTaskText21 = pjCustomTaskBaselineCost1 + 51,
    pjCustomTaskText22 = pjCustomTaskBaselineCost1 + 52,
    pjCustomTaskText23 = pjCustomTaskBaselineCost1 + 53,
    pjCustomTaskText24 = pjCustomTaskBaselineCost1 + 54,
    pjCustomTaskText25 = pjCustomTaskBaselineCost1 + 55,
    pjCustomTaskText26 = pjCustomTaskBaselineCost1 + 56,
    pjCustomTaskText27 = pjCustomTaskBaselineCost1 + 57,
    pjCustomTaskText28 = pjCustomTaskBaselineCost1 + 58,
    pjCustomTaskText29 = pjCustomTaskBaselineCost1 + 59,
    /// <summary>
    /// A new member added here with offset 61 leaves every existing value unchanged.
    /// </summary>
    pjCustomTaskText30 = pjCustomTaskBaselineCost1 + 60,
  }

  /// <summary>
  /// Task fields read and written through Task.GetField and Task.SetField. Values are consecutive
  /// from zero, like PjCustomField.
  /// </summary>
  public enum PjField
  {
    /// <summary>
    /// Implicit numbering starts at 0, so pjTaskNumberN is N − 1: Number1 is 0 and Number20 is 19.
    /// </summary>
    pjTaskNumber1,
    pjTaskNumber2,
    pjTaskNumber3,
    pjTaskNumber4,
    pjTaskNumber5,
    pjTaskNumber6,
    pjTaskNumber7,
    pjTaskNumber8,
    pjTaskNumber9,
    pjTaskNumber10,
    pjTaskNumber11,
    pjTaskNumber12,
    pjTaskNumber13,
    pjTaskNumber14,
    pjTaskNumber15,
    pjTaskNumber16,
    pjTaskNumber17,
    pjTaskNumber18,
    pjTaskNumber19,
    pjTaskNumber20,
    /// <summary>
    /// pjTaskTextN is N + 19, so Text1 is 20. Casting between the enums changes meaning:
    /// (PjField)PjCustomField.pjCustomTaskText1 gives pjTaskNumber4.
    /// </summary>
    pjTaskText1,
    pjTaskText2,
    pjTaskText3,
    pjTaskText4,
    pjTaskText5,
    pjTaskText6,
    pjTaskText7,
    pjTaskText8,
    pjTaskText9,
    pjTaskText10,
    pjTaskText11,
    pjTaskText12,
    pjTaskText13,
    pjTaskText14,
    pjTaskText15,
    pjTaskText16,
    pjTaskText17,
    pjTaskText18,
    pjTaskText19,
    pjTaskText20,
    pjTaskText21,
    pjTaskText22,
    pjTaskText23,
    pjTaskText24,
    pjTaskText25,
    pjTaskText26,
    pjTaskText27,
    pjTaskText28,
    pjTaskText29,
    /// <summary>
    /// The last value is 49; C# still lets any larger int be cast to PjField, but Enum.IsDefined
    /// returns false for it.
    /// </summary>
    pjTaskText30,
  }

  #endregion
}
