/*
 * Flattens one entry of a script Table into a List<T>. The entry's type code picks the branch:
 * code 2 reads a nested table element by element from index 0, and codes 6 to 9 read a two-,
 * three- or four-component vector or a 4x4 matrix. Every value passes through GetValue, which
 * converts it with Convert.ChangeType. Type codes not handled give an empty list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Mathematics;
using Script;

public class SemanticHelper
{
    public static List<T> GetListFromTable<T>(Table table, string key)
    {
        List<T> list = new List<T>();
        int type = table.GetElement(key).GetType();
        switch (type)
        {
            case 2:
                {
                    // The element getter is chosen by T's full name, so only string, int and float
                    // are read from a nested table; any other T leaves the list empty.
                    string typeName = typeof(T).FullName;
                    Table t = table.GetTable(key);
                    uint tablecount = t.GetCount();

                    // 遍历table所有元素
                    for (int i = 0; i < tablecount; ++i)
                    {
                        if (typeName == "System.String")
                        {
                            string value = t.GetString(i);
                            list.Add(GetValue<T>(value));
                        }
                        else if(typeName == "System.Int32")
                        {
                            int value = t.GetInteger(i);
                            list.Add(GetValue<T>(value));
                        }
                        else if(typeName == "System.Single")
                        {
                            float value = t.GetFloat(i);
                            list.Add(GetValue<T>(value));
                        }
                    }
                }
                break;
            case 6:
                {
                    Vector2 value = table.GetFloat2(key);
                    // Components are added in X, Y, Z, W order.
                    list.Add(GetValue<T>(value.X));
                    list.Add(GetValue<T>(value.Y));
                }
                break;
            case 7:
                {
                    Vector3 value = table.GetFloat3(key);
                    list.Add(GetValue<T>(value.X));
                    list.Add(GetValue<T>(value.Y));
                    list.Add(GetValue<T>(value.Z));
                }
                break;
            case 8:
                {
                    Vector4 value = table.GetFloat4(key);
                    list.Add(GetValue<T>(value.X));
                    list.Add(GetValue<T>(value.Y));
                    list.Add(GetValue<T>(value.Z));
                    list.Add(GetValue<T>(value.W));
                }
                break;
            case 9:
                {
                    Matrix value = table.GetFloat4x4(key);
                    // Matrix elements are added row by row, M11 through M44, giving 16 values.
                    list.Add(GetValue<T>(value.M11));
                    list.Add(GetValue<T>(value.M12));
                    list.Add(GetValue<T>(value.M13));
                    list.Add(GetValue<T>(value.M14));

                    list.Add(GetValue<T>(value.M21));
                    list.Add(GetValue<T>(value.M22));
                    list.Add(GetValue<T>(value.M23));
                    list.Add(GetValue<T>(value.M24));

                    list.Add(GetValue<T>(value.M31));
                    list.Add(GetValue<T>(value.M32));
                    list.Add(GetValue<T>(value.M33));
                    list.Add(GetValue<T>(value.M34));

                    list.Add(GetValue<T>(value.M41));
                    list.Add(GetValue<T>(value.M42));
                    list.Add(GetValue<T>(value.M43));
                    list.Add(GetValue<T>(value.M44));
                }
                break;
        }

        return list;
    }

    private static T GetValue<T>(object value)
    {
        // Convert.ChangeType throws if the value cannot convert to T; float to int rounds to
        // nearest even, so 2.7 gives 3 and 2.5 gives 2.
        return (T)Convert.ChangeType(value, typeof(T));
    }
}
