/*
 * Round-trips a sample single-play result through a file and checks that it comes back unchanged.
 * Start fills every field with fixed values, writes the object under the name "LeagueResult",
 * loads it back into a new object, and logs whether Test finds that both serialize to identical
 * bytes.
 */
using UnityEngine;
using System.Collections.Generic;
using XDR;

/// <summary>
/// 대전 결과를 파일로 백업하고 다시 읽어 같은지 확인한다.
/// </summary>
public class BackupResult : MonoBehaviour
{
    void Start() 
    {
		XXP_TELRERO_V20_RestoreSinglePlayResultToS testData = new XXP_TELRERO_V20_RestoreSinglePlayResultToS();

		testData.userNo = 1;
		testData.gameSeq = 2;
		testData.lv = 3;
		testData.startDate = 4;
		testData.score = 5;
		testData.buyGameItemCodeList = new List<long> {0,1,2,3,4,5};
		testData.useInventoryItemList = new List<byte> {0,1,2,3,4,5,6};
		testData.buyRareItem = true;
		testData.buyRareItemCode = 6;

		// The load below uses the same name, so it reads back what this write produced.
		Scoreboard._WriteFile("LeagueResult", testData);

		XXP_TELRERO_V20_RestoreSinglePlayResultToS restoreData; 
		Scoreboard._LoadFile<XXP_TELRERO_V20_RestoreSinglePlayResultToS>("LeagueResult", out restoreData);

		Debug.Log("result = " + Test(testData, restoreData));
    }

    void OnApplicationPause(bool paused)
    {
        Debug.Log("paused : " + paused);
    }
    bool Test(IMessage lhs, IMessage rhs)
    {
        // Equality is judged by the bytes that SaveMessage produces for each message, not by
        // object identity.
        byte[] lBuf = CaramelBehaviour.SaveMessage(lhs);
        byte[] rBuf = CaramelBehaviour.SaveMessage(rhs);

        
        if (lBuf.Length != rBuf.Length)
        {
            Debug.LogError("length is differenct.");
            return false;
        }
        
        // The lengths are equal at this point, so indexing both buffers stays in range, and the
        // first differing byte returns false without logging anything.
        for (int i = 0; i < lBuf.Length; i++)
        {
            if( lBuf[i] != rBuf[i])
            {
                return false;
            }
        }
        
        return true;
    }
}
