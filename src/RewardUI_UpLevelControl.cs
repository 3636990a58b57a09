/*
 * Plays a level-up effect and then opens the level-up reward window when the server reports a
 * higher level. The object survives scene loads and registers OnRefreshLevel as a net message
 * processor in Start. Each qualifying message restarts the effect coroutine, which keeps
 * LevelUpRewardData.m_IsLevUpEffectPlaying true while it waits.
 */
using UnityEngine;
using System.Collections;

public class RewardUI_UpLevelControl : NetMonoBehaviour
{
    [SerializeField]
    private GameObject m_HideObject;
    [SerializeField]
    private GameObject m_ParticlePrefb;
    [SerializeField]
    private Transform m_ParticleParentTran;
    private GameObject mCurParticleObject;

    [SerializeField]
    private float m_TimeScale = 4;//缩放时间

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        NetObserver.AddNetMsgProcessor(1319, new NetMsgProcessor(OnRefreshLevel));
        m_HideObject.SetActive(false);
    }

    private void OnRefreshLevel(GameMsgBase msg)
    {
        GameMsg_S2C_RefreshLevel rev = (GameMsg_S2C_RefreshLevel)msg;
        NewPlayer player = NewPlayer.MainPlayer;

        // Only a level above the main player's current level triggers anything; an equal or lower
        // level, or missing player data, is ignored.
        if (null != player && null != player.RoleAttr && player.RoleAttr.Level < rev.nLevel)
        {
            // Stopping by name works because the coroutine is started by name below. A new
            // level-up during the wait drops the old wait and particle and starts over.
            StopCoroutine("OnRefreshLevelEffect");
            if (null != mCurParticleObject)
            {
                Destroy(mCurParticleObject);
            }

            // Without a particle prefab, the window opens at once if LevelUpRewardData calls for
            // it.
            if (null == m_ParticlePrefb)
            {
                if (LevelUpRewardData.IsNeedShowRewardWnd)
                {
                    UIMgr.ShowUISync(UIFlag.UI_RewardLevUp, null);
                }
            }
            else
            {
                m_HideObject.SetActive(true);
                mCurParticleObject = Instantiate(m_ParticlePrefb, m_ParticlePrefb.transform.position, m_ParticlePrefb.transform.rotation) as GameObject;

                if (null != mCurParticleObject)
                {
                    Transform tempTranform = mCurParticleObject.transform;
                    tempTranform.parent = m_ParticleParentTran;
                    tempTranform.localPosition = Vector3.zero;
                    tempTranform.localRotation = Quaternion.identity;
                    tempTranform.localScale = Vector3.one;
                    StartCoroutine("OnRefreshLevelEffect");
                }
            }
        }
    }

    IEnumerator OnRefreshLevelEffect()
    {
        LevelUpRewardData.m_IsLevUpEffectPlaying = true;
        yield return new WaitForSeconds(m_TimeScale);
        if (null != mCurParticleObject)
        {
            Destroy(mCurParticleObject);
            mCurParticleObject = null;
        }
        m_HideObject.SetActive(false);
        if (LevelUpRewardData.IsNeedShowRewardWnd)
        {
            UIMgr.ShowUISync(UIFlag.UI_RewardLevUp, null);
        }
        LevelUpRewardData.m_IsLevUpEffectPlaying = false;
    }
}
