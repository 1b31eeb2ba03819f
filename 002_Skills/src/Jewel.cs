/*
 * Models one piece of a 7x7 match-three board and the rules it follows. The static _board grid and
 * _stage are shared by every jewel, so NewStage must run before any member that reads the stage.
 * Swap checks work by swapping two pieces on the board, counting lines of matching colour, and
 * swapping back. The shared Simulator steps falling pieces each frame: FreeFall registers a piece,
 * NextPosition moves it, and Land settles it. Effects are commands kept in per-trigger lists.
 * Touch and Bang run those lists through Handle, and Bang then chooses a hyper, stopwatch, refresh
 * or plain break.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jewel : MonoBehaviour {
	/// <summary>
	/// Plain colours run from Yellow = 0 to Blue = 6, and the code also uses these values as sprite
	/// animation indexes. Max = 7 is a marker meaning "pick a random colour". The negative values
	/// mark special pieces that never match by colour.
	/// </summary>
	public enum Category { None = -4, Refresh = -3, StopWatch = -2, Hyper3 = -1, Yellow, Brown, Green, Pink, White, Red, Blue, Max }
	/// <summary>
	/// The order Top = 0, Left = 1, Right = 2, Bottom = 3 is relied on by the adjacency array and
	/// by loops that run up to (int)Bottom + 1.
	/// </summary>
	public enum Direction { Top, Left, Right, Bottom }
	public static Jewel[,] board { get { return _board; } }

	/// <summary>
	/// Width and height of one cell in local units. Position and NextPosition use them to turn grid
	/// rows and columns into coordinates.
	/// </summary>
	public const int W = 88, H = 88;

	[SerializeField]
	Category _category = Category.Max;
	/// <summary>
	/// Any value at or above Max (7) is replaced by the stage's random colour, so _stage must
	/// already be set. Negative special categories are stored as given.
	/// </summary>
	public Category category {
		get { return this._category; }
		set {
			var eCategory = (int)value;
			if (eCategory >= (int)Category.Max) {
				this._category = Jewel._stage.randomCategory;
			}
			else {
				this._category = value;
			}

			return;
		}
	}

	private bool m_bIsRedWhiteRaidMissionBlock = false;
	public bool pIsRedWhiteRaidMissionBlock { get { return this.m_bIsRedWhiteRaidMissionBlock; } }

	/// <summary>
	/// Accepts only the plain colours 0..6, and for those also switches the sprite to the matching
	/// animation. Any other value leaves the jewel unchanged, with no random fallback.
	/// </summary>
	public void SetBasicBlockCategory(Category category) {
		if ((int)category >= 0 && (int)category <= 6) {
			this._category = category;
			this._sprite.PlayAnim((int)category);
		}
	}

	/// <summary>
	/// Indexed [x, y], with x as the column and y as the row. Row 0 is the top, because top reads y
	/// - 1. A null slot is an empty cell.
	/// </summary>
	static Jewel[,] _board = new Jewel[7,7];
	static Stage _stage = null;

	public static void NewStage(Stage s) { _stage = s; }
	protected static Stage stage { get { return _stage; } }

	public static Flyweights flyweights { get { return _stage.flyweights; } }
	public static Flyweights hyperEffects { get { return _stage.hyperEffects; } }
	public static Flyweights minimonfly { get { return _stage.minimonfly; } }

	/// <summary>
	/// Caches the sprite and transform that almost every other member reads.
	/// </summary>
	private void Awake() {
		this._sprite = base.GetComponent<PackedSprite>();
		this._tm = base.transform;

	} //end Awake

	/// <summary>
	/// The helper commands are created here, so members that use _aura, _flash, _blind or
	/// _fragments depend on Start having run.
	/// </summary>
	private void Start() {
		this._hyper3 = new Jewel.Hyper3(this);
		this._aura = new Jewel.Aura(this);
		this._flash = new Jewel.Flash(this);
		this._blind = new Jewel.BlindJewel(this);
		this._fragments = new Jewel.Fragments(this);
	} //end Start

	PackedSprite _sprite;
	public PackedSprite sprite { get { return _sprite; } }

	Transform _tm;
	Vector3 _begin;
	float _elapsed;
	float _altitude;

	Hyper3 _hyper3;
	StopWatch _stopWatch;
	RefreshAllBlock _refresh;

	/// <summary>
	/// One command list per trigger, indexed by (int)trigger. Add and Handle index it that way, so
	/// any trigger passed through them must have the value 0 or 1.
	/// </summary>
	List<ICommand>[] _commands = new List<ICommand>[] { new List<ICommand>(), new List<ICommand>() };

	Aura _aura;

	bool _blinded;
	BlindJewel _blind;
	/// <summary>
	/// Setting the same value again does nothing. True darkens the sprite through BlindJewel.Load,
	/// and false restores its colour through BlindJewel.Fire.
	/// </summary>
	public bool blinded {
		get { return this._blinded; }
		set {
			if (this._blinded == value) { return; }
			if (value) {
				this._blind.Load();
			}
			else {
				this._blind.Fire();
			}

			this._blinded = value;
		}
	}

	Flash _flash;
	public Flash flash { get { return this._flash; } }

	Fragments _fragments;
	public Fragments fragments { get { return this._fragments; } }

	public bool locked { get; set; }

	[SerializeField]
	private Equipment _equipped;
	public Equipment equipped {
		get { return this._equipped; }
		private set { this._equipped = value; }
	}

	[SerializeField]
	private PackedSprite _colorSplashBlock;

	ELpJewelMarkAnimIndex _markJewelIndex = ELpJewelMarkAnimIndex.NONE;
	public ELpJewelMarkAnimIndex markJewelIndex
	{
		set{ this._markJewelIndex = value; }
		get{ return this._markJewelIndex; }
	}

	[HideInInspector]
	public eventEquipment eventEquip;

	bool _madeInFever = false;
	public bool madeInFever {
		get { return this._madeInFever; }
		private set { this._madeInFever = value; }
	}

	[SerializeField]
	int _x;
	public int x { get { return this._x; } }

	[SerializeField]
	int _y;
	public int y { get { return this._y; } }

	[SerializeField]
	float _landingTime;

	[SerializeField]
	bool _landed = true;

	/// <summary>
	/// A single array is refilled on every read, so an array a caller kept from an earlier read is
	/// overwritten by the next one.
	/// </summary>
	Jewel[] _adjacency = new Jewel[4];
	public Jewel[] adjacency {
		get {
			this._adjacency[(int)Direction.Top] = this.top;
			this._adjacency[(int)Direction.Left] = this.left;
			this._adjacency[(int)Direction.Right] = this.right;
			this._adjacency[(int)Direction.Bottom] = this.bottom;
			return this._adjacency;
		}
	}

	/// <summary>
	/// On a jewel that is still on the board, every write marks the static dirty flag and stamps
	/// landingTime. An unloaded jewel (y &lt; 0) is always forced to not landed.
	/// </summary>
	public bool pLanded {
		get { return this._landed; }
		private set {
			if (!invalid) {
				this._landed = value;
				dirty = true;
				landingTime = Time.time;
			}
			else {
				this._landed = false;
			}
		}
	}
	public float landingTime {
		get { return this._landingTime; }
		private set { this._landingTime = value; }
	}

	public Jewel GetNext(Direction eDirection) {
		Jewel kNextJewel = null;

		switch( eDirection ) {
			case Jewel.Direction.Top :		kNextJewel = this.top;			break;
			case Jewel.Direction.Left :		kNextJewel = this.left;			break;
			case Jewel.Direction.Right :	kNextJewel = this.right;		break;
			case Jewel.Direction.Bottom :	kNextJewel = this.bottom;		break;
			default: {
				Logger.LogError.Invoke("invalid direction.");
				break;
			}
		}
		return( kNextJewel );
	}

	/// <summary>
	/// Swaps two variables. Exchange(Jewel) uses it to swap the grid coordinates.
	/// </summary>
	static void Exchange<T>(ref T x, ref T y) {
		var tmp = x;
		x = y;
		y = tmp;
	}

	/// <summary>
	/// Swaps board slots and coordinates only, without moving transforms, and does nothing unless
	/// both jewels are landed. Example: this at (2,3) and j at (3,3) gives board[2,3] = j,
	/// board[3,3] = this, this.x = 3 and j.x = 2.
	/// </summary>
	public void Exchange(Jewel j) {
		if (!pLanded || !j.pLanded) { return; }
		Jewel._board[this.x, this.y] = j;
		Jewel._board[j.x, j.y] = this;
		Jewel.Exchange(ref this._x, ref j._x);
		Jewel.Exchange(ref this._y, ref j._y);

		return;
	}

	/// <summary>
	/// Works out the direction toward j from the coordinate difference. If this.x - j.x == 1, then
	/// j is one column to the left, so the direction is Left. Jewels that are not side by side
	/// return false without a trial swap.
	/// </summary>
	public bool HitTest(Jewel j) {
		var deltaY = this.y - j.y;
		var deltaX = this.x - j.x;
		Direction d;
		if (deltaX == 1 && deltaY == 0) {
			d = Direction.Left;
		}
		else if (deltaX == -1 && deltaY == 0) {
			d = Direction.Right;
		}
		else if (deltaX == 0 && deltaY == 1) {
			d = Direction.Top;
		}
		else if (deltaX == 0 && deltaY == -1) {
			d = Direction.Bottom;
		}
		else {
			return false;
		}

		return HitTest(d, true);
	}


	/// <summary>
	/// 인접한 블럭인지 확인.
	/// </summary>
	public bool IsAdjacent(Jewel j) {
		var deltaY = Mathf.Abs(this.y - j.y);
		var deltaX = Mathf.Abs(this.x - j.x);

		return (deltaX == 0 && deltaY == 1 || deltaY == 0 && deltaX == 1);
	}

	public bool HitTest(Direction d) {
		return HitTest(d, true);
	} //end HitTest

	/// <summary>
	/// Trial swap with the neighbour in direction eDirection. It is refused for a Hyper3 source, a
	/// missing or falling neighbour, a neighbour of the same colour, or a special neighbour. When
	/// bIsBidirectional is set, a line formed by the neighbour at its new spot also counts.
	/// </summary>
	public bool HitTest(Direction eDirection, bool bIsBidirectional) {
		var category = this.category;
		if (category == Category.Hyper3) {
			return (false);
		}

		Jewel kNextJewel = GetNext(eDirection);
		if (kNextJewel == null ||
			!kNextJewel.pLanded ||
			kNextJewel.category == category ||
			kNextJewel.category == Jewel.Category.Hyper3 ||
			kNextJewel.category == Jewel.Category.Refresh ||
			kNextJewel.category == Jewel.Category.StopWatch) {

			return (false);
		}

		// Exchange returns early unless both jewels are landed. This is why movable temporarily
		// forces this jewel landed before calling here.
		this.Exchange(kNextJewel);
		bool isHitted = this.HitVertically() || this.HitHorizontally();
		if (bIsBidirectional && !isHitted && (kNextJewel != null)) {
			isHitted = kNextJewel.HitVertically() || kNextJewel.HitHorizontally();
		}
		// The second exchange swaps the pieces back, so the board ends up as it was before the
		// test.
		this.Exchange(kNextJewel);

		return (isHitted);
	}

	/// <summary>
	/// A total of 3 or more means a vertical line of at least three through this jewel, counting
	/// itself.
	/// </summary>
	public bool HitVertically() {
		var count = this._CountMatch(Direction.Top, Direction.Bottom);
		return count >= 3;
	} //end HitVertically

	public bool HitHorizontally() {
		var count = this._CountMatch(Direction.Left, Direction.Right);
		return count >= 3;
	} //end HitHorizontally

	/// <summary>
	/// Starts at 1 for this jewel and adds the run of matching colour found in each listed
	/// direction. The total is at most 5.
	/// </summary>
	private int _CountMatch(params Direction[] dirs) {
		int sum = 1;
		for (int i = 0; i < dirs.Length; i++) {
			var kNextJewel = this.GetNext(dirs[i]);
			if (kNextJewel == null) {
				continue;
			}
			sum += this._CountMatch(kNextJewel, this.category, dirs[i]);
		}
		return sum;
	}
	/// <summary>
	/// Counts consecutive jewels of colour c starting at j and stops at 2. Example: this is Red,
	/// with Red above, Blue two above, and Red below. That gives 1 + 1 + 1 = 3, which is a match.
	/// </summary>
	private int _CountMatch(Jewel j, Category c, Direction eDirection) {
		int foundCount = 0;
		for (; foundCount < 2; foundCount++) {
			if (j == null) {
				return foundCount;
			}

			if (j.category != c) {
				return foundCount;
			}

			j = j.GetNext(eDirection);
		}
		return foundCount;
	}

	public bool GetValidDirection(List<Direction> dirs){
		return GetValidDirection (dirs, true);
	}

	/// <summary>
	/// Appends every direction whose trial swap makes a match. The list is not cleared first, so
	/// the result is true whenever the caller's list is non-empty, even if it already held entries.
	/// </summary>
	public bool GetValidDirection(List<Direction> dirs, bool bIsBidirectional) {
		for (int i = 0; i < (int)Direction.Bottom + 1; ++i) {
			var d = (Direction)i;
			if (HitTest(d, bIsBidirectional)) {
				dirs.Add(d);
			}
		}

		return (dirs.Count > 0);
	} //end GetValidDirection

	/// <summary>
	/// Forces this jewel landed so the trial swaps can run while it is moving, then restores the
	/// flag. Only one-way checks are used, so a line formed by the neighbour alone does not count.
	/// </summary>
	public bool movable {
		get {
			var backupLanded = this._landed;
			this._landed = true;
			bool movable = (HitTest(Direction.Top, false) || HitTest(Direction.Left, false) || HitTest(Direction.Right, false) || HitTest(Direction.Bottom, false));
			this._landed = backupLanded;

			return movable;
		}
	}

	/// <summary>
	/// Number of directions (0 to 4) whose one-way trial swap makes a match.
	/// </summary>
	public int matchCount {
		get {
			int result = 0;
			for (int i = 0; i < 4; ++i) {
				if (HitTest((Direction)i, false)) {
					result += 1;
				}
			}

			return result;
		}
	}

	/// <summary>
	/// Columns and rows range over 0..6. The extra &gt; -1 checks make an unloaded jewel, whose
	/// coordinates are Int16.MinValue, return null for every neighbour.
	/// </summary>
	public Jewel left { get { return this._x > 0 ? _board[this._x - 1, this._y] : null; } }
	public Jewel top { get { return this._y > 0 ? _board[this._x, this._y - 1] : null; } }
	public Jewel right { get { return this._x > -1 && this._x < 6 ? _board[this._x + 1, this._y] : null; } }
	public Jewel bottom { get { return this._y > -1 && this._y < 6 ? _board[this._x, this._y + 1] : null; } }

	/// <summary>
	/// Uses UnityEngine.Object's bool conversion, so a missing neighbour yields null instead of an
	/// exception.
	/// </summary>
	public Jewel leftTop { get { return this.left ? this.left.top : null; } }
	public Jewel rightTop { get { return this.right ? this.right.top : null; } }
	public Jewel leftBottom { get { return this.left ? this.left.bottom : null; } }
	public Jewel rightBottom { get { return this.right ? this.right.bottom : null; } }

	public int index {
		// Packs the column into the low 16 bits and the flipped row (6 - y) above them; shift
		// binds tighter than |. Example: x = 2, y = 1 gives 2 | 5 << 16 = 327682.
		get { return this._x | (6 - this._y) << 16; }
	}

	static List<Jewel> tickables { get { return Jewel._simulator.tickables; } }

	static public Simulator simulator { get { return _simulator; } }
	static Simulator _simulator = new Simulator();
	/// <summary>
	/// Holds the jewels that are currently falling. A capacity of 49 covers all 7x7 cells.
	/// </summary>
	public class Simulator {
		List<Jewel> _removals = new List<Jewel>(49);
		List<Jewel> _tickables = new List<Jewel>(49);
		public List<Jewel> tickables { get { return this._tickables; } }

		/// <summary>
		/// Terminates only because each Unload removes that jewel from this list.
		/// </summary>
		public void Cleanup() {
			while (this.tickables.Count > 0) {
				this.tickables[0].Unload();
			}
		} //end Cleanup

		bool _dirtyPitfall = false;

		/// <summary>
		/// Called with the stage to step every falling jewel. After a round of falling, the first
		/// call that finds the list empty queues one PitfallWatchDog and clears the flag, so the
		/// watchdog is queued once per round.
		/// </summary>
		public void React(Stage s) {
			if (this._tickables.Count == 0) {
				if (this._dirtyPitfall) {
					s.AddLast(new Stage.PitfallWatchDog());
					this._dirtyPitfall = false;
				}

				return;
			}

			if (!this._dirtyPitfall) { this._dirtyPitfall = true; }

			// Free fall physics
			for (int i = 0; i < this._tickables.Count; ++i) {
				var t = this._tickables[i];
				// A jewel that has landed, or is invalid, is collected and removed after the loop,
				// so the list is not changed while it is being iterated.
				if (!t.NextPosition()) {
					this._removals.Add(t);
				}
			}

			// Remove landed jewels from tickables
			for (int i = 0; i < this._removals.Count; ++i) {
				this._tickables.Remove(this._removals[i]);
			}

			this._removals.Clear();

			return;
		} //end React
	}

	/// <summary>
	/// Restarts the fall curve from the current local position with zero elapsed time. Contains
	/// prevents a second entry in the falling list.
	/// </summary>
	public void FreeFall() {
		pLanded = false;
		this._begin = this._tm.localPosition;
		this._elapsed = 0f;

		if (!Jewel.tickables.Contains(this)) {
			Jewel.tickables.Add(this);
		}

		return;
	}

	static public int fallingCount { get { return tickables.Count; } }
	/// <summary>
	/// Set by every pLanded write on a jewel that is still on the board; nothing here clears it.
	/// </summary>
	static public bool dirty { get; set; }
	public Vector3 position { get { return this._tm.position; } set { this._tm.position = value; } }
	public Vector3 localPosition { get { return this._tm.localPosition; } set { this._tm.localPosition = value; } }
	public override string ToString() {
		return "jewel = " + this.x + ", " + this.y + ", cat = " + this.category + ", sp = " + hyper + ", swap = " + this.swapping;
	}

	/// <summary>
	/// The drop below the start point is gravityMultiplier * GRAVITY_FORCE * t². With the default
	/// 1.7, that is about 16.3 units after 0.1 s and 65.0 units after 0.2 s.
	/// </summary>
	private const float GRAVITY_FORCE = -956.47504f;
	static float _gravityMultiplier = 1.7f;
	public static float gravityMultiplier { get { return _gravityMultiplier; } set { _gravityMultiplier = value; } }

	/// <summary>
	/// Returns true while the jewel is still falling, and false once it lands or is unloaded, which
	/// tells React to drop it.
	/// </summary>
	public bool NextPosition() {
		if (invalid) {
			Logger.LogWarning.Invoke("invalid jewel's nextposition");
			return false;
		}


		// Record current position
		var cur = this._tm.localPosition;
		// The resting height for row y is -88 * (y + 1), for example -88 for row 0 and -616 for
		// row 6. Reaching or passing it lands the jewel.
		if (cur.y <= (this._altitude = -W * (this.y + 1))) {
			this.Land();
			return false;
		}

		// Get current position
		var pos = this._tm.localPosition;

		// Step by time
		this._elapsed += Time.deltaTime;
		pos.y = gravityMultiplier*GRAVITY_FORCE * this._elapsed * this._elapsed + this._begin.y;
		// Clamps the step so the jewel never overshoots its current row's resting height.
		pos.y = pos.y < this._altitude ? this._altitude : pos.y;

		// Bound check
		var bottom = this.bottom;
		if (bottom) {
			var btmAltitude = bottom._tm.localPosition;
			// If the jewel below has not yet fallen a full cell below the new position, the time
			// step is undone and this frame is skipped. The jewel then queues behind the falling
			// piece instead of overlapping it.
			if (btmAltitude.y > pos.y - H) {
				this._elapsed -= Time.deltaTime;
				return true;
			}
		}
		else {
			// With an empty cell below, the board slot moves down one row before the sprite gets
			// there. This happens at most once per frame, and later frames aim at the lower
			// resting height.
			if (this.y < 6) {
				Jewel._board[this._x, this._y] = null;
				Jewel._board[this._x, ++this._y] = this;    //스왑위치 바뀌기 내려오기 직전에
			}
		}

		// Set new position
		this._tm.localPosition = pos;

		return true;
	} //end NextPosition

	public Vector3 dest {
		get {
			// A jewel carrying Hyper3 rests one unit closer in z so it is drawn in front of its
			// neighbours.
			if ((this.equipped & Equipment.Hyper3) != 0) {
				var rainbowPos = Jewel.Position(this.x, this.y);
				rainbowPos.z = -1.0f;
				return rainbowPos;
			}
			return Jewel.Position(this.x, this.y);
		}
	}

	/// <summary>
	/// Gives the centre of cell (x, y) in local units, with rows going down into negative y.
	/// Example: (2, 3) gives x = 2 * 88 + 44 = 220 and y = -88 * 4 = -352.
	/// </summary>
	static public Vector3 Position(int x, int y) {
		return new Vector3(x * W + W*0.5f, -H * (y + 1), 0.0f);
	} //end Position

	/// <summary>
	/// Places the jewel directly into the grid as landed, without raising dirty or stamping
	/// landingTime. Any previous slot it held is not cleared here.
	/// </summary>
	public void Load(int x, int y) {
		this._x = x;
		this._y = y;
		this.mover = null;

		this._landed = true;
		Jewel._board[x, y] = this;

		return;
	}

	/// <summary>
	/// Resets a pooled jewel's look before reuse: active, white tint, no colour-splash overlay, not
	/// blinded. Passing false keeps the current equipment.
	/// </summary>
	public void Dispatch(bool bIsClearEquipments = true) {
		if (!gameObject.activeSelf) {
			gameObject.SetActive(true);
		}

		if (this._sprite.color != Color.white) {
			this._sprite.SetColor(Color.white);
		}

		this._colorSplashBlock.gameObject.SetActive(false);
		this._blinded = false;

		if( bIsClearEquipments == true ) {
			this.equipped = Equipment.None;
		}

		// 블럭 생성될때마다, 블럭의 기본종류를 셋팅.
		var category = (int)this.category;

		this._sprite.PlayAnim(category);
		this._sprite.PauseAnim();
		this._sequence.Clear();
		this._aura.Unload();
		// Applies the hyper look, which depends on the equipment that is still set.
		this.TransformHyper();
		return;
	} //end Dispatch

	/// <summary>
	/// Takes the jewel off the board and out of the falling list and returns it to the stage's free
	/// pool. The coordinates Int16.MinValue make invalid true and make every neighbour null.
	/// </summary>
	public void Unload() {
		Jewel.tickables.Remove(this);
		Jewel._board[this._x, this._y] = null;
		this._x = this._y = Int16.MinValue;
		this._landed = false;
		this.equipped = Equipment.None;
		this.madeInFever = false;
		this._aura.Unload();

		Jewel._stage.freeJewels.Add(this);
		this._sequence.Clear();
		// Unloads and drops every queued command, releasing any pooled sprites they hold.
		this.ClearCommands();
		if (this.swapping) {
			this.swapping = false;
		}

		return;
	}

	/// <summary>
	/// Only unloaded jewels have negative rows, because board rows are 0..6.
	/// </summary>
	public bool invalid { get { return this._y < 0; } }

	/// <summary>
	/// Runs Bang-trigger commands and shows the flash and break effects. Fragments.Load also
	/// unloads the jewel.
	/// </summary>
	public void RfreshBang() {
		this.Handle(ELpJewelTrigger.Bang);
		this.flash.Load();
		this.fragments.Load();

		return;
	}

	/// <summary>
	/// For bit-based marks, equipped is replaced by just that mark's bit. The result is true when
	/// that bit was clear. For event marks, the result is true when eventEquip differs from the
	/// event the mark expects.
	/// </summary>
	bool ComapreIndexEquipment()
	{
		bool bDataCheck = false;
		switch( this.markJewelIndex )
		{
		case ELpJewelMarkAnimIndex.COLOR2:
			int nResultCOLOR2 = (int)this.equipped & 0x00020000;
 			Equipment eQuipmentColor = (Equipment)nResultCOLOR2;
			
			this.equipped = (Equipment)nResultCOLOR2;			
			
			if( eQuipmentColor == Equipment.None )
        	{
		    	bDataCheck = true;
			}
		    break;
		case ELpJewelMarkAnimIndex.PLUS_SEC2:
			int nResultPLUS_SEC2 = (int)this.equipped & 0x00040000;
 			eQuipmentColor = (Equipment)nResultPLUS_SEC2;
			
			this.equipped = (Equipment)nResultPLUS_SEC2;			
			
			if( eQuipmentColor == Equipment.None )
        	{
		    	bDataCheck = true;
			}
			break;
		case ELpJewelMarkAnimIndex.MULTIPLIER:
			int nResultMULTIPLIER = (int)this.equipped & 0x00010000;
 			eQuipmentColor = (Equipment)nResultMULTIPLIER;
			
			this.equipped = (Equipment)nResultMULTIPLIER;			
			if( eQuipmentColor == Equipment.None )
        	{
		    	bDataCheck = true;
			}	
			break;
		case ELpJewelMarkAnimIndex.TREASURE:
			int nResultTREASURE = (int)this.equipped & 0x00080000;
 			eQuipmentColor = (Equipment)nResultTREASURE;
			
			this.equipped = (Equipment)nResultTREASURE;			
						
			if( eQuipmentColor == Equipment.None )
        	{
		    	bDataCheck = true;
			}
			break;
		case ELpJewelMarkAnimIndex.CHRIST_MAS_BELL:
			int nResultCHRIST_MAS_BELL = (int)this.equipped & 0x00100000;
 			eQuipmentColor = (Equipment)nResultCHRIST_MAS_BELL;
			
			this.equipped = (Equipment)nResultCHRIST_MAS_BELL;			
						
			if( eQuipmentColor == Equipment.None )
        	{
		    	bDataCheck = true;
			}
			break;
		case ELpJewelMarkAnimIndex.EVENT_BLOCK:
			if( this.eventEquip != eventEquipment.Halloween )
			{
				bDataCheck = true;
			}
			break;
		case ELpJewelMarkAnimIndex.LEAGUE_TICKET:
			int nResultLEAGUE_TICKET = (int)this.equipped & 0x00400000;
 			eQuipmentColor = (Equipment)nResultLEAGUE_TICKET;
			
			this.equipped = (Equipment)nResultLEAGUE_TICKET;			
						
			if( eQuipmentColor == Equipment.None )
        	{
		    	bDataCheck = true;
			}
			break;
		case ELpJewelMarkAnimIndex.CHERRY_BLOSSOM:
			if( this.eventEquip != eventEquipment.Cherry_Blossom )
			{
				bDataCheck = true;
			}
			break;
		case ELpJewelMarkAnimIndex.COSMOS:
			if( this.eventEquip != eventEquipment.Cosmos )
			{
				bDataCheck = true;
			}
			break;
		case ELpJewelMarkAnimIndex.RED_WHITE:
			if( this.eventEquip != eventEquipment.Red_White )
			{
				bDataCheck = true;
			}
			break;
		default:
			break;
		}

		return bDataCheck;
	}

	/// <summary>
	/// Order matters: Bang-trigger commands fire first, then the block is scored, then the jewel
	/// either breaks or changes according to its equipment.
	/// </summary>
	public void Bang() {

		if( this._markJewelIndex != ELpJewelMarkAnimIndex.NONE && this.ComapreIndexEquipment() ) {
			Logger.Log.Invoke(string.Format("markJewelIndex::{0} eventEquip : {1}  Equipment :{2} ", this._markJewelIndex, this.eventEquip, this.equipped ));
			Logger.LogError.Invoke("RED_WHITE BLOCK ISSUE!!!!!!");
		}

		this.Handle(ELpJewelTrigger.Bang);

		// 점수 플러스 파이어, 블럭이 터질때마다
		Scoreboard.instance.CountBlock(this.category);

		// Perform animations
		var hyper = this.hyper;
		if (hyper) {
			// A hyper jewel whose sprite still shows a plain colour animation (0..6) was only just
			// marked, so it turns into its hyper form and stays. An already transformed hyper
			// explodes instead.
			if (this.hyperNominee) {
				this.TransformHyper();

				Scoreboard.instance.HyperizeCount();
				if (this._equipped == Equipment.Hyper3) {
					Scoreboard.instance.CandyCount();
				}
			}
			else {
				// Hyper jewels created during fever are left out of the hyper block count.
				if (!this._madeInFever) {
					Scoreboard.instance.AddHyperBlockCount(this.category);
				}

				Scoreboard.instance.BreakHyper();
				Jewel._stage.AddFirst(new Stage.HyperBang(this));
				this._aura.Fire();
			}

			return;
		}
		
		var sw = this.stopwatch;
		if (sw) {
			// The count reaches 0 only on the StopWatch command's last Fire. Earlier touches play
			// the effect but leave the jewel in place.
			if (this._stopWatch.count == 0) {
				this.fragments.Load();
				this._aura.Fire();
				this.locked = false;
			}

			Speaker.instance.Play(SoundTags.StopWatchTouch);

			Jewel._stage.AddFirst(new Skills.StopWatchAnimation());
			Jewel._stage.AddFirst(new Stage.Fall());
			return;
		}
		
		var refreshType = this.refresh;
		if (refreshType) {
			if (this._refresh.count == 0) {
				this.fragments.Load();
				this._aura.Fire();
				this.locked = false;
			}

			Speaker.instance.Play(SoundTags.BombTouch);

			// Replaces the stage's free-fall handler with a colour-splash fall for the stored
			// category.
			Jewel._stage.JewelFreeFall = new Stage.ColorSplashFall(this._refreshColorSplashCategory);

			Jewel._stage.AddFirst(new Skills.MinimonRefresh(this._refreshColorSplashCategory));
			Jewel._stage.AddFirst(new Stage.Fall());

			return;
		}

		this._fragments.Load();
		// A plain jewel breaks into fragments, and Fragments.Load takes it off the board.
		this.locked = false;	//!-TouchArea
	} //end Bang

	/// <summary>
	/// Flies a pooled rainbow ball from the HUD ball to this jewel over 0.5 s with exponential
	/// easing. When the ball lands, it is released and MakeBigHead runs. If the pool gives nothing,
	/// MakeBigHead runs at once.
	/// </summary>
	void PullRainbowBall() {

		if (this.category == Category.Hyper3) {
			Logger.LogWarning.Invoke("already pulled the rainbowball.");
			return;
		}

		var ball = (GameObject)Jewel.hyperEffects.Acquire(2);

		if (null != ball) {
			var rb = ball.GetComponent<RainbowBall>();

			// The spin animation (0, 1 or 2) follows the current candy bar state.
			if( StageControl.instance._minimonCandyBar == CandyBarCount.None )
			{
				rb._spin.PlayAnim(0);
			}
			else if( StageControl.instance._minimonCandyBar == CandyBarCount.CandyBar1 )
			{
				rb._spin.PlayAnim(1);
			}
			else
			{
				rb._spin.PlayAnim(2);
			}

			Speaker.instance.Play(SoundTags.FallRainbowBall);
			var from = StageControl.instance._rainbowBall.transform.localPosition;
			// The ball is drawn one unit in front of the HUD ball, and its destination uses the
			// same z.
			from.z -= 1.0f;
			var to = this.transform.localPosition;
			to.z = from.z;
			const float EASING_IN_PARAM = 0.5f;
			ball.transform.parent = this.transform.parent;
			AnimatePosition.Do(ball, EZAnimation.ANIM_MODE.FromTo, from, to, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExponentialIn), EASING_IN_PARAM, 0f, null,
				(EZAnimation anim) => {
					hyperEffects.Release(ball);
					Speaker.instance.Play(SoundTags.HitRainbowBall);
					MakeBigHead();
				});
		} else {
			MakeBigHead();
		}
	}

	/// <summary>
	/// Clears any pending completion callback so it cannot reset the new animation. It then
	/// registers Hyper3 on Touch, so the next touch bangs this jewel.
	/// </summary>
	void MakeBigHead() {
		this._sprite.SetAnimCompleteDelegate(null);
		this._sprite.PlayAnim("Hyper3");

		this._flash.Load();
		this._hyper3.Load();

		this.Add(this._hyper3);
	} //end MakeBigHead

	/// <summary>
	/// Gives the jewel a random plain colour, drops the Hyper3 touch command, and redraws it as a
	/// normal piece.
	/// </summary>
	public void ChangeBigToNormal() {
		this.category = Jewel._stage.randomCategory;
		this.Remove(this._hyper3);
		this.Dispatch();
		this.flash.Load();
	} //end ChangeBigToNormal

	/// <summary>
	/// The hyper sprites follow the colour animations. Hyper1 and FeverHyper use index category +
	/// 7, and Hyper2 uses category + 14. Example: Red (5) gives 12 for Hyper1 and 19 for Hyper2.
	/// Checks run in that order, so Hyper1 wins if several bits are set.
	/// </summary>
	void TransformHyper() {
		this._aura.Unload();

		if ((this.equipped & Equipment.Hyper1) == Equipment.Hyper1 || (this.equipped & Equipment.FeverHyper) == Equipment.FeverHyper) {
			this._sprite.PlayAnim((int)this._category + 7);
			this.TriggerGravityLights();
		}
		else if ((this.equipped & Equipment.Hyper3) == Equipment.Hyper3) {
			Scoreboard.instance.HyperizeCount();
			// The first conversion starts the rainbow-ball flight and sets the category to Hyper3
			// right away, so a second call goes straight to MakeBigHead.
			if (this.category != Category.Hyper3) {
				PullRainbowBall();
				this.category = Category.Hyper3;
			} else {
				MakeBigHead();
			}

			var pos = localPosition;
			pos.z = -1.0f;
			localPosition = pos;
		}
		else if ((this.equipped & Equipment.Hyper2) == Equipment.Hyper2) {
			this._sprite.SetAnimCompleteDelegate(null);
			this._sprite.PlayAnim((int)this._category + 14);
			this.TriggerGravityLights();
		}
		else {
			Logger.LogWarning.Invoke("do not make this case : " + this.equipped);
		}
	} //end TransformHyper

	void ClearCommands() { for (int i = 0; i < this._commands.Length; ++i) {
		for (int j = 0; j < this._commands[i].Count; ++j) {
			this._commands[i][j].Unload();
		}
		this._commands[i].Clear();
	}}

	public void Touch() {
		Speaker.instance.Play(SoundTags.Select);
		this.Handle(ELpJewelTrigger.Touch);
	} //end Touch

	/// <summary>
	/// Fires every command queued for the trigger. Commands reporting ended are removed, and the
	/// index steps back so the next entry is not skipped. Nothing fires while the stage's stopwatch
	/// is active.
	/// </summary>
	void Handle(ELpJewelTrigger eJewelTrigger) {
		var cmds = this._commands[(int)eJewelTrigger];

		// Ignore jewel command while timestoped
		if (Jewel._stage.stopWatchEnabled) { return; }

		for (int i = 0; i < cmds.Count; ++i) {
			var c = cmds[i];
			c.Fire();
			if (c.ended) {
				cmds.Remove(c);
				--i;
			}
		}

		return;
	} //end Handle

	/// <summary>
	/// A command already in its trigger's list is not added again, so repeated Load and Add calls
	/// do not fire it twice.
	/// </summary>
	public void Add(ICommand cmd) {
		var buffer = this._commands[(int)cmd.trigger];
		if (buffer.Contains(cmd)) { return; }
		buffer.Add(cmd);
	} //end Add

	public void Remove(ICommand cmd) {
		this._commands[(int)cmd.trigger].Remove(cmd);
	}

	/// <summary>
	/// Max means no colour splash. Values 0..6 pick the colour used by the refresh bomb.
	/// </summary>
	Category _refreshColorSplashCategory = Category.Max;      //!Minimon

	/// <summary>
	/// Moves the jewel to a new cell and restarts its fall from where it is drawn now. Removing it
	/// from the falling list first makes FreeFall register it again with a fresh timer.
	/// </summary>
	public void Move(int x, int y) {
		Jewel.tickables.Remove(this);

		Jewel._board[this._x, this._y] = null;
		Jewel._board[x, y] = this;
		this._x = x;
		this._y = y;

		this.FreeFall();

		return;
	} //end Move

	AnimatePosition _mover;
	public AnimatePosition mover {
		get { return this._mover; }
		set { this._mover = value; }
	}

	/// <summary>
	/// Reads true while a swap animation is running. Writing true is refused with an error. Writing
	/// false drops the mover only once it has stopped running.
	/// </summary>
	public bool swapping {
		get { return this.mover != null && this.mover.running; }
		set {
			if (value) {
				Logger.LogError.Invoke("unable to swap");
				return;
			}

			if (this._mover == null || this._mover.running) {
				return;
			}

			this._mover._cancel();
			this._mover = null;

			return;
		}
	}

	/// <summary>
	/// Marks the jewel as not landed while it is being animated. Only jewels with no equipment play
	/// their colour animation.
	/// </summary>
	public void Attach(AnimatePosition anim) {
		this.mover = anim;
		this.pLanded = false;
		if (this.equipped == Equipment.None) {
			this.Animate();
		}
	} //end Attach

	/// <summary>
	/// Surprised faces use animation category + 22. For example, Green (2) uses 24. Jewels with
	/// equipment keep their look.
	/// </summary>
	public void Surprize() {
		if (this.equipped == Equipment.None) {
			this._sprite.PlayAnim((int)this.category + SURPRIZE);
			this._sprite.PauseAnim();
		}

		return;
	}

	public void Animate() {
		this.Animate(0);
	}

	/// <summary>
	/// Hyper and locked jewels are left alone. If the current animation index is above Max (7), a
	/// special animation is showing and is kept. The loop count is written to the animation playing
	/// before the colour animation is started.
	/// </summary>
	public void Animate(int loop) {
		if (this.hyper || this.locked) {
			return;
		}

		UVAnimation a = this._sprite.GetCurAnim();
		if (a != null) {
			if (a.index > (int)Category.Max) {
				return;
			}
			a.loopCycles = loop;
		}

		this._sprite.PlayAnim((int)this.category);

		// Plays the colour animation once, then rewinds to frame 0 and pauses. The callback
		// removes itself so it runs only once.
		this._sprite.SetAnimCompleteDelegate((SpriteBase sprite) => {
			this._sprite.SetCurFrame(0);
			this._sprite.PauseAnim();
			this._sprite.SetAnimCompleteDelegate(null);
		});

		return;
	} //end Animate

	public void Arrive() {
		this.mover = null;
	}

	public const int SURPRIZE = 22;

	/// <summary>
	/// If the cell below became free while the jewel was settling, it is still above its target in
	/// the same column and starts falling again. Otherwise it snaps exactly to its cell.
	/// </summary>
	public void Land() {
		this.pLanded = true;
		var dest = this.dest;
		var pos = this._tm.localPosition;
		if (pos.x == dest.x && pos.y > dest.y) {
			this.FreeFall();
		}
		else {
			this._tm.localPosition = dest;
		}
	}

	/// <summary>
	/// Walks outward in each of the four directions and collects the unbroken run of the same
	/// colour, not counting this jewel. Example: this jewel in the middle of a horizontal line of
	/// five gives 4 entries.
	/// </summary>
	public List<Jewel> CollectSequence() {
		List<Jewel> sequence = new List<Jewel>(32);

		for (int i = 0; i < (int)Direction.Bottom + 1; ++i) {
			var d = (Direction)i;
			var j = this.GetNext(d);
			while (j != null) {
				if (j.category == this.category) {
					sequence.Add(j);
				}
				else {
					break;
				}
				j = j.GetNext(d);
			}
		}

		return sequence;
	} //end CollectSequence

	public void Normalize() {
		this.equipped = Equipment.None;
		this._sprite.PlayAnim((int)this.category);
		this._sprite.PauseAnim();
		this._sequence.Clear();
	} //end Normalize

	// Do hyperize
	List<Vector3> _sequence = new List<Vector3>(32);
	public int seqCount { get { return null == this._sequence ? 0 : this._sequence.Count; } }

	/// <summary>
	/// With null, the same-colour runs around this jewel are gathered. Five or more gathered jewels
	/// give Hyper2, and fewer give Hyper1. The hyper look is not applied here; it appears when the
	/// jewel next bangs as a nominee.
	/// </summary>
	public void Hyperize(List<Jewel> sequence) {
		List<Jewel> seq = sequence ?? this.CollectSequence();

		// Hyper animation
		if (this.hyperMature) {
			Jewel.stage.AddFirst(new Stage.HyperBang(this, this.equipped));
			this._sprite.PlayAnim((int)this.category);
		}

		if (seq.Count >= 5) {
			// Clears the low eight bits of equipped, where the hyper kinds are kept, and leaves
			// the higher bits unchanged.
			this.equipped &= (Equipment)(~0xFF);		//. 기존 삭제.
			this.equipped |= Equipment.Hyper2;
		}
		else {
			this.equipped &= (Equipment)(~0xFF);		//. 기존 삭제.
			this.equipped |= Equipment.Hyper1;
		}

		for (int i = 0; i < seq.Count; ++i) {
			var j = seq[i];
			// Other freshly marked hypers inside the merged run lose their hyper status and return
			// to plain pieces.
			if (j.hyperNominee && j != this) {
				j.Normalize();
			}

			this._sequence.Add(j.transform.position);
		}
	} //end Hyperize

	public bool refresh { get { return (this.equipped & Equipment.Refresh) != 0; } }
	public bool stopwatch { get { return (this.equipped & Equipment.StopWatch) != 0; } }

	public bool minimonBlock { get { return (this.equipped & Equipment.Minimon) != 0; } }

	public bool hyper { get { return (this.equipped & Equipment.Hyper) != 0; } }

	/// <summary>
	/// True for a hyper whose sprite is on animation index 7..14, meaning it already shows a hyper
	/// look.
	/// </summary>
	public bool hyperMature { get {
		int s = 7;
		return (this.hyper && this._sprite.CurAnimIndex >= s && this._sprite.CurAnimIndex <= s * 2);
	} }
	/// <summary>
	/// True for a hyper whose sprite still shows a plain colour (0..6), meaning it has been marked
	/// but not yet transformed.
	/// </summary>
	public bool hyperNominee { get {
		if (!this.hyper) { return false; }
		int s = 7;
		return this._sprite.CurAnimIndex < s && this._sprite.CurAnimIndex >= 0;
	} }

	/// <summary>
	/// Marks the jewel as made in fever so Bang leaves it out of the hyper block count.
	/// </summary>
	public void HyperizeFever() {
		this.madeInFever = true;
		this.Hyperize(Equipment.FeverHyper);
	}

	public void Hyperize(Equipment e = Equipment.Hyper1) {
		// A special or Hyper3 piece being made Hyper1 or Hyper2 first gets a random plain colour.
		// Without it, the hyper animation index (category + 7 or + 14) could not be found.
		if ((int)this.category < 0 && e != Equipment.Hyper3) { // include Category.Hyper3
			this.category = Jewel._stage.randomCategory;
			this._sprite.PlayAnim((int)this.category);
		}

		// Simple
		this.equipped &= (Equipment)(~0xFF);		//. 기존 삭제.
		this.equipped |= e;

		if (!this.gameObject.activeSelf) {
			this.gameObject.SetActive(true);
		}

		// Clearing the sequence means no gravity lights are drawn for this direct hyperization.
		this._sequence.Clear();
		this.TransformHyper();

		return;
	} //end Hyperize

	/// <summary>
	/// A jewel that already is exactly a stopwatch only gains charges. Otherwise it is turned into
	/// a stopwatch with a new Touch command holding count charges.
	/// </summary>
	public void MakeStopWatch(int count) {
		if (this._equipped == Equipment.StopWatch && this._stopWatch) {
			this._stopWatch.count += count;
		}
		else {
			this.equipped = Equipment.StopWatch;
			this.category = Category.StopWatch;
			this._stopWatch = new StopWatch(this, count);
			this._sprite.SetAnimCompleteDelegate(null);
			this._sprite.PlayAnim("timepause");

			this._aura.Load();
			this._flash.Load();
			this._stopWatch.Load();
			this.Add(this._stopWatch);
		}
	} //end MakeStopWatch

	public void MakeRefreshItem(int count, Category colorSplashCategory = Category.Max) {
		// Charges stack only when the colour-splash category is also the same. A different
		// category rebuilds the bomb with a new command and a new overlay.
		if (this._equipped == Equipment.Refresh && this._refresh && this._refreshColorSplashCategory == colorSplashCategory) {
			this._refresh.count += count;
		}
		else {
			this.equipped = Equipment.Refresh;
			this.category = Category.Refresh;
			this._refresh = new RefreshAllBlock(this, count);
			this._sprite.SetAnimCompleteDelegate(null);
			this._sprite.PlayAnim("refreshbomb");
			// The overlay is shown only for plain colours 0..6, using the category as the frame
			// index.
			if (Category.Yellow <= colorSplashCategory && colorSplashCategory <= Category.Blue) {
				this._colorSplashBlock.gameObject.SetActive(true);
				this._colorSplashBlock.SetFrame(0, (int)colorSplashCategory);
			}

			this._aura.Load();
			this._flash.Load();
			this._refresh.Load();
			this.Add(this._refresh);
		}

		this._refreshColorSplashCategory = colorSplashCategory;
	} //end MakeRefreshItem

	private void TriggerGravityLights() {
		// Runs on UIManager's coroutine host, so the effect keeps going even if this jewel's
		// GameObject is turned off.
		UIManager.instance.StartCoroutine(this._GravityLights());
	} //end TriggerGravityLights

	/// <summary>
	/// Places one pooled light at each merged position, two units in front, and waits 0.15 s. The
	/// lights then slide to this jewel over 0.25 s; at 0.1 s in, t = 0.4. Afterwards they are
	/// released and the aura and flash are shown. If the hyper is lost midway, the lights are
	/// released at once.
	/// </summary>
	private IEnumerator _GravityLights() {
		var lights = new List<KeyValuePair<Vector3, PackedSprite>>(this._sequence.Count);
		for (int i = 0; i < this._sequence.Count; ++i) {
			var pos = this._sequence[i];
			var sprite = (PackedSprite)Jewel.flyweights.Acquire(3);
			var p = new Vector3(pos.x, pos.y, pos.z - 2.0f);
			sprite.transform.position = p;
			sprite.PlayAnim((int)this.category);
			lights.Add(new KeyValuePair<Vector3, PackedSprite>(p, sprite));
		}
		yield return new WaitForSeconds(0.15f);

		const float duration = 0.25f;
		float started = Time.time;
		float elapsed;
		while (true) {
			elapsed = Time.time - started;
			if (elapsed >= duration) { break; }

			if (!this.hyper) {
				this._ReleaseLights(lights);
				yield break;
			}

			var t = elapsed / duration;
			for (int i = 0; i < lights.Count; ++i) {
				lights[i].Value.transform.position = Vector3.Lerp(lights[i].Key, this._tm.position, t);
			}

			yield return null;
		}

		this._ReleaseLights(lights);
		this._aura.Load();      //!-TouchArea
		this._flash.Load();
	} //end _GravityLight

	/// <summary>
	/// Returns each light to pool 3 and clears the recorded positions so they are not reused.
	/// </summary>
	private void _ReleaseLights(List<KeyValuePair<Vector3, PackedSprite>> lights) {
		for (int i = 0; i < lights.Count; ++i) {
			Jewel.flyweights.Release(lights[i].Value, 3);
		}

		this._sequence.Clear();
	}

	/// <summary>
	/// Builds the mark command for one equipment kind, loads its marker sprite, and queues it on
	/// the Bang trigger. Kinds with no case log an error and attach nothing.
	/// </summary>
	public void PutMark(Equipment eJewelEquipment) {
		AttachedSprite cmd = null;

		switch( eJewelEquipment )
		{
			case Equipment.ColorSplash: {
				cmd = new ColorSplash( this );
				break;
			}
			case Equipment.TimePlus: {
				cmd = new TimePlus( this );
				break;
			}
			case Equipment.Multiplier: {
				cmd = new Multiplier( this );
				break;
			}
			case Equipment.Treasure: {
				cmd = new Treasure( this );
				break;
			}
			case Equipment.XmasBell: {
				cmd = new ChristMasBell( this );
				break;
			}
			case Equipment.LeagueTicket: {
				cmd = new LeagueTicket(this);
				break;
			}
			case Equipment.EventBlock: {
				cmd = new EventBlock( this );
				break;
			}
			default: {
				Logger.LogError.Invoke("Not implemented yet.");
				break;
			}
		}

		// Uses the command's implicit bool conversion, which is a null check.
		if( !cmd ) {
			return;
		}

		cmd.Load();
		Add( cmd );
	} //end PutMark

	/// <summary>
	/// Lets a jewel be used directly wherever its PackedSprite is expected.
	/// </summary>
	public static implicit operator PackedSprite(Jewel j) {
		return j._sprite;
	}

	/// <summary>
	/// Contract for per-jewel effects. Load sets up visuals, Fire runs when the trigger happens,
	/// and Unload releases resources. Handle drops a command once ended is true.
	/// </summary>
	public interface ICommand {
		void Load();
		void Fire();
		void Unload();

		ELpJewelTrigger trigger { get; }
		bool ended { get; }
		Jewel component { get; }
	}

	#region Command classes
	/// <summary>
	/// Base for commands bound to one jewel. The implicit conversions give a null check as bool and
	/// a cast back to the owning jewel.
	/// </summary>
	public abstract class JewelCommand : ICommand {
		protected Jewel m_kcJewel;
		public virtual ELpJewelTrigger trigger { get; private set; }

		public abstract void Load();
		public abstract void Fire();

		public virtual bool ended { get { return false; } }

		public virtual void Unload() {}
		public Jewel component { get { return this.m_kcJewel; } }

		public Flyweights flyweights { get { return Jewel.flyweights; } }
		public Flyweights effects { get { return Jewel.hyperEffects; } }

		public static implicit operator bool(Jewel.JewelCommand d) {
			return (d != null);
		}

		public static implicit operator Jewel(Jewel.JewelCommand d) {
			return d.m_kcJewel;
		}

		public JewelCommand(Jewel j, ELpJewelTrigger t) {
			m_kcJewel = j;
			m_kcJewel.eventEquip = eventEquipment.Red_White;
			this.trigger = t;
		}
	}

	/// <summary>
	/// Darkens a jewel while it is blinded and restores it afterwards. It is never queued in a
	/// trigger list; the blinded property drives it directly.
	/// </summary>
	class BlindJewel : JewelCommand {
		public BlindJewel(Jewel j) : base(j, ELpJewelTrigger.None) {}

		Color _c;

		/// <summary>
		/// Saves the current tint for Fire to restore. While the stopwatch is active, it only
		/// flashes instead of dimming to half-transparent black.
		/// </summary>
		public override void Load() {
			var sprite = (PackedSprite)this.m_kcJewel;
			this._c = sprite.color;
			if (Jewel._stage.stopWatchEnabled) {
				this.m_kcJewel.flash.Load();
			}
			else {
				sprite.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.5f));
			}
		}

		public override void Fire() {
			var sprite = (PackedSprite)this.m_kcJewel;
			this.m_kcJewel.flash.Load();
			sprite.SetColor(this._c);
		}
	}

	/// <summary>
	/// Shows a marker sprite from pool 4 on the jewel. It always reports ended, so Handle removes
	/// it after its single Fire.
	/// </summary>
	class AttachedSprite : JewelCommand {
		protected int _sort = 4;
		protected int m_nAnimIndex;
		protected PackedSprite _sprite;
		public override bool ended { get { return true; } }

		public AttachedSprite(Jewel kcJewel, int nAnimIndex, ELpJewelTrigger eTrigger) : base(kcJewel, eTrigger) {
			this.m_nAnimIndex = nAnimIndex;
			// The animation index doubles as the jewel's mark value, which Bang checks against the
			// equipment.
			kcJewel.markJewelIndex = (ELpJewelMarkAnimIndex)nAnimIndex;
		}

		public override void Load() {
			if (null != this._sprite) { return; }
			var tm = this.m_kcJewel.transform;
			// The marker is made a child of the jewel so it moves with the jewel, and it is placed
			// two units in front.
			this._sprite = (PackedSprite)this.flyweights.Acquire(this._sort);
			this._sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
			this._sprite.PlayAnim(this.m_nAnimIndex);
			this._sprite.transform.parent = tm;

			var pos = tm.position;
			// Nudges the marker position for animation indexes 12, 16 and 17.
			if ( 12 == this.m_nAnimIndex ) {
				pos.x += 3.5f;
				pos.y -= 3.5f;
			}

			if ( 16 == this.m_nAnimIndex ) {
				pos.x += 4f;
			}

			if ( 17 == this.m_nAnimIndex ) {
				pos.x += 4f;
			}

			pos.z -= 2.0f;
			this._sprite.transform.position = pos;
		}

		public override void Fire() {
			this.Unload();
		}

		public override void Unload() {

			// The mark is cleared before the null check, so it is reset even when no sprite was
			// loaded.
			this.m_kcJewel.markJewelIndex = ELpJewelMarkAnimIndex.NONE;

			if (!this._sprite) { return; }
			// The reference is kept if the pool refuses the sprite.
			if (this.flyweights.Release(this._sprite, this._sort)) {
				this._sprite = null;
			}
		}
	}

	class ColorSplash : AttachedSprite {
		public ColorSplash(Jewel j) : base(j, 0, ELpJewelTrigger.Bang) {}
		
		public override void Fire() {
			base.Fire();
			// Queues the colour-splash skill for this jewel's current colour after the marker is
			// removed.
			Jewel.stage.AddLast(new Skills.ColorSplash(this.m_kcJewel.category));
		}

		static public int count { get; private set; }

		public override void Load() {
			base.Load();
			this.m_kcJewel.equipped |= Equipment.ColorSplash;
		}

		public override void Unload() {
			base.Unload();
			this.m_kcJewel.equipped &= ~Equipment.ColorSplash;
		}
	}

	class TimePlus : AttachedSprite {
		public TimePlus(Jewel j) : base(j, 1, ELpJewelTrigger.Bang) {}

		public override void Fire() {
			base.Fire();

			var ctrl = StageControl.instance;
			// If no time remains, nothing is added.
			if (ctrl.remains <= 0) {	//!-TicksWatchDog
				return;
			}

			Speaker.instance.Play(SoundTags.TimeAdded);

			var elapsed = ctrl.elapsed;
			// Takes 5 seconds off the elapsed time, clamped to 0..duration. Example: 12 s becomes
			// 7 s, and 3 s becomes 0 s.
			ctrl.elapsed = Mathf.Clamp(elapsed - 5f, 0, ctrl.duration);	//!+TicksWatchDog

			var effect = (GameObject)Jewel.hyperEffects.Acquire(1, 1.0f);
			var pos = this.m_kcJewel.transform.position;
			pos.z -= 10.0f;
			effect.transform.position = pos;
		}

		static public int count { get; private set; }

		public override void Load() {
			base.Load();
			this.m_kcJewel.equipped |= Equipment.TimePlus;
		}

		public override void Unload() {
			base.Unload();
			this.m_kcJewel.equipped &= ~Equipment.TimePlus;
		}
	}

	class Multiplier : AttachedSprite {
		public Multiplier(Jewel j) : base(j, 2, ELpJewelTrigger.Bang) {}

		public override void Fire() {
			base.Fire();
			Speaker.instance.Play(SoundTags.Mission);
			Scoreboard.instance.Multiply(2, 10);
		}

		/// <summary>
		/// Number of multiplier marks currently loaded: Load adds one and Unload, which Fire also
		/// calls, removes one.
		/// </summary>
		static public int count { get; private set; }

		public override void Load() {
			base.Load();
			this.m_kcJewel.equipped |= Equipment.Multiplier;
			++count;
		}

		public override void Unload() {
			base.Unload();
			this.m_kcJewel.equipped &= ~Equipment.Multiplier;
			--count;
		}
	}

	class Treasure : AttachedSprite {
		public Treasure(Jewel j) : base(j, 3, ELpJewelTrigger.Bang) {}

		public override void Load() {
			base.Load();
			this.m_kcJewel.equipped |= Equipment.Treasure;
		}

		public override void Unload() {
			base.Unload();
			this.m_kcJewel.equipped &= ~Equipment.Treasure;
		}

		public override void Fire() {
			base.Fire();
			var obj = (GameObject)this.effects.Acquire(6, 2.0f);
			var pos = this.m_kcJewel.transform.position;
			pos.z -= 10.0f;
			obj.transform.position = pos;

			Speaker.instance.Play(SoundTags.TreasureBreak);
			Scoreboard.instance.AcquireTreasure();
		}
	}

	class ChristMasBell : AttachedSprite {
		public ChristMasBell(Jewel j) : base(j, 4, ELpJewelTrigger.Bang) {}

		public override void Load() {
			base.Load();
			this.m_kcJewel.equipped |= Equipment.XmasBell;
		}

		public override void Unload() {
			base.Unload();
			this.m_kcJewel.equipped &= ~Equipment.XmasBell;
		}

		public override void Fire() {
			base.Fire();
			var obj = (GameObject)this.effects.Acquire(8, 2.0f);
			var pos = this.m_kcJewel.transform.position;
			pos.z -= 10.0f;
			obj.transform.position = pos;

			Speaker.instance.Play(SoundTags.ChristMasBell);
			Scoreboard.instance.AcquireBell();
		}
	}

	class LeagueTicket : AttachedSprite {
		public LeagueTicket(Jewel j) : base(j, 6, ELpJewelTrigger.Bang) {}

		public override void Load() {
			base.Load();
			this.m_kcJewel.equipped |= Equipment.LeagueTicket;
		}

		public override void Unload() {
			base.Unload();
			this.m_kcJewel.equipped &= ~Equipment.LeagueTicket;
		}

		public override void Fire() {
			base.Fire();
			var obj = (GameObject)this.effects.Acquire(10, 2.0f);
			var pos = this.m_kcJewel.transform.position;
			pos.z -= 10.0f;
			obj.transform.position = pos;

			Speaker.instance.Play(SoundTags.ChristMasBell);
			Scoreboard.instance.AcquireLeagueTickets();
		}
	}

	class EventBlock : AttachedSprite {
		/// <summary>
		/// The marker animation is chosen, and eventEquip set, by the collection open in the lobby.
		/// Collections without their own case use index 10 with HARVEST.
		/// </summary>
		public EventBlock(Jewel j) : base(j, EventBlock.GetEventBlockIndex(j), ELpJewelTrigger.Bang) {}

		private static int GetEventBlockIndex(Jewel j) {
			int nReturnIndex;
			switch( LpLobbyControl.instance.openedBlockCollectionType )
			{
				case LpLobbyControl.COLLECTION_TYPE.BOUQUET: {
					nReturnIndex = 5;
					j.eventEquip = eventEquipment.Halloween;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.BIRTHDAY: {
					nReturnIndex = 7;
					j.eventEquip = eventEquipment.Cherry_Blossom;
					break;
				}

				case LpLobbyControl.COLLECTION_TYPE.UFO: {
					nReturnIndex = 8;
					j.eventEquip = eventEquipment.Cosmos;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.HARVEST: {
					nReturnIndex = 10;
					j.eventEquip = eventEquipment.HARVEST;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.NEWYEAR: {
					nReturnIndex = 11;
					j.eventEquip = eventEquipment.NEW_YEAR;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.HAPPYVALENTINE: {
					nReturnIndex = 12;
					j.eventEquip = eventEquipment.LOVE_HEART;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.SWORD: {
					nReturnIndex = 13;
					j.eventEquip = eventEquipment.STEAM_PUNK;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.SUMMER_HOLIDAY: {
					nReturnIndex = 14;
					j.eventEquip = eventEquipment.TRAVEL;
					break;
				}
				
				case LpLobbyControl.COLLECTION_TYPE.EARTH_PLANET: {
					nReturnIndex = 15;
					j.eventEquip = eventEquipment.EARTH;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.CONCERT: {
					nReturnIndex = 16;
					j.eventEquip = eventEquipment.CONCERT;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.SPACE: {
					nReturnIndex = 17;
					j.eventEquip = eventEquipment.SPACE;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.BIRTHDAY_2: {
					nReturnIndex = 18;
					j.eventEquip = eventEquipment.BIRTHDAY;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.SNOWFIGHT: {
					nReturnIndex = 19;
					j.eventEquip = eventEquipment.SNOWFIGHT;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.DG: {
					nReturnIndex = 20;
					j.eventEquip = eventEquipment.DOGYEAR;
					break;
				}

				default: {
					nReturnIndex = 10;
					j.eventEquip = eventEquipment.HARVEST;
					break;
				}
			}

			return nReturnIndex;
		}

		/// <summary>
		/// Picks the break effect for the collection open in the lobby, defaulting to 9.
		/// </summary>
		private static int GetFireEffectType()
		{
			int nReturnEffect = 9;

			switch( LpLobbyControl.instance.openedBlockCollectionType )
			{
				case LpLobbyControl.COLLECTION_TYPE.BIRTHDAY: {
					nReturnEffect = 11;
					break;
				}

				case LpLobbyControl.COLLECTION_TYPE.UFO: {
					nReturnEffect = 12;
					break;
				}

				case LpLobbyControl.COLLECTION_TYPE.BOUQUET: {
					nReturnEffect = 9;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.HARVEST: {
					nReturnEffect = 14;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.NEWYEAR: {
					nReturnEffect = 15;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.HAPPYVALENTINE: {
					nReturnEffect = 16;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.SWORD: {
					nReturnEffect = 17;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.SUMMER_HOLIDAY: {
					nReturnEffect = 18;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.EARTH_PLANET: {
					nReturnEffect = 19;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.CONCERT: {
					nReturnEffect = 20;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.SPACE: {
					nReturnEffect = 21;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.BIRTHDAY_2: {
					nReturnEffect = Jewel.SURPRIZE;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.SNOWFIGHT: {
					nReturnEffect = 23;
					break;
				}
				case LpLobbyControl.COLLECTION_TYPE.DG: {
					nReturnEffect = 24;
					break;
				}

				default: {	// Defulat is Halloween
					nReturnEffect = 9;
					break;
				}
			}

			return nReturnEffect;
		}

		public override void Load() {
			base.Load();
			this.m_kcJewel.equipped |= Equipment.EventBlock;
		}

		public override void Unload() {
			// eventEquip is cleared before the base unload clears the mark index.
			this.m_kcJewel.eventEquip = eventEquipment.None;
			base.Unload();
			this.m_kcJewel.equipped &= ~Equipment.EventBlock;
		}

		public override void Fire() {
			base.Fire();

			var nEffect = EventBlock.GetFireEffectType();
			var obj = (GameObject)this.effects.Acquire(nEffect, 2.0f);
			var pos = this.m_kcJewel.transform.position;
			pos.z -= 10.0f;
			obj.transform.position = pos;

			Speaker.instance.Play(SoundTags.ChristMasBell);
			Scoreboard.instance.AcquireEventBlock();
		}
	}

	/// <summary>
	/// A touch-triggered stopwatch with a number of charges. Example: with 2 charges, the first
	/// touch leaves 1 and Bang keeps the jewel. The second touch leaves 0, marks the command ended,
	/// and Bang breaks the jewel.
	/// </summary>
	class StopWatch : JewelCommand {
		int _count;
		bool _ended;

		public StopWatch(Jewel j, int count = 1) : base(j, ELpJewelTrigger.Touch) { this._count = count; }

		public int count { get { return this._count; } set { this._count = value; } }
		public override bool ended { get { return this._ended; } }

		public override void Load() {}

		public override void Fire() {
			if ((this._count -= 1) == 0) {
				this._ended = true;
			}

			this.m_kcJewel.Bang();
		}
	}

	/// <summary>
	/// Refresh bomb with charges, handled the same way as StopWatch, so only the last touch breaks
	/// the jewel.
	/// </summary>
	class RefreshAllBlock : JewelCommand {
		int _count;
		bool _ended;

		public RefreshAllBlock(Jewel j, int count = 1) : base(j, ELpJewelTrigger.Touch) { this._count = count; }

		public int count { get { return this._count; } set { this._count = value; } }
		public override bool ended { get { return this._ended; } }

		public override void Load() {}

		public override void Fire() {
			if ((this._count -= 1) == 0) {
				this._ended = true;
			}

			this.m_kcJewel.Bang();
		}
	}
	#endregion

	/// <summary>
	/// Shows a selection marker on the jewel and fires once on Bang. The marker is detached from
	/// its parent when the command is created, so it can be moved onto the target jewel.
	/// </summary>
	public class Focus : JewelCommand {
		public Focus(Jewel j, PackedSprite marker) : base(j, ELpJewelTrigger.Bang) {
			if (marker) {		//!-TouchArea
				marker.transform.parent = null;
				this._marker = marker;
			}
		}

		PackedSprite _marker;
		public override bool ended { get { return true; } }

		public override void Load() {
			if (null != this._marker) {
				this._marker.gameObject.SetActive(true);
				this._marker.transform.localScale = Vector3.one;

				var pos = this.m_kcJewel.transform.position;
				pos.z -= 1;
				this._marker.transform.parent = this.m_kcJewel.transform;
				// Moves the marker half its width left and half its height up from the jewel's
				// position, then one unit toward the camera.
				pos.x -= .5f * this._marker.width;
				pos.y += .5f * this._marker.height;
				this._marker.transform.position = pos;
			}

			if (this.m_kcJewel.equipped != Equipment.None) {
				return;
			}

			this.m_kcJewel.Surprize();
		}

		public override void Fire() {
			this.Unload();
		}

		/// <summary>
		/// Hides the marker and takes the command off the jewel's list without waiting for a Bang.
		/// </summary>
		public void Remove() {
			this.Unload();
			this.m_kcJewel.Remove(this);
		}

		public bool Contains(Jewel j) {
			return this.m_kcJewel.Equals(j);
		}

		/// <summary>
		/// Returns the marker to the jewel's parent and hides it. Plain jewels also go back to
		/// frame 0 of their colour animation, with the category clamped to the animation range.
		/// </summary>
		public override void Unload() {
			if (null != this._marker) {	//!-TouchArea
				this._marker.transform.parent = this.m_kcJewel.transform.parent;
				this._marker.gameObject.SetActive(false);
			}

			if (this.m_kcJewel.equipped != Equipment.None) {
				return;
			}

			var sprite = (PackedSprite)this.m_kcJewel;
			var anim = sprite.animations[Mathf.Clamp((int)this.m_kcJewel.category, 0, sprite.animations.Length - 1)];
			anim.loopCycles = 0;
			sprite.PlayAnim(anim);
			sprite.SetCurFrame(0);
			sprite.PauseAnim();
		}
	}

	/// <summary>
	/// Touch command for the big rainbow piece. The first touch bangs the jewel and ends the
	/// command.
	/// </summary>
	class Hyper3 : JewelCommand {
		bool _ended;
		public Hyper3(Jewel j) : base(j, ELpJewelTrigger.Touch) {}
		public override bool ended { get { return this._ended; } }
		public override void Load() {}
		public override void Fire() {
			this.m_kcJewel.Bang();
			this._ended = true;
		}
	}

	/// <summary>
	/// Glow behind hyper, minimon, stopwatch and refresh jewels, taken from pool 2. Other jewels
	/// are skipped. The ultra-hyper stage setting switches Hyper1 and Hyper2 to stronger
	/// animations.
	/// </summary>
	class Aura : JewelCommand {
		PackedSprite _sprite;

		public Aura(Jewel j) : base(j, ELpJewelTrigger.Bang) {}

		public override void Load() {
			if (!this.m_kcJewel.hyper && !m_kcJewel.minimonBlock) { return; }
			switch (this.m_kcJewel.equipped) {
			case Equipment.Hyper1: {
				if (Jewel._stage._ultraHyper) {
					this.PlayAnim(2);
					this.m_kcJewel.animation.enabled = true;
				}
				else {
					this.PlayAnim(0);
				}

				break;
			}

			case Equipment.Hyper3: {
				break;
			}

			case Equipment.Hyper2: {
				if (Jewel._stage._ultraHyper) {
					this.PlayAnim(3);
					var localPos = this._sprite.transform.localPosition;
					localPos.z = -1.0f;
					this._sprite.transform.localPosition = localPos;
				}
				else {
					this.PlayAnim(1);
				}

				break;
			}

			case Equipment.StopWatch:
			case Equipment.Refresh: {
				this.PlayAnim(0);
				break;
			}

			default :
				break;
			}

			// Reached for every jewel that passed the hyper or minimon guard, including kinds
			// without a glow animation.
			Scoreboard.instance.Hyperize();
		}

		private void PlayAnim(int index) {
			// Reuses an already acquired sprite, so loading twice does not take a second one from
			// the pool.
			this._sprite = this._sprite ?? (PackedSprite)this.flyweights.Acquire(2);
			this._sprite.transform.parent = this.m_kcJewel.transform;
			var pos = this.m_kcJewel.transform.position;
			pos.z += 1;     //because _xxxAura.localPosition.z is -1.0
			this._sprite.transform.position = pos;
			this._sprite.PlayAnim(index);
		}

		public override void Fire() {
			this.Unload();
		}

		/// <summary>
		/// Turns off the jewel's Animation component and returns the glow sprite to pool 2.
		/// </summary>
		public override void Unload() {
			if (!this._sprite) { return; }
			this.m_kcJewel.animation.enabled = false;
			this.flyweights.Release(this._sprite, 2);
			this._sprite = null;
		}
	}

	/// <summary>
	/// One-shot flash from pool 5, tinted by colour and three units in front of the jewel. It
	/// releases itself when its animation completes.
	/// </summary>
	public class Flash : JewelCommand {
		public Flash(Jewel j) : base(j, ELpJewelTrigger.None) {}

		PackedSprite _sprite;
		static Color[] colors { get { return Jewel._stage._flashColors; } }

		public override void Load() {
			this._sprite = this._sprite ?? (PackedSprite)this.flyweights.Acquire(5);
			if (!this._sprite.gameObject.activeSelf) {
				this._sprite.gameObject.SetActive(true);
			}

			var pos = this.m_kcJewel.transform.position;
			pos.z -= 3.0f;
			this._sprite.transform.position = pos;
			// The category is clamped to 0..7, so special negative categories use colour 0.
			this._sprite.SetColor(colors[Mathf.Clamp((int)this.m_kcJewel.category, 0, (int)Category.Max)]);
			this._sprite.SetAnimCompleteDelegate((SpriteBase s) => {
				this._sprite.SetAnimCompleteDelegate(null);
				this.Fire();
			});

			this._sprite.PlayAnim(0);
		}

		public override void Fire() {
			if (!this._sprite) { return; }
			this.flyweights.Release(this._sprite, 5);
			this._sprite = null;
		}
	}

	/// <summary>
	/// Break effect. Loading it unloads and hides the jewel, then plays a burst from pool 1 that
	/// releases itself when it finishes.
	/// </summary>
	public class Fragments : JewelCommand {
		public Fragments(Jewel j) : base(j, ELpJewelTrigger.None) {}

		PackedSprite _sprite;
		public bool blowing { get; private set; }
		static public int blowingCount { get; private set; }
		public static Color[] colors { get { return Jewel._stage._fragmentColors; } }

		public override void Load() {
			// An already unloaded jewel is not broken a second time.
			if (this.m_kcJewel.invalid) { return; }

			//!Dispatch for resizing
			this.blowing = true;
			this.m_kcJewel.Unload();
			this.m_kcJewel.gameObject.SetActive(false);
			this.m_kcJewel.transform.localScale = Vector3.one;

			this._sprite = this._sprite ?? (PackedSprite)this.flyweights.Acquire(1);
			var pos = this.m_kcJewel.transform.position;
			pos.z -= 1.0f;
			this._sprite.transform.position = pos;
			// A sprite that has not run Start yet is set to play animation 0 when it starts,
			// because playing right away would not take effect.
			if (this._sprite.Started) {
				this._sprite.PlayAnim(0);
			}
			else {
				Logger.LogWarning.Invoke("!_sprite.Started");
				this._sprite.defaultAnim = 0;
				this._sprite.playAnimOnStart = true;
			}
			this._sprite.SetAnimCompleteDelegate((sprite) => {
				this._sprite.SetAnimCompleteDelegate(null);
				this.Fire();
			});
		}

		public override void Fire() {
			this.blowing = false;
			if (!this._sprite) { return; }
			this.flyweights.Release(this._sprite, 1);
			this._sprite = null;
		}
	}
}
