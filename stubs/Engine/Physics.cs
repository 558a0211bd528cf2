// Stand-in for the engine's physics query results (Script.RayCastHit, Script.ObstCheckResult of the native engine), not the real ones.
using Mathematics;

namespace Script
{
    public class RayCastHit
    {
        public float distance;
        public Vector3 position;
        public Vector3 normal;
    }

    public enum ObstacleType { OT_None, OT_Terrain, OT_Entity }
    public enum ObstacleFaceType { OFT_FLAT, OFT_NOFLAT }

    public class ObstCheckResult
    {
        public float dist;
        public ObstacleFaceType faceType;
        public float height;
        public Vector3 hitPos;
        public Vector3 normal;
        public ObstacleType type;
    }
}
