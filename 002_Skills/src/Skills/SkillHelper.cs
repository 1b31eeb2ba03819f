/*
 * Provides enum bit-flag tests and a set of stage actions that a Stage runs by calling
 * React(Stage). Most React methods apply one effect to the 7×7 Jewel.board, the stage controls or
 * the scoreboard, then remove themselves, so they run once. The passive inserters stay registered
 * until the stage's timer is running, or until a scheduled moment passes. RandomSelector gives its
 * subclasses a snapshot of the board's jewels and hands each one out at most once. PlusSkills
 * turns a probability rate into a roll that fires when the object is converted to bool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class ExtensionMethods
{
	/// <summary>
	/// Unboxes both values to int and returns true when they share at least one bit. For example,
	/// type 0b0101 and value 0b0100 give 4, so the result is true. If the enum's underlying type or
	/// T cannot unbox to int, the InvalidCastException is logged and the method returns false.
	/// </summary>
	public static bool IsOneOf<T>(this Enum type, T value)
	{
		try
		{
			int val = (int)(object)value;
			return !(((int)(object)type & val) == 0);
		}
		catch (Exception e)
		{
			Debug.LogWarning(e.StackTrace);
			Debug.LogError(e.Message);
			return false;
		}
	}
	
	/// <summary>
	/// Returns true only when every bit of value is also set in type. For example, type 0b0111 and
	/// value 0b0101 give 0b0101, which equals value, so the result is true. A value of 0 always
	/// passes. Cast failures are logged and return false, as in IsOneOf.
	/// </summary>
	public static bool HasFlag<T>(this Enum type, T value)
	{
		try
		{
			int val = (int)(object)value;
			return ((int)(object)type & val) == val;
		}
		catch (Exception e)
		{
			Debug.LogWarning(e.StackTrace);
			Debug.LogError(e.Message);
			return false;
		}
	}
}

namespace Skills
{
	/// <summary>
	/// The rate is a success probability checked against a fresh random roll each time the object
	/// is used as a bool.
	/// </summary>
	abstract class PlusSkills
	{
		public PlusSkills(float rate) { _rate = rate; }
		protected float _rate;
		public float rate { get { return _rate; } }

		protected abstract void Activate();

		public static implicit operator bool(PlusSkills plus)
		{
			// Random.Range(float, float) includes both ends, so the roll passes when the roll is
			// at or below the rate. A rate of 0.3 passes for rolls up to 0.3, and a rate of 1 or
			// more always passes. A null object yields false without rolling.
			if (null == plus || (plus.rate < UnityEngine.Random.Range(0.0f, 1.0f)))
			{
				return false;
			}
			// Activate runs only after a successful roll, so subclasses see side effects only on
			// success.
			plus.Activate();
			return true;
		}
	}


	class ObstaclePlus : PlusSkills, Stage.IPassive
	{
		public ObstaclePlus(float rate) : base(rate) { }

		/// <summary>
		/// Hands itself to the judge as its obstacle skill when the judge implements IPlusSkill. It
		/// removes itself from the stage whether or not the hand-off succeeded.
		/// </summary>
		public void React(Stage s)
		{
			// The as cast yields null when the judge does not implement IPlusSkill, which leads to
			// the error branch.
			var plus = s.judge as IPlusSkill;
			if(null != plus)
			{
				plus.obstacle = this;
			}
			else
			{
				Logger.LogError("do not make this case. = " + s.judge);
			}
			
			s.Remove(this);
		}

		protected override void Activate() { }
	}

	class RecoveryPlus : PlusSkills, Stage.IPassive
	{
		public RecoveryPlus(float rate) : base(rate) { }

		/// <summary>
		/// Same hand-off as ObstaclePlus, but the object is stored as the judge's recovery skill.
		/// </summary>
		public void React(Stage s)
		{
			var plus = s.judge as IPlusSkill;
			if(null != plus)
			{
				plus.recovery = this;
			}
			else
			{
				Logger.LogError("do not make this case. = " + s.judge);
			}
			s.Remove(this);
		}

		protected override void Activate() { }
	}

    /// <summary>
    /// A step machine driven through the _proceed delegate. Each React call runs one step: Start,
    /// then Rearrange, then the base Work, then the finish step that OnCompleted installs.
    /// </summary>
    class ColorSplash : BlindAnimation
    {
        bool _automatorEnabled;
        float _started;
        Jewel.Category _baseCategory = Jewel.Category.None;

        public ColorSplash(Jewel.Category baseCategory = Jewel.Category.None) : base(false)
        {
            _proceed = Start;
            _baseCategory = baseCategory;
        }

        public override void React(Stage s) { _proceed(s); }

        /// <summary>
        /// Saves the automator flag so it can be restored later, blocks the automator and input,
        /// and records the start time. It puts a BlindAnimation at the front of the stage queue
        /// before the rearrange step runs.
        /// </summary>
        void Start(Stage kcStage)
        {
            _started = Time.time;

            _automatorEnabled = kcStage.automatorEnabled;
            kcStage.automatorEnabled = false;

            kcStage.inputEnabled = false;

            kcStage.AddFirst(new BlindAnimation(true));
            _proceed = Rearrange;
        }

        void Rearrange(Stage kcStage)
        {
            kcStage.ColorSplashArrange(_baseCategory);
            _proceed = Work;
        }

        /// <summary>
        /// Installs the finish step only when no tasks remain. The finish step restores the saved
        /// automator flag but always re-enables input, then removes this object from the stage.
        /// </summary>
        protected override void OnCompleted()
        {
            if (0 == taskCount)
            {
                _proceed = (Stage stage) => {

                    // The duration runs from Start to the React that runs the finish step. For
                    // example, a start at 10.0 and a finish at 12.5 delay the scoreboard by 2.5.
                    float dt = Time.time - _started;
                    Scoreboard.instance.DelayTime(dt);

                    stage.automatorEnabled = _automatorEnabled;
                    stage.Remove(this);
                    stage.inputEnabled = true;
                };
            }
        }
    }

	public class DoubleCandy : Stage.IReaction
	{
		public DoubleCandy() {}
		/// <summary>
		/// One-shot action: sets the fever ball count to 2, plays the double-candy animation, then
		/// removes itself.
		/// </summary>
		public void React(Stage s)
		{
			FeverTime ft = s.controls.feverTime;
			ft.ballCount = 2;
			global::DoubleCandy dc = s.controls.doubleCandy;
			dc.Animate();
			s.Remove(this);
		}
	}
    
    public class SplashAnimation : Stage.IReaction //Candy effect animation
    { 
		Sprite _sprite;
		
		public SplashAnimation(Sprite sprite)
		{
			_sprite = sprite;
		}
		/// <summary>
		/// Removes itself at once while the coroutine started on the stage keeps running. The timer
		/// therefore stays suspended until the coroutine ends.
		/// </summary>
		public void React(Stage s)
		{
			s.controls.SuspendTimer();
			s.StartCoroutine(AnimateSprite(s.controls));
			
			s.Remove(this);
		}

		/// <summary>
		/// Waits for the clip's length, then for at most one more second while the animation still
		/// plays. Without an Animation component it resumes the timer immediately. In both cases
		/// the sprite is hidden and reparented back under the stage components.
		/// </summary>
		private System.Collections.IEnumerator AnimateSprite(StageControl controls)
		{
			_sprite.gameObject.SetActive(true);
			_sprite.transform.parent = controls.transform;
			_sprite.transform.localPosition = new Vector3(300, -480, -200);
			
			Animation anim = _sprite.GetComponent<Animation>();
			if(null != anim)
			{
				float secs = anim.clip.length;
				anim.Play();
				yield return new WaitForSeconds(secs);
				
				float started = Time.time;
				while(anim.isPlaying && (Time.time - started < 1.0f))
				{
					yield return null;
				}
			}

			controls.ResumeTimer();
			_sprite.gameObject.SetActive(false);
			_sprite.transform.parent = controls._stageComponents;
		}
	}

    public class RestoreSixMode : Refresh
    {
        public RestoreSixMode() { }
        /// <summary>
        /// Sets _maxCategory before delegating, so the base rearrangement runs with the value 7.
        /// </summary>
        protected override void Rearrange(Stage s)
        {
            s._maxCategory = 7;
            base.Rearrange(s);
        }
    }

	// 잠금
	public class Lock : RandomSelector, Stage.IReaction
	{
        int _count;

        public Lock(int count)
		{
            _count = count;
		}

		/// <summary>
		/// Draws random jewels without repeats until _count jewels have been newly locked or the
		/// snapshot runs out. Null or already locked jewels do not count. Because the decrement
		/// happens after locking, a count of 0 or less still locks one jewel. For example, a count
		/// of 2 locks two distinct jewels.
		/// </summary>
		public void React(Stage s)
		{
			while(hasMoreJewels)
			{
				var jewel = Select(_jewels);
				if(null == jewel || jewel.locked)
				{
					continue;
				}
				
				jewel.locked = true;

				if((_count -= 1) < 1)
				{
					break;
				}
			}
			s.Remove(this);
		}
	}

	// 하이퍼
	public class Hyperize : RandomSelector, Stage.IReaction
	{
		Jewel.Category _category = Jewel.Category.Max;
		
		public Hyperize()
		{
			_category = Jewel.Category.Max;
		}
		public Hyperize(Jewel.Category c)
		{
			_category = c;
		}
		
		/// <summary>
		/// Hyperizes at most one jewel, chosen at random among those not yet hyper. A jewel is
		/// accepted when its category is Max or matches _category. With the default _category of
		/// Max, only Max-category jewels qualify. If none qualify, the list is exhausted and
		/// nothing changes.
		/// </summary>
		public void React(Stage kcStage)
		{
			while(hasMoreJewels)
			{
				var jewel = Select(_jewels);
				if(null == jewel || jewel.hyper)
				{
					continue;
				}
				
				if(Jewel.Category.Max != jewel.category && jewel.category != _category)
				{//에러 아님..
					continue;
				}
				jewel.Hyperize(Equipment.Hyper1);
				break;
			}
			kcStage.Remove(this);
		}
	}
    public class PlusTime : Stage.IReaction
    {
        public PlusTime() { }

		public void React(Stage s)
		{

		}
    }
    
    public class BonusScore : Stage.IReaction
    {
        public BonusScore() { }

        public void React(Stage s)
		{
		}
    }

	/// <summary>
	/// Takes a snapshot of the non-null board cells at construction, scanning row by row over 7×7
	/// with capacity 49. Each selection removes the chosen jewel, so no jewel is picked twice.
	/// </summary>
	public class RandomSelector
	{
        protected JewelSelectAction JewelSelection;
		protected List<Jewel> _jewels = new List<Jewel>(49);


		public RandomSelector()
		{
			Collect(_jewels);
		}
		public RandomSelector(bool collectJewels)
		{
			if(collectJewels)
			{
				Collect(_jewels);
			}
		}
		
		protected delegate Jewel JewelSelectAction(List<Jewel> list);
		/// <summary>
		/// Clears first, so refilling a list never duplicates entries.
		/// </summary>
		protected static void Collect(List<Jewel> jewels)
		{
			jewels.Clear();
			for(int i=0; i<7; ++i)
			{
				for(int j=0; j<7; ++j)
				{
					Jewel jewel = Jewel.board[i, j];
					if(null != jewel)
					{
						jewels.Add(jewel);
					}
				}
			}
		}
		/// <summary>
		/// Refills the snapshot when it is empty. It tries the JewelSelection delegate first and
		/// removes that delegate's pick. If there is no delegate or it returns null, it falls back
		/// to a uniform random pick.
		/// </summary>
		protected Jewel Select()
		{
			if(_jewels.Count == 0)
			{
				Collect(_jewels);
			}
            if (null != JewelSelection)
            {
                var jewel = JewelSelection(_jewels);
                if (null != jewel)
                {
                    _jewels.Remove(jewel);
                    return jewel;
                }
            }
            return Select(_jewels);
		}
		public bool hasMoreJewels { get { return _jewels.Count > 0; } }
		
		/// <summary>
		/// The int overload of Random.Range excludes the maximum, so the index lies in 0..Count-1.
		/// The chosen jewel is removed from the list. The list must not be empty.
		/// </summary>
		public static Jewel Select(List<Jewel> jewels)
		{
			int index = UnityEngine.Random.Range(0, jewels.Count);
			Jewel r = jewels[index];
			jewels.RemoveAt(index);
			return r;
		}
	}

	/// <summary>
	/// Holds a swap candidate made of two jewels and the direction from the first to the second.
	/// </summary>
	class Pair
	{
		public Pair(Jewel j, Jewel k, Jewel.Direction dir)
		{
			_j = j;
			_k = k;
			_dir = dir;
		}

		public Jewel _j;
		public Jewel _k;
		public Jewel.Direction _dir;
		/// <summary>
		/// Two pairs match when they hold the same jewels in either order. Direction is ignored.
		/// Otherwise it falls back to reference equality.
		/// </summary>
		public override bool Equals(object o)
		{
			var p = o as Pair;
			if(null != p)
			{
				if(_j.Equals(p._j) && _k.Equals(p._k)
				|| _j.Equals(p._k) && _k.Equals(p._j)
				)
				{
					return true;
				}
			}
			return base.Equals(o);
		}
		public override int GetHashCode()
		{
			// Packs the first jewel's index above the second's. For example, indices 3 and 10 give
			// (3<<8)|10 = 778.
			return (_j.index << 8) | _k.index;
		}
	}


	public class Hint : RandomSelector, Stage.IReaction
	{
		int _count;
		
		public Hint(int count)
		{
			_count = count;
		}
		
        /// <summary>
        /// Draws random jewels and collects one pair per valid swap direction that has a neighbour.
        /// It stops once the set holds _count pairs. When no pair is found, it queues a
        /// PitfallWatchDog. Otherwise it marks every pair found, then removes itself. For example,
        /// with a count of 1, the first valid neighbour ends the search.
        /// </summary>
        public void React(Stage s)
		{
            Speaker.instance.Play(SoundTags.Hint);
			var dirs = new List<Jewel.Direction>();
			var set = new HashSet<Pair>();
			bool found = false;
			while(!found && hasMoreJewels)
			{
				var jewel = Select(_jewels);
				if(null == jewel)				{	continue;				}// NULL Guide
				
				if(!jewel.GetValidDirection(dirs))
				{	continue;				}// Swap Pitfall
				
				// get 1 (answer detection success)				
				for(int i=0,ix=dirs.Count; i<ix; ++i)
				{
					Jewel.Direction dir = dirs[i];

					// Get Partner
					Jewel partner = jewel.GetNext(dir);
					if(null == partner)
					{	continue;				}
					
					// Get the answer
					set.Add(new Pair(jewel, partner, dir));
					if(set.Count >= _count)
					{
						found = true;
						break;
					}
				}
				// Cleared for each jewel because GetValidDirection fills the shared list.
				dirs.Clear();
			}
			if(set.Count == 0)
			{
				s.AddLast(new Stage.PitfallWatchDog());
			}
			foreach(Pair pair in set)
			{
				PutMarker(pair, s.flyweights);
			}
			s.Remove(this);
		}
		/// <summary>
		/// Takes an arrow from the pool and places it at the first jewel's board position, shifted
		/// 5 along z. It uses the jewel's parent so the arrow moves with the board.
		/// </summary>
		void PutMarker(Pair pair, Flyweights flyweights)
		{
			GameObject go = (GameObject)flyweights.Acquire((int)Flyweights.Type.Arrow);

			var v = Jewel.Position(pair._j.x, pair._j.y);
			v.z -= 5;
			go.transform.parent = pair._j.transform.parent;
			go.transform.localPosition = v;

			flyweights.StartCoroutine(_Release(go.animation, flyweights));
		}
		/// <summary>
		/// Polls each frame until the clip stops or its length elapses. Holding the left mouse
		/// button stops it early. The marker goes back to the pool only if it is still active.
		/// </summary>
		System.Collections.IEnumerator _Release(Animation anim, Flyweights flyweights)
		{
			anim.Play();

			var start = Time.time;
			while(anim.isPlaying && Time.time - start < anim.clip.length )
			{
				yield return null;

				if (Input.GetMouseButton(0))
				{
					anim.Stop();
					break;
				}
			}

			if (anim.gameObject.activeSelf)
			{
				flyweights.Release(anim.gameObject);
			}
		}
	}

	// 	폭탄에 의해 하이퍼가 한 번에 터지는 것을 방지하기 위한 것
	class HyperBreak : Stage.IReaction
	{
		int _count;
		public HyperBreak(int count) { _count = count; }

		/// <summary>
		/// Explodes up to _count distinct hyper jewels chosen at random. For example, a count of 3
		/// with 2 hyper jewels on the board explodes both.
		/// </summary>
		public void React(Stage s)
		{
			var jewels = new List<Jewel>();
			for(int i=0; i<7; ++i)
			{
				for(int j=0; j<7; ++j)
				{
					Jewel jewel = Jewel.board[i, j];
					if(null != jewel && jewel.hyper)
					{
						jewels.Add(jewel);
					}
				}
			}
			while(_count-- > 0 && jewels.Count > 0)
			{
				int index = UnityEngine.Random.Range(0, jewels.Count);
				Jewel jewel = jewels[index];
				jewel.Bang();
				jewels.RemoveAt(index);
			}

			s.Remove(this);
		}
	}

	// 더블 캔디 시간 삽입
	class DoubleCandyInserter : Stage.IPassive
	{
		public DoubleCandyInserter() { }

		/// <summary>
		/// Stays registered and does nothing until the stage timer is updating. It then queues one
		/// DoubleCandy at the end and removes itself.
		/// </summary>
		public void React(Stage s)
		{
			if(!s.updatingTimer)
			{
				return;
			}
			
			s.AddLast(new DoubleCandy());
            s.Remove(this);
		}
	}

	// 캔디바 시간 삽입
	class CandyBarInserter : Stage.IPassive
	{
        int _count = 5;
		public CandyBarInserter(int count = 5) { _count = count;}

		/// <summary>
		/// Same waiting rule as DoubleCandyInserter, queuing a CandyBar5 built with the configured
		/// count.
		/// </summary>
		public void React(Stage s)
		{
			if(!s.updatingTimer)
			{
				return;
			}

			s.AddLast(new CandyBar5(_count));
			s.Remove(this);
		}
	}

	/// <summary>
	/// Schedules reward insertions against time counted only while the stage timer is updating. It
	/// stays registered permanently.
	/// </summary>
	class RewardInserter : Stage.IPassive
	{
		float _elapsed;
		List<float> _seconds = new List<float>();

		
		public RewardInserter() { }
		/// <summary>
		/// Picks a moment 0 to 3 seconds past the current elapsed time and clamps it to 5..50. For
		/// example, elapsed 1 gives 5, and elapsed 60 gives 50, which fires on the next active
		/// React. The list is kept sorted so the earliest moment is first.
		/// </summary>
		public void OnNotifyRewardInsert()
		{
			float secs = UnityEngine.Random.Range(this._elapsed, this._elapsed+3);
			// Min, Max
			secs = Mathf.Max(5, secs);
			secs = Mathf.Min(50, secs);
			_seconds.Add(secs);
			if(_seconds.Count > 1)
			{
				_seconds.Sort();
			}
		}

		public void React(Stage s)
		{
			if(!s.updatingTimer)
			{
				return;
			}

			_elapsed += Time.deltaTime;

			if(_seconds.Count > 0)
			{
				float secs = _seconds[0];
				// The entry is dropped only when insertion succeeds, so a failed insertion is
				// retried every frame. At most one reward is inserted per React. The base
				// InsertReward never succeeds.
				if(_elapsed > secs && InsertReward())
				{
					_seconds.RemoveAt(0);
				}
			}
		}
		protected virtual bool InsertReward()
		{
			return false;
		}
	}
	
	class TreasureChestInserter : RewardInserter
	{
		public TreasureChestInserter() : base() { }

		/// <summary>
		/// Candidates are non-null, valid, landed and unequipped jewels. One of them, chosen at
		/// random, gets the Treasure mark. Returns false when no candidate exists.
		/// </summary>
		protected override bool InsertReward()
		{
			var jewels = new List<Jewel>();
			for(int i=0; i<7; ++i)
			{
				for(int j=0; j<7; ++j)
				{
					Jewel jewel = Jewel.board[i, j];
					if(null == jewel || jewel.invalid || !jewel.pLanded || Equipment.None != jewel.equipped)
					{
						continue;
					}
					jewels.Add(jewel);
				}
			}
			
			if(jewels.Count > 0)
			{
				Jewel j = jewels[UnityEngine.Random.Range(0, jewels.Count)];
				j.PutMark(Equipment.Treasure);
				return true;
			}
			return false;
		}
	}
	class BingoTicketInserter : RewardInserter
	{
		public BingoTicketInserter() : base() { }

		/// <summary>
		/// First probes up to 5 random cells, then falls back to a full scan with the same
		/// eligibility test. It returns false only when no cell qualifies.
		/// </summary>
		protected override bool InsertReward()
		{
            // optimistic approach
			for(int t=0; t<5; ++t)
			{
				int i = UnityEngine.Random.Range(0, 7);
				int j = UnityEngine.Random.Range(0, 7);
				
				Jewel jewel = Jewel.board[i, j];
				if(null != jewel && !jewel.invalid && jewel.pLanded && Equipment.None == jewel.equipped)
				{
					jewel.PutMark(Equipment.XmasBell);
					return true;
                }
			}

            // failed attempt by luck..
            Logger.Log("bad");

            var jewels = new List<Jewel>();
			for(int i=0; i<7; ++i)
			{
				for(int j=0; j<7; ++j)
				{
					Jewel jewel = Jewel.board[i, j];
					if(null == jewel || jewel.invalid || !jewel.pLanded || Equipment.None != jewel.equipped)
					{
						continue;
					}
					jewels.Add(jewel);
				}
			}
			
			if(jewels.Count > 0)
			{
                Jewel jewel = jewels[UnityEngine.Random.Range(0, jewels.Count)];
				jewel.PutMark(Equipment.XmasBell);
				return true;
			}
			return false;
		}
	}
    class LeagueTicketInserter : RewardInserter
    {
        public LeagueTicketInserter() : base() { }

        /// <summary>
        /// Same probe-then-scan search as BingoTicketInserter, placing a LeagueTicket mark.
        /// </summary>
        protected override bool InsertReward()
        {
            // optimistic approach
            for (int t = 0; t < 5; ++t)
            {
                int i = UnityEngine.Random.Range(0, 7);
                int j = UnityEngine.Random.Range(0, 7);

                Jewel jewel = Jewel.board[i, j];
                if (null != jewel && !jewel.invalid && jewel.pLanded && Equipment.None == jewel.equipped)
                {
                    jewel.PutMark(Equipment.LeagueTicket);
                    return true;
                }
            }

            // failed attempt by luck..
            Logger.Log("bad");

            var jewels = new List<Jewel>();
            for (int i = 0; i < 7; ++i)
            {
                for (int j = 0; j < 7; ++j)
                {
                    Jewel jewel = Jewel.board[i, j];
                    if (null == jewel || jewel.invalid || !jewel.pLanded || Equipment.None != jewel.equipped)
                    {
                        continue;
                    }
                    jewels.Add(jewel);
                }
            }

            if (jewels.Count > 0)
            {
                Jewel jewel = jewels[UnityEngine.Random.Range(0, jewels.Count)];
                jewel.PutMark(Equipment.LeagueTicket);
                return true;
            }
            return false;
        }
    }

    class EventBlockInserter : RewardInserter
    {
        public EventBlockInserter() : base() { }
        /// <summary>
        /// Same probe-then-scan search, placing an EventBlock mark.
        /// </summary>
        protected override bool InsertReward()
        {
            // optimistic approach
            for (int t = 0; t < 5; ++t)
            {
                int i = UnityEngine.Random.Range(0, 7);
                int j = UnityEngine.Random.Range(0, 7);

                Jewel jewel = Jewel.board[i, j];
                if (null != jewel && !jewel.invalid && jewel.pLanded && Equipment.None == jewel.equipped)
                {
                    jewel.PutMark(Equipment.EventBlock);
                    return true;
                }
            }

            // failed attempt by luck..
            Logger.Log("bad");

            var jewels = new List<Jewel>();
            for (int i = 0; i < 7; ++i)
            {
                for (int j = 0; j < 7; ++j)
                {
                    Jewel jewel = Jewel.board[i, j];
                    if (null == jewel || jewel.invalid || !jewel.pLanded || Equipment.None != jewel.equipped)
                    {
                        continue;
                    }
                    jewels.Add(jewel);
                }
            }

            if (jewels.Count > 0)
            {
                Jewel jewel = jewels[UnityEngine.Random.Range(0, jewels.Count)];
                jewel.PutMark(Equipment.EventBlock);
                return true;
            }
            return false;
        }
    }


    class ColorSplashInserter : SpecialInserter
    {
        /// <summary>
        /// Adds the thresholds 15 and 35 to the base inserter's list for the ColorSplash equipment.
        /// </summary>
        public ColorSplashInserter() : base(Equipment.ColorSplash)
        {
            _thresholds.Add(15);
            _thresholds.Add(35);
        }
    }
}
