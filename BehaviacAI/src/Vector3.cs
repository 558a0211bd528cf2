// 行为树编辑器导出的向量类型（global::Vector3），导出代码引用而树中未定义
public struct Vector3
{
    /// <summary>
    /// Plain mutable fields with no methods; a default instance has all components zero.
    /// </summary>
    public float X;
    public float Y;
    public float Z;
}
