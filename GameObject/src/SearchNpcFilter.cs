/*
 * Predicates for GetNpcAroundPlayer, where true keeps an NPC. The base class accepts every NPC,
 * one subclass compares the NPC's type as an integer with nType, and another keeps NPCs with
 * bAttack set.
 */
namespace GameObject
{
    public class SearchNpcFilter
    {
        public virtual bool IsFiltered(Npc npc)
        {
            return true;
        }
    }

    public class SearchNpcWithTypeFilter : SearchNpcFilter
    {
        public int nType { get; set; }

        public SearchNpcWithTypeFilter(int _nType)
        {
            nType = _nType;
        }

        public override bool IsFiltered(Npc npc)
        {
            if ((int)npc.type == nType) return true;
            else return false;
        }
    }

    public class SearchNpcFightingFilter : SearchNpcFilter
    {
        public override bool IsFiltered(Npc npc)
        {
            return npc.bAttack;
        }
    }
}
