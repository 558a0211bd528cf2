/*
 * Supplies equality and ordering comparisons for GameObject.PatrolState. Equal uses ==, and
 * NotEqual negates it. Greater, GreaterEqual, Less and LessEqual compare the two states as
 * integers.
 */
namespace behaviac
{
	
public class CompareValue_GameObject_PatrolState : ICompareValue<GameObject.PatrolState>
					{
						public override bool Equal(GameObject.PatrolState lhs, GameObject.PatrolState rhs)
						{
							return lhs == rhs;
						}
						
						public override bool NotEqual(GameObject.PatrolState lhs, GameObject.PatrolState rhs)
						{
							return !(lhs == rhs);
						}
						
						/// <summary>
						/// The ordering follows each state's numeric value, not its position in the
						/// source. With lhs at 5 and rhs at 2, Greater and GreaterEqual are true.
						/// </summary>
						public override bool Greater(GameObject.PatrolState lhs, GameObject.PatrolState rhs)
						{
							return (int)(lhs) > (int)(rhs);
						}
						
						public override bool GreaterEqual(GameObject.PatrolState lhs, GameObject.PatrolState rhs)
						{
							return (int)(lhs) >= (int)(rhs);
						}
						
						public override bool Less(GameObject.PatrolState lhs, GameObject.PatrolState rhs)
						{
							return (int)(lhs) < (int)(rhs);
						}
						
						public override bool LessEqual(GameObject.PatrolState lhs, GameObject.PatrolState rhs)
						{
							return (int)(lhs) <= (int)(rhs);
						}
					}
}
