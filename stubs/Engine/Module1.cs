// Stand-in for the native engine's exported functions (Module1 of the engine's C++/CLI layer), not the real engine.
// A small in-memory world: objects by id, each a Table; what a script sets can be read back; calls are printed.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Script;

public static unsafe class Module1
{
    public static int OutputType = 1;
    public static uint SceneID;
    public static readonly Dictionary<ulong, Table> Objects = new Dictionary<ulong, Table>();
    public static readonly Dictionary<uint, Table> Anchors = new Dictionary<uint, Table>();
    static ulong s_nextID = 1000;
    static int s_nextHandle;

    public static void Log(string text) { Console.WriteLine("[Engine] " + text); }
    static string Str(sbyte* s) { return s == null ? null : new string(s, 0, Strlen(s), Encoding.UTF8); }
    static int Strlen(sbyte* s) { int n = 0; while (s[n] != 0) n++; return n; }
    static Table Tab(void* p) { return new Table(p); }

    public static sbyte* ToNativeString(string s)
    {
        byte[] b = Encoding.UTF8.GetBytes((s ?? "") + "\0");
        IntPtr p = Marshal.AllocHGlobal(b.Length);
        Marshal.Copy(b, 0, p, b.Length);
        return (sbyte*)p;
    }
    public static void FreeNativeString(sbyte* s) { Marshal.FreeHGlobal((IntPtr)s); }
    public static int GetScriptOutputType() { return OutputType; }
    public static void Output(sbyte* s) { Console.WriteLine("[Output] " + Str(s)); }
    public static void LogPrint(sbyte* s) { Console.WriteLine("[Log] " + Str(s)); }
    public static void Chat(sbyte* s) { Console.WriteLine("[Chat] " + Str(s)); }

    public static uint cGetCurrentSceneID() { return SceneID; }
    public static int GetSceneSize() { return 4096; }
    public static int GetSceneZoneSize() { return 512; }
    public static int GetSceneZoneColumns() { return 8; }
    public static float GetSceneOriginX() { return 0; }
    public static float GetSceneOriginY() { return 0; }
    public static int SetScenePlotSpeedScale(float scale) { Log("SetScenePlotSpeedScale " + scale); return 0; }
    public static int SetScenePlotStaticTime(int minute) { Log("SetScenePlotStaticTime " + minute); return 0; }

    // 对象
    public static Table Spawn(ulong id, Table obj)
    {
        obj.Set("csid", (long)id);
        Objects[id] = obj;
        return obj;
    }
    public static void* CreateObject(uint templateID)
    {
        Table obj = Spawn(s_nextID++, new Table());
        obj.Set("template", (long)templateID);
        return obj.GetReferencePtr();
    }
    public static void DestroyObject(void* p) { ulong id = NormalizeID(p); if (Tab(p).Has("csid")) Objects.Remove(id); Log("DestroyObject " + id); }
    public static void ActObject(void* obj, void* application) { Log("ActObject " + NormalizeID(obj)); }
    public static void DepriveObject(void* p) { Log("DepriveObject " + NormalizeID(p)); }
    public static void* GetGameObject(ulong id) { Table t; return Objects.TryGetValue(id, out t) ? t.GetReferencePtr() : null; }
    public static ulong NormalizeID(void* p) { return (ulong)Tab(p).GetInteger64("csid"); }

