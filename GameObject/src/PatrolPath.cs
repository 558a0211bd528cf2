/*
 * Drives a patrol route and a formation around it. The leader is registered in slot 0 of
 * teamMember, walks the waypoints in patrolPathList, and is the only member that advances the
 * shared index. The other slots follow at offsets from teamPosition, placed relative to the
 * leader's heading from the previous waypoint. bLoop lets the route continue past its ends,
 * bTurnBack makes it reverse there instead of wrapping, and bBack holds the current direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mathematics;
using Script;
using ScriptCommon;
using GameEvent;

namespace GameObject
{
    public class PatrolPath
    {
        public bool bLoop;
        public bool bTurnBack;
        public bool bBack;
        /// <summary>
        /// Base speed for followers, scaled by how far each follower is from its slot.
        /// </summary>
        public float Speed = 1;
        private List<Vector3> patrolPathList;
        private List<Vector2> teamPosition;
        /// <summary>
        /// Index of the leader's current waypoint, shared by the whole formation.
        /// </summary>
        private int nPatrolPointCount = 0;
        private Dictionary<int, ulong> teamMember;

        public PatrolPath(bool _loop, bool _turn, float _speed)
        {
            bLoop = _loop;
            bTurnBack = _turn;
            bBack = false;
            Speed = _speed;
            patrolPathList = new List<Vector3>();
            teamPosition = new List<Vector2>();
            teamMember = new Dictionary<int, ulong>();
        }

        public Dictionary<int, ulong> GetTeamMember()
        {
            return teamMember;
        }

        /// <summary>
        /// SetCurrentPatrolPoint
        /// 设置巡逻路线当前的点
        /// count：当前点
        /// </summary>
        public void SetCurrentPatrolPoint(int count)
        {
            // There is no range check here, unlike SetPatrolPathPoint. An index outside the list
            // makes GetCurrentPoint fail for the leader.
            nPatrolPointCount = count;
        }

        public int GetPatrolPathCount()
        {
            return patrolPathList.Count;
        }

        /// <summary>
        /// AddPatrolPath
        /// 添加路径
        /// pos：Npc需要行走的路径点
        /// </summary>
        public void AddPatrolPath(Vector3 pos)
        {
            patrolPathList.Add(pos);
        }

        public void AddTeamPosition(Vector2 pos)
        {
            teamPosition.Add(pos);
        }

        /// <summary>
        /// GetCurrentPoint
        /// 获得目标路径点
        /// npc：当前要移动的Npc对象
        /// teamPoint：阵位
        /// pos：目的地输出
        /// return：是否成功获得路径点
        /// </summary>
        public bool GetCurrentPoint(Npc npc, int teamPoint, out Vector3 pos)
        {
            // The leader gets the current waypoint. It gets false once the index has left the
            // list, such as after the last point of a route without bLoop.
            if (teamPoint == 0 && nPatrolPointCount >= 0 && nPatrolPointCount < patrolPathList.Count)
            {
                pos = patrolPathList[nPatrolPointCount];
                return true;
            }
            else if (teamPoint >= 1 && teamPoint < teamPosition.Count && teamMember.ContainsKey(0))
            {
                // Followers need a slot index within teamPosition and a registered leader that
                // still exists.
                Npc headNpc = NpcMgr.GetInstance().GetNpc(teamMember[0]);
                if (headNpc != null)
                {
                    // The previous waypoint is clamped into the list. When bLoop and bTurnBack are
                    // set, this call can also flip bBack at a route end.
                    int beforeIndex = GetBeforPatrolPathPoint();
                    beforeIndex = beforeIndex < 0 ? 0 : (beforeIndex >= patrolPathList.Count ? patrolPathList.Count - 1 : beforeIndex);
                    Vector3 beforePoint = patrolPathList[beforeIndex];
                    Vector2 teamPos = teamPosition[teamPoint];
                    if (bTurnBack && bBack)
                    {
                        teamPos = new Vector2(teamPos.X, 360 - teamPos.Y);
                    }
                    // The heading from the previous waypoint to the leader is offset by the slot's
                    // first component as an angle and scaled by its second component as a
                    // distance.
                    var angle = CustomFunction.GetPointAngle(beforePoint, headNpc.Position);
                    Vector2 newPos = CustomFunction.Angel2Point(angle + teamPos[0], teamPos[1]);
                    pos = new Vector3(headNpc.Position.X + newPos.X, headNpc.Position.Y, headNpc.Position.Z + newPos.Y);
                    var distance = CustomFunction.GetPointDistance2D(npc.Position, pos);
                    // Followers far from their slot move faster: Speed 1, a gap of 300 and
                    // maxDistance 100 give an ExpectSpeed of 3.
                    npc.ExpectSpeed = Speed * (distance / npc.maxDistance);
                    return true;
                }
            }
            pos = new Vector3();
            return false;
        }

        /// <summary>
        /// Each slot can be claimed once. Claiming again with the same ID returns true, while a
        /// different ID or a slot outside teamPosition returns false. Slot 0 therefore needs an
        /// entry in teamPosition too.
        /// </summary>
        public bool SetPatrolPathTeam(int teamPoint, ulong id)
        {
            if (teamPoint >= 0 && teamPoint < teamPosition.Count)
            {
                if (teamMember.ContainsKey(teamPoint))
                {
                    if (id == teamMember[teamPoint])
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    teamMember.Add(teamPoint, id);
                    return true;
                }
            }
            else return false;
        }

        /// <summary>
        /// Does the same as GetNextPatrolPathPoint in the opposite direction, including flipping
        /// bBack at an end.
        /// </summary>
        private int GetBeforPatrolPathPoint()
        {
            int num = nPatrolPointCount;
            if (!bBack)
            {
                num--;
            }
            else
            {
                num++;
            }
            if (num >= 0 && num < patrolPathList.Count)
            {
                return num;
            }
            else
            {
                if (bLoop)
                {
                    // Reverses at the ends: with 4 points, stepping past index 3 flips bBack and
                    // goes to 2, and stepping below 0 goes to 1.
                    if (bTurnBack)
                    {
                        bBack = !bBack;
                        num = num < 0 ? 1 : num;
                        num = num >= patrolPathList.Count ? patrolPathList.Count - 2 : num;
                    }
                    else
                    {
                        // Wraps at the ends: past the last index goes to 0, and below 0 goes to
                        // the last index. Without bLoop, the out-of-range value is returned
                        // unchanged.
                        num = num < 0 ? patrolPathList.Count - 1 : num;
                        num = num >= patrolPathList.Count ? 0 : num;
                    }
                }
                return num;
            }
        }

        /// <summary>
        /// Steps one waypoint along the current direction, with the same end handling as
        /// GetBeforPatrolPathPoint.
        /// </summary>
        private int GetNextPatrolPathPoint()
        {
            int num = nPatrolPointCount;
            if (!bBack)
            {
                num++;
            }
            else
            {
                num--;
            }
            if (num >= 0 && num < patrolPathList.Count)
            {
                return num;
            }
            else
            {
                if (bLoop)
                {
                    if (bTurnBack)
                    {
                        bBack = !bBack;
                        num = num < 0 ? 1 : num;
                        num = num >= patrolPathList.Count ? patrolPathList.Count - 2 : num;
                    }
                    else
                    {
                        num = num < 0 ? patrolPathList.Count - 1 : num;
                        num = num >= patrolPathList.Count ? 0 : num;
                    }
                }
                return num;
            }
        }

        /// <summary>
        /// NextPatrolPathPoint
        /// 获得下一个巡逻路线点
        /// id：获得所属Npc的ID
        /// </summary>
        public void NextPatrolPathPoint(ulong id)
        {
            // Calls from anyone but the slot-0 member are ignored, so only the leader moves the
            // shared index.
            if (!teamMember.ContainsKey(0)) return;
            if (teamMember[0] != id) return;
            nPatrolPointCount = GetNextPatrolPathPoint();
        }

        public void SetPatrolPathPoint(int nPoint)
        {
            // Indices outside the list are ignored.
            if (nPoint >= 0 && nPoint < patrolPathList.Count)
                nPatrolPointCount = nPoint;
        }
    }
}
