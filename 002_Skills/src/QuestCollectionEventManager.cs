using UnityEngine;

/// <summary>
/// Opens the quest collection event screen of the opened type and fills it from the main reply.
/// Types without a screen hide them all.
/// </summary>
public class QuestCollectionEventManager : CaramelBehaviour
{
	public LpQuestCollectionEvent_SambaCarnival _sambaCarnival;

	public void ActivateEvent(int eventType, XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC msg)
	{
		_sambaCarnival.gameObject.SetActive(false);

		if ((int)QuestCollectionType.QCT_TP_SAMBA_FESTIVAL == eventType)
		{
			_sambaCarnival.gameObject.SetActive(true);
			_sambaCarnival.InitializeUI(msg);
		}
	}
}