    // 寻路：直线路径
    static void* Path(float bx, float by, float bz, float ex, float ey, float ez)
    {
        Table path = new Table();
        path.Set(0, new Mathematics.Vector3(bx, by, bz));
        path.Set(1, new Mathematics.Vector3(ex, ey, ez));
        return path.GetReferencePtr();
    }
    public static void Navigate(ulong id, float bx, float by, float bz, float ex, float ey, float ez) { Log(string.Format("Navigate {0} ({1},{2},{3}) -> ({4},{5},{6})", id, bx, by, bz, ex, ey, ez)); }
    public static void* GetNavigateResult(float bx, float by, float bz, float ex, float ey, float ez) { return Path(bx, by, bz, ex, ey, ez); }
    public static void* GetCurvedNavigateResult(float bx, float by, float bz, float ex, float ey, float ez, int sectionLength, float turnRatio1, float turnRatio2, int minCount) { return Path(bx, by, bz, ex, ey, ez); }
    public static void* FindPathWithWayPoint(float sx, float sy, float sz, float ex, float ey, float ez, float radius, float cosAngle, int maxCount) { return Path(sx, sy, sz, ex, ey, ez); }
    public static bool EnableObstacle(long obstacle, bool enable) { Log("EnableObstacle " + obstacle + " " + enable); return true; }
    public static bool RemoveObstacle(long obstacle) { Log("RemoveObstacle " + obstacle); return true; }
    public static long FindNearestWayPointWithRadius(float x, float y, float z, float radius) { return -1; }
    public static bool FindWayPointPath(long from, long to) { return false; }
    public static void* GetWayPoints() { return new Table().GetReferencePtr(); }

    // 调试线和点
    public static int CreateLine(float sx, float sy, float sz, float ex, float ey, float ez, float r, float g, float b, float a) { Log("CreateLine " + (++s_nextHandle)); return s_nextHandle; }
    public static void UpdateLine(int id, float sx, float sy, float sz, float ex, float ey, float ez, float r, float g, float b, float a) { }
    public static void DestroyLine(int id) { Log("DestroyLine " + id); }
    public static int CreatePoint(float x, float y, float z, float radius, float r, float g, float b, float a) { Log("CreatePoint " + (++s_nextHandle)); return s_nextHandle; }
    public static void UpdatePoint(int id, float x, float y, float z) { }
    public static void DestroyPoint(int id) { Log("DestroyPoint " + id); }

    // 地形：平地 y = 0
    public static bool RayTest(float sx, float sy, float sz, float ex, float ey, float ez, bool ignoreCharacter) { return false; }
    public static int GetFloor(float x, float y, float z) { return 0; }
    public static float GetDistanceToGround(float x, float y, float z) { return y; }
    public static float GetTerrinSlope(float x, float y, float z, float direction) { return 0; }
    public static int QueryTerrainSituation(float x, float y, float z) { return 0; }

    public static void* GetGameSavedData() { return new Table().GetReferencePtr(); }
    public static void SaveGame() { Log("SaveGame"); }
    public static void ReturnToStartGame() { Log("ReturnToStartGame"); }
    public static void SwitchScene(int sceneID) { SceneID = (uint)sceneID; Log("SwitchScene " + sceneID); }

    // 动画、声音、特效
    public static void AttachBlendShape(ulong id, sbyte* file) { Log("AttachBlendShape " + id + " " + Str(file)); }
    public static uint Play3DSound(void* param) { Log("Play3DSound " + Tab(param)); return (uint)++s_nextHandle; }
    public static ulong CreateEffect(void* param) { Log("CreateEffect " + Tab(param)); return (ulong)++s_nextHandle; }
    public static void DestroyEffect(ulong id) { Log("DestroyEffect " + id); }
    public static void EnableAnimParam(ulong id, sbyte* tag, bool enable) { Log("EnableAnimParam " + id + " " + Str(tag) + " " + enable); }
    public static void EnableAnimMessage(ulong id, sbyte* tag, bool enable) { Log("EnableAnimMessage " + id + " " + Str(tag) + " " + enable); }

