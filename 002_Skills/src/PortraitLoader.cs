/*
 * Shows user avatars by putting a texture on a sprite's material. The texture comes from a
 * per-user file under Application.temporaryCachePath, or is downloaded when that file is missing
 * or outdated. Download works out a revision from the URL, drops cached files whose Versioning
 * record differs, queues the request by URL, and starts the _Download coroutine on a singleton
 * made on demand unless _latch shows one is running. That coroutine empties the queue one request
 * at a time. DynamicText assignments are queued too: ProcessText applies those on active objects
 * and hands the rest to a per-frame coroutine on UIManager.instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Portrait. 아바타를 표시해준다.
/// </summary>
public class PortraitLoader : CaramelBehaviour
{
    const string VERSION_BEGIN = "?r=";
    const string VERSION_END = "&size";
    
    public struct PhotoInfo
    {
        public Sprite _sprite;
        public long _userNo;
        public string _revision;
    }
    
    static PortraitLoader _instance = null;
    /// <summary>
    /// Keyed by URL, so a second request for the same URL replaces the first; entries are taken in
    /// key sort order, not arrival order.
    /// </summary>
    static SortedList<string, PhotoInfo> _pendingTasks = new SortedList<string, PhotoInfo>();
    /// <summary>
    /// True while _Download runs, so Download starts only one coroutine at a time.
    /// </summary>
    static bool _latch = false;
    
    bool _latchText = false;
    private LinkedList<KeyValuePair<DynamicText, string>> _pendingText = new LinkedList< KeyValuePair<DynamicText, string> >();

    public static PortraitLoader instance
    {
        get
        {
            // _instance is set here before the new component's Start runs, so that Start finds
            // itself as the instance and keeps it.
            if( null == _instance )
            {
                GameObject go = new GameObject( "PortraitLoader" );

                _instance = go.AddComponent<PortraitLoader>();
            }
            
            return _instance;
        }
    }
    
    public void OnDestroy()
    {
        if( _instance == this )
        {
            _instance = null;
        }
    }

    public void Start()
    {
        if( null == _instance )
        {
            _instance = this;
            hideFlags = HideFlags.DontSave;
        }
        else if( _instance != this )
        {
            Logger.LogWarning( "Portrait instance is already exist." );
            Destroy( gameObject );
        }
    }
    
    public static void Download( Sprite sprite, string url, long userNo )
    {
        // For a URL ending in "?r=12&size=large", beginIndex moves past "?r=" and endIndex points
        // at "&size", giving the revision "12". If either marker is missing, the revision is "0".
        // If "&size" comes before "?r=", the length is negative, Substring throws, and the catch
        // logs it without queuing the request.
        int beginIndex = url.IndexOf( VERSION_BEGIN );
        int endIndex = url.IndexOf( VERSION_END );
        if( -1 < beginIndex )
        {
            beginIndex += VERSION_BEGIN.Length;
        }
        
        PhotoInfo info = new PhotoInfo();
        info._sprite = sprite;
        info._userNo = userNo;

        try
        {
            info._revision = ( ( -1 != beginIndex ) && ( -1 != endIndex ) ) ? url.Substring( beginIndex, endIndex - beginIndex ) : "0";
            
            string cacheFolder = Application.temporaryCachePath + "/" + userNo;
            // A cached file whose recorded revision differs is deleted with its record. A file
            // with no record is deleted. A record with no file is dropped. In each of these cases
            // the coroutine downloads again, while a matching revision keeps the file for reuse.
            if( File.Exists( cacheFolder ) )
            {
                Versioning.Picture picture;
                if( true == Versioning.dictionary.TryGetValue( userNo, out picture ) )
                {
                    // if revision is different
                    if( picture.revision != info._revision )
                    {
                        Versioning.dictionary.Remove( userNo );
                        File.Delete( picture.filename );
                    }
                }
                else
                {
                    File.Delete( cacheFolder );
                }
            }
            else
            {
                Versioning.dictionary.Remove( userNo );
            }
            
            _pendingTasks[ url ] = info;
        }
        catch ( System.Exception e )
        {
            Logger.LogWarning( e.Message );
            Logger.LogError( e.StackTrace );
        }

        // A coroutine already running still picks up this entry, because its loop rechecks the
        // count.
        if( false == _latch )
        {
            instance.StartCoroutine( "_Download" );
        }
    }

    public static bool CancelDownload( string url, long userNo )
    {
        try
        {
            return _pendingTasks.Remove( url );
        }
        catch( System.Exception e )
        {
            Logger.LogWarning( e.Message );
            Logger.LogError( e.StackTrace );
        }
        
        return false;
    }
    
    /// <summary>
    /// If the coroutine stops before its end, for example when its GameObject is destroyed, _latch
    /// stays true and Download would never start another one; this resets it.
    /// </summary>
    public static void InitLatchFalse()
    {
        _latch = false;
    }
    
    
    IEnumerator _Download()
    {
        if( true == _latch )
            yield break;
        
        _latch = true;
        
        bool bSave = false;
        
        while( 0 < _pendingTasks.Count )
        {
            PhotoInfo info = _pendingTasks.Values[ 0 ];
            string url = _pendingTasks.Keys[ 0 ];
            _pendingTasks.Remove( url );
            
            // A destroyed sprite converts to false, so requests for destroyed or inactive sprites
            // are dropped without downloading.
            if( true == info._sprite && true == info._sprite.gameObject.activeInHierarchy )
            {
            }
            else
            {
                continue;
            }
            
            string path = Application.temporaryCachePath + "/" + info._userNo;
            try
            {
                // On a cache hit, LoadImage resizes the 1-by-1 placeholder and success skips the
                // network. An undecodable file is deleted and the picture is downloaded instead.
                if( File.Exists( path ) )
                {
                    byte[] bytes = File.ReadAllBytes( path );
                    
                    Texture2D texture = new Texture2D( 1, 1, TextureFormat.RGB565, false );
                    
                    if ( texture.LoadImage( bytes ) == true )
                    {
                        info._sprite.renderer.material.mainTexture = texture;
                        continue;
                    }
                    else
                    {
                        Destroy( texture );
                        File.Delete( path );
                    }
                }
            }
            catch ( System.Exception e )
            {
                Logger.LogWarning( e.Message );
                Logger.LogError( e.StackTrace );
                continue;
            }

            WWW www = new WWW( url );
            
            yield return www;
            
            // The sprite may have been destroyed or hidden while the request was in flight, so it
            // is checked again.
            if( ( null != info._sprite ) && ( true == info._sprite.gameObject.activeInHierarchy ) )
            {
                if( ( true == string.IsNullOrEmpty( www.error ) ) && ( 1 == www.progress ) )
                {
                    try
                    {
                        Texture2D texture = www.textureNonReadable;
                        
                        if( texture != null )
                        {
                            // An 8-by-8 result is discarded, neither applied nor cached.
                            if ( ( texture.width == 8 ) && ( texture.height == 8 ) )
                            {
                                Destroy( texture );
                                continue;
                            }

                            info._sprite.renderer.material.mainTexture = texture;
                            bSave = true;
                            
                            // Updates the user's Versioning record or adds one pointing at the
                            // cache path, so a later Download with the same revision keeps the
                            // file.
                            Versioning.Picture pic = null;
                            if( Versioning.dictionary.TryGetValue( info._userNo, out pic ) )
                            {
                                pic.revision = info._revision;
                            }
                            else
                            {
                                pic = new Versioning.Picture();
                                pic.number = info._userNo;
                                pic.revision = info._revision;
                                pic.filename = path;
                                Versioning.AddPicture( pic );
                            }
                            
                            File.WriteAllBytes( path, www.bytes );
                        }
                    }
                    catch ( System.Exception e )
                    {
                        Logger.LogWarning( e.Message );
                        Logger.LogError( e.StackTrace );
                        
                        // Clearing bSave skips the final Save unless a later picture in the queue
                        // sets it again.
                        bSave = false;
                        Versioning.Flush();
                    }
                }
            }
            
            www.Dispose();
        }
        
        // Versioning is saved once per drained queue, not once per picture.
        if( true == bSave )
        {
            Versioning.Save();
        }
        
        _latch = false;
    }
    
    /// <summary>
    /// Calls completed only when the request has no error; otherwise it only logs, and the callback
    /// never runs.
    /// </summary>
    private IEnumerator _Download( string url, System.Action<Texture2D> completed )
    {
        WWW asset = new WWW( url );
        
        
        yield return asset;
        
        Texture2D texture = null;
        if( null == asset.error )
        {
            texture = asset.textureNonReadable;

            completed( texture );
        }
        else
        {
            Logger.LogWarning( "unable to find texture from the url : " + url );
        }
        
        asset.Dispose();
    }
    
    public void EnqueText( DynamicText text, string str )
    {
        _pendingText.AddLast( new KeyValuePair<DynamicText, string>( text, str ) );
    }
    
    public void ProcessText()
    {
        if( 0 == _pendingText.Count )
        {
            return;
        }
        
        // next is read before Remove because removing a node detaches it from the list. Destroyed
        // targets are dropped, active ones are set now, and inactive ones wait for the coroutine.
        LinkedListNode<KeyValuePair<DynamicText, string>> node = _pendingText.First;
        LinkedListNode<KeyValuePair<DynamicText, string>> next = null;
        for( ; null != node; node = next )
        {
            DynamicText text = node.Value.Key;
            
            next = node.Next;
            
            if( false == text )
            {
                _pendingText.Remove( node );

                continue;
            }
            
            if( text.gameObject.activeInHierarchy == true )
            {
                text.Text = node.Value.Value;
                _pendingText.Remove( node );
            }
        }
        
        // Started even when every entry was handled; the coroutine then finds the list empty after
        // one frame.
        UIManager.instance.StartCoroutine( _ProcessPendingText() );
    }
    
    IEnumerator _ProcessPendingText()
    {
        if( true == _latchText )
        {
            yield break;
        }
        
        _latchText = true;
        
        yield return null;
        
        while( 0 < _pendingText.Count )
        {
            LinkedListNode<KeyValuePair<DynamicText, string>> node = _pendingText.First;

            KeyValuePair<DynamicText, string> kv = node.Value;
            
            if( false == kv.Key )
            {
                _pendingText.Remove( node );
                continue;
            }
            
            // Remaining entries are set whether or not their objects are active, one per frame;
            // destroyed targets are dropped without waiting a frame.
            kv.Key.Text = kv.Value;
            
            _pendingText.Remove( node );
            
            yield return null;
        }
        
        _latchText = false;
    }
}
