using UnityEngine;

/// <summary>
/// A button's badge: a count label, and the swing that draws the eye.
/// </summary>
public class SwingAnimation_Control : MonoBehaviour
{
    [SerializeField]
    private UILabel m_TipLabel;

    private bool m_IsSwinging = false;
    public bool IsSwinging
    {
        get { return m_IsSwinging; }
    }

    public void ShowTipLabel(string text)
    {
        m_TipLabel.gameObject.SetActive(true);
        m_TipLabel.text = text;
    }

    public void HideTipLabel()
    {
        m_TipLabel.gameObject.SetActive(false);
    }

    public void PlaySwingAni()
    {
        m_IsSwinging = true;
    }

    public void StopSwingAni()
    {
        m_IsSwinging = false;
    }
}
