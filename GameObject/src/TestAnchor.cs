/*
 * Logs the player's position, then runs two anchor queries around it and logs the results, all at
 * RELEASE level. The scene query returns anchor IDs, and each ID's position and property table are
 * fetched from GameWorld. The object query returns ObjectAnchor instances that carry their own
 * position and property table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Script;
using Mathematics;


namespace GameObject
{
    namespace Anchor
    {
        class TestAnchor
        {
            public static void TestAnchorPoint(Player player)
            {
                GameWorld.Instance.Output("Player pos >>> " + player.Position.X + " " + player.Position.Y + " " + player.Position.Z, (int)LogLevel.RELEASE);
                {
                    // Queries a radius of 10000 around the player, for all scene anchor types,
                    // returning at most QUERY_MAX_ANCHOR results.
                    List<UInt32> resultQuery = SceneMgr.GetInstance().QuerySceneAnchorPoint(player.Position, 10000.0f, 0, SceneAnchorType.All, SceneAnchorDef.QUERY_MAX_ANCHOR);
                    GameWorld.Instance.Output("QueryAnchorPoint Test Count>>> " + resultQuery.Count, (int)LogLevel.RELEASE);
                    for (int i = 0; i < resultQuery.Count; ++i)
                    {
                        // The out argument below overwrites this value.
                        Vector3 postion = new Vector3();
                        // SceneAnchorDef.Position is the property key for the anchor's position.
                        GameWorld.Instance.AnchorGetProperty(resultQuery[i], SceneAnchorDef.Position, out postion);
                        GameWorld.Instance.Output("QueryAnchorPoint Test " + i + " >> " + postion.X + " " + postion.Y + " " + postion.Z, (int)LogLevel.RELEASE);

                        Script.Table tblProperty = GameWorld.Instance.AnchorGetPropertyTable(resultQuery[i]);
                        // Logs the anchor's "test1" string property from its property table.
                        GameWorld.Instance.Output("QueryAnchorPoint test1 string " + i + " >> " + tblProperty.GetString("test1"), (int)LogLevel.RELEASE);
                    }
                }
                {
                    // 测试Object的锚点查询功能
                    List<ObjectAnchor> resultQuery = SceneMgr.GetInstance().QueryObjectAnchorPoint(player.Position, 10000.0f, ObjectAnchorType.All);
                    GameWorld.Instance.Output("QueryObjectAnchorPoint Test Count >>> " + resultQuery.Count, (int)LogLevel.RELEASE);
                    for (int i = 0; i < resultQuery.Count; ++i)
                    {
                        ObjectAnchor anchor = resultQuery[i];
                        Vector3 postion = anchor.Position;
                        GameWorld.Instance.Output("QueryObjectAnchorPoint Test " + i + " >> " + postion.X + " " + postion.Y + " " + postion.Z, (int)LogLevel.RELEASE);
                        Script.Table tblProperty = anchor.GetPropertyTable();

                        // The "_bonename" key is the same string as AnchorPropertyName.BoneName.
                        GameWorld.Instance.Output("QueryAnchorPoint bone name string " + i + " >> " + tblProperty.GetString("_bonename"), (int)LogLevel.RELEASE);
                    }
                }
            }
        };
    };
};
