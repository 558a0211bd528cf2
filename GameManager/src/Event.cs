/*
 * Declares an empty Event type with only a parameterless constructor.
 */
namespace GameManager
{
    using Script;
    using GameObject;


    class Event
    {
        public Event()
        {
        }

        
    }
}
