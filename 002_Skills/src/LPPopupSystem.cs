/*
 * Loads a popup prefab from Resources by popup type and returns a new instance of it. GetPopupPath
 * maps the type to a resource path. Only BINGO_QUEST has a path, so every other type returns null.
 * A failed load or a failed cast to GameObject also returns null.
 */
using UnityEngine;
using System;

public class LpPopupSystem : MonoBehaviour
{
    #region Monobehaviour Function
    #endregion

    #region Public Member Function
    public GameObject GetPopupObject(ELpPopupType ePopupType)
    {
        string sPopupPath = GetPopupPath(ePopupType);
        if(string.IsNullOrEmpty(sPopupPath))
        {
            return null;
        }

        UnityEngine.Object kcObject = Resources.Load(sPopupPath);
        if(null == kcObject)
        {
            return null;
        }

        GameObject kcReleaseObject = Instantiate(kcObject) as GameObject;
        if(null == kcReleaseObject)
        {
            return null;
        }

        // Instantiate names a clone with a "(Clone)" suffix, so this gives the bingo popup a fixed
        // name instead.
        if(ELpPopupType.BINGO_QUEST == ePopupType)
        {
            kcReleaseObject.name = "BingoQuestPopup";
        }

        return kcReleaseObject;
    }
    #endregion

    #region Private Member Function
    private string GetPopupPath(ELpPopupType ePopupType)
    {
        string sPopupPath = null;

        switch(ePopupType)
        {
            case ELpPopupType.BINGO_QUEST:
                sPopupPath = "Prefabs/EtcPopup/BingoQuestPopup";
            break;
        }

        return sPopupPath;
    }
    #endregion

    #region Accessor & Mutator Fucntion
    #endregion
}
