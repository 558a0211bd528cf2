/*
 * Loads a graph of waypoints for passer-by NPCs from a JSON file and chooses where they walk. The
 * constructor finds the path file through a static index and creates one PathPoint per node. For
 * each node it stores the angle from that node to each neighbour, computed once at load time.
 * GetPassersPathAroundPos picks candidate start nodes around a position. GetNextPathCount chooses
 * the next node without turning back, and now and then prefers an edge that faces the player.
 * LoopsWithoutBranch keeps GetNextPathCount from recursing forever on a ring that has no branches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Script;
using Mathematics;
using ScriptCommon;

namespace GameObject
{
    /// <summary>
    /// 过客路径点
    /// </summary>
    public class PathPoint
    {
        /// <summary>
        /// ID is the node's key in the path file. pathAngleList maps each neighbour ID to the angle
        /// from this node toward that neighbour.
        /// </summary>
        public int ID { get; private set; }

        //Json数据
        Table pathPoint;

        //下一个路点
        public Dictionary<int, int> pathAngleList { get; private set; }

        /// <summary>
        /// 路径节点坐标
        /// </summary>
        public Vector3 pos
        {
            get 
            {
                if (pathPoint != null)
                    return pathPoint.GetFloat3("position");
                else { Debug.Error("Get PathPoint pos is ERROR !"); return default(Vector3); }
            }
        }

        //路径节点宽度
        public float width
        {
            get
            {
                if (pathPoint != null)
                    return pathPoint.GetFloat("width");
                else { Debug.Error("Get PathPoint width is ERROR !"); return 0; }
            }
        }

        /// <summary>
        /// 路径节点
        /// </summary>
        public PathPoint(int _ID, Table _pathPoint, Dictionary<int, int> _pathAngleList)
        {
            // Stores the given table and dictionary as they are; the position and width are read
            // from the table on each access.
            ID = _ID;
            pathPoint = _pathPoint;
            pathAngleList = _pathAngleList;
        }
    }

    /////////////
    // PassersPath
    //过客路径
    public class PassersPath
    {
        /// <summary>
        /// Two directions match when their angles differ by less than 60. For example, 100 and 140
        /// differ by 40 and match, while 100 and 170 do not.
        /// </summary>
        const int maxAngle = 60;             //有效角度大小

        public UInt32 ID {get;private set;}//路径ID

        /// <summary>
        /// Loaded on the first construction and shared by all paths; it maps a path ID string to a
        /// file path relative to the current directory.
        /// </summary>
        static Table PathTemplateList = null;//路径模板列表

        Table PathTable = null;              //路径表
        /// <summary>
        /// Keyed by node ID; GetPathPoint expects these IDs to run from 0 to Count-1.
        /// </summary>
        Dictionary<int, PathPoint> pathPointList = new Dictionary<int, PathPoint>();
                                             //路径点集合

        /// <summary>
        /// 过客路径
        /// </summary>
        /// <param name="_ID">路径模板ID</param>
        public PassersPath(UInt32 _ID)
        {
            try
            {
                if (PathTemplateList == null)
                {
                    PathTemplateList = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\PassersPath_template.json");
                }

                string pathTemplate = PathTemplateList.GetString(_ID.ToString());

                if (PathTable == null)
                {
                    PathTable = new Table(Environment.CurrentDirectory + pathTemplate);
                }

                if (PathTable == null)
                {
                    throw new Exception("PathTable is ERROR ! " + pathTemplate);
                }

                ID = _ID;

                //读取路径信息
                for (Table.Iterator iter = PathTable.Begin(); iter.GetTable() != null; iter = PathTable.Next(iter))
                {
                    Table pointTable = iter.GetTable();
                    // Keys must be integer strings; otherwise Convert throws and loading stops in
                    // the catch below.
                    int pointID = Convert.ToInt32(iter.GetKey());
                    if (pointTable == null)
                        throw new Exception("Load PassersPath template fail ! ID : " + pointID.ToString());
                    //当前节点位置
                    Vector3 pointPos = pointTable.GetFloat3("position");
                    if (pointTable.Has("position") == false)
                        throw new Exception("Load PassersPath position fail ! ID : " + pointID.ToString());
                    //下一节点列表
                    Dictionary<int, int> pathAngleList = new Dictionary<int, int>();
                    Table nextTable = pointTable.GetTable("next");
                    if (nextTable == null)
                        throw new Exception("Load PassersPath nextTable fail ! ID : " + pointID.ToString());
                    // Neighbours are read by the keys "0" to count-1, and each neighbour ID must
                    // name a node in the same file.
                    for (int i = 0; i < nextTable.GetCount(); i++)
                    {
                        int nextPoint = nextTable.GetInteger(i.ToString());
                        Table nextTable2 = PathTable.GetTable(nextPoint.ToString());
                        if (nextTable2 == null)
                            throw new Exception("Load PassersPath nextPath fail ! ID : " + pointID.ToString() + " next : " + i.ToString());
                        //下一个节点位置
                        Vector3 nextPos = nextTable2.GetFloat3("position");
                        if (nextTable2.Has("position") == false)
                            throw new Exception("Load PassersPath nextPos fail ! ID : " + pointID.ToString() + " next : " + i.ToString());
                        //通过当前节点位置和下一个节点位置获取路线角度
                        int angle = CustomFunction.GetPointAngle(pointPos, nextPos);
                        // A neighbour listed twice makes Add throw, which ends loading with only
                        // the nodes added so far.
                        pathAngleList.Add(nextPoint, angle);
                    }
                    //创建路径点
                    PathPoint point = new PathPoint(pointID, pointTable, pathAngleList);
                    //添加路径点
                    pathPointList.Add(pointID, point);
                }
            }
            catch (Exception e)
            {
                // Any failure stops loading; the nodes added before it remain, and ID stays unset
                // if the failure came before it was assigned.
                Debug.Output(e.ToString());
                return;
            }
        }

        /// <summary>
        /// 获取指定范围内可用的路径节点
        /// </summary>
        /// <param name="pos">查找点</param>
        /// <param name="minDistance">查找范围下限</param>
        /// <param name="maxDistance">查找范围上限</param>
        /// <returns>返回全部满足条件的路径节点</returns>
        public List<PathPoint> GetPassersPathAroundPos(Vector3 pos, int minDistance, int maxDistance)
        {
            // Dead-end nodes, which have one neighbour, are always included whatever their
            // distance. Other nodes must lie strictly between minDistance and maxDistance. Their
            // direction toward pos must also come within maxAngle of one of their edges. A node is
            // added once for each matching edge, so it can appear more than once.
            List<PathPoint> pointPath = new List<PathPoint>();
            foreach (PathPoint point in pathPointList.Values)
            {
                if (point.pathAngleList.Count == 1)
                {
                    pointPath.Add(point);
                    continue;
                }

                int distance = CustomFunction.GetPointDistance2D(pos, point.pos);
                if (distance > minDistance && distance < maxDistance)
                {
                    int angle = CustomFunction.GetPointAngle(point.pos, pos);
                    foreach (int nextAngle in point.pathAngleList.Values)
                    {
                        if (Math.Abs(angle - nextAngle) < maxAngle)
                        {
                            pointPath.Add(point);
                        }
                    }
                }
            }
            return pointPath;
        }

        /// <summary>
        /// 获取指定节点下一个可用节点
        /// </summary>
        /// <param name="before">上一个节点ID</param>
        /// <param name="current">当前节点ID</param>
        /// <param name="end">是否为终结</param>
        /// <returns>下一个节点ID</returns>
        public int GetNextPathCount(int before, int current, bool end)
        {
            // This loads a fixed file only if the constructor never set PathTable; the lookups
            // below use pathPointList.
            if (PathTable == null)
            {
                PathTable = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\passers\\PassersPath.json");
            }

            //获取当前路径点
            PathPoint currentpoint = GetPathPoint(current);
            if (currentpoint == null)
                return -1;

            //取出除上一个点外的所有节点
            List<int> nextList = new List<int>();
            // The node the walker came from is excluded; an unknown "before" value leaves every
            // neighbour in the list.
            foreach (KeyValuePair<int, int> nextPoint in currentpoint.pathAngleList)
            {
                if (nextPoint.Key != before)
                {
                    nextList.Add(nextPoint.Key);
                }
            }

            // With end set, the walk moves forward through nodes that offer only one way on. For
            // example, on the chain 1-2-3-4 with a branch at 4, the call (1,2) leads to (2,3),
            // then (3,4), where a choice is made. A dead end returns -1.
            if (nextList.Count == 1)
            {
                if (!end)
                {
                    //之后无分支，则返回下一个节点
                    return nextList[0];
                }
                else
                {
                    //有终止信息则继续递归查找，将查询的下一个点作为当前节点，以获取不终止的节点
                    if (LoopsWithoutBranch(current, nextList[0]))
                        return nextList[0];
                    // A chain with no branches that forms a loop would recurse forever; the check
                    // above returns the next node instead.
                    return GetNextPathCount(current, nextList[0], end);
                }
            }
            else if (nextList.Count > 1)
            {
                //有多个选择，有每个路线有10%的概率朝向玩家，过滤朝向方向不为玩家的路线
                Random rd = new Random();
                int random = rd.Next(0, 10000);
                // Next returns values from 0 to 9999, and 999 of them are above 9000, so about 10%
                // of calls favour the player's direction.
                if (random > 9000)
                {
                    // The previous node must be a valid ID; otherwise -1 is returned even when
                    // there are several choices.
                    PathPoint beforePoint = GetPathPoint(before);
                    if (beforePoint == null)
                    {
                        Debug.Error("beforePoint is NULL !!!");
                        return -1;
                    }
                    Vector3 cPos = currentpoint.pos;                                            //当前节点位置
                    int playerToCurrentAngle = CustomFunction.GetPointAngle(cPos, SceneMgr.GetInstance().GetPlayer().Position);  //当前节点到玩家角度
                    //找出满足玩家角度的节点
                    List<int> useNextList = new List<int>();
                    foreach (int nextPoint in nextList)
                    {
                            if (Math.Abs(currentpoint.pathAngleList[nextPoint] - playerToCurrentAngle) < maxAngle)
                                useNextList.Add(nextPoint);
                    }
                    //返回该节点
                    if (useNextList.Count == 0)
                    {
                        // If no edge faces the player, any remaining neighbour is chosen with
                        // equal chance.
                        int nextRandom = rd.Next(0, nextList.Count);
                        return nextList[nextRandom];
                    }
                    else
                    {
                        int nextRandom = rd.Next(0, useNextList.Count);
                        return useNextList[nextRandom];
                    }
                }
                else
                {
                    //否则随机返回一个方向
                    int nextRandom = rd.Next(0, nextList.Count);
                    return nextList[nextRandom];
                }
            }
            else
                return -1;
        }

        /// <summary>
        /// 判断从指定节点起的无分支路线是否成环
        /// </summary>
        private bool LoopsWithoutBranch(int before, int current)
        {
            // It follows the single onward edge step by step and records each (before, current)
            // pair. A repeated pair means a loop without branches, so it returns true. A missing
            // node, or a node with zero or several onward edges, returns false. Example: on the
            // ring 1-2-3-1, (1,2) leads to (2,3), then (3,1), then (1,2) again, and the result is
            // true.
            HashSet<KeyValuePair<int, int>> visited = new HashSet<KeyValuePair<int, int>>();
            while (visited.Add(new KeyValuePair<int, int>(before, current)))
            {
                PathPoint point = GetPathPoint(current);
                if (point == null)
                    return false;
                int next = -1, count = 0;
                foreach (int key in point.pathAngleList.Keys)
                {
                    if (key != before) { next = key; count++; }
                }
                if (count != 1)
                    return false;
                before = current;
                current = next;
            }
            return true;
        }

        /// <summary>
        /// 获取指定路径节点
        /// </summary>
        /// <param name="pathPoint">路径节点</param>
        /// <returns>路径节点对象</returns>
        public PathPoint GetPathPoint(int pathPoint)
        {
            try
            {
                // IDs at or above Count return null even if they exist. An ID inside the range but
                // missing from the dictionary throws, which is caught and returns null.
                if (pathPoint < pathPointList.Count && pathPoint >= 0)
                    return pathPointList[pathPoint];
                else
                    return null;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }
    }
}
