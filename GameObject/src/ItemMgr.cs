/*
 * Holds at most one Item per template ID and stacks repeated additions onto it by raising its
 * count until maxCount. Adding by template ID builds a fresh Item and destroys it again unless it
 * became the stored instance.
 */
using System;
using System.Collections.Generic;
using Script;

namespace GameObject
{
    // 物体管理器
    public class ItemMgr
    {
        // 物体列表
        Dictionary<int, Item> itemIDList = null;
        // 构造函数
        public ItemMgr()
        {
            itemIDList = new Dictionary<int, Item>();
        }

        // 添加物体 - 根据模板ID添加物品
        public ItemAddReturn AddItem(int template)
        {
            try
            {
                // 创建一个物品
                Item item = new Item(template);
                // 添加物品
                ItemAddReturn errorCode = AddItem(item);
                // 如果成功
                if (errorCode == ItemAddReturn.Success)
                {
                    return ItemAddReturn.Success;
                }
                else
                {
                    // 如果不成功 删除物品
                    item.Destroy();
                    // 返回报错
                    return errorCode;
                }
            }
            catch (System.Exception e)
            {
                // 打印报错信息
                Debug.Output(e.ToString());
                return ItemAddReturn.Unknown;
            }
        }

        // 添加物体 - 把物品添加到背包里
        public ItemAddReturn AddItem(Item item)
        {
            try
            {
                // Compares counts on the stored item only; the incoming item's own count is
                // ignored.
                if (itemIDList.ContainsKey(item.templateID))
                {
                    // 获得相应的物品
                    Item findItem = itemIDList[item.templateID];
                    if (findItem.currentCount < findItem.maxCount)
                    {
                        // 数量+1 返回叠加
                        findItem.currentCount += 1;
                        return ItemAddReturn.Addition;
                    }
                    else
                    {
                        return ItemAddReturn.Max;
                    }
                }
                else
                {
                    // 添加物品到列表
                    itemIDList.Add(item.templateID, item);
                    // 返回成功
                    return ItemAddReturn.Success;
                }
            }
            catch (Exception e)
            {
                // 打印报错信息
                Debug.Output(e.ToString());
                return ItemAddReturn.Unknown;
            }
        }
    }
}
