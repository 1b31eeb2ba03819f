/*
 * Pools game objects by sort, where a sort is an index into _templates and into the parallel
 * _initialSize, _capacities and _managers lists. Start fills in missing sizes and capacities with
 * defaults, then starts _Prepare, which builds each sort's idle list over several frames and then
 * fires the completed callback. Acquire moves an object from the idle list to the busy list,
 * creating one if the idle list is empty, and activates it. Release finds the sort from the
 * object's name and hands the object to _TransitIdleState, which parks it as idle or destroys it
 * once the idle list is full. A per-object acquire counter lets lifetime timers ignore objects
 * that have since been reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Flyweights : MonoBehaviour
{
    /// <summary>
    /// Per-sort defaults that Start uses when _initialSize or _capacities is left empty: 3 objects
    /// built up front, and a capacity of 7.
    /// </summary>
    const int INITIAL_SIZE = 3;
    const int DEFAULT_CAPA = 7;

    /// <summary>
    /// Sorts of the stage's pool that are asked for by name: the hint arrow is sort 6.
    /// </summary>
    public enum Type { Arrow = 6 }

    bool _started = false;
    public bool started { get { return _started; } }

    /// <summary>
    /// Starts as an empty delegate, so _Prepare can call it without a null check. The setter
    /// replaces any earlier callback rather than adding to it.
    /// </summary>
    Action _completed = delegate { };
    public Action completed
    {
        set
        {
            _completed = value;
        }
    }

    /// <summary>
    /// Release(GameObject) takes the sort from the first template whose name matches the object's
    /// name.
    /// </summary>
    public GameObject[] _templates;
    public SpriteManager[] _managers = new SpriteManager[0];
    public List< int > _capacities;
    public List< int > _initialSize;

    public int _ctorPerFrame = 1;

    /// <summary>
    /// A sort gets an idle entry only once _Prepare reaches its template. Acquire fails for any
    /// sort without one.
    /// </summary>
    SortedList< int, List< Fly > > _idleEffects = new SortedList< int, List< Fly > >();
    /// <summary>
    /// Busy entries are made on first acquire and removed by ReleaseAll. SortedList keeps keys in
    /// ascending order, so ReleaseAll starts with the lowest sort.
    /// </summary>
    SortedList< int, List< Fly > > _busyEffects = new SortedList< int, List< Fly > >();

    // Counts how many times each object has been handed out, so a lifetime timer can tell
    // whether its object has since gone to another caller.
    Dictionary< GameObject, int > _acquireCount = new Dictionary< GameObject, int >();

    /// <summary>
    /// Logs an error and returns default(Fly) for a sort with no idle list, such as one _Prepare
    /// has not reached yet. An object made here because the list is empty comes straight from the
    /// template, even if that sort has a sprite manager.
    /// </summary>
    public Fly Acquire( int sort )
    {
        List< Fly > retValue;
        if (this._idleEffects.TryGetValue(sort, out retValue) == true)
        {
            Fly retVal;
            if (retValue.Count == 0)
            {
                retVal = new Fly();
                retVal.go = GameObject.Instantiate(_templates[sort] ) as GameObject;
                // Strips "(Clone)" so the name equals the template's name, which lets
                // Release(GameObject) map the object back to this sort.
                retVal.go.name = retVal.go.name.Substring(0, retVal.go.name.LastIndexOf("(Clone)"));
                retVal.go.transform.parent = this.transform;
            }
            else
            {
                retVal = retValue[0];
                retValue.RemoveAt(0);
            }

            this._AddToBusyList(sort, retVal);

            (retVal.go as GameObject).SetActive(true);
            return retVal;
        }

        Logger.LogError("sort does not exist. : " + sort + ", count : " + _idleEffects.Count);

        return default(Fly);
    }

    public Fly Acquire( int sort, float lifetime )
    {
        var retVal = this.Acquire(sort);
        this.StartCoroutine(this._TrackLifetime(retVal, lifetime));
        return retVal;
    }

    //  We don't want objects to pop back(i.e. release) into the world mid-animation. Wait until object's animations are complete before releasing.
    IEnumerator _TrackLifetime(GameObject go, float lifetime)
    {
        // Records the acquire count at the start. Example: stamp 2; if the object is released and
        // re-acquired during the wait, the count becomes 3, so this timer exits without touching
        // the new owner's object.
        int stamp = 0;
        if (go != null) _acquireCount.TryGetValue(go, out stamp);

        yield return new WaitForSeconds(lifetime);
        
        // Unity's bool conversion of a destroyed object is false, so objects destroyed during the
        // wait are skipped.
        if (go == false) yield break;

        Animation anim = go.animation;
        if (anim != null)
        {
            while (anim.isPlaying == true)
                yield return null;
        }

        int current;
        // Checked after the animation wait as well, since the object can be reused while it plays.
        // A missing entry means the pool destroyed it.
        if (_acquireCount.TryGetValue(go, out current) == false || current != stamp) yield break;

        go.transform.rotation = Quaternion.identity;

        this.Release(go);
    }

    void _AddToBusyList(int sort, Fly fly)
    {
        List<Fly> busyObjects;

        int count;
        _acquireCount.TryGetValue(fly.go, out count);
        _acquireCount[fly.go] = count + 1;

        if (this._busyEffects.TryGetValue(sort, out busyObjects))
        {
            // An entry may hold null (_TransitIdleState repairs that too), so a fresh list
            // replaces it.
            if (busyObjects == null)
            {
                busyObjects = new List<Fly>();
                this._busyEffects[sort] = busyObjects;
            }
            busyObjects.Add(fly);
        }
        else
        {
            // A sort's first busy list is made only when its capacity is positive. Otherwise the
            // object is not recorded as busy, and a later Release of it returns false.
            if (this._capacities[sort] > 0)
            {
                busyObjects = new List<Fly>();
                busyObjects.Add(fly);
                this._busyEffects.Add(sort, busyObjects);
            }
        }
    }

    public void  ReleaseAll()
    {
        while (_busyEffects.Count > 0)
        {
            int keyIdx = _busyEffects.Keys[0];
            List<Fly> busyObjects;
           _busyEffects.TryGetValue(keyIdx, out busyObjects);

            // Release removes the first object from this list when it succeeds. When it fails, the
            // object is dropped here instead, so the loop still ends.
            while (busyObjects != null && busyObjects.Count > 0)
            {
                if (this.Release(busyObjects[0].go) == false)
                {
                    busyObjects.RemoveAt(0);
                }
            }
            
            // Removing the key moves the outer loop to the next sort. The next Acquire of this
            // sort creates a new busy list.
            _busyEffects.Remove(keyIdx);
            
        }
    }

    /// <summary>
    /// Releases under the given sort instead of looking the sort up by name.
    /// </summary>
    public bool Release( SpriteText text, int sort  )
    {
        if (text == null) return false;

        return this._TransitIdleState(sort, new Fly(text));
    }

    public bool Release( PackedSprite sprite, int sort  )
    {
        if (sprite == null) return false;

        return this._TransitIdleState(sort, new Fly(sprite));
    }

    public bool Release( Component co )
    {
        if (co == null) return false;

        return this.Release(co.gameObject);
    }

    public bool Release( GameObject go )
    {
        if (go == null) return false;

        string name = go.name;

        // An object renamed after being acquired, or one whose template is missing, matches
        // nothing, and Release returns false.
        for (int i = 0; i < this._templates.Length; ++i)
        {
            if (!(_templates[i] != null && _templates[i].name == name))
                continue;
            return this._TransitIdleState(i, new Fly(go));
        }

        return false;
    }

    /// <summary>
    /// Returns false and leaves the object as it is when the sort has no busy list, the object is
    /// not busy, or the sort has no idle list or capacity. Otherwise the object is parked inactive
    /// or destroyed.
    /// </summary>
    bool _TransitIdleState(int sort, Fly fly)
    {
        List<Fly> busyObjects;
        if (_busyEffects.TryGetValue(sort, out busyObjects) == false)
        {
            Logger.LogError("unable to find in busy effects : " + sort);
            return false;
        }
        if (busyObjects == null)
        {
            Logger.LogError("busyobjects == null");
            busyObjects = new List<Fly>();
            _busyEffects[sort] = busyObjects;
        }

        bool found = false;
        for (int i = 0; i < busyObjects.Count; ++i)
        {
            Fly obj = busyObjects[i];
            if ((null != obj.go) && (obj.go.Equals(fly.go)))
            {
                busyObjects.RemoveAt(i);
                found = true;
                break;
            }
        }
        if (!found && (null != fly.go))
        {
            Logger.Log("unable to find in busy objects : " + fly.go.name);
            return false;
        }

        List<Fly> idleObjects;
        if (_idleEffects.TryGetValue(sort, out idleObjects) == false)
        {
            Logger.LogError("unable to find in idle effects : " + sort);
            return false;
        }

        if ((_capacities == null) || (_capacities.Count <= sort))
        {
            Logger.LogError("unable to find capacity info. : " + sort);
            return false;
        }

        // The test is strictly greater-than. With capacity 7, an idle list of 7 still takes the
        // object and grows to 8. Only a release when it already holds 8 destroys the object.
        if (idleObjects.Count > _capacities[sort])
        {
            // Dropping the counter entry makes any pending lifetime timer for this object stop
            // instead of releasing it.
            _acquireCount.Remove(fly.go);
            GameObject.Destroy(fly.go);
        }
        else
        {
            fly.go.transform.parent = this.transform;
            fly.go.SetActive(false);

            idleObjects.Add(fly);
        }

        return true;
        
    }

    public void Prepare()
    {
        StartCoroutine(_Prepare());
    }

    /// <summary>
    /// Defaults are sized from _templates, so _templates must be assigned before this runs. An
    /// override that skips this base call never fills the defaults or starts preparation.
    /// </summary>
    public virtual void Start()
    {
        if (_initialSize == null || _initialSize.Count == 0)
        {
            _initialSize = new List<int>(_templates.Length);
            for (int i = 0; i < _templates.Length; i++)
                _initialSize.Add(INITIAL_SIZE);
        }

        if (_capacities == null || _capacities.Count == 0)
        {
            _capacities = new List<int>(_templates.Length);
            for (int i = 0; i < _templates.Length; ++i)
                _capacities.Add(DEFAULT_CAPA);
        }

        Prepare();
    }

    public int CountOf( int sort )
    {
        List<Fly> retVal;

        if (this._idleEffects.TryGetValue(sort, out retVal) == true)
        {
            return retVal.Count;
        }

        return 0;
    }

    IEnumerator _Prepare()
    {
        int i = 0;  // index of sort
        foreach (var template in _templates)
        {
            if (template == null)
            {
                ++i;
                continue;
            }

            List<Fly> list;

            if( _idleEffects.TryGetValue( i, out list ) == false )
            {
                list = new List< Fly >();
                _idleEffects.Add(i, list);
            }

            // Subtracts the objects already in the list, so running Prepare again only tops a sort
            // up. A zero or negative result builds nothing.
            var initSize = _initialSize[i] - list.Count;
 
            Func< GameObject, GameObject > factoryMethod = closure_t => GameObject.Instantiate( template ) as GameObject;

            if( _managers.Length > i && null != _managers[ i ] )
            {
                // This lambda reads i when it runs, not when it is made. It must therefore be
                // called before the ++i at the end of this iteration, as the loop below does.
                factoryMethod = closure_t =>
                {
                    SpriteRoot sprite = _managers[i].CreateSprite(closure_t);
                    if (sprite == false)
                    {
                        Logger.LogError(closure_t.name);
                        return null;
                    }

                    return sprite.gameObject;
                };
            }

            var hidden = new Vector3(1000f, 0f, 0f);

            for (int loop = 0; loop < initSize; ++loop)
            {
                var go = factoryMethod(template);

                if (go == null)
                {
                    Logger.LogError("go == null : " + template.name);
                    continue;
                }

                // The two shifts by hidden add up, leaving the object 2000 units along x from
                // where the factory placed it.
                go.transform.position += hidden;

                go.name = go.name.Substring(0, go.name.LastIndexOf("(Clone)"));
                go.transform.parent = this.transform;

                go.transform.position += hidden; // 도대체 어째서......
                
                list.Add(new Fly(go));

                // Yields after objects 0, k, 2k and so on, where k is _ctorPerFrame. With 1, it
                // yields after every object, spreading creation over frames.
                if (loop % _ctorPerFrame == 0)
                    yield return null;
            }
            
            yield return null;

            if (list == null)
            {
                Logger.LogError("gameobject : " + this.gameObject.name);
            }

            // Objects are deactivated only after a frame has passed. This also covers objects left
            // in the list by an earlier run.
            for (int j = 0; j < list.Count; ++j)
            {
                list[j].go.SetActive(false);
            }
            ++i;

            yield return null;

        } // foreach (var template in _templates)

        // The callback runs before started is set, so code inside it still sees started as false.
        _completed();

        _started = true;

    }

    /// <summary>
    /// Follows the same steps as Acquire, always on sort 1, then makes sure the pooled object
    /// carries a minimon built from the given list.
    /// </summary>
    public Fly MinimonFlyAcquire(MinimonList minimon)
    {
        List<Fly> retValue;
        int sort = 1;
        if (this._idleEffects.TryGetValue(sort, out retValue) == true)
        {
            Fly retVal;
            if (retValue.Count == 0)
            {
                retVal = new Fly();
                retVal.go = GameObject.Instantiate(_templates[sort]) as GameObject;
                retVal.go.name = retVal.go.name.Substring(0, retVal.go.name.LastIndexOf("(Clone)"));
                retVal.go.transform.parent = this.transform;
            }
            else
            {
                retVal = retValue[0];
                retValue.RemoveAt(0);
            }
            this._AddToBusyList(sort, retVal);

            (retVal.go as GameObject).SetActive(true);
            if (retVal.flyMinimon == null) retVal.flyMinimon = (retVal.go as GameObject).GetComponent(typeof(MinimonFly)) as MinimonFly;
            if (retVal.flyMinimon != null && retVal.flyMinimon._minimonSkills != minimon)
            {
                // Destroys the previous minimon before creating one for the new list, parented
                // under the pooled object at its local origin.
                if (null != retVal.flyMinimon._minimon)
                    UnityEngine.Object.Destroy(retVal.flyMinimon._minimon);
                retVal.flyMinimon._minimon = MinimonManager.Instance.CreateMinimon(minimon, retVal.go.transform).gameObject;
                retVal.flyMinimon._minimon.transform.localPosition = Vector3.zero;
            }
            return retVal;
        }

        Logger.LogError("sort does not exist. : " + sort + ", count : " + _idleEffects.Count);

        return default(Fly);
    }
}
