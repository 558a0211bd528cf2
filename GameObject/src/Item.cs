/*
 * Wraps one inventory item as a key-value table obtained from GameWorld and filled from a
 * per-template JSON configuration. The constructor resolves the template ID to a file path through
 * a shared template list. It copies the configured name into the root table and the configured
 * item subtable beneath it, then writes the template ID into that subtable. The properties read
 * and write these tables, and when a table is missing they log an error and return an empty or
 * zero value. Destroy hands both tables back to GameWorld.
 */
using System;
using Script;

namespace GameObject
{
    // 提供一个GameObject
    // 给Scene负责
    public class Item
    {
        // 物体的名字
        public string name
        {
            // The name lives on the root table, while the other properties live on the nested item
            // table.
            get
            {
                if (kvTable != null)
                {
                    // 获得名字
                    return kvTable.GetString("name");
                }
                else
                {
                    // 打印报错信息 代表Item还没创建user表
                    Debug.Error("Get item name is ERROR !");
                    // Reached when construction failed or after Destroy, since both leave the
                    // tables null.
                    return "";
                }
            }
            private set
            {
                if (kvTable != null)
                {
                    // 设置名字
                    kvTable.Set("name", value);
                }
                else
                    // 打印报错信息 代表Item还没创建user表
                    Debug.Error("Set item name is ERROR !");
            }
        }

        // 物体模板ID
        public int templateID
        {
            get
            {
                if (kvItem != null)
                {
                    // 获得当前模板ID
                    return kvItem.GetInteger("templateID");
                }
                else
                {
                    // 打印报错信息 代表Item还没创建user表
                    Debug.Error("Get item templateID is ERROR !");
                    // An Item whose construction failed therefore reports template ID 0.
                    return 0;
                }
            }
            private set
            {
                if (kvItem != null)
                {
                    // 设置当前模板ID
                    kvItem.Set("templateID", value);
                }
                else
                    // 打印报错信息 代表Item还没创建user表
                    Debug.Error("Set item templateID is ERROR !");
            }
        }

        // 物体当前数量
        public int currentCount
        {
            get
            {
                if (kvItem != null)
                {
                    // 获得当前数量
                    return kvItem.GetInteger("currentCount");
                }
                else
                {
                    // 打印报错信息 代表Item还没创建user表
                    Debug.Error("Get item currentCount is ERROR !");
                    return 0;
                }
            }
            set
            {
                if (kvItem != null)
                {
                    // 设置当前数量
                    kvItem.Set("currentCount", value);
                }
                else
                    // 打印报错信息 代表Item还没创建user表
                    Debug.Error("Set item currentCount is ERROR !");
            }
        }

        // 物体最大数量
        public int maxCount
        {
            // Read-only here: the value comes from the template's item table, and nothing in this
            // class changes it.
            get
            {
                if (kvItem != null)
                {
                    // 获得最大数量
                    return kvItem.GetInteger("maxCount");
                }
                else
                {
                    // 打印报错信息 代表Item还没创建user表
                    Debug.Error("Get item maxCount is ERROR !");
                    return 0;
                }
            }
        }

        // K-V表根
        private Table        kvTable = null;
        // K-V物体表
        private Table        kvItem = null;
        // 构造函数
        public Item(int _templateID)
        {
            // Every failure below, whether thrown here or raised by the table calls, is caught and
            // logged at the end. The constructor then returns normally, leaving the item with null
            // tables.
            try
            {
                // 没有加载物品模板的话 先加载模板
                if (templateList == null)
                {
                    // 创建表格
                    templateList = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\item_template.json");
                }

                // 获得物体路径
                string path = templateList.GetString(_templateID.ToString());
                // 获得物体表格
                Table itemTable = new Table(Environment.CurrentDirectory + path);

                // An empty table means the configuration file gave no data for this template.
                if (itemTable == null || itemTable.IsEmpty())
                {
                    // 物体配置加载失败
                    throw new Exception("Load item template fail ! ID : " + _templateID.ToString() + " - path : " + path);
                }

                // 创建数据
                kvTable = GameWorld.Instance.CreateObject();
                
                if (kvTable != null)
                {
                    // 设置名字
                    string _name = itemTable.GetString("name");
                    // 赋值到表格
                    name = _name;

                    // 获得物体内容
                    Table _item = itemTable.GetTable("item");
                    // 赋值到表格
                    kvTable.Set("item", _item);

                    // 获得当前物体表格信息
                    kvItem = kvTable.GetTable("item");
                    if (kvItem != null)
                    {
                        // 设置当前模板ID
                        templateID = _templateID;
                    }
                    else
                    {
                        // 打印错误信息
                        throw new Exception("Load item Table is empty ! ID : " + _templateID.ToString() + " - path : " + path);
                    }
                }
                else
                {
                    // 打印报错信息 代表创建空表格失败
                    throw new Exception("Create empty Table is fail ! ID : " + _templateID.ToString() + " - path : " + path);
                }
            }
            catch (Exception e)
            {
                // 打印报错信息
                Debug.Output(e.ToString());
            }
        }

        // 退构造函数
        public void Destroy()
        {
            try
            {
                // 检查下当前物体表格状态
                if (kvTable != null)
                {
                    // The nested table is released with DepriveObject before the root is
                    // destroyed. Both fields are then nulled, so a second Destroy does nothing.
                    if (kvItem != null)
                    {
                        // 清理item表格
                        GameWorld.Instance.DepriveObject(kvItem);
                        kvItem = null;
                    }

                    // 清理kv表格
                    GameWorld.Instance.DestroyObject(kvTable);
                    kvTable = null;
                }
            }
            catch (Exception e)
            {
                // 打印报错信息
                Debug.Output(e.ToString());
            }
        }

        // 物品配置列表表格
        private static Table templateList = null;
    }
}
