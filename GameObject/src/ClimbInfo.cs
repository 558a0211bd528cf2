/*
 * A plain mutable record of two points, a normal, three floats and a climbable flag, with no logic
 * of its own.
 */
using Mathematics;

namespace GameObject
{
  public class ClimbInfo
  {
    public Vector3 startPoint { set; get; }
    public Vector3 endPoint { set; get; }
    public Vector3 normal { set; get; }
    public float height { set; get; }  
    public float distance { set; get; }	
    public float hitAngle { set; get; }
    public bool climbable { set; get; }
  }
}
