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
    pjCustomTaskBaselineCost1,
    pjCustomTaskBaselineWork1 = pjCustomTaskBaselineCost1 + 1,
    pjCustomTaskDuration1 = pjCustomTaskBaselineCost1 + 2,
    pjCustomTaskText1 = pjCustomTaskBaselineCost1 + 3,
    pjCustomResourceBaselineCost = pjCustomTaskBaselineCost1 + 4,
    pjCustomResourceBaselineWork = pjCustomTaskBaselineCost1 + 5,
    pjCustomResourceActualMaterialWork = pjCustomTaskBaselineCost1 + 6,
    pjCustomResourceBaselineMaterialWork = pjCustomTaskBaselineCost1 + 7,
    pjCustomResourceMaterialLabel = pjCustomTaskBaselineCost1 + 8,
    pjCustomResourceRemainingMaterialWork = pjCustomTaskBaselineCost1 + 9,
    pjCustomResourceMaterialConsumptionCost = pjCustomTaskBaselineCost1 + 10,
    pjCustomResourceGeneric = pjCustomTaskBaselineCost1 + 11,
  }

  /// <summary>
  /// Passed to Quit. Values run 0, 1, 2 in declaration order.
  /// </summary>
  public enum PjSaveType
  {
    pjPromptSave,
    pjSaveChanges = pjPromptSave + 1,
    pjDoNotSaveChanges = pjPromptSave + 2,
  }

  #endregion
}
