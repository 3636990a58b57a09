using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward window's animations: the box opening and the lantern. Each shows its animation
/// object for its time, then calls back.
/// </summary>
public class RewardUI_AnimationControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_BoxAnimation;
    [SerializeField]
    private GameObject m_LanternAnimation;
    [SerializeField]
    private float m_AnimationTime = 2f;

    /// <summary>
    /// Shows the box animation object for its time, then calls finish.
    /// </summary>
    public IEnumerator PlayBoxAnimation(List<RewardItemElem> rewards, int mode, Callback finish)
    {
        IEnumerator itor = PlayAnimation(m_BoxAnimation, finish);
        while (itor.MoveNext())
        {
            yield return itor.Current;
        }
    }

    public void PlayLanternAnimation(Callback finish)
    {
        StartCoroutine(PlayAnimation(m_LanternAnimation, finish));
    }

    private IEnumerator PlayAnimation(GameObject animation, Callback finish)
    {
        animation.SetActive(true);
        yield return new WaitForSeconds(m_AnimationTime);
        animation.SetActive(false);
        if (finish != null)
        {
            finish();
        }
    }
}
