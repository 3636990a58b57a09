/*
 * A window that, on showing, hides listed objects and the direct children of listed parents, then
 * sets two checkboxes from the stored fixed-camera and empty-scene settings. Each toggle inverts
 * its stored setting and applies it to the current scene when one exists.
 */
using UnityEngine;

public class TaiguControl : UIWnd 
{
    [SerializeField]
    GameObject[] m_SelfNeedHide;

    [SerializeField]
    GameObject[] m_ChildNeedHide;

    [SerializeField]
    UICheckboxExtern m_FixCameraRadio;
    [SerializeField]
    UICheckboxExtern m_EmptySceneRadio;
    
    public override void OnShowWnd( WndData wndData )
    {
        base.OnShowWnd( wndData );

        foreach( var obj in m_SelfNeedHide )
        {
            obj.SetActive( false );
        }
        
        foreach( var parent in m_ChildNeedHide )
        {
            // Only direct children are deactivated; each parent itself stays active.
            foreach( Transform child in parent.transform )
            {
                child.gameObject.SetActive( false );
            }
        }

        // The checkboxes are set from PlayerSetting every time the window opens.
        m_FixCameraRadio.CheckedInstantly = PlayerSetting.FixedCamera;
        m_EmptySceneRadio.CheckedInstantly = PlayerSetting.EmptyScene;
    }


    void OnFixCamera()
    {
        // Inverts the stored value rather than reading the checkbox.
        SetFixCamera( !PlayerSetting.FixedCamera );
    }

    void OnEmptyScene()
    {
        SetEmptyScene( !PlayerSetting.EmptyScene );
    }


    void SetFixCamera( bool fixCamera )
    {
        PlayerSetting.FixedCamera = fixCamera;
        // With no current scene the setting is still stored.
        if( CSceneBehaviour.Current != null )
        {
            CSceneBehaviour.Current.CameraFixed( fixCamera );
        }
    }

    void SetEmptyScene( bool emptyScene )
    {
        PlayerSetting.EmptyScene = emptyScene;
        if( CSceneBehaviour.Current != null )
        {
            CSceneBehaviour.Current.EmptyScene( emptyScene );
        }
    }
}
