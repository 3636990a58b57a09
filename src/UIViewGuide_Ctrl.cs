/*
 * Shows or hides the guide panel and, when it is shown, lists every song mode that has both a
 * guide and model data, then resets the scroll panel. ViewGuide starts the switch to a mode's
 * guide on the main game object, passing the settings UI ID and current type.
 */
using UnityEngine;
using System.Collections.Generic;
using XGameDll;

public class UIViewGuide_Ctrl : MonoBehaviour
{
    [SerializeField]
    private ViewItemList m_ItemList;

    [SerializeField]
    private UIDraggablePanel m_DraggablePanel;

    [SerializeField]
    private AllSettingUI_Control m_AllSettingCtrl;


    public void ShowViewGuide(bool isShow)
    {
        gameObject.SetActive(isShow);

		if (isShow)
		{
			RefreshGuideList();
		}
    }

	public void ViewGuide(SongMode mode)
	{
		GuideSwitchInfo switchInfo = new GuideSwitchInfo(m_AllSettingCtrl.UIID, m_AllSettingCtrl.CurrentType);
		MainGame.maingame.StartCoroutine(MainLogic.SwitchToGuide(mode, true, switchInfo));
	}

    private void RefreshGuideList()
    {
        List<SongMode> guideModeList = new List<SongMode>();
        // Tries each mode value from Taiko up to 7; the mode is cast to byte for the model lookup,
        // and it is listed only when both lookups return non-null.
        for (SongMode i = SongMode.Taiko; (int)i < 8; i++)
        {
            ModeGuideBase curGuide = ModeGuideFactory.Create(i);
			CModelInfo curModelInfo = StaticData.ModelDataMgr.GetModelByID((byte)i);
			if (curGuide != null && curModelInfo != null)
			{
				guideModeList.Add(i);
			}
			curGuide = null;
        }

        if (m_ItemList != null)
        {
            m_ItemList.InitItemList(guideModeList);
        }

        guideModeList.Clear();
        // Resets the draggable panel's position after the item list has been rebuilt.
        m_DraggablePanel.ResetPosition();
    }
}