    // 锚点
    static Table Anchor(uint id) { Table t; if (!Anchors.TryGetValue(id, out t)) Anchors[id] = t = new Table(); return t; }
    static bool SetAnchor(uint id, sbyte* key, object value) { Anchor(id).Set(Str(key), value); return true; }
    public static bool AnchorAddTag(uint id, sbyte* tag) { return SetAnchor(id, tag, 1L); }
    public static bool AnchorRemoveTag(uint id, sbyte* tag) { bool had = Anchor(id).Has(Str(tag)); Anchor(id).Clear(Str(tag)); return had; }
    public static void* AnchorGetPropertyTable(uint id) { return Anchors.ContainsKey(id) ? Anchors[id].GetReferencePtr() : null; }
    public static bool AnchorSetPropertyString(uint id, sbyte* key, sbyte* value) { return SetAnchor(id, key, Str(value)); }
    public static bool AnchorSetPropertyFloat4(uint id, sbyte* key, float x, float y, float z, float w) { return SetAnchor(id, key, new Mathematics.Vector4(x, y, z, w)); }
    public static bool AnchorSetPropertyFloat3(uint id, sbyte* key, float x, float y, float z) { return SetAnchor(id, key, new Mathematics.Vector3(x, y, z)); }
    public static bool AnchorSetPropertyFloat2(uint id, sbyte* key, float x, float y) { return SetAnchor(id, key, new Mathematics.Vector2(x, y)); }
    public static bool AnchorSetPropertyUInt(uint id, sbyte* key, uint value) { return SetAnchor(id, key, value); }
    public static bool AnchorSetPropertyInt(uint id, sbyte* key, int value) { return SetAnchor(id, key, value); }
    public static bool AnchorSetPropertyFloat(uint id, sbyte* key, float value) { return SetAnchor(id, key, value); }

    public static bool CameraSetLock(ulong targetID) { Log("CameraSetLock " + targetID); return true; }
    public static void SetPlayerHorseModel(sbyte* model) { Log("SetPlayerHorseModel " + Str(model)); }

    // 场景NPC：引擎按其文件建对象
    public static void* CreateSceneNpc(sbyte* path)
    {
        Table obj = Spawn(s_nextID++, new Table());
        obj.Set("path", Str(path));
        Log("CreateSceneNpc " + obj.GetInteger64("csid") + " " + Str(path));
        return obj.GetReferencePtr();
    }

    // 骨骼位置 = 对象位置 + 对象表 bones 中该骨骼的偏移
    static Mathematics.Vector3 ObjectPosition(ulong id)
    {
        Table t, app, tf;
        return Objects.TryGetValue(id, out t) && (app = t.GetTable("application")) != null && (tf = app.GetTable("transform")) != null ? tf.GetFloat3("position") : new Mathematics.Vector3();
    }
    public static Mathematics.Vector3 GetBonePos(ulong id, sbyte* bone)
    {
        Table t, bones = Objects.TryGetValue(id, out t) ? t.GetTable("bones") : null;
        return ObjectPosition(id) + (bones != null ? bones.GetFloat3(Str(bone)) : new Mathematics.Vector3());
    }

    // 物理：平地 y = 0，地上没有其他障碍（AddObstacle 只登记）
    public static RayCastHit RayCastSingle(Mathematics.Vector3 origin, Mathematics.Vector3 dir, float length, bool ignoreCharacter)
    {
        dir.Normalize();
        float d = dir.Y < 0 && origin.Y >= 0 ? -origin.Y / dir.Y : float.MaxValue;
        return d > length ? null : new RayCastHit { distance = d, position = origin + dir * d, normal = new Mathematics.Vector3(0, 1, 0) };
    }
    public static Mathematics.Vector3 RayQuery2(Mathematics.Vector3 pos, float yaw, float length, bool ignoreCharacter, out bool block)
    {
        block = false;
        double r = yaw * Math.PI / 180;
        return pos + new Mathematics.Vector3((float)Math.Sin(r), 0, (float)Math.Cos(r)) * length;
    }
    public static long AddObstacle(List<int> bound, bool enable, float x, float y, float z) { Log(string.Format("AddObstacle {0} ({1},{2},{3}) [{4}]", ++s_nextHandle, x, y, z, string.Join(",", bound))); return s_nextHandle; }
    public static ObstCheckResult ObstCheck(float height, float length) { return Obstacle(height, length); }
    public static Mathematics.Vector3 JumpCheck(int type, ref bool succeed) { return Top(ObstacleAhead(600), ref succeed); }
    public static Mathematics.Vector3 ClimbCheck(ref bool succeed) { return Top(ObstacleAhead(300), ref succeed); }
    public static Mathematics.Vector3 EaveCheck(ref bool succeed) { return Top(ObstacleAhead(300), ref succeed); }

