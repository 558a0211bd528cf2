/*
 * Tests two vectors for equality by comparing X, Y and Z exactly with ==. No tolerance is used,
 * and NotEqual returns the inverse of Equal.
 */
namespace behaviac
{
	
public class CompareValue_Vector3 : ICompareValue<global::Vector3>
		{
			public override bool Equal(global::Vector3 lhs, global::Vector3 rhs)
			{
				return lhs.X == rhs.X && lhs.Y == rhs.Y && lhs.Z == rhs.Z;
			}
			
			public override bool NotEqual(global::Vector3 lhs, global::Vector3 rhs)
			{
				return !Equal(lhs, rhs);
			}
		}
}
