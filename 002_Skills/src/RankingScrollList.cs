/*
 * Extends the scroll list with a static handle to the most recently awakened instance and with
 * updates to the player's own row, which MyIndex locates.
 */
using UnityEngine;

public class RankingScrollList : UIScrollList
{
		static public Caramel caramel { get { return Caramel.instance; } }
	
		static public RankingScrollList instance { get; private set; }
		
        protected void Awake()
		{
			base.Awake();
			instance = this;
		}

		
		/// <summary>
		/// -1 means the player's own row is unknown, and both setters then do nothing.
		/// </summary>
		private int _myIndex = -1;
		public int MyIndex { get { return _myIndex; } set { _myIndex = value; } }

		public void SetMyMinimon(ushort monimonIndex)
		{
			Logger.Log("SetMyMinimon() monimonIndex = " + monimonIndex);
			
			if (_myIndex == -1)
				return;
			
			IUIListObject obj = base.GetItem(_myIndex);
			if (obj != null)
				(obj as RankingListItem).SetMinimon(monimonIndex);
		}
		
		/// <summary>
		/// Uses the same lookup as SetMyMinimon but applies a frame index instead.
		/// </summary>
		public void SetMyFrame(byte frameIndex)
		{
			Logger.Log("SetMyFrame() frameIndex = " + frameIndex);
			
			if (_myIndex == -1)
				return;
			
			IUIListObject obj = base.GetItem(_myIndex);
			if (obj != null)
				(obj as RankingListItem).SetFrame(frameIndex);
		}
}