    // 障碍：对象表中 obstacle = { min, max } 的立方体（spawn 一个这样的对象即可）；从本地玩家（对象 1）沿其朝向水平查询
    static ObstCheckResult ObstacleAhead(float length) { return Obstacle(ObjectPosition(1).Y + 1, length); }
    static Mathematics.Vector3 Top(ObstCheckResult hit, ref bool succeed)
    {
        succeed = hit != null;
        return succeed ? new Mathematics.Vector3(hit.hitPos.X, hit.height, hit.hitPos.Z) : new Mathematics.Vector3();
    }
    static ObstCheckResult Obstacle(float y, float length)
    {
        Table player;
        if (!Objects.TryGetValue(1, out player)) return null;
        Mathematics.Vector3 p = ObjectPosition(1);
        p.Y = y;
        double r = player.GetTable("application").GetTable("transform").GetFloat("direction") * Math.PI / 180;
        float[] o = { p.X, p.Z }, d = { (float)Math.Sin(r), (float)Math.Cos(r) };
        ObstCheckResult best = null;
        foreach (Table obj in Objects.Values)
        {
            Table box = obj.GetTable("obstacle");
            if (box == null) continue;
            Mathematics.Vector3 min = box.GetFloat3("min"), max = box.GetFloat3("max");
            float[] lo = { min.X, min.Z }, hi = { max.X, max.Z };
            float t0 = 0, t1 = length;
            int axis = -1;
            for (int a = 0; a < 2 && y >= min.Y && y <= max.Y; a++)
            {
                if (d[a] == 0) { if (o[a] < lo[a] || o[a] > hi[a]) t0 = float.MaxValue; continue; }
                float ta = ((d[a] > 0 ? lo[a] : hi[a]) - o[a]) / d[a], tb = ((d[a] > 0 ? hi[a] : lo[a]) - o[a]) / d[a];
                if (ta > t0) { t0 = ta; axis = a; }
                t1 = Math.Min(t1, tb);
            }
            if (axis < 0 || t0 > t1 || (best != null && best.dist <= t0)) continue;
            Mathematics.Vector3 n = axis == 0 ? new Mathematics.Vector3(-Math.Sign(d[0]), 0, 0) : new Mathematics.Vector3(0, 0, -Math.Sign(d[1]));
            best = new ObstCheckResult { dist = t0, height = max.Y, hitPos = new Mathematics.Vector3(o[0] + d[0] * t0, y, o[1] + d[1] * t0), normal = n, faceType = ObstacleFaceType.OFT_NOFLAT, type = box.GetString("type") == "entity" ? ObstacleType.OT_Entity : ObstacleType.OT_Terrain };
        }
        return best;
    }

    // 场景锚点：都是静态锚点（类型位 1），不分标签
    public static bool AnchorGetPropertyFloat3(uint id, sbyte* key, out Mathematics.Vector3 value)
    {
        Table t;
        bool has = Anchors.TryGetValue(id, out t) && t.Has(Str(key));
        value = has ? t.GetFloat3(Str(key)) : new Mathematics.Vector3();
        return has;
    }
    public static void QueryAnchorPoint(float x, float y, float z, float distance, uint tagMask, int type, List<uint> result, int maxNum)
    {
        foreach (var kv in Anchors)
            if (result.Count < maxNum && (type & 1) != 0 && kv.Value.Has("position") && (kv.Value.GetFloat3("position") - new Mathematics.Vector3(x, y, z)).Length() <= distance)
                result.Add(kv.Key);
    }

    // 屏幕 1280x720，相机在 CameraPosition 朝 +Z，水平视角 90 度
    public static Mathematics.Vector3 CameraPosition = new Mathematics.Vector3(0, 500, -1000);
    public static bool ScenePosToScreenPos(float x, float y, float z, ref Mathematics.Vector2 screen)
    {
        Mathematics.Vector3 d = new Mathematics.Vector3(x, y, z) - CameraPosition;
        if (d.Z <= 0) return false;
        screen = new Mathematics.Vector2(640 + 640 * d.X / d.Z, 360 - 640 * d.Y / d.Z);
        return true;
    }
}
