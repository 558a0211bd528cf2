/*
 * Plugin contract: Load and Unload return success flags; Update takes no input.
 */
namespace ScriptPlugin
{
    public interface IPlugin
    {
        bool Load();
        bool Unload();

        void Update();
    }
}
