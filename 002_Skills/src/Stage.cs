/*
 * Runs a 7 by 7 jewel-matching board as a Unity component: it pools the jewel objects, builds a
 * board with no ready match and at least one move, and then drives play frame by frame. Each
 * Update calls the simulator, then the single current input action, then only the head of a linked
 * list of reactions, then every passive. Reactions such as Swap, Match and Fall move play forward
 * by queueing other reactions at the front or back of the list and removing themselves. Remove
 * appends a fresh Match whenever the list would be left empty, so Update still has a head to call.
 * Begin can only run after the _Start coroutine has filled the pool and set started; Begin resets
 * the round, builds the board and queues the intro reactions. Nested classes handle touch and
 * mouse picking, the cascade steps, the end-of-round cleanup and the hyper-jewel blasts, which run
 * as coroutines on this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Calvirix;


public class Stage : CaramelBehaviour, ISkills
{
//$ declarations
    public const int ROW          = 7;
    public const int COL          = 7;
    /// <summary>
    /// 49 cells. _Start creates exactly this many pooled jewels, and NewBoard unloads the board
    /// only when fewer than this many jewels are free.
    /// </summary>
    public const int CAPACITY     = ROW * COL;
    /// <summary>
    /// Minimum drag length before PickRhs turns a swipe into a neighbour pick; shorter drags pick
    /// no jewel.
    /// </summary>
    public const float DRAG_DELTA = 20f;    
    public const int MIN_MATCH    = 3;

    /// <summary>
    /// Design resolution used by the viewport code: a 640 by 960 layout. Half of SCREENH_L, which
    /// is 568, caps the orthographic size on tall screens.
    /// </summary>
    private const float SCREENW   = 640f;
    private const float SCREENH   = 960f;
    private const float SCREENH_L = 1136f;
    
    /// <summary>
    /// Object pools. _Start takes every board jewel from _flyweights index 0 and waits for all
    /// three pools to report started. The hyper animations draw index 3 (the Hyper2 star) and index
    /// 0 (the Hyper3 sparkle) from _hyperEffects. Begin releases everything held by _hyperEffects
    /// and _minimonfly.
    /// </summary>
    [SerializeField] private Flyweights _flyweights;
    [SerializeField] private Flyweights _hyperEffects;
    [SerializeField] private Flyweights _minimonfly;

    /// <summary>
    /// Passed unchanged to every Skills.Hint that Hint queues, including the automatic hint from
    /// IdleProcess.
    /// </summary>
    public  int _hints = 1;
    /// <summary>
    /// Setup turns this off and WaitForTimeAttackResult.ClearHypers turns it on. While it is off,
    /// instantMatch reports 0, so Fall.ApplyGravity accepts refills that already contain matches
    /// and rerolls only boards with no move.
    /// </summary>
    [SerializeField] private bool _instantMatchEnabled = false;
    /// <summary>
    /// Read by IdleProcess, which counts idle time only while this is true. HyperBang.DoNothing's 3
    /// second escape timer also advances only while it is true.
    /// </summary>
    [SerializeField] private bool _updatingTimer = false;
    /// <summary>
    /// When true, a finished swap skips the Match step and the swipe correction, Match.React skips
    /// the judge, and PitfallWatchDog waits without acting.
    /// </summary>
    [SerializeField] private bool _stopWatchEnabled = false;

    public Color[] _fragmentColors = new Color[]
    {
        new Color(1f, 0f, 0f, 1f),
        new Color(0.86f, 0.74f, 0f, 1f),
        new Color(0.12f, 0.59f, 0f, 1f),
        new Color(0f, 0.24f, 1f, 1f),
        new Color(0.35f, 0f, 0.59f, 1f),
        new Color(1f, 1f, 1f, 1f),
        new Color(1f, 0.2f, 0f, 1f)
    };

    public Color[] _flashColors = new Color[]
    {
        new Color(1f, 0f, 0f, 1f),
        new Color(0.9764706f, 1f, 0.13333334f, 1f),
        new Color(0.39607844f, 1f, 0.13333334f, 1f),
        new Color(0f, 0f, 1f, 1f),
        new Color(1f, 0f, 0.9843137f, 1f),
        new Color(1f, 1f, 1f, 1f),
        new Color(0.99607843f, 0.2627451f, 0f, 1f) 
    };
    
    public int    _pendingReactons = 0;
    public string _actionName;
    public string _reactionName;
    
    public int    _freeJewelCount = 0;
    public int    _fallingCount = 0;
    public int    _validMatch = 0;
    
    /// <summary>
    /// Seconds for each of the two tweens a Swap starts; the swap finishes when both have
    /// completed.
    /// </summary>
    public float _swapDuration = 0.15f;

    /// <summary>
    /// A Fall supplied through JewelFreeFall. WaitForFallingJewels uses it once in place of a plain
    /// Fall and then clears it.
    /// </summary>
    private Fall _jewelFreeFall = null;
    /// <summary>
    /// Jewels off the board and waiting for a cell. _Start puts all 49 here. Arrange assigns cells
    /// in list order without removing the jewels. They leave the list in NewBoard (one at a time)
    /// or in Scribe.Write(Stage) (all at once after a Fall). MissingJewelCollector puts back
    /// invalid jewels that are found nowhere else.
    /// </summary>
    [SerializeField] private List<Jewel> _freeJewels = new List<Jewel>(CAPACITY);
    /// <summary>
    /// Category count. Setup resets it to 7, and any other value makes
    /// ProcessExcludingBlockCategory drop one random category from the creatable set.
    /// GetValidBlockCategory uses 0 to _maxCategory - 1 only when that set is empty.
    /// </summary>
    public int _maxCategory = 7;
    /// <summary>
    /// Flags read by the hyper coroutines. _ultraRainbowHyper makes AnimateHyper3 clear a second
    /// category; _ultraHyper widens the Hyper1 and Hyper2 blasts and raises their scores. Setup
    /// resets both to false.
    /// </summary>
    public bool _ultraRainbowHyper = false;
    public bool _ultraHyper = false;

    /// <summary>
    /// Cached at the end of _Start. Pick converts points with it, so picking before _Start
    /// completes would use a null transform.
    /// </summary>
    private Transform _myTransform;

    /// <summary>
    /// Fallback score for a plain Hyper1 blast when the block's category is outside 0 to 6; for 0
    /// to 6 a per-category value from StageControl is used instead.
    /// </summary>
    public static int HYPER_BLOCK_BASE_SCORE = 2500;

//# properties    
    public Flyweights flyweights
    {
        get
        {
            return _flyweights;
        }
    }

    public Flyweights hyperEffects
    {
        get
        {
            return _hyperEffects;
        }
    }
    
    public Flyweights minimonfly
    {
        get
        {
            return _minimonfly;
        }
    }

    public bool instantMatchEnabled
    {
        get
        {
            return _instantMatchEnabled;
        }
    }

    public bool updatingTimer
    {
        get
        {
            return _updatingTimer;
        }
        set
        {
            _updatingTimer = value;
        }
    }

    public bool stopWatchEnabled
    {
        get
        {
            return _stopWatchEnabled;
        }
        set
        {
            _stopWatchEnabled = value;
        }
    }

    public List<Jewel> freeJewels
    {
        get
        {
            return _freeJewels;
        }
    }

    public bool hasFreeJewels
    {
        get
        {
            return _freeJewels.Count > 0;
        }
    }

    /// <summary>
    /// The test is greater than one, not zero, because the caller is normally the head of the list
    /// itself. True means something else is queued behind it.
    /// </summary>
    public bool hasMoreReactions
    {
        get
        {
            return _reactions.Count > 1; 
        }
    }

    public Fall JewelFreeFall
    {
        set
        {
            _jewelFreeFall = value;
        }
    }

    /// <summary>
    /// Each read draws a new random category through GetValidBlockCategory.
    /// </summary>
    public Jewel.Category randomCategory
    {
        get
        {
            return GetValidBlockCategory();
        }
    }

//# member functions
    public Vector3 WorldPosition(int x, int y)
    {
        // Adds the board-local offset from Jewel.Position to the stage's world position; the
        // stage's rotation and scale are not applied.
        Vector3 wp = this.transform.position;
        wp += Jewel.Position(x, y);
        return wp;
    }
    
//$ agent
    private void Awake()
    {
        // Runs in Awake so the camera viewport is set before the first frame is rendered.
        AdjustViewPort(_camera);        

        if (UIManager.Exists())
            UIManager.instance.warnOnNonUiHits = false;
    }

    public void Start()
    {
        // started guards against building the pool twice. The coroutine runs on UIManager, so
        // Setup's StopAllCoroutines on this component does not cancel it.
        if(!started)
        {
            UIManager.instance.StartCoroutine(_Start());            
        }
    }
        
    public IEnumerator _Start()
    {   
        // A no-op action and a no-op head reaction are installed before the first yield, so Update
        // has something to call on every frame while the pools are still starting.
        Stage.IAction action = new Stage.NoAction();
        NewAction(action);
        
        Stage.IReaction reaction = new Stage.NoReaction();
        AddFirst(reaction);
            
        Jewel.NewStage(this);

        // Each pool, and the Speaker when it is enabled, must finish starting before any jewel is
        // acquired.
        while (!_flyweights.started)
            yield return null;

        while (!_hyperEffects.started)
            yield return null;        

        while (!_minimonfly.started)
            yield return null;
            
        if (Speaker.instance.enabled)
        {
            while (!Speaker.instance.started)
                yield return null;
        }
      
        // Builds the pool of 49 jewels. Each is renamed with a suffix from 1 to 49, parented to
        // the stage, and recorded both in _jewels (every jewel) and in _freeJewels (not yet
        // placed).
        for (int i = 0; i < CAPACITY; ++i)
        {
            GameObject go = (GameObject)_flyweights.Acquire(0);
            Jewel j = go.GetComponent<Jewel>();

            go.name = string.Format("{0}_{1}", go.name, i + 1);

            if (!j)
                Logger.LogError("unable to find a jewel component.");

            j.transform.parent = transform;

            _jewels.Add(j);
            _freeJewels.Add(j);
        }
                
        _myTransform = this.transform;
            
        // Set last, after _myTransform, so any check of started sees a complete pool.
        started = true;
    }

    /// <summary>
    /// Every pooled jewel, whether or not it is on the board. MissingJewelCollector scans this list
    /// to recover jewels that are neither placed nor free.
    /// </summary>
    private List<Jewel> _jewels = new List<Jewel>();

    [SerializeField] private StageControl _controls;
    [SerializeField] private Transform _components;
    /// <summary>
    /// Public field. Writing it directly skips the action switching done by the inputEnabled
    /// property.
    /// </summary>
    public bool _inputEnabled = false;
    
    public StageControl controls
    {
        get
        {
            return _controls;
        }
    }
    
    public Transform components
    {
        get
        {
            return _components;
        }
    }
    
    public bool started
    {
        get;
        private set;
    }
    
    public bool inputEnabled
    {
        get
        {
            return _inputEnabled;
        }
        // Enabling while the scoreboard reports a pause returns before storing anything, so both
        // the flag and the action stay as they were. Enabling replaces only a NoAction, which
        // keeps a PickLhs or PickRhs already in progress. Disabling always installs NoAction,
        // which drops any half-picked jewel.
        set
        {
            if(value)
            {
                if(Scoreboard.instance.pausedInGame)
                    return;
                    
                if(this._action is Stage.NoAction)
                {
                    Stage.IAction action = new Stage.PickLhs();
                    NewAction(action);
                }
            }
            else
            {
                Stage.IAction action = new Stage.NoAction();
                NewAction(action);
            }

            _inputEnabled = value;
        }
    }

    private void Setup()
    {
        // Resets state for a new round. StopAllCoroutines stops coroutines started on this
        // component, such as hyper animations and idle blinking. After the clears, _reactions is
        // empty, so Begin must queue at least one reaction before the next Update reads
        // _reactions.First.
        StopAllCoroutines();

        _reactions.Clear();
        _passives.Clear();
        
        Jewel.simulator.tickables.Clear();

        if (_reactions.Count > 0)
        {
            for (LinkedListNode<Stage.IReaction> food = _reactions.First; food != null; food = food.Next)
            {
                if (food.Value is Stage.NoReaction)
                {
                    _reactions.Remove(food);
                    break;
                }
            }
        }

        // Returns the per-round flags to their defaults: all seven categories, no ultra effects,
        // no instant-match checks and no Hyper3 animation counted as running.
        _maxCategory = 7;
        _ultraRainbowHyper = false;
        _ultraHyper = false;        
        _instantMatchEnabled = false;
        _hyper3skills = 0;
    }

    /// <summary>
    /// Category indices that new jewels may take, rebuilt by ProcessExcludingBlockCategory. It
    /// holds all of 0 to 6, or six of them when one is excluded.
    /// </summary>
    private List<int> _creatableBlockCategorySample = new List<int>();

    public List<int> GetCreatableClockCategories()
    {
        return _creatableBlockCategorySample;
    }

    private bool IsValidBlockCategory(Jewel.Category category)
    {
        if(_creatableBlockCategorySample.Contains((int)category))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// When the creatable list has entries, one is drawn uniformly; only an empty list falls back
    /// to 0 .. _maxCategory - 1. Example: with category 2 excluded, the list is {0,1,3,4,5,6} and
    /// each entry has a one-in-six chance.
    /// </summary>
    private Jewel.Category GetValidBlockCategory()
    {
        int cat = Random.Range(0, _maxCategory);

        if(_creatableBlockCategorySample.Count > 0)
        {  
            int rand = Random.Range(0, _creatableBlockCategorySample.Count);
            cat = _creatableBlockCategorySample[rand];
        }

        return (Jewel.Category)cat;
    }
    
    /// <summary>
    /// -4 is the value meaning no such block; any other type counts as present.
    /// </summary>
    private bool HasRaidRedWhiteHyperBlock()
    {
        if(StageControl.instance.raidRedWhiteHyperBlockType != -4)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns -4 while _maxCategory is 7. That value matches none of the indices 0 to 6, so
    /// nothing is excluded. Otherwise it picks one of 0 to 6 at random, never the raid block type
    /// when one is set. Example: raid type 3 gives the candidates {0,1,2,4,5,6}.
    /// </summary>
    private int GetExcludeBlockCategory()
    {
        int excludeBlockCategory = -4;
        List<int> excludeCategories = new List<int>();

        if(_maxCategory != 7)
        {
            for(int i=0; i<7; ++i)
            {
                if(HasRaidRedWhiteHyperBlock())
                {
                    if(StageControl.instance.raidRedWhiteHyperBlockType != i)
                        excludeCategories.Add(i);
                }
                else
                {
                    excludeCategories.Add(i);
                }
            }

            int rand = Random.Range(0, excludeCategories.Count);
            excludeBlockCategory = excludeCategories[rand];
        }
        
        return excludeBlockCategory;
    }

    private void ProcessExcludingBlockCategory()
    {
        int excludeBlockCategory = -4;

        excludeBlockCategory = this.GetExcludeBlockCategory();

        // Rebuilds the list from scratch each round as 0 to 6 minus the chosen index, so -4 keeps
        // all seven.
        _creatableBlockCategorySample.Clear();
        
        for(int i=0; i<7; ++i)
        {
            if(excludeBlockCategory != i)
            {
                _creatableBlockCategorySample.Add(i);
            }
        }
    }

    /// <summary>
    /// Starts a round and needs _Start to have finished, so that the free list is filled and
    /// _myTransform is cached. The order is: state reset, then judge and scoreboard, controls,
    /// categories, the board, the queued intro reactions, and finally input.
    /// </summary>
    public void Begin()
    {
        Logger.LogWarning("Stage.Begin");

        Speaker.instance.StopLoop(SoundTags.MAX);
        
        Setup();
        
        // Only the league and time-attack modes set a judge; any other mode keeps whatever _judge
        // already holds.
        switch(Scoreboard.instance.mode)
        {
            case GAME_MODE.LEAGUE:
            _judge = new JudgeWithTimeAttack(this, new Scoreboard.TimeAttackLeagueCounter());
            break;
            
            case GAME_MODE.TIMEATTACK:
            _judge = new JudgeWithTimeAttack(this, new Scoreboard.TimeAttackCounter());
            break;
            
            default:
            break;
        }
                    
        Scoreboard.instance.Reset();

        _controls.Setup(this);

        ProcessExcludingBlockCategory();
        
        // A fresh Scribe each round. Its Read marks a jewel's category as Max before placement,
        // and its Write(Stage) releases refilled jewels to fall.
        _scribe = new Stage.Scribe();

        this._hyperEffects.ReleaseAll();
        this._minimonfly.ReleaseAll();

        // Snaps each new jewel straight to its destination, so the opening board appears in place
        // instead of falling in.
        System.Action<Jewel> doer = new System.Action<Jewel>(
            delegate(Jewel j)
            {
                j.transform.localPosition = j.dest;
            }
        );
          
        NewBoard(doer);
        
        _scribe.Begin();

        // Queued ahead of ReadyGo, so the start-score texts play before the countdown begins.
        if(Scoreboard.instance.minimonStartScore > 0)
            AddLast(new Stage.StartScoreAnimate(Scoreboard.instance.minimonStartScore, controls._startMinimonScore));

        if(Scoreboard.instance.startBonusScore > 0)
            AddLast(new Stage.StartScoreAnimate(Scoreboard.instance.startBonusScore, controls._startBonusScore));
        
        if(Scoreboard.instance.StartFever)
        {
            this.controls.feverTime.feverEnabled = true;
        }
        
        // Runs when the second ReadyGo animation ends. At most one intro animation is queued,
        // checked in this order: six-mode or super-mix items, then the special bonus item, then
        // any minimon effect. Only when none of these applies does the timer start here. Minimon
        // displays and the extra-time bonus are queued after that animation.
        AddLast(new Stage.ReadyGo(delegate(Stage s)
        {
            UIManager.instance.UnlockInput();

            if(controls.items.HasFlag(CalvirixItem.SixMode) || controls.items.HasFlag(CalvirixItem.SuperMix))
            {
                AddLast(new Skills.SplashAnimation(controls.sixMode));
            }
            else if(controls.items.HasFlag(CalvirixItem.SpecialBonus30))
            {
                AddLast(new Skills.SplashAnimation(controls.SpecialBonus30));
            }
            else if(controls.minimonStartFever || controls.minimonBasicScore || controls.minimonComboTime)
            {
                AddLast(new Skills.ComboTimeAnimation(controls.minimonEffect.MinimonBasicPlus, controls.minimon, controls.helpMinimon));
            }
            else
            {
                controls.StartTimer();
            }

            if(this.controls.minimon != MinimonList.None)
            {
                this.AddLast(new Skills.ShowPlayMinimon(this.controls.minimon, true));
            }

            if(this.controls.helpMinimon != MinimonList.None)
            {
                this.AddLast(new Skills.ShowPlayMinimon(this.controls.helpMinimon, false));
            }

            if(Scoreboard.instance.minimonPlusTime > 0)
            {
                this.AddLast(new Skills.MinimonStartTimePlus(Scoreboard.instance.minimonPlusTime));
            }
        }));

        // Installs PickLhs now unless the scoreboard is paused. UI input itself stays locked until
        // the ReadyGo callback unlocks it.
        inputEnabled = true;
        
        // Added directly rather than through PassiveInserter, which is allowed here because Update
        // is not iterating _passives at this point.
        _passives.AddLast(new Stage.IdleProcess());
    }

    /// <summary>
    /// Builds a full board that has no ready match and at least one move. All generation queries
    /// run between _judge.Store and _judge.Restore. The doer callback decides where each placed
    /// jewel ends up.
    /// </summary>
    public void NewBoard(System.Action<Jewel> doer)
    {
        _judge.Store();
     
        // The if has no braces and guards the whole nested loop. Board jewels are unloaded only
        // when some jewels are in use, that is, when fewer than 49 are free.
        if(freeJewels.Count < CAPACITY)
        for (int row = 0; row < ROW; ++row)
        {
            for (int col = 0; col < COL; ++col)
            {
                if (Jewel.board[col, row] != null && !Jewel.board[col, row].invalid)
                    Jewel.board[col, row].Unload();
            }
        }

        Arrange();
        
        HashSet<Jewel> observables;
        
        int safetyCounter = 0;
        
        // Regenerates until the judge finds no match and the board has a move. A match re-reads
        // only the matched jewels; a board with no match and no move re-reads every jewel. After
        // 30 regenerations the loop logs an error and keeps the current board. Example: a first
        // fill with one 3-match re-reads those three jewels and checks again.
        while (true)
        {
            if (!_judge.Query(out observables))
            {
                if(movable)
                    break;

                foreach (Jewel o in Jewel.board)
                    if (o) _scribe.Read(o);
            }
            
            if(++safetyCounter > 30)
            {
                Logger.LogError("unable to prepare the board in time.");
                break;
            }
            
            foreach (Jewel o in observables)
            {
                _scribe.Read(o);
            }
            
            Jewel.dirty = true;
        }

        // Commits the placed jewels. Each is dispatched, positioned by doer, taken off the free
        // list and recorded with the scribe.
        for (int row = 0; row < ROW; ++row)
        for (int col = 0; col < COL; ++col)
        {
            Jewel j = Jewel.board[col, row];
            
            if (null == j)
                continue;
                
            j.Dispatch(true);
            doer(j);
            
            _freeJewels.Remove(j);

            _scribe.Write(j);
        }
        
        _judge.Restore();
    }

    /// <summary>
    /// Polled each frame by the end-of-round reactions; returns true while the board is still
    /// settling. If free jewels remain, it also queues a Fall at the head and reports true, so the
    /// refill happens on the next frame. Otherwise it reports true while any jewel is falling, any
    /// cell is empty, or any jewel is unlanded or swapping.
    /// </summary>
    public bool WaitForFallingJewels()
    {
        if (hasFreeJewels)
        {        
            Logger.Log("addFall");
            if (_jewelFreeFall != null)
            {
                AddFirst(_jewelFreeFall);
            }
            else
            {
                AddFirst(new Stage.Fall());
            }
            
            _jewelFreeFall = null;
            
            return true;
        }
        
        if (Jewel.fallingCount > 0)
            return true;
        
        for (int row = 0; row < ROW; ++row)
        for (int col = 0; col < COL; ++col)
        {
            Jewel j = Jewel.board[col, row];
            
            if (!j || !j.pLanded)
                return true;
                
            if (j.swapping)
                return true;
        }
        
        return false;
    }

    /// <summary>
    /// Returns true as soon as one board jewel reports a move; the per-jewel test lives in
    /// Jewel.movable.
    /// </summary>
    private bool movable
    {
        get
        {
            for (int row = 0; row < ROW; ++row)
            for (int col = 0; col < COL; ++col)
            {
                Jewel j = Jewel.board[col, row];
                
                if ((null != j) && j.movable)
                    return true;
            }
            
            return false;
        }
    }
    
    /// <summary>
    /// Returns 0 while instant-match checks are off; otherwise the number of jewels the judge would
    /// clear right now.
    /// </summary>
    private int instantMatch
    {
        get
        {        
            if (!_instantMatchEnabled)
                return 0;
        
            HashSet<Jewel> bang;
        
            judge.Query(out bang);
        
            return bang.Count;
        }
    }
    
    /// <summary>
    /// Sums each landed jewel's own matchCount; empty cells and jewels still moving are skipped.
    /// </summary>
    public int matchCount
    {
        get
        {
            int count = 0;
            
            for (int row = 0; row < ROW; ++row)
            for (int col = 0; col < COL; ++col)
            {
                Jewel j = Jewel.board[col, row];
                
                if (!j || !j.pLanded)
                    continue;
                
                count += j.matchCount;
            }
            
            return count;
        }
    }
    
    /// <summary>
    /// Does nothing if a collector is already among the passives. Otherwise the new collector goes
    /// through AddLast(IPassive), which queues a PassiveInserter at the head of the reactions, so
    /// it starts on a later frame.
    /// </summary>
    public void CollectMissingJewels()
    {
        foreach (IPassive p in _passives)
        {
            if (p is MissingJewelCollector)
                return;
        }
        
        MissingJewelCollector p1 = new MissingJewelCollector();
        
        AddLast(p1);
    }

    /// <summary>
    /// Recolours the board as a checkerboard of two categories. a is drawn from the creatable list.
    /// b is drawn from the remaining entries when no valid base is given or the base equals a;
    /// otherwise b is the base. The first case needs at least two creatable categories. Minimon,
    /// Hyper3 and raid mission blocks keep their colour. Returns 49 regardless of how many jewels
    /// were recoloured.
    /// </summary>
    public int ColorSplashArrange(Jewel.Category baseCategory)
    {
        List<int> creatableBlockCategories = new List<int>(this.GetCreatableClockCategories());

        // Only 0 to 6 count as a base; any other value is treated as None.
        if((int)baseCategory < 0 || 7 <= (int)baseCategory)
            baseCategory = Jewel.Category.None;

        Jewel.Category a, b;
        int i = Random.Range(0, creatableBlockCategories.Count);
        a = (Jewel.Category)creatableBlockCategories[i];
        creatableBlockCategories.RemoveAt(i);
        if(baseCategory == Jewel.Category.None || baseCategory == a)
        {       
            i = Random.Range(0, creatableBlockCategories.Count);
            b = (Jewel.Category)creatableBlockCategories[i];
            creatableBlockCategories.RemoveAt(i);
        }
        else
        {
            b = baseCategory;
        }

        for (int row = 0; row < ROW; ++row)
        {
            for (int col = 0; col < COL; ++col)
            {
                Jewel j = Jewel.board[col, row];
                
                if (null == j)
                    continue;
                
                if (j.minimonBlock)
                    continue;

                if (j.category == Jewel.Category.Hyper3)
                    continue;

                if (j.pIsRedWhiteRaidMissionBlock)
                    continue;

                // Even columns take a and odd columns take b, and the swap after each row flips
                // them. Example with a = 1 and b = 4: row 0 reads 1,4,1,4,1,4,1 and row 1 reads
                // 4,1,4,1,4,1,4.
                j.category = ((col % 2) == 0 ? a : b);
                j.Dispatch(false);
            }

            Jewel.Category tmp = a;
            a = b;
            b = tmp;
        }
       
        return CAPACITY;
    }

    /// <summary>
    /// Places free jewels into empty cells and returns how many were placed, or 0 if the free list
    /// is empty. Each column is scanned from its bottom row up, and the fallen-th free jewel fills
    /// each empty cell. The list is consumed in order but not shortened here. If it runs out, a
    /// MissingJewelCollector is queued and the partial count is returned.
    /// </summary>
    private int Arrange()
    {
        if (_freeJewels.Count == 0)
            return 0;
        
        int count    = 0;
        int fallen   = 0; 
        float width  = 88f;
        float height = 88f;

        for (int col = 0; col < ROW; ++col)
        {       
            float y = 0;
            int j   = COL - 1;
            int row = -1;
            while (j >= 0)
            {
                if (!Jewel.board[col, j])
                {
                    if (_freeJewels.Count <= fallen)
                    {
                        Logger.LogError("unable to find jewels : " + _controls.remains);
                        AddLast(new Stage.MissingJewelCollector());
                        automatorEnabled = false;
                        return count;
                    }
                    
                    Jewel k = _freeJewels[fallen];
                    // important first
                    k.Load(col, j); 
                    _scribe.Read(k);

                    // Spawn height grows by one tile for each new jewel in the column (0, 88, 176
                    // ...) and is raised to at least one tile above the jewel below. New jewels
                    // therefore stack above existing ones instead of overlapping them. x centres
                    // the jewel in its 88-unit column; column 2 gives 220.
                    y = (++row) * height;
                    
                    Jewel l = k.bottom;                    
                            
                    // to prevent flash.
                    if (null != l)
                        y = Mathf.Max(l.transform.localPosition.y + height, y);

                    k.transform.localPosition = new Vector3(col * width + width * 0.5f, y, 0);

                    ++count;
                    ++fallen;
                }

                --j;
            }
        }
        
        Jewel.dirty = true;
        
        return count;
    }

//$ skills
// flash skills
    public void Unlock()
    {
        for (int row = 0; row < ROW; ++row)
        for (int col = 0; col < COL; ++col)
        {
            Jewel j = Jewel.board[col, row];
            
            if (null == j)
                continue;
            
            if (!j.locked)
                continue;
            
            j.flash.Load();
            j.locked = false;
        }
        
        Scoreboard.instance.Clear(Obstacle.Lock);
    }

    public void Refresh()
    {
        Stage.IReaction skill = new Skills.Refresh();
                
        // Queued at the tail, so it runs after every pending reaction; RefreshDrops and Hint go to
        // the head instead.
        AddLast(skill);
    }

    private bool _blinded = false;
    
    public bool blinded
    {
        get
        {
            return _blinded;
        }
        private set
        {
            _blinded = value;
        }
    }
    
    /// <summary>
    /// Blind and Unblind are idempotent: the flag stops a second call from queueing another
    /// animation. Only Unblind clears the Blind obstacle.
    /// </summary>
    public void Blind()
    {
        if (blinded)
            return;
        
        blinded = true;
        
        AddLast(new Skills.BlindAnimation(true));
    }
    
    public void Unblind()
    {
        if (!blinded)
            return;
        
        blinded = false;
        
        AddLast(new Skills.BlindAnimation(false));

        Scoreboard.instance.Clear(Obstacle.Blind);
    }
        
    /// <summary>
    /// The single current input handler. NewAction replaces it outright, so a PickLhs and a PickRhs
    /// never run at the same time.
    /// </summary>
    private IAction _action = null;
    
    public void NewAction(Stage.IAction action)
    {
        _action = action;
    }
    
    /// <summary>
    /// Update runs only the head of this list each frame. Reactions advance play by queueing others
    /// at the front (to run next) or the back (to run later) and then removing themselves.
    /// </summary>
    private LinkedList<IReaction> _reactions = new LinkedList<IReaction>();
    
    /// <summary>
    /// NewFirst and NewLast both replace the current head, and both need a non-empty list because
    /// LinkedList.RemoveFirst throws on an empty one. NewFirst keeps the replacement at the head;
    /// NewLast sends it to the back.
    /// </summary>
    public void NewFirst(Stage.IReaction reactor)
    {
        _reactions.RemoveFirst();
        _reactions.AddFirst(reactor);
    }
    
    public void NewLast(Stage.IReaction reaction)
    {
        _reactions.RemoveFirst();
        _reactions.AddLast(reaction);
    }
    
    public void AddFirst(Stage.IReaction reaction)
    {
        _reactions.AddFirst(reaction);
    }
    
    public void AddLast(Stage.IReaction reaction)
    {
        _reactions.AddLast(reaction);    
    }
    
    /// <summary>
    /// If the list would be left empty, a Match is appended. A lone Match then acts as the resting
    /// head: it re-queries the judge each frame and removes itself only once something else is
    /// queued.
    /// </summary>
    public bool Remove(Stage.IReaction reaction)
    {
        bool result = _reactions.Remove(reaction);
        
        if (_reactions.Count == 0)
        {
            AddLast(new Stage.Match());
        }
        
        return result; 
    }
    
    public bool Contains(Stage.IReaction reaction)
    {
        if (_reactions.Count == 0) 
            return false;
        
        return _reactions.Contains(reaction);
    }

    /// <summary>
    /// Maps a world point to a board cell in the stage's local space. Columns are 88 units wide
    /// starting at x = 0; rows grow downward and are offset by 44. Example: local (100, -100) gives
    /// col = floor(100/88) = 1 and row = floor(-56/-88) = 0. Points off the 7 by 7 grid return
    /// null.
    /// </summary>
    public Jewel Pick(Vector3 point)
    {
        Vector3 g = _myTransform.InverseTransformPoint(point);
    
        int col = Mathf.FloorToInt(g.x / 88f);
        int row = Mathf.FloorToInt((g.y + 44f) / -88f);
    
        if (col >= ROW || row >= COL || col < 0 || row < 0)
            return null;
            
        return Jewel.board[col, row];
    }
    
    /////////////////////////////////////////////////////////////////////
    /// Main loop routine.
    /////////////////////////////////////////////////////////////////////
    private void Update()
    {
        // While jewels are waiting to be placed, the scoreboard's time is delayed by this frame's
        // duration.
        if (hasFreeJewels)
            Scoreboard.instance.DelayTime(Time.deltaTime);
    
        // Order each frame: simulator, current action, head reaction, then every passive. Passives
        // must not change _passives directly during this loop. Remove(IPassive) and
        // AddLast(IPassive) instead queue PassiveRemover and PassiveInserter reactions, which edit
        // the list on a later frame.
        Jewel.simulator.React(this);
    
        _action.Act(this);
        _reactions.First.Value.React(this);
    
        foreach (Stage.IPassive i in _passives)
        {
            i.React(this);
        }
    }
    
    
    /// <summary>
    /// Set when the application quits, so OnDisable skips unloading jewels during shutdown.
    /// </summary>
    private bool _quitted = false;
    
    // Sent to all game objects when the player quits.
    private void OnApplicationQuit()
    {
        _quitted = true;
    }
    
    public void OnDisable()
    {
        if (_quitted)
            return;

        // Unloads every board jewel when the stage is disabled for any reason other than quitting.
        for (int row = 0; row < ROW; ++row)
        for (int col = 0; col < COL; ++col)
        {
            Jewel j = Jewel.board[col, row];
            
            if (null != j)
                j.Unload();
        }
    }
    
    public bool automatorEnabled
    {
        get
        {
            return false; 
        }
        set { }
    }

    public bool _drawTestingGui = true;
    public bool _automatorEnabled = false;
    public bool _automatorFirst = true;
    public bool _automatorKnowsBigHead = false;
    public float _automatorInterval = 1.0f;
    public int _automatorInterrupted = -1;
    
    /// <summary>
    /// Adjusted in Awake by AdjustViewPort.
    /// </summary>
    public Camera _camera;

    /// <summary>
    /// All of these run every frame in Update, after the head reaction.
    /// </summary>
    private LinkedList<IPassive> _passives = new LinkedList<IPassive>();
    
    private IJudge _judge;
    
    public IJudge judge
    {
        get
        {
            return _judge;
        }
    }
    
    /// <summary>
    /// Replaced by a fresh Scribe in Begin; NewBoard, Arrange, Match and Fall report to it.
    /// </summary>
    public Stage.IScribe _scribe;
    
    /// <summary>
    /// Number of AnimateHyper3 coroutines in progress; Hyper3skills is true while any are running.
    /// </summary>
    private int _hyper3skills = 0;

    /// <summary>
    /// Callbacks that run before the result is sent. WaitForTimeAttackResult.Send queues a
    /// PostProcess that runs them one per frame, first added first.
    /// </summary>
    private List<System.Action<Stage>> _postProcess = new List<System.Action<Stage>>();

    public List<System.Action<Stage>> postProcess
    {
        get
        {
            return _postProcess;
        }
    }
       
    /// <summary>
    /// Screens whose height-to-width ratio is between 1.5 and 1.825 use the whole screen. Their
    /// orthographic half-height is height x 640 / width / 2, capped at 568. Example: 640 x 960
    /// gives 480, and 750 x 1334 gives 569.2, which is capped to 568. Other ratios are letterboxed
    /// to a 2:3 view.
    /// </summary>
    public static void AdjustViewPort(Camera camera)
    {
        float ih = (float)Screen.height / (float)Screen.width;
        float il = 1.775f;

        if (ih <= il + .05f && ih >= 1.5f)
        {
            float orthosize = (float)Screen.height * Stage.SCREENW / (float)Screen.width * .5f;
        
            camera.orthographicSize  = Mathf.Min(orthosize, Stage.SCREENH_L * .5f);
            camera.aspect            = (float)Screen.width / (float)Screen.height;
            camera.rect              = new Rect(0, 0, 1, 1);
        }
        else
        {
            AdjustViewPortLetterBoxed(camera);
        }
    }
    
    /// <summary>
    /// Ensures one extra camera named Clearer exists. It renders no layers (culling mask 0) and
    /// only clears to a solid colour. Its depth of -100 makes it draw first, filling the bars left
    /// by a letterboxed viewport. An existing Clearer is reused as it is.
    /// </summary>
    private static void AllocClearCamera()
    {
        Debug.LogWarning("allocate clearer...");
        GameObject clearer = GameObject.Find("/Clearer");
        Camera camera = null;
        if (clearer == null) 
        {
            clearer = new GameObject("Clearer");
            camera = clearer.AddComponent<Camera>();
            camera.isOrthoGraphic = true;
            camera.cullingMask  = 0;
            camera.clearFlags = CameraClearFlags.Color;
            camera.backgroundColor = new Color32(48, 23, 6, 255);
            camera.depth      = -100f;
        }
    }
    
    public static void AdjustViewPortLetterBoxed()
    {
        AdjustViewPortSize(Camera.main, (1f / 1.5f));
    }
    
    private static void AdjustViewPortLetterBoxed(Camera camera)
    {       
        AdjustViewPortSize(camera, (1f / 1.5f));
    }
    
    /// <summary>
    /// Shrinks the camera rect to the target aspect and centres it; an exact aspect match returns
    /// before any change. A wider screen keeps full height and narrows the width: 1024 x 768 gives
    /// modifiedH = 0.8 and modifiedW = 640 x 0.8 / 1024 = 0.5, so the rect has x 0.25 and width
    /// 0.5. A taller screen keeps full width: 640 x 1280 gives modifiedW = 1 and modifiedH = 960 /
    /// 1280 = 0.75, so the rect has y 0.125 and height 0.75.
    /// </summary>
    private static void AdjustViewPortSize(Camera camera, float aspect)
    {
        float screenAspect  = (float)Screen.width / (float)Screen.height;
        float crieteriaAspect = aspect;
        
        if (screenAspect == crieteriaAspect)
            return;
        
        if (screenAspect > crieteriaAspect)
        {        
            float modifiedH = Screen.height / Stage.SCREENH;          
            float modifiedW = Stage.SCREENW * modifiedH / Screen.width;
            
            camera.rect = new Rect((1f - modifiedW) * 0.5f, 0, modifiedW, 1f);
        }
        else
        {
            float modifiedW = Screen.width / Stage.SCREENW;
            float modifiedH = Stage.SCREENH * modifiedW / Screen.height;
            
            camera.rect = new Rect(0, (1f - modifiedH) * 0.5f, 1f, modifiedH);
        }
        
        AllocClearCamera();
        // The adjusted camera stops clearing, so the Clearer camera's colour shows in the bars
        // around the reduced viewport.
        camera.clearFlags = CameraClearFlags.Nothing;
    }
    
    /// <summary>
    /// Enlarges the orthographic size only when the screen is narrower than 2:3, keeping 640 units
    /// of width visible. Example: aspect 0.5 gives correctRatio 1.333 and a size of 640.
    /// </summary>
    private void AdjustOrthographicSize()
    {
        float criteriaAspect = (1f / 1.5f);

        float seenAspect     = (float)Screen.width / (float)Screen.height;
        float correctRatio   = criteriaAspect / seenAspect;

        if (criteriaAspect > seenAspect)
        {
            _camera.orthographicSize = correctRatio * Stage.SCREENH * .5f;
        }
    }
    
//$ skills
    public void RefreshDrops()
    {
        // RefreshDrops and Hint go to the head of the queue, so they run on the next frame ahead
        // of anything pending.
        Stage.IReaction skill = new Skills.RefreshDrops();
        
        AddFirst(skill);
    }
    
    public void Hint()
    {
        Stage.IReaction skill = new Skills.Hint(_hints);
        
        AddFirst(skill);
    }
    
    public void MakeHyper()
    {
        // Passes Jewel.Category.Max when no category is given.
        MakeHyper(Jewel.Category.Max);
    }
    
    public void MakeHyper(Jewel.Category c)
    {
        AddLast(new Skills.Hyperize(c));
    }

    public void Lock()
    {
        Lock(1);
    }
    
    public void Lock(int count)
    {
        AddLast(new Skills.Lock(count));
    }

    public void AddLast(Stage.IPassive skill)
    {
        // Passives are added through a PassiveInserter at the head, so the change lands on the
        // next frame and never while Update is iterating _passives.
        AddFirst(new PassiveInserter(skill));
    }
    
    public void Remove(Stage.IPassive skill)
    {
        AddFirst(new PassiveRemover(skill));
    }

    /// <summary>
    /// Starts the bonus chance. It re-enables combo charge and plays Surprize on every board jewel.
    /// It then queues a ReadyGo whose callback unlocks UI input, freezes each unequipped jewel on
    /// its category's animation, and hands over to StageControl.TimeBonusChance.
    /// </summary>
    public void BonusChance()
    {
        Scoreboard.instance.LockComboCharge = false;

        for (int row = 0; row < ROW; ++row)
        for (int col = 0; col < COL; ++col)
        {
            Jewel j = Jewel.board[col, row];

            if (!j)
            {
                Logger.LogError("j == null");
                continue;
            }

            j.Surprize();
        }

        AddLast(new Stage.ReadyGo(delegate(Stage s)
        {
            UIManager.instance.UnlockInput();

            foreach (Jewel k in Jewel.board)
            {
                if (k && k.equipped == Equipment.None)
                {
                    k.sprite.PlayAnim((int)k.category);
                    k.sprite.PauseAnim();
                }
            }

            StageControl.instance.TimeBonusChance();
        }));
    }

    /// <summary>
    /// For two seconds of wall-clock time after creation, scans every pooled jewel each frame.
    /// Invalid jewels not yet in the free list are added back; any other inactive jewel is
    /// reactivated. After that it removes itself through PassiveRemover. Because it uses DateTime,
    /// pauses of the game timer do not extend it.
    /// </summary>
    private class MissingJewelCollector : Stage.IPassive
    {        
        private System.DateTime _birth;
        
        public MissingJewelCollector()
        {
            _birth = System.DateTime.Now;
        }
        
        public void React(Stage s)
        {
            if ((System.DateTime.Now - _birth).TotalSeconds < 2)
            {
                CollectMissingJewels(s);
            }
            else
            {
                s.Remove(this);
            }
        }
        
        private void CollectMissingJewels(Stage s)
        {
            List<Jewel> free = s.freeJewels;

            for (int i = 0; i < s._jewels.Count; ++i)
            {
                Jewel a = s._jewels[i];
                
                if (!a)
                    continue;
                
                if (a.invalid && !free.Contains(a))
                {
                    free.Add(a);
                }
                else if (!a.gameObject.activeSelf)
                {
                    a.gameObject.SetActive(true);
                }
            }
        }
    }
    
    /// <summary>
    /// Input action that waits for the first jewel. Each frame it polls touch or mouse. Once a
    /// landed jewel is picked, the jewel is marked with a focus and the stage switches to a PickRhs
    /// that copies this pick.
    /// </summary>
    public class PickLhs : Stage.IAction
    {
        protected static float _feverTime = Time.time + 3f;

        public Jewel lhs
        {
            get;
            protected set;
        }
        
        private UnityEngine.Vector2 _begin;
        
        public UnityEngine.Vector2 begin
        {
            get
            {
                return _begin;
            } 
            protected set
            {
                _begin = value;
            }
        }
        
        protected void OnIdle(Stage s)
        {
        }
        
        protected void OnTouch(Stage s)
        {
            _feverTime = Time.time;
        }
        
        public PickLhs() { }

        /// <summary>
        /// Carries the mouse-pressed state into the next action, so a button still held after a
        /// swap is not read as a new press.
        /// </summary>
        public PickLhs(bool pressed)
        {
            _pressed = pressed;
        }

        /// <summary>
        /// Used by PickRhs to inherit the chosen jewel, the touch start point and the focus marker.
        /// </summary>
        public PickLhs(Stage.PickLhs src)
        {
            this.lhs = src.lhs;
            this.begin = src.begin;
            this.focus = src.focus;
        }
        
        public virtual void Act(Stage s)
        {
            lhs = Pick(s);
            
            if (!lhs)
            {
                OnIdle(s);
                return;
            }
            
            OnTouch(s);

            if(!lhs.pLanded)
            {
                return;
            }            

            FocusIn(lhs);
            s.NewAction(new Stage.PickRhs(this));
        }

        private Jewel.Focus _focus;

        public Jewel.Focus focus
        {
            get
            {
                return _focus;
            }
            // Assigning removes the previous marker first, so setting null clears the focus from
            // the board.
            protected set
            {
                if (_focus != null)
                    _focus.Remove();
                
                _focus = value;
            }
        }
        
        /// <summary>
        /// Does nothing when the current focus already covers j. Otherwise a new focus replaces the
        /// old one, is loaded and is attached to j.
        /// </summary>
        protected void FocusIn(Jewel j, PackedSprite marker = null)
        {
            if (focus != null && focus.Contains(j))
                return;
            
            focus = new Jewel.Focus(j, null);
            focus.Load();      
            j.Add(focus);
        }
        
        /// <summary>
        /// Only a touch that begins this frame picks. begin keeps the world-space start point for
        /// later drags.
        /// </summary>
        protected virtual Jewel HandleTouch(Stage s, Touch t)
        {
            if (t.phase != TouchPhase.Began)
                return null;
            
            begin          = UnityEngine.Camera.main.ScreenToWorldPoint(t.position);
            Jewel p        = s.Pick(begin);
            
            if (null != p)
                p.Touch();
            
            return p;
        }
        
        /// <summary>
        /// The first touch takes priority over the mouse. Jewels still falling or swapping count as
        /// no pick.
        /// </summary>
        protected Jewel Pick(Stage s)
        {
            Jewel result = null;
            
            if (Input.touchCount > 0)
            {
                result = HandleTouch(s, Input.touches[0]);
            }
            else
            {
                result = HandleMouse(s);
            }
            
            if (!result || !result.pLanded || result.swapping)
                return null;
            
            return result;
        }

        protected bool _pressed = false;

        /// <summary>
        /// Edge-triggered: returns a jewel only on the frame the left button goes down. Releasing
        /// clears _pressed so the next press counts.
        /// </summary>
        protected virtual Jewel HandleMouse(Stage s)
        {
            bool stimulation = Input.GetMouseButton(0);
            
            if (!_pressed && stimulation)
            {
                _pressed = true;

                begin = UnityEngine.Camera.main.ScreenToWorldPoint(Input.mousePosition);
                return s.Pick(begin);
            }
            
            if (_pressed && !stimulation)
            {
                _pressed = false;
            }
            
            return null;
        }        
    }
    
    /// <summary>
    /// Input action for the second jewel. A tap or swipe onto a neighbour queues a Swap at the head
    /// and returns to PickLhs. A fresh tap on a jewel that is not a neighbour moves the selection
    /// there instead.
    /// </summary>
    private class PickRhs : Stage.PickLhs
    {
        private const float adjacencyThreshold = 1161.6001f;

        Jewel rhs;

        private Jewel.Direction _dir;
        
        public PickRhs(Stage.PickLhs pick)
            : base(pick)
        {
        }
        
        private UnityEngine.Vector2 _end;

        public UnityEngine.Vector2 end
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }
        
        public void FocusOut(Stage kcStage)
        {
            this.focus = null;
        }
        
        public override void Act(Stage kcStage)
        {
            rhs = Pick(kcStage);
            
            if (!rhs)
            {
                OnIdle(kcStage);
                return;
            }
            
            OnTouch(kcStage);
            
            // Inside the adjacent branch, a minimon block cannot be the second jewel. A pair that
            // fails lhs.HitTest is first passed to TryToCorrect, unless the stopwatch is on.
            if (lhs.IsAdjacent(rhs))
            {
                if (rhs.minimonBlock)
                {
                    OnIdle(kcStage);
                    return;
                }

                if (!lhs.HitTest(rhs) && !kcStage.stopWatchEnabled)
                {
                    TryToCorrect(ref rhs);                    
                }
                
                FocusOut(kcStage);
            
                Stage.Swap swap = new Stage.Swap(lhs, rhs);
                
                kcStage.AddFirst(swap);
                // The new PickLhs receives _pressed, so the still-held mouse button does not
                // trigger another pick.
                kcStage.NewAction(new Stage.PickLhs(_pressed));
            }
            else if (_phase == TouchPhase.Began)
            {
                // Only a new touch or press (phase Began) moves the selection; a drag that ends on
                // a distant jewel leaves the selection unchanged.
                lhs = rhs;
                FocusIn(rhs);
            }
        }
        
        /// <summary>
        /// Works out the direction from lhs to rhs; a smaller y counts as Top. It then tries lhs's
        /// neighbours on the side of the touch start, nearest first. The first one whose HitTest
        /// passes in that direction becomes lhs, and its next jewel in that direction becomes rhs.
        /// If none passes, the pair is left as it was.
        /// </summary>
        protected void TryToCorrect(ref Jewel rhs)
        {
            if (lhs.x < rhs.x)
            {
                _dir = Jewel.Direction.Right;
            }
            else if (lhs.y > rhs.y)
            {
                _dir = Jewel.Direction.Top;
            }
            else if (lhs.x > rhs.x)
            {
                _dir = Jewel.Direction.Left;
            }
            else if (lhs.y < rhs.y)
            {
                _dir = Jewel.Direction.Bottom;
            }
            
            foreach (Jewel i in _PickAdjacency(lhs))
            {
                if (i && i.HitTest(_dir))
                {
                    lhs = i;
                    rhs = i.GetNext(_dir);
                    
                    Logger.Log("adjustment = " + _dir);
                    
                    break;
                }
            }        
        }
        
        /// <summary>
        /// Orders jewels by their distance from a point. Null entries count as infinitely far and
        /// sort last.
        /// </summary>
        private struct AdjComparer : System.Collections.Generic.IComparer<Jewel>
        {
            private Vector3 _p;

            public AdjComparer(Vector3 p)
            {
                this._p = p;
            }

            public int Compare(Jewel lhs, Jewel rhs)
            {
                float f = lhs ? Vector3.Distance(this._p, lhs.transform.position) : float.MaxValue;
                float g = rhs ? Vector3.Distance(this._p, rhs.transform.position) : float.MaxValue;

                return f.CompareTo(g);
            }
        }

        private TouchPhase _phase;
        
        /// <summary>
        /// A touch that begins this frame picks directly. Moving or lifting resolves the drag from
        /// begin into one of lhs's neighbours through _Pick. Every call records the phase for Act.
        /// </summary>
        protected override Jewel HandleTouch(Stage s, Touch t)
        {
            _phase = t.phase;
            
            if (t.phase == TouchPhase.Began)
            {
                begin = UnityEngine.Camera.main.ScreenToWorldPoint(t.position);
                Jewel p = s.Pick(begin);
                
                if (null != p)
                    p.Touch();
                
                return p;
            }

            if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Ended)
            {
                end = UnityEngine.Camera.main.ScreenToWorldPoint(t.position);

                return _Pick(begin, end);
            }
                        
            return null;
        }
        
        /// <summary>
        /// Needs a drag of at least DRAG_DELTA, then follows the dominant axis; ties go to the
        /// horizontal axis. Positive y picks Top. Example: d = (30, -10) gives Right, d = (5, -25)
        /// gives Bottom, and a 15-unit drag gives null.
        /// </summary>
        private Jewel _Pick(Vector2 begin, Vector2 end)
        {
            if (Vector2.Distance(begin, end) < DRAG_DELTA)
                return null;
            
            Vector2 d = end - begin;
            
            if (Mathf.Abs(d.x) < Mathf.Abs(d.y))
            {        
                if (d.y > 0)
                {
                    return lhs.GetNext(Jewel.Direction.Top);
                }
                else if (d.y < 0)
                {
                    return lhs.GetNext(Jewel.Direction.Bottom);
                }
            }
            else
            {
                if (d.x > 0)
                {
                    return lhs.GetNext(Jewel.Direction.Right);
                }
                else if (d.x < 0)
                {
                    return lhs.GetNext(Jewel.Direction.Left);
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// Picks the two orthogonal neighbours and the diagonal one in the quadrant of the touch
        /// start relative to j's centre, then sorts them nearest first. A start exactly on j's
        /// horizontal or vertical axis matches no quadrant, so all three stay null.
        /// </summary>
        protected Jewel[] _PickAdjacency(Jewel j)
        {
            UnityEngine.Vector2 d = begin - (UnityEngine.Vector2)j.transform.position;
            
            Jewel[] result = new Jewel[3];
            
            if (d.x < 0 && d.y < 0)
            {
                result[0] = j.left;
                result[1] = j.bottom;
                result[2] = j.leftBottom;
            }
            else if (d.x < 0 && d.y > 0)
            {
                result[0] = j.left;
                result[1] = j.top;
                result[2] = j.leftTop;
            }
            else if (d.x > 0 && d.y < 0)
            {
                result[0] = j.right;
                result[1] = j.bottom;
                result[2] = j.rightBottom;
            }
            else if (d.x > 0 && d.y > 0)
            {
                result[0] = j.right;
                result[1] = j.top;
                result[2] = j.rightTop;
            }
            
            System.Array.Sort<Jewel>(result, new Stage.PickRhs.AdjComparer((UnityEngine.Vector3)this.begin));
            
            return result;
        }
        
        /// <summary>
        /// Mouse version of the drag logic. A new press marks Began and picks under the cursor only
        /// when Input.mousePosition is more than DRAG_DELTA from begin. While the button is held,
        /// passing that distance resolves a neighbour and marks Moved. Release marks Ended and
        /// clears _pressed.
        /// </summary>
        protected override Jewel HandleMouse(Stage s)
        {
            Jewel retVal = null;
            
            bool stimulation = Input.GetMouseButton(0);
            
            if (!_pressed && stimulation)
            {
                this._pressed = true;
                this._phase = TouchPhase.Began;
                                
                UnityEngine.Vector3 mouse = Input.mousePosition;
                
                if (UnityEngine.Vector2.Distance(mouse, begin) > DRAG_DELTA)
                {
                    begin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    retVal = s.Pick(begin);
                
                    if (null != retVal)
                        retVal.Touch();
                }
            }
            else if (_pressed && stimulation)
            {
                if (UnityEngine.Vector2.Distance(Input.mousePosition, begin) > DRAG_DELTA)
                {
                    end = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    retVal = _Pick(begin, end);
                 
                    if (null != retVal)
                        retVal.Touch();

                    _phase = TouchPhase.Moved;
                }
            }
            else if (!stimulation)
            {
                _phase = TouchPhase.Ended;                
                this._pressed = false;
            }
            
            return retVal;
        }
    }

    // Swap
    public class Swap : Stage.IReaction
    {
        /// <summary>
        /// Exchanges two jewels on the board and animates the exchange. _count tracks how many of
        /// the two tweens are still running; when it returns to 0, both jewels land and NewState
        /// runs.
        /// </summary>
        protected Jewel _lhs;
        protected Jewel _rhs;
        protected int _count;

        public Jewel lhs
        {
            get
            {
                return _lhs;
            }
            set
            {
                _lhs = value;
            }
        }

        public Jewel rhs
        {
            get
            {
                return _rhs;
            }
            set
            {
                _rhs = value;
            }
        }

        public Swap(Jewel lhs, Jewel rhs)
        {
            _lhs = lhs;
            _rhs = rhs;
        }

        /// <summary>
        /// Builds the reverse of another swap; Restore uses it to put an unsuccessful swap back.
        /// </summary>
        public Swap(Stage.Swap src)
        {
            this._lhs = src._rhs;
            this._rhs = src._lhs;
        }

        public bool HitTest(ICollection<Jewel> s)
        {
            return s.Contains(_lhs) || s.Contains(_rhs);
        }
        
        /// <summary>
        /// Called once both tweens finish. Unless the stopwatch is on, a Match tied to this swap is
        /// put at the head and run at once inside the same callback, so the swap's result is
        /// checked without waiting a frame.
        /// </summary>
        protected virtual void NewState(Stage s)
        {
            Jewel.dirty = true;
            
            if (!s.stopWatchEnabled)
            {
                Stage.Match match = new Stage.Match(this);
                s.AddFirst(match);
                match.React(s);
            }
            
            _lhs.Arrive();
            _rhs.Arrive();
        }
        
        protected virtual bool valid
        {
            get
            {
                // Both jewels must still exist, be adjacent and be landed; otherwise the swap is
                // dropped with a warning.
                return (_lhs && _rhs && _lhs.IsAdjacent(_rhs) && _lhs.pLanded && _rhs.pLanded);
            }
        }
        
        public bool missed
        {
            get
            {
                return (!_lhs.invalid && !_rhs.invalid);
            }
        }

        public virtual void React(Stage s)
        {
            if (!valid)
            {
                Logger.LogWarning("invalid stage.swap.\n" + lhs + "\n" + rhs);
                s.Remove(this);
                return;
            }
            
            // Swap itself. 
            EZAnimation.CompletionDelegate onCompletion = delegate(EZAnimation anim)
            {
                if (--_count == 0)
                {
                    _lhs.Land();
                    _rhs.Land();
                    NewState(s);
                }
            };

            // Destinations are read before Exchange, so each tween moves a jewel to where the
            // other one sat before the board swap.
            UnityEngine.Vector3 ldest = _lhs.dest;
            UnityEngine.Vector3 rdest = _rhs.dest;
            
            _lhs.Exchange(_rhs);
            
            float duration = s._swapDuration;
            
            EZAnimation.EASING_TYPE it = (EZAnimation.EASING_TYPE)0;

            Speaker.instance.Play(SoundTags.Move);
            
            // The start callbacks raise _count and attach each tween to its jewel. The shared
            // completion callback lowers _count, so only the second completion lands the pair. The
            // reaction removes itself right after starting the tweens, and the callbacks keep
            // working through the captured stage.
            AnimatePosition.Do(_lhs.gameObject, EZAnimation.ANIM_MODE.To, rdest, EZAnimation.GetInterpolator(it), duration, 0, delegate(EZAnimation anim)
                {
                    _count++;
                    _lhs.Attach((AnimatePosition)anim);
                },
                onCompletion
            );
            
            AnimatePosition.Do(_rhs.gameObject, EZAnimation.ANIM_MODE.To, ldest, EZAnimation.GetInterpolator(it), duration, 0, delegate(EZAnimation anim)
                {
                    _count++;
                    _rhs.Attach((AnimatePosition)anim);
                },
                onCompletion
            );
            
            s.Remove(this);
        }
        
        /// <summary>
        /// Lets a Swap be tested as a bool; any non-null reference is true.
        /// </summary>
        public static implicit operator bool(Stage.Swap s)
        {
            return s != null;
        }
    }

    /// <summary>
    /// The reverse of an unsuccessful swap. When it lands, it does nothing further if other
    /// reactions are queued. Otherwise it calls Arrive on both jewels and appends a plain Match.
    /// </summary>
    public class Restore : Stage.Swap
    {
        public Restore(Stage.Swap s)
            : base(s)
        {
        }
        
        protected override void NewState(Stage s)
        {
            if (!s.hasMoreReactions)
            {
                _lhs.Arrive();
                _rhs.Arrive();
                s.AddLast(new Stage.Match());
            }
        }
    }
    
    // Match
    public class Match : Stage.IReaction
    {
        private Stage.Swap _swap;
        public int _hitCount = 0;
        private HashSet<Jewel> _bangs;
        
        public Match()
        {
            _swap = null;
        }
        
        public Match(Stage.Swap s)
        {
            _swap = s;
        }
        
        public Stage.Swap swap
        {
            get
            {
                return _swap;
            }
        }
        
        /// <summary>
        /// When the judge finds a match, the scribe records it, each matched jewel is banged and
        /// the judge's Record is called. The Match stays at the head, so the next frame checks
        /// again for cascades. With no match, it first lets pending free jewels fall by putting a
        /// Fall in front of itself. It leaves once other reactions are queued, and otherwise stays
        /// as the idle head.
        /// </summary>
        public void React(Stage kcStage)
        {
            if (!kcStage.stopWatchEnabled && kcStage.judge.Query(out _bangs))
            {
                kcStage._scribe.Write(this, kcStage.judge);
                
                foreach (Jewel j in _bangs)
                {
                    j.Bang();
                }

                kcStage.judge.Record();
            }
            else if (kcStage.hasFreeJewels)
            {
                kcStage.AddFirst(new Stage.Fall());
            }
            else if (kcStage.hasMoreReactions)
            {
                kcStage.Remove(this);
            }
        
            // Runs only on the first React after a swap. If neither swapped jewel was among the
            // matched ones, a Restore is put at the head to swap them back. _swap is then cleared,
            // so later frames do not repeat the check.
            if (_swap != null)
            {
                if (!_swap.HitTest(_bangs))
                {
                    kcStage._scribe.Write(this, kcStage.judge);
                    kcStage.AddFirst(new Stage.Restore(_swap));
                }
                
                _swap = null;
            }
        }
    }
    
    // Fall
    public class Fall : Stage.IReaction
    {
        /// <summary>
        /// Gravity runs only when free jewels are waiting; the Fall always removes itself after one
        /// React.
        /// </summary>
        public virtual void React(Stage s)
        {
            if (s.freeJewels.Count > 0)
                ApplyGravity(s);
            
            s.Remove(this);
        }

        /// <summary>
        /// Compacts each column, then refills and checks the result. A refill that would match at
        /// once (instantMatch &gt; 0) is rerolled up to 5 times, and these rerolls do not count
        /// toward the retry limit because retry is lowered first. A refill with no move is rerolled
        /// until retry passes 20. A reroll clears the cells of the free jewels so the next Arrange
        /// reassigns them. Finally the scribe releases the free jewels to fall.
        /// </summary>
        protected virtual void ApplyGravity(Stage kcStage)
        {
            PushDown();
            
            int count = 0;
            int retry = 0;

            while (true)
            {                    
                kcStage.Arrange();
            
                int matchCount = kcStage.instantMatch;
            
                if (matchCount > 0 && count < 5)
                {
                    --retry;
                    ++count;
                    
                    Logger.LogWarning(string.Format("{0}.count = {1}, time = {2}", count, matchCount, Time.time));
                }
                else if (kcStage.movable)
                {
                    break;
                }
                else if (retry > 20)
                {
                    // unable to find move. (dead!)
                    break;
                }
                
                // instant match or no move detected. try to re-generate.
                for (int i = 0; i < kcStage.freeJewels.Count; ++i)
                {
                    Jewel t = kcStage.freeJewels[i];
                    Jewel.board[t.x, t.y] = null;
                }
                
                ++retry;
            }

            kcStage._scribe.Write(kcStage);
        }

        private void UnifyCategory(Stage s)
        {
        }
        
        /// <summary>
        /// Takes a straight line of jewels. If the first and last share x, the line is vertical and
        /// its colour comes from the cell above its top end, or from below its bottom end when the
        /// top is at the edge. Otherwise the cells to the left or right are used the same way. The
        /// first three jewels are then given that category.
        /// </summary>
        private void MatchAdjacentCategory(System.Collections.Generic.List<Jewel> jewels, Jewel.Category c)
        {
            if (jewels.Count == 0)
            {
                return;
            }
            
            bool direction = jewels[0].x == jewels[jewels.Count - 1].x;
            
            if (direction == true)
            {
                int maxY = int.MinValue;
                int minY = int.MaxValue;
                
                for (int i = 0; i < jewels.Count; ++i)
                {
                    Jewel jewel = jewels[i];
                    
                    minY = Mathf.Min(minY, jewel.y);
                    maxY = Mathf.Max(maxY, jewel.y);
                }
                
                if (minY - 1 >= 0)
                {
                    c = Jewel.board[jewels[0].x, minY - 1].category;
                }
                else if (maxY + 1 < 7)
                {
                    c = Jewel.board[jewels[0].x, maxY + 1].category;
                }
            }
            else
            {
                int maxX = int.MinValue;
                int minX = int.MaxValue;
                
                for (int i = 0; i < jewels.Count; ++i)
                {
                    Jewel jewel = jewels[i];
                    
                    minX = Mathf.Min(minX, jewel.x);
                    maxX = Mathf.Max(maxX, jewel.x);
                }
                
                if (minX - 1 >= 0)
                {
                    c = Jewel.board[minX - 1, jewels[0].y].category;
                }
                else if (maxX + 1 < 7)
                {
                    c = Jewel.board[maxX + 1, jewels[0].y].category;
                }
            }
            
            int count = 0;
            
            for (int i = 0; i < jewels.Count; ++i)
            {
                Jewel jewel = jewels[i];
                
                jewel.category = c;
                
                if (++count == 3)
                    break;
            }
        }

        // push jewels(stage board) down to the bottom, safely.
        private void PushDown()
        {
            // x covers every column, and y runs from 5 up to 0; row 6 is the bottom and cannot
            // drop. Working bottom-up settles the lower jewels first.
            for (int x = 0; x < 7; ++x)
            for (int y = 5; y >= 0; --y)
            {
                _Reposition(x, y);
            }
        }
        
        /// <summary>
        /// Moves the jewel to the last empty cell found below it. This depends on PushDown's
        /// bottom-up order: every jewel below has already dropped, so the empty cells below y are
        /// contiguous and the last one found is the lowest the jewel can reach.
        /// </summary>
        private void _Reposition(int x, int y)
        {
            Jewel j = Jewel.board[x, y];
            
            if (!j)
                return;
            
            int desiredY = y;
            
            for (int i = y + 1; i < 7; ++i)
            {
                if (!Jewel.board[x, i])
                    desiredY = i;
            }
            
            if (desiredY != y)
                j.Move(x, desiredY);
        }
    }

    /// <summary>
    /// A Fall that recolours the board as a checkerboard after refilling, when it is given a base
    /// category from 0 to 6. The default Max skips the recolouring.
    /// </summary>
    public class ColorSplashFall : Stage.Fall
    {
        private Jewel.Category _baseCategory;

        public ColorSplashFall(Jewel.Category baseCategory = Jewel.Category.Max)
        {
            this._baseCategory = baseCategory;
        }

        protected override void ApplyGravity(Stage s)
        {
            base.ApplyGravity(s);

            if (0 <= (int)this._baseCategory && (int)this._baseCategory <= 6)
            {
                s.ColorSplashArrange(this._baseCategory);
            }
        }
    }
    
    /// <summary>
    /// One-shot passive that waits until the board is full, landed and still. If no move remains,
    /// no Refresh is queued and no jewel has a negative category value, it queues a Refresh. It
    /// removes itself on the first stable frame either way. While the stopwatch is on, it waits
    /// without acting.
    /// </summary>
    public class PitfallWatchDog : Stage.IPassive
    {
        public PitfallWatchDog()
        {
        }
        
        private bool stable
        {
            get
            {
                for (int row = 0; row < ROW; ++row)
                for (int col = 0; col < COL; ++col)
                {
                    Jewel j = Jewel.board[col, row];
                    
                    if (!j || !j.pLanded || j.swapping)
                        return false;
                }
                
                return true;
            }
        }

        public void React(Stage s)
        {
            if (s.stopWatchEnabled)
                return;

            if (!stable)
                return;
            
            if (!s.movable)
            {
                bool refreshing = false;

                foreach (Stage.IReaction r in s._reactions)
                {
                    if (r is Skills.Refresh)
                    {
                        refreshing = true;
                        break;
                    }
                }
                
                if (!refreshing)
                {
                    Logger.LogWarning("no more move.");

                    bool hasAnyMoreHyper = false;
                    foreach (Jewel j in Jewel.board)
                    {
                        if(j && j.category < 0)
                        {
                            hasAnyMoreHyper = true;
                            break;
                        }
                    }
                    
                    if(!hasAnyMoreHyper)
                        s.AddLast(new Skills.Refresh());
                }
            }
            
            s.Remove(this);
        }
    }

    /// <summary>
    /// While the timer runs and nothing is falling, idle time is counted, but only while input is
    /// enabled. After 3 seconds of idle time a hint is queued and the count restarts. Separately,
    /// every 3 seconds it starts a coroutine that animates random jewels. A stopped timer or a
    /// falling jewel resets the idle count.
    /// </summary>
    private class IdleProcess : Stage.IPassive
    {
        private float _accumulated = 0;
        private float _blinkTime = 0;
    
        public IdleProcess() { }

        public void React(Stage s)
        {
            if (!s.updatingTimer || (Jewel.fallingCount != 0))
            {
                _accumulated = 0;
                return;
            }

            if (s.inputEnabled)
                _accumulated += Time.deltaTime;

            if (_accumulated > 3f)
            {
                s.Hint();
                _accumulated = 0;
            }
        
            if (Time.time - _blinkTime > 3f)
            {
                s.StartCoroutine(AnimateRandomly());
                _blinkTime = Time.time;
            }
        }

        /// <summary>
        /// Makes 10 attempts spaced 0 to 0.5 seconds apart. Each attempt draws a cell index from 0
        /// to 48 and splits it into x = index % 7 and y = index / 7; for example, 23 gives (2, 3).
        /// Only an unequipped jewel that is not already animating plays. Its completion delegate
        /// resets the sprite to frame 0 and then unhooks itself.
        /// </summary>
        private IEnumerator AnimateRandomly()
        {
            int trial = 0;
            while (trial < 10)
            {
                int index = Random.Range(0, Jewel.board.Length);
                Jewel jewel = Jewel.board[index % 7, index / 7];

                if (null != jewel)
                {
                    if (!jewel.sprite.IsAnimating())
                    {     
                        if (jewel.equipped == Equipment.None)
                        {
                            jewel.sprite.SetAnimCompleteDelegate(delegate(SpriteBase anim)
                            {
                                PackedSprite sprite = anim as PackedSprite;
                                
                                if (sprite)
                                    sprite.SetCurFrame(0);

                                anim.SetAnimCompleteDelegate(null);
                            });

                            jewel.Animate();
                        }
                    }
                }

                yield return new WaitForSeconds(Random.Range(0f, 0.5f));
                
                ++trial;
            }
        }
    }

    /// <summary>
    /// Adds the passive, removes itself, and immediately runs the new head reaction in the same
    /// frame, so the insertion does not use up a frame of the queue. PassiveRemover works the same
    /// way.
    /// </summary>
    private class PassiveInserter : Stage.IReaction
    {
        private Stage.IPassive _passive;
        
        public PassiveInserter(Stage.IPassive passive)
        {
            _passive = passive;
        }
        
        public void React(Stage s)
        {
            s._passives.AddLast(_passive);
            s.Remove(this);
            s._reactions.First.Value.React(s);
        }
    }
    
    private class PassiveRemover : Stage.IReaction
    {
        private Stage.IPassive _passive;
        
        public PassiveRemover(Stage.IPassive passive)
        {
            _passive = passive;
        }
        
        public void React(Stage s)
        {
            s._passives.Remove(_passive);
            s.Remove(this);
            s._reactions.First.Value.React(s);
        }
    }

    /// <summary>
    /// End-of-round cleanup. Each frame it first waits while the board settles through
    /// WaitForFallingJewels, which may also queue a Fall, for up to 5 seconds of accumulated
    /// waiting. It then clears one kind per pass: ordinary matches; failing those, all Hyper1 and
    /// Hyper2 jewels; failing those, one Hyper3 jewel. When none remain, it disables input and
    /// removes itself.
    /// </summary>
    private class CleanupHypers : Stage.IReaction
    {
        private float _elapsed = 0;

        public CleanupHypers()
        {
        }
        
        private bool BreakNormals(Stage s)
        {
            HashSet<Jewel> observables;
            
            if (s.judge.Query(out observables))
            {
                foreach (Jewel j in observables)
                {
                    j.Bang();
                }

                s.judge.Record();
            }
            else if (s.hasFreeJewels)
            {
                Logger.Log("addFall");
                s.AddFirst(new Stage.Fall());
            }

            // Returns whether the judge found jewels to clear. When it found none but free jewels
            // remain, a Fall is queued first.
            return observables.Count > 0;
        }

        private bool BreakHypers(Stage s)
        {
            int count = 0;
            Equipment hypers = Equipment.Hyper1 | Equipment.Hyper2;
            
            for (int col = 0; col < ROW; ++col)
            for (int row = 0; row < COL; ++row)
            {
                Jewel j = Jewel.board[col, row];

                if (null != j && (j.equipped & hypers) != 0)
                {
                    ++count;
                    j.Bang();
                }
            }

            return count > 0;
        }

        private bool BreakBigHead(Stage s)
        {
            for (int col = 0; col < ROW; ++col)
            for (int row = 0; row < COL; ++row)
            {
                Jewel j = Jewel.board[col, row];
                
                if (null != j && ((j.equipped & Equipment.Hyper3) != 0))
                {
                    j.Bang();
                    // Only the first Hyper3 found is banged in each pass.
                    return true;
                }
            }
            return false;
        }

        private bool hasMoreBigHeads
        {
            get
            {
                for (int col = 0; col < ROW; ++col)
                for (int row = 0; row < COL; ++row)
                {
                    Jewel j = Jewel.board[col, row];
                    
                    if (null != j && (j.category == Jewel.Category.Hyper3))
                        return true;
                }
                return false;
            }
        }
        
        public void React(Stage s)
        {
            if (s.WaitForFallingJewels() && _elapsed < 5)
            {
                _elapsed += Time.deltaTime;
                return;
            }
            
            _elapsed = 0;
            
            if (!BreakNormals(s) && !BreakHypers(s) && !BreakBigHead(s))
            {
                s.inputEnabled = false;
                s.Remove(this);
                Logger.LogWarning("Remove Last-Bonus");
            }     
        }
    }

    /// <summary>
    /// Waits for the board to settle the same way CleanupHypers does. It then locks combo charge,
    /// touches every jewel equipped with Refresh, disables input and removes itself after a single
    /// pass.
    /// </summary>
    private class CleanupRefresh1Time : Stage.IReaction
    {
        private float _elapsed = 0;

        public CleanupRefresh1Time()
        {
        }

        private void BreakRefresh1Time(Stage s)
        {
            Equipment hypers = Equipment.Refresh;
            
            for (int col = 0; col < ROW; ++col)
            for (int row = 0; row < COL; ++row)
            {
                Jewel j = Jewel.board[col, row];

                if (null != j && (j.equipped & hypers) != 0)
                {
                    j.Touch();
                }
            }
        }
        
        public void React(Stage s)
        {
            if (s.WaitForFallingJewels() && _elapsed < 5)
            {
                _elapsed += Time.deltaTime;
                return;
            }
            
            _elapsed = 0;
            
            Scoreboard.instance.LockComboCharge = true;
            
            BreakRefresh1Time(s);
            s.inputEnabled = false;
            s.Remove(this);
            Logger.LogWarning("Remove Last-Bonus");
        }
    }
    
    /// <summary>
    /// Copy of a jewel's position, category and equipment, taken when a HyperBang is created, so
    /// the blast uses these values even after the jewel changes.
    /// </summary>
    public struct Block
    {
        public Transform transform;
        private Jewel _j;
        private int _x;
        private int _y;
        public Jewel.Category category;
        public Equipment equipped
        {
            get;
            set;
        }

        public int x
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        public int y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }
        
        public bool invalid
        {
            get
            {
                // Invalid when the copied row is negative.
                return (y < 0);
            }
        }
        public bool mainInFever;

        public void Copy(Jewel j)
        {
            _j = j;
            x = j.x;
            y = j.y;
            category = j.category;
            transform = j.transform;
            equipped = j.equipped;
            mainInFever = j.madeInFever;
        }

        /// <summary>
        /// Returns the copied jewel, or null once that jewel has become invalid. A Block with no
        /// copied jewel reads the board cell at its coordinates instead; for a default Block that
        /// is cell (0, 0).
        /// </summary>
        public static implicit operator Jewel(Stage.Block m)
        {
            if(null != m._j)
            {
                return (m._j.invalid ? null : m._j);
            }
            else
            {
                Jewel j = Jewel.board[m.x, m.y];
                return j;
            }            
        }
    }

    /// <summary>
    /// Reaction that plays one hyper jewel's blast. The first React starts the coroutine for the
    /// block's equipment and then waits. The coroutine removes the reaction when it finishes, and a
    /// 3 second fallback removes it if that never happens.
    /// </summary>
    public class HyperBang : Stage.IReaction
    {
        public Block _block;
        public Stage _s;
        
        private System.Action<Stage> _proceed;
        private float _age = 0;
        
        /// <summary>
        /// A Hyper3 jewel is frozen on its current frame. For any other jewel that is already
        /// blowing apart, this reaction only removes itself on its first React, with no blast.
        /// Otherwise the jewel's fragments load and its lock is lifted.
        /// </summary>
        public HyperBang(Jewel j)
        {
            _block.Copy(j);

            // big head
            if (j.category == Jewel.Category.Hyper3)
            {
                j.sprite.PauseAnim();
            }
            else
            {
                if (j.fragments.blowing)
                {
                    _proceed = delegate(Stage s)
                    {
                        s.Remove(this);
                    };
                    return;
                }
                else
                {
                    j.fragments.Load();
                    j.locked = false;
                }
            }
            
            _proceed = FirstHit;
        }
        
        /// <summary>
        /// Uses the given equipment instead of the jewel's own, and leaves the jewel's effects
        /// alone.
        /// </summary>
        public HyperBang(Jewel j, Equipment e)
        {
            _block.Copy(j);
            _block.equipped = e;
            
            _proceed = FirstHit;
        }

        /// <summary>
        /// Starts the blast, lets a queued HyperBang go next, and switches to waiting.
        /// </summary>
        private void FirstHit(Stage kcStage)
        {
            Bang(kcStage);
            ConsumeMoreHypers(kcStage);
            _proceed = DoNothing;
        }
        
        public override string ToString()
        {
            return "Stage+HyperBang, cat = " + _block.category + ", x = " + _block.x + ", y = " + _block.y; 
        }

        /// <summary>
        /// Fallback: once 3 seconds of running timer have passed, it removes this reaction so a
        /// blast that never finishes cannot block the queue.
        /// </summary>
        private void DoNothing(Stage s)
        {
            if (s.updatingTimer)
            {
                _age += Time.deltaTime;
            }
            
            if (_age > 3f)
            {
                Logger.LogWarning("escape 'hyperbang.react'");
                s.Remove(this);
            }
        }
        
        public void React(Stage s)
        {
            _s = s;
            _proceed(s);
        }
        
        /// <summary>
        /// A block whose copied category is Max counts as consumed.
        /// </summary>
        public bool consumed
        {
            get
            {
                return _block.category == Jewel.Category.Max;
            }
        }
        
        /// <summary>
        /// If the next reaction is an unconsumed HyperBang, this one leaves the head at once. The
        /// next blast then starts on the following frame while this coroutine keeps running, and
        /// its later Remove(state) finds nothing to remove.
        /// </summary>
        private void ConsumeMoreHypers(Stage s)
        {
            if (s.hasMoreReactions)
            {
                Stage.HyperBang next = s._reactions.First.Next.Value as Stage.HyperBang;
                
                if (next != null && !next.consumed)
                    s.Remove(this);
            }
        }

        /// <summary>
        /// StartCoroutine is called by method name, so AnimateHyper1, AnimateHyper2, AnimateHyper3
        /// and AnimateFeverHyper must keep these exact names. Any other equipment value only logs a
        /// warning, leaving DoNothing's timer to remove the reaction.
        /// </summary>
        private void Bang(Stage kcStage)
        {
            switch (_block.equipped)
            {
            case Equipment.Hyper1:
                Speaker.instance.Play(SoundTags.HyperExp1);
                kcStage.StartCoroutine("AnimateHyper1", this);
                break;
            case Equipment.Hyper2:
                Speaker.instance.Play(SoundTags.HyperExp2);
                kcStage.StartCoroutine("AnimateHyper2", this);
                break;

            case Equipment.Hyper3:
                Speaker.instance.Play(SoundTags.HyperExp3);
                kcStage.StartCoroutine("AnimateHyper3", this);
                Scoreboard.instance.CandyCount();
                break;
            
            case Equipment.FeverHyper:
                Speaker.instance.Play(SoundTags.HyperExp1);
                kcStage.StartCoroutine("AnimateFeverHyper", this);
                break;
            
            default:
                Logger.LogWarning("do not make this case. : " + _block.equipped);
            break;
            }
        }
    }

    /// <summary>
    /// Base for reactions that spread in rings from one jewel; _proceed starts as a no-op for
    /// subclasses to replace.
    /// </summary>
    public abstract class Wave : Stage.IReaction
    {
        protected System.Action<Stage> _proceed;

        public int taskCount
        {
            get;
            protected set;
        }

        public Wave()
        {
            _proceed = new System.Action<Stage>(DoNothing);
        }

        protected void DoNothing(Stage s) { }
        
        public virtual void React(Stage s)
        {
            _proceed(s);
        }

        /// <summary>
        /// Runs breadth-first rounds. visit handles each jewel of the current ring and adds jewels
        /// to next. The rings are then swapped, the old one is cleared for reuse, and the coroutine
        /// waits interval seconds. It ends when a round adds nothing and then calls OnCompleted.
        /// taskCount counts waves still running.
        /// </summary>
        protected IEnumerator _DoWave(Jewel offset, float interval, System.Action<Jewel, JewelSet> visit)
        {
            taskCount++;
        
            JewelSet list = new JewelSet();
            JewelSet next = new JewelSet();
            
            list.Add(offset);
            
            while (list.Count > 0)
            {
                foreach (Jewel j in list)
                {
                    if (!j)
                        continue;

                    visit(j, next);
                }
                
                JewelSet tmp = next;
                next = list;
                list = tmp;
                next.Clear();
                
                yield return new WaitForSeconds(interval);
            }
            
            taskCount--;
            
            OnCompleted();
        }
        
        protected abstract void OnCompleted();
    }

    /// <summary>
    /// Shows a start-score text and leaves the queue at once while a coroutine finishes the
    /// display. For example, 12000 shows as "+12,000", because N0 adds group separators for the
    /// current culture.
    /// </summary>
    public class StartScoreAnimate : Stage.IReaction
    {
        private SecInt _startScore;
        private SpriteText _text;

        public StartScoreAnimate(int score, SpriteText text)
        {
            _startScore = (SecInt)score;
            _text = text;
        }

        public void React(Stage s)
        {
            _text.gameObject.SetActive(true);

            _text.Text = "+" + ((int)_startScore).ToString("N0");
            _text.animation.Play();

            s.StartCoroutine(_TrackPlaying(_text.animation, () => { _text.gameObject.SetActive(false); }));

            s.Remove(this);
        }

        /// <summary>
        /// 0.2 seconds before the clip ends, the score is recorded and a counter sound starts
        /// looping until the animation stops. 0.2 seconds after that, the text is hidden.
        /// </summary>
        private IEnumerator _TrackPlaying(Animation anim, System.Action ended)
        {
            float length = anim.clip.length;           

            yield return new WaitForSeconds(length - 0.2f);
            
            Scoreboard.instance.Record((int)this._startScore);
            Speaker.instance.PlayLoop(SoundTags.CounterBuzz);

            while (anim.isPlaying) 
            {
                yield return null;
            }

            Speaker.instance.StopLoop(SoundTags.CounterBuzz);

            yield return new WaitForSeconds(0.2f);
            ended();
        }
    }
    
    /// <summary>
    /// Countdown reaction that steps through _Ready, then DoNothing while the first animation
    /// plays, then _Go, then NextReaction. The callback passed in runs when the second animation
    /// ends, which is after this reaction has already left the queue.
    /// </summary>
    private class ReadyGo : Stage.IReaction
    {
        private System.Action<Stage> _proceed;

        public ReadyGo(System.Action<Stage> started)
        {
            completed = started;
            _proceed = _Ready;
        }
        
        public System.Action<Stage> completed
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Hides and repositions every ready-go object, then plays the first one; its end switches
        /// _proceed to _Go.
        /// </summary>
        private void _Ready(Stage s)
        {
            Speaker.instance.StopMusic();

            foreach (GameObject i in s._controls._readyGo)
            {
                i.transform.position = new Vector3(320f, -480f, -200f);

                if (i.activeSelf)
                    i.SetActive(false);
            }
            
            Animation anim = s._controls._readyGo[0].animation;
            
            anim.gameObject.SetActive(true);
            anim.Play();

            s.StartCoroutine(_TrackPlaying(anim, delegate()
            { 
                anim.gameObject.SetActive(false);
                _proceed = _Go;
            }));
            
            Speaker.instance.Play(SoundTags.Ready);
            
            _proceed = DoNothing;
        }

        private void DoNothing(Stage s){}
        
        private void NextReaction(Stage s)
        {
            s.inputEnabled = true;
            s.Remove(this);
        }
        
        /// <summary>
        /// Plays the second animation and applies the payment. On the next frame, NextReaction
        /// enables input and removes the reaction; the completion callback and the music start
        /// later, when the clip ends.
        /// </summary>
        private void _Go(Stage s)
        {
            Animation anim = s.controls._readyGo[1].animation;
            
            foreach (Transform t in anim.transform)
            {
                t.localPosition = new Vector3(0, 0, 2f);
            }
            
            anim.gameObject.SetActive(true);
            anim.Play();

            Speaker.instance.Play(SoundTags.Start);

            s.StartCoroutine(_TrackPlaying(anim, delegate()
            {
                completed(s);
                anim.gameObject.SetActive(false);
                Speaker.instance.PlayMusic(SoundTags.Music);
            }));
            
            Scoreboard.instance.ApplyPayment();
            
            _proceed = NextReaction;
        }
        
        /// <summary>
        /// Waits the clip's length, then until the animation has stopped, then 0.2 seconds more.
        /// </summary>
        private IEnumerator _TrackPlaying(Animation anim, System.Action ended)
        {
            float length = anim.clip.length;

            yield return new WaitForSeconds(length);

            while (anim.isPlaying)
            {
                yield return null;
            }
            
            yield return new WaitForSeconds(0.2f);
            ended();
        }
        
        public void React(Stage kcStage)
        {
            _proceed(kcStage);
        }
    }

    /// <summary>
    /// End-of-round sequence for league and time-attack. It resolves the board, waits for it to
    /// settle, shows time-up, clears the remaining hypers and bombs, and then sends the result.
    /// Each step replaces _proceed.
    /// </summary>
    public class WaitForTimeAttackResult : Stage.IReaction
    {
        private System.Action<Stage> _proceed;
        
        public WaitForTimeAttackResult()
        {
            Logger.LogError("WaitForTimeAttackResult()");

            // First frame: pauses play, disables input and puts a Match at the head. This reaction
            // waits behind that Match until the board has no more matches, then moves on to
            // waiting for falling jewels.
            _proceed = delegate (Stage s)
            {
                Logger.Log("match");

                Scoreboard.instance.pausedInGame = true;
                s.inputEnabled = false;
                s.automatorEnabled = false;

                if(Scoreboard.instance.tryComboUnlimited)
                    Scoreboard.instance.comboUnlimited = true;
                // match!
                s.AddFirst(new Match());
                
                _proceed = WaitForFallingJewels;
            };
        }

        private void DoNothing(Stage s){}
        
        public void React(Stage s)
        {
            _proceed(s);
        }

        private void WaitForFallingJewels(Stage s)
        {
            if (!s.WaitForFallingJewels())
            {
                _proceed = Surprize;
            }
        }
        
        /// <summary>
        /// Runs once the board is still. Every jewel plays Surprize, the last-spurt item doubles
        /// the score, and the first time-up sprite plays for 0.3 seconds before ClearHypers takes
        /// over.
        /// </summary>
        public void Surprize(Stage s)
        {
            Logger.LogError("Surprize()");
            
            for (int row = 0; row < ROW; ++row)
            for (int col = 0; col < COL; ++col)
            {
                Jewel j = Jewel.board[col, row];
        
                if (!j)
                {
                    Logger.LogError("j == null");
                    continue;
                }
                
                j.Surprize();
            }

            _proceed = DoNothing;

            Speaker.instance.StopMusic();
            Speaker.instance.Play(SoundTags.Timeup);

            StageControl con = s.controls;
            con._brown.state = Brown.State.Idle;

            if(con.items.HasFlag(CalvirixItem.LastSpurt))
                Scoreboard.instance.Multiply(2, 0f);
            
            s.StartCoroutine(_NextStep(s.controls._timeup[0], .3f, delegate()
            {
                _proceed = ClearHypers;
            }));
        }
        
        /// <summary>
        /// Moves the sprite under a temporary parent at a fixed spot and plays its animation for
        /// the clip length plus at most 1 more second. It then delays the scoreboard by clip length
        /// + duration + 0.55 seconds; with a duration of 0.3, that is the clip length plus 0.85.
        /// Finally it hides the sprite, waits duration, restores the parent and position, destroys
        /// the temporary parent and calls completed.
        /// </summary>
        private IEnumerator _NextStep(PackedSprite sprite, float duration, System.Action completed)
        {
            Vector3 pos = sprite.transform.position;
            Transform parent = sprite.transform.parent;

            GameObject go = new GameObject("parent");
            go.transform.position = new Vector3(320f, -450f, -250f);

            sprite.transform.parent = go.transform;
            sprite.transform.position = new Vector3(320f, -450f, -350f);
            sprite.gameObject.SetActive(true);

            Animation anim = sprite.animation;            

            if (null != anim)
            {
                anim.Play();

                yield return new WaitForSeconds(anim.clip.length);

                float started = Time.time;
            
                while (anim.isPlaying && Time.time - started < 1f)
                    yield return null;
            
                if (anim.isPlaying)
                    anim.Stop();

                Scoreboard.instance.DelayTime(anim.clip.length + duration + .55f);
            }                        
            
            sprite.gameObject.SetActive(false);
            
            yield return new WaitForSeconds(duration);
            
            sprite.transform.parent = parent;
            sprite.transform.position = pos;
            GameObject.Destroy(go);
            completed();
        }
        
        private bool hasHypers
        {
            get
            {
                for (int row = 0; row < ROW; ++row)
                for (int col = 0; col < COL; ++col)
                {
                    Jewel j = Jewel.board[col, row];
                
                    if (null != j && j.hyper)
                        return true;
                }
            
                return false;
            }
        }
        
        private bool hasRefreshBomb
        {
            get
            {
                for (int row = 0; row < Stage.ROW; ++row)
                for (int col = 0; col < Stage.COL; ++col)
                {
                    Jewel j = Jewel.board[col, row];
                
                    if ((null != j) && ((j.equipped & Equipment.Refresh) != 0))
                        return true;
                }
            
                return false;
            }
        }
        
        public void ClearHypers(Stage s)
        {
            s._instantMatchEnabled = true;
            
            // && binds tighter than ||, so the bonus path runs for a pending minimon hyper (only
            // with _preSend set), for any hyper, or for any refresh bomb.
            if (s.controls._preSend && Scoreboard.instance.minimonLastMake > 0 || hasHypers || hasRefreshBomb)
            {
                foreach (Jewel j in Jewel.board)
                {
                    if (null != j && j.equipped == Equipment.None)
                    {
                        j.sprite.PlayAnim((int)j.category);
                        j.sprite.PauseAnim();
                    }
                }

                Scoreboard.instance.SetLastModeOn();
                
                Speaker.instance.Play(SoundTags.LastBonus);

                StageControl con = s._controls;

                s.StartCoroutine(_NextStep(con._timeup[1], 0.5f, delegate()
                {
                    // Each of these calls uses AddFirst, so the last one queued runs first.
                    // Without the minimon step the order is CleanupHypers, then
                    // CleanupRefresh1Time. With it, the order is CleanupHypers, MinimonMakeHyper,
                    // CleanupHypers, CleanupRefresh1Time. All of them run ahead of this reaction,
                    // which reaches Send afterwards.
                    s.BreakRefresh1Time();
                    s.BreakAllHypers();

                    //Minimon
                    if (s.controls._preSend && Scoreboard.instance.minimonLastMake > 0)
                    {
                        s.MinimonMakeHyper(Scoreboard.instance.minimonLastMake);
                        s.BreakAllHypers();
                    }                    

                    _proceed = Send;
                }));
                
                _proceed = DoNothing;
            }
            else
            {
                s.BreakAllHypers();
                _proceed = Send;
            }
        }
        
        /// <summary>
        /// Pending postProcess callbacks go first: a PostProcess is put at the head, and Send runs
        /// again once it leaves. With _preSend set, a positive bonus chance shows the lucky-time
        /// popup instead of sending the result. In every other case the result is sent. The flag is
        /// cleared so the popup path happens only once.
        /// </summary>
        public void Send(Stage s)
        {
            if (s.postProcess.Count > 0)
            {
                s.AddFirst(new PostProcess());
                return;
            }
            
            UIManager.instance.UnlockInput();
            
            if(s.controls._preSend)
            {
                s.controls._preSend = false;
                int bonusChance = Scoreboard.instance.IsBonusChange();
                if(bonusChance > 0)
                {
                    s.controls._bonusChance.ShowLuckyTimePopup();
                    s.controls._bonusChance.SetInfo(Scoreboard.instance._bonusChanceRareItemPrice, bonusChance, (int)Scoreboard.instance._thisWeekBestScore, Scoreboard.instance._bonusChanceRareItemOnSale);
                    s.controls._bonusChance.transform.position = new Vector3(320f, -480f, -400f);
                }
                else
                {
                    Scoreboard.instance.SendResult();
                }
            }
            else
            {
                Scoreboard.instance.SendResult();
            }
            
            _proceed = DoNothing;
            s.Remove(this);
        }
    }

    private class PostProcess : Stage.IReaction
    {
        public PostProcess()
        {
        }
        
        /// <summary>
        /// Runs the first callback and then removes it, one per frame. When the list is empty, it
        /// removes itself.
        /// </summary>
        public void React(Stage s)
        {
            if (s.postProcess.Count > 0)
            {
                s.postProcess[0](s);
                s.postProcess.RemoveAt(0);
            }
            else
            {
                s.Remove(this);
            }
        }
    }

    /// <summary>
    /// Default scribe: Begin, Write(Jewel), Write(Match) and Play do nothing. Write(Stage) attaches
    /// the free jewels to the judge, dispatches each one to fall and empties the free list. Read
    /// marks a jewel's category as Max.
    /// </summary>
    [System.Serializable]
    public class Scribe : Stage.IScribe
    {        
        public Scribe()
        {
        }
        
        public virtual void Begin()
        {
        }
        
        public virtual void Write(Jewel j)
        {
        }
        
        public virtual void Write(Stage.Match m, IJudge j)
        {
        }
        
        public virtual void Write(Stage s)
        {
            s.judge.AttachNewItems(s.freeJewels);
        
            for (int i = 0, max = s.freeJewels.Count; i < max; ++i)
            {           
                Jewel j = s.freeJewels[i];
                j.Dispatch(true);
                j.FreeFall();
            }
        
            s.freeJewels.Clear();
        }
        
        public virtual void Read(Jewel j)
        {
            j.category = Jewel.Category.Max;
        }

        public virtual void Play(Stage s)
        {
        }
    }   

    /// <summary>
    /// Per-frame hooks: every IPassive runs each frame, only the single current IAction acts, and
    /// only the head IReaction reacts.
    /// </summary>
    public interface IPassive
    {
        void React(Stage s);
    }
    
    public interface IAction
    {
        void Act(Stage stage);
    }
    
    public interface IReaction
    {
        void React(Stage stage);
    }

    /// <summary>
    /// Receives board events from NewBoard, Arrange, Match and Fall.
    /// </summary>
    public interface IScribe
    {        
        void Begin();
        
        void Write(Jewel j);
        
        void Write(Stage.Match m, IJudge j);
        
        void Write(Stage s);
        
        void Read(Jewel j);
        
        void Play(Stage s);
    }

    /// <summary>
    /// Placeholders, so Update always has an action and, before Begin, a head reaction.
    /// </summary>
    private class NoAction : Stage.IAction
    {
        public NoAction()
        {
        }
        
        public void Act(Stage s)
        {
        }
    }
    
    private class NoReaction : Stage.IReaction
    {
        public NoReaction()
        {
        }
        
        public void React(Stage s)
        {
        }
    }
    
    public void BreakAllHypers()
    {
        // AddFirst, so the cleanup runs on the next frame ahead of anything already queued.
        AddFirst(new Stage.CleanupHypers());
    }
    
    public void MinimonMakeHyper(int count)
    {
        AddFirst(new Skills.MinimonMakeHyper(count));                            
    }
    
    public void BreakRefresh1Time()
    {
        AddFirst(new Stage.CleanupRefresh1Time());
    }

    /// <summary>
    /// Only league and time-attack have a result sequence; other modes log an error and queue
    /// nothing.
    /// </summary>
    public void WaitForResult()
    {
        switch (Scoreboard.instance.mode)
        {
        case GAME_MODE.LEAGUE:            
        case GAME_MODE.TIMEATTACK:
            Logger.LogError("WaitForResult()");
            AddLast(new Stage.WaitForTimeAttackResult());
            break;
        default:
            Logger.LogError("unable to find result type");
            break;
        }
    }
    
    public bool Hyper3skills
    {
        get
        {
            return this._hyper3skills > 0;
        }
    }
    
    /// <summary>
    /// Hyper2 blast. It suspends the timer and shows a star effect at the jewel. Then, every 0.07
    /// seconds for distances 1 to 6, it bangs the cells that far along the jewel's row and column,
    /// so the cross reaches the edges within 0.42 seconds. With _ultraHyper the rows and columns
    /// next to the centre lines also go, making the cross three cells wide. Example: a jewel at
    /// (3,3) reaches (0,3), (6,3), (3,0) and (3,6) at distance 3. It then scores 4000 or 10500,
    /// resumes the timer and removes the reaction.
    /// </summary>
    private IEnumerator AnimateHyper2(Stage.HyperBang state)
    {
        Logger.LogWarning("AnimateHyper2");
        
        Stage.Block j = state._block;        
        _controls.SuspendTimer();
        
        Vector3 p = Jewel.Position(j.x, j.y);
        p.z = -150f;

        GameObject stars = (GameObject)hyperEffects.Acquire(3);
        Hyper2Eff hyper = (Hyper2Eff)stars.GetComponent(typeof(Hyper2Eff));

        if(_ultraHyper)
        {
            hyper.SetUltraHyper();
        }
        else
        {
            hyper.SetNormalHyper();
        }
        
        stars.transform.parent = j.transform.parent;
        stars.transform.localPosition = p;

        int count = 0;
        for (int i = 1; i < Stage.COL; ++i)
        {          
            yield return new WaitForSeconds(0.07f);

            if (Stage.SafeBang(j.x + i, j.y))
                count++;
            
            if (_ultraHyper)
            {
                if (Stage.SafeBang(j.x + i, j.y + 1))
                    count++;

                if (Stage.SafeBang(j.x + i, j.y - 1))
                    count++;
                    
                if (Stage.SafeBang(j.x - i, j.y + 1))
                    count++;

                if (Stage.SafeBang(j.x - i, j.y - 1))
                    count++;
                    
                if (Stage.SafeBang(j.x + 1, j.y + i))
                    count++;

                if (Stage.SafeBang(j.x - 1, j.y + i))
                    count++;
                    
                if (Stage.SafeBang(j.x + 1, j.y - i))
                    count++;

                if (Stage.SafeBang(j.x - 1, j.y - i))
                    count++;
            }

            if (Stage.SafeBang(j.x - i, j.y))
                count++;
            
            if (Stage.SafeBang(j.x, j.y + i))
                count++;
            
            if (Stage.SafeBang(j.x, j.y - i))
                count++;
        }

        _hyperEffects.Release(stars);

        if(_ultraHyper)
        {
            Scoreboard.instance.Hyper12Record(10500, Jewel.Position(j.x, j.y), j);
        }
        else
        {
            Scoreboard.instance.Hyper12Record(4000, Jewel.Position(j.x, j.y), j);
        }
        
        _controls.ResumeTimer();
        Remove(state);
    }

    /// <summary>
    /// Bangs the cell only if it lies on the board and holds a valid jewel that is not a Hyper3,
    /// stop-watch or refresh block. Returns whether it banged, so the blast patterns may pass
    /// off-board coordinates.
    /// </summary>
    private static bool SafeBang(int x, int y)
    {
        if (x >= 0 && x < Stage.ROW && y >= 0 && y < Stage.COL)
        {
            Jewel j = Jewel.board[x, y];
            if (null != j && !j.invalid
                 && j.category != Jewel.Category.Hyper3
                 && j.category != Jewel.Category.StopWatch
                 && j.category != Jewel.Category.Refresh)
            {
                j.Bang();
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Hyper3 blast: clears every jewel of one category, or of two categories with
    /// _ultraRainbowHyper.
    /// </summary>
    private IEnumerator AnimateHyper3(Stage.HyperBang state)
    {
        Jewel j = state._block;
        
        if (!j || j.invalid)
        {
            Logger.LogError("do not make this case.");
            Remove(state);
            yield break;
        }
        
        // Scales the jewel to 1.5 over 0.3 seconds and moves it 5 units toward the camera as the
        // tween starts.
        AnimateScale aj = AnimateScale.Do(j.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.5f, 1.5f),
            EZAnimation.GetInterpolator((EZAnimation.EASING_TYPE)41), 0.3f, 0, delegate(EZAnimation anim)
        {
            Vector3 p = j.transform.localPosition;
            p.z -= 5;
            j.transform.localPosition = p;
        }, null);

        List<Jewel> family = new List<Jewel>();
        
        Scoreboard.instance.SetHitTime(Time.time, j.transform.position);        
        _controls.SuspendTimer();
        this._hyper3skills++;

        // The target is the frame index the jewel's sprite currently shows, taken as a category.
        // If that category is not creatable, a random creatable one is used.
        UVAnimation frameAnim = j.sprite.GetCurAnim();
        int index = frameAnim.GetCurPosition();

        if(!IsValidBlockCategory((Jewel.Category)index))
        {
            index = (int)state._s.GetValidBlockCategory();
        }

        Jewel.Category target = (Jewel.Category)index, target2 = target; 

        // Picks a different second category from 0 .. _maxCategory - 1; the loop needs at least
        // two categories to end.
        if(_ultraRainbowHyper)
        {
            int index2 = index;
            while(index2 == index)
                index2 = Random.Range(0, _maxCategory);
            target2 = (Jewel.Category)index2;
        }

        // Each matching jewel is collected and freezes on the Hyper3 frame for its category. It
        // also gets a sparkle effect that returns itself to the pool when its animation ends.
        for (int col = 0; col < Stage.ROW; ++col)
        {
            for (int row = 0; row < Stage.COL; ++row)
            {
                Jewel p = Jewel.board[col, row];
                if (null != p)
                {
                    if (p.category == target || p.category == target2)
                    {
                        family.Add(p);
                        
                        PackedSprite sp = (PackedSprite)hyperEffects.Acquire(0);

                        sp.SetAnchor((SpriteRoot.ANCHOR_METHOD)9);
                        sp.transform.parent        = p.transform;
                        sp.transform.localScale    = Vector3.one;
                        sp.transform.localPosition = new Vector3(0, 0, -10);
                        sp.PlayAnim(0);
                        p.sprite.PlayAnim("Hyper3");
                        p.sprite.SetCurFrame((int)p.category);
                        p.sprite.PauseAnim();
                        
                        sp.SetAnimCompleteDelegate(delegate (SpriteBase s)
                        {
                            hyperEffects.Release(s);
                        });
                    }
                }
            }
        }
        
        float started = Time.time;

        // Waits for the scale-up for at most one second, and stops it if it is still running.
        while (aj.running && (Time.time - started) < 1f)
            yield return null;

        if (aj.running)
        {
            aj.Stop();
        }
        
        yield return new WaitForSeconds(0.3f);
        j.transform.localScale = Vector3.one;
        j.fragments.Load();
        j.locked = false;

        // Per-jewel score is min(2400, 500 + 100 x combo): combo 5 gives 1000, and combo 19 or
        // more gives 2400. A category bonus above 1 takes precedence over the general hyper bonus;
        // either one multiplies the score and rounds down. Example: 1000 with a 1.5 bonus over 12
        // jewels records 1500 x 12 = 18000.
        int point = Mathf.Min(2400, 500 + (100 * Scoreboard.instance.combo));
        Jewel.Category percentCategory = Jewel.Category.None;

        if(Scoreboard.instance.BonusScores.IsValidCategory(target) && Scoreboard.instance.BonusScores[target] > 1f)
        {
            point = Mathf.FloorToInt(point * Scoreboard.instance.BonusScores[target]);
            percentCategory = target;
        }
        else if(Scoreboard.instance.hyperBonusScore > 1f)
        {
            point = Mathf.FloorToInt(point * Scoreboard.instance.hyperBonusScore);
            percentCategory = Jewel.Category.Hyper3;
        }
        Scoreboard.instance.Record(point * family.Count);
        
        for (int i = 0; i < family.Count; ++i)
        {
            Jewel p = family[i];

            if (p == null)
                continue;

            Scoreboard.ShowScore(p.transform.position, point, percentCategory);

            // The hyper jewel itself is not banged here.
            if (j != p)
            {
                p.Bang();
            }
        }
        
        Scoreboard.instance.AddHyperBlockCount(target);

        float elapsed = (Time.time - started);
        
        // Delays the scoreboard's time by the time spent since the jewels were collected, plus 2
        // seconds.
        Scoreboard.instance.DelayTime(elapsed + 2f);
        
        _controls.ResumeTimer();
        this._hyper3skills--;        
        Remove(state);
    }

    /// <summary>
    /// Fever blast: after one frame, bangs the eight neighbours and scores 2500.
    /// </summary>
    private IEnumerator AnimateFeverHyper(Stage.HyperBang state)
    {   
        Logger.Log("AnimateFeverHyper");
        
        yield return null;
        
        Stage.Block j = state._block;
        
        Stage.SafeBang(j.x - 1, j.y - 1);
        Stage.SafeBang(j.x + 1, j.y - 1);
        Stage.SafeBang(j.x - 1, j.y + 1);
        Stage.SafeBang(j.x + 1, j.y + 1);

        Stage.SafeBang(j.x, j.y - 1);
        Stage.SafeBang(j.x - 1, j.y);
        Stage.SafeBang(j.x + 1, j.y);
        Stage.SafeBang(j.x, j.y + 1);
        
        Scoreboard.instance.Hyper12Record(2500, Jewel.Position(j.x, j.y), j);
        
        Remove(state);
    }

    /// <summary>
    /// Hyper1 blast: after one frame, bangs the 3 by 3 ring around the jewel. With _ultraHyper it
    /// also bangs the 16 cells of the surrounding 5 by 5 ring and scores 6500. Otherwise the score
    /// is the per-category base from StageControl for categories 0 to 6, or HYPER_BLOCK_BASE_SCORE
    /// for any other category.
    /// </summary>
    private IEnumerator AnimateHyper1(Stage.HyperBang state)
    {   
        Logger.Log("AnimateHyper1");
        
        yield return null;
        
        Stage.Block j = state._block;
        
        Stage.SafeBang(j.x - 1, j.y - 1);
        Stage.SafeBang(j.x + 1, j.y - 1);
        Stage.SafeBang(j.x - 1, j.y + 1);
        Stage.SafeBang(j.x + 1, j.y + 1);

        Stage.SafeBang(j.x, j.y - 1);
        Stage.SafeBang(j.x - 1, j.y);
        Stage.SafeBang(j.x + 1, j.y);
        Stage.SafeBang(j.x, j.y + 1);

        if(_ultraHyper)
        {
            Stage.SafeBang(j.x - 2, j.y - 2);
            Stage.SafeBang(j.x - 1, j.y - 2);
            Stage.SafeBang(j.x, j.y - 2);
            Stage.SafeBang(j.x + 1, j.y - 2);
            Stage.SafeBang(j.x + 2, j.y - 2);

            Stage.SafeBang(j.x - 2, j.y - 1);
            Stage.SafeBang(j.x - 2, j.y);
            Stage.SafeBang(j.x - 2, j.y + 1);

            Stage.SafeBang(j.x + 2, j.y - 1);
            Stage.SafeBang(j.x + 2, j.y);
            Stage.SafeBang(j.x + 2, j.y + 1);

            Stage.SafeBang(j.x - 2, j.y + 2);
            Stage.SafeBang(j.x - 1, j.y + 2);
            Stage.SafeBang(j.x, j.y + 2);
            Stage.SafeBang(j.x + 1, j.y + 2);
            Stage.SafeBang(j.x + 2, j.y + 2);
        }

        if(_ultraHyper)
        {
            Scoreboard.instance.Hyper12Record(6500, Jewel.Position(j.x, j.y), j);
        }
        else
        {
            int HYPER_BLOCK_BASE_SCORE = Stage.HYPER_BLOCK_BASE_SCORE;
            
            Jewel.Category blockCat = state._block.category;

            if((int)blockCat >= 0 && (int)blockCat < 7)
            {
                HYPER_BLOCK_BASE_SCORE = (int)StageControl.instance.hyperBlockBaseScore[(int)blockCat];
            }
                
            Scoreboard.instance.Hyper12Record(HYPER_BLOCK_BASE_SCORE, Jewel.Position(j.x, j.y), j);
        }
        
        Remove(state);
    }
}
