/*
 * Runs a task on a MonoBehaviour's object while that object is active in the hierarchy. An
 * inactive object is detached from its parent and activated if needed. After the task, its parent
 * and its own active flag are restored.
 */
using UnityEngine;

public static class ScriptExtensions {
    
    public static void DoActiveTask( this MonoBehaviour script, System.Action task )
    {
        Transform originalParent = script.transform.parent;
        bool isSelfActive = script.gameObject.activeSelf;
        
        if( script.gameObject.activeInHierarchy == false )
        {
            script.transform.parent = null;
            if( script.gameObject.activeSelf == false )
            {
                script.gameObject.SetActive( true );
            }
            
            task.Invoke();
            
            script.transform.parent = originalParent;
            if( isSelfActive == false )
            {
                script.gameObject.SetActive( false );
            }
        }
        else
        {
            task.Invoke();
        }
    }
}
