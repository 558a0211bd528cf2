/*
 * Implements comparisons for GameObject.PlanEventType. Equality uses the enum's == operator, and
 * the relational methods cast both event types to int, so their order is the numeric order of the
 * members.
 */
namespace behaviac
{
	
public class CompareValue_GameObject_PlanEventType : ICompareValue<GameObject.PlanEventType>
					{
						public override bool Equal(GameObject.PlanEventType lhs, GameObject.PlanEventType rhs)
						{
							return lhs == rhs;
						}
						
						public override bool NotEqual(GameObject.PlanEventType lhs, GameObject.PlanEventType rhs)
						{
							return !(lhs == rhs);
						}
						
						/// <summary>
						/// For example, an event type numbered 1 is not Greater than one numbered
						/// 1, but GreaterEqual is true for that pair. Only the integer values
						/// decide the result.
						/// </summary>
						public override bool Greater(GameObject.PlanEventType lhs, GameObject.PlanEventType rhs)
						{
							return (int)(lhs) > (int)(rhs);
						}
						
						public override bool GreaterEqual(GameObject.PlanEventType lhs, GameObject.PlanEventType rhs)
						{
							return (int)(lhs) >= (int)(rhs);
						}
						
						public override bool Less(GameObject.PlanEventType lhs, GameObject.PlanEventType rhs)
						{
							return (int)(lhs) < (int)(rhs);
						}
						
						public override bool LessEqual(GameObject.PlanEventType lhs, GameObject.PlanEventType rhs)
						{
							return (int)(lhs) <= (int)(rhs);
						}
					}
}
