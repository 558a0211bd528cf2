/*
 * Add-in contract: Initialize takes a Table, Uninitialize reports success, Activate takes nothing.
 */
namespace Script
{
    using Mathematics;
    public interface IAddin
    {
        bool Initialize(Table G);
        bool Uninitialize();
        void Activate();
    }
}
