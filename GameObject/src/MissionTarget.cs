/*
 * Immutable record locating one objective: its condition type and target ID, the owning mission's
 * template ID, and its parent and child indexes.
 */
namespace GameObject
{
  public class MissionTarget
  {
    public MissionTargetType type { get; private set; }
    public int missionTemplateID { get; private set; }
    public int parentIndex { get; private set; }
    /// <summary>
    /// -1 marks a parent-level objective.
    /// </summary>
    public int childIndex { get; private set; }
    public int targetID { get; private set; }

    public MissionTarget(MissionTargetType _type, int missionID, int parent, int child, int _targetID)
    {
      type = _type;
      missionTemplateID = missionID;
      parentIndex = parent;
      childIndex = child;
      targetID = _targetID;
    }
  }
}
