using System;
using System.Collections.Generic;
using Script;
using Mathematics;

namespace GameEvent
{	
	/// <summary>
	/// Events order by priority ascending, so after List.Sort the highest-priority event sits at
	/// the end of the list.
	/// </summary>
	public class BehaviorEvent : IComparable
	{		
		public BrhaviorEventPriority priority;		
		public String type {get ; private set;}
		
		public BehaviorEvent(String _type ,BrhaviorEventPriority _priority)
		{			
			type = _type;
			priority = _priority;
		}
		
		#region interface
		/**∞¥”≈œ»º∂…˝–Ú*/
		public int CompareTo(object obj)
		{
			// If obj is not a BehaviorEvent, the cast yields null and the member access throws;
			// the exception is logged and the pair counts as equal (0).
			try
			{
				BehaviorEvent b = obj as BehaviorEvent;
				if(priority > b.priority)
				{
					return 1;
				}
				else if(priority < b.priority)
				{
					return -1;
				}
				return 0;
			}
			catch(Exception ex)
			{
				Debug.Output(ex.ToString());
				return 0;
			}
		}		
		#endregion		
		
	}	
	
	public class BehaviorEventList
	{
		/// <summary>
		/// Pending events stay unsorted until read; each read or removal sorts them first.
		/// </summary>
		private List<BehaviorEvent> currentEventList ;
		/// <summary>
		/// Indexed [week][hour]: 7 day slots, each holding 24 hourly lists, all built once in the
		/// constructor.
		/// </summary>
		private List<List<List<BehaviorEvent>>> timeEventList ;//—≠ª∑√Ã±‚º”º”Ãÿ–‘ ¬º˛
		
		public BehaviorEventList()
		{
			currentEventList = new List<BehaviorEvent>();
			timeEventList = new List<List<List<BehaviorEvent>>>();
			
			//«Â¿Ì ±º‰¡–±Ì ¬º˛
			for(int i = 0 ; i < 7 ; i++)
			{
				timeEventList.Add(new List<List<BehaviorEvent>>());
				for(int j = 0; j < 24 ; j++)
				{
					timeEventList[i].Add(new List<BehaviorEvent>());
				}
			}
		}
		
		/**“∆≥˝“ª∏ˆ◊Ó∏þ”≈œ»º∂µƒ ¬º˛*/
		public bool CompleteHighestPriorityEvent()
		{
			if(currentEventList.Count > 0)
			{
				// Ascending sort puts the highest priority last, so removing index Count - 1 drops
				// it; List.Sort is unstable, so which of several equal-priority events goes is not
				// fixed.
				currentEventList.Sort();
				currentEventList.RemoveAt(currentEventList.Count - 1);
				return true;
			}
			else
			{
				return false;
			}			
		}
		
		public void ClearEvent()
		{
			currentEventList.Clear();
		}
		
		/**ªÒ»°≤¢«“≤ª“∆≥˝◊Ó∏þ”≈œ» ¬º˛*/
		public BehaviorEvent GetEvent()
		{
			if(currentEventList.Count > 0)
			{
				currentEventList.Sort();
				// Same ordering as CompleteHighestPriorityEvent, but the event stays in the list.
				return currentEventList[currentEventList.Count - 1];
			}
			else
			{
				return null;
			}
		}
		
		public void AddEvent(BehaviorEvent _event)
		{
			if(currentEventList != null)
			{
				currentEventList.Add(_event);
			}
		}
		
		/**Ãÿ∂®ÀÆ∆Ω∂‘”¶±∏’ﬂ ¬º˛*/
		public void AddTimeEvent(int week , int hour ,BehaviorEvent _event)
		{
			// An out-of-range slot, such as week 7 or hour 24, is ignored without error.
			if(week >=0 && week < 7 && hour >=0 && hour < 24)
			{
				timeEventList[week][hour].Add(_event);
			}
		}
		/**ªÒ»°ÀÆ∆Ω∂‘”¶±∏’ﬂ ¬º˛*/
		public List<BehaviorEvent> GetTimeEvent(int week , int hour)
		{
			if(week >=0 && week < 7 && hour >=0 && hour < 24)
			{
				// The stored list itself is returned, so the caller's changes alter the schedule;
				// out-of-range slots give null rather than an empty list.
				List<BehaviorEvent> result =  timeEventList[week][hour]; 
				return result;
			}
			else
			{
				return null;
			}
		}
		
	}
}
