namespace PorterTracking.Core
{
  /// <summary>
  /// The Type of the pop up we are going to show
  /// 1 = JobInstructionsPopup
  /// 2 = ChecklistPopup
  /// </summary>
  public enum PopupType
  {
    /// <summary>
    /// None takes the value 0, ahead of the two numbered popup kinds.
    /// </summary>
    None,

    JobInstructions = 1,

    CheckList = 2
  }
}
