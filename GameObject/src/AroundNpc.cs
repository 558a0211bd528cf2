/*
 * Wraps an Npc with an angle so that a list of them can be sorted by ascending angle.
 */
using System;
using Script;

namespace GameObject
{
	public class AroundNpc : IComparable
	{
		public int angle;

		public Npc npc;

		public AroundNpc(Npc _npc)
		{
			this.npc = _npc;
		}

		public int CompareTo(object obj)
		{
			int result;
			try
			{
				AroundNpc aroundNpc = obj as AroundNpc;
				// Equal angles return -1, never 0.
				if (this.angle > aroundNpc.angle)
				{
					result = 1;
				}
				else
				{
					result = -1;
				}
			}
			catch (Exception ex)
			{
				// A null or non-AroundNpc argument fails the cast, so it is logged here and
				// compares as 0.
				Debug.Error(ex.Message, "CompareTo");
				result = 0;
			}
			return result;
		}
	}
}
