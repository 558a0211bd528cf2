/*
 * Builds a static scene object from a template script table. It loads the template from a path,
 * asks the game world to create the object, and copies the template's logic and application
 * sub-tables onto it. Act hands the object and its application table to the game world. Destroy
 * releases the application before destroying the object.
 */
using System;

namespace GameObject
{
    public class SceneNpc : Object
    {
        public SceneNpc(string npcPath)
        {
            try
            {
                Script.Table staticTable = new Script.Table(npcPath);
                // A missing or empty template is only logged, and this constructor then assigns no
                // tables.
                if (staticTable == null || staticTable.IsEmpty())
                {
                    staticTable = null;
                    throw new Exception("Load npc template fail !  path : " + npcPath);
                }

                kvTable = Script.GameWorld.Instance.CreateSceneNpc(npcPath);

                if (kvTable != null)
                {
                    Script.Table tempTable = staticTable.GetTable("logic");
                    if (tempTable != null)
                    {
                        kvTable.Set("logic", tempTable);
                    }
                    tempTable = null;
                    tempTable = staticTable.GetTable("application");
                    if (tempTable != null)
                    {
                        kvTable.Set("application", tempTable);
                        // kvApplication is read back from kvTable after the set, and Act requires
                        // both tables.
                        kvApplication = kvTable.GetTable("application");
                    }
                    tempTable = null;
                }
            }
            catch (Exception e)
            {
                Script.Debug.Output(e.ToString());
            }
        }

        public void Act()
        {
            if (kvTable != null && kvApplication != null)
                Script.GameWorld.Instance.ActObject(kvTable, kvApplication);
        }

        public void Destroy()
        {
            if (kvTable != null)
            {
                // Clearing both references makes a second Destroy call do nothing.
                if (kvApplication != null)
                {
                    Script.GameWorld.Instance.DepriveObject(kvApplication);
                    kvApplication = null;
                }

                Script.GameWorld.Instance.DestroyObject(kvTable);
                kvTable = null;
            }
        }
    }
}
