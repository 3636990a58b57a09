// Stand-in for the NGUI widget library: only the members the game calls. Widgets hold their state
// for the game and the host to read; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public int dynamicFontSize = 16;
	public Material material;

	/// <summary>Keeps the material.</summary>
	public void CreateDynamicFont(Material mat)
	{
		material = mat;
	}
}

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }

	public string text = string.Empty;
	public UIFont font;
	public Color effectColor;
	public Effect effectStyle;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = string.Empty;
}

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name;
		public Rect outer;
	}

	public List<Sprite> spriteList = new List<Sprite>();

	public Sprite GetSprite(string name)
	{
		return spriteList.Find(s => s.name == name);
	}
}

public class UICamera : MonoBehaviour { }

public class UIButtonScale : MonoBehaviour { }

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite, hoverSprite, pressedSprite;
	public bool isEnabled = true;
}

public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>Scrolls the contents back to their start; nothing scrolls here.</summary>
	public void ResetPosition() { }
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}

/// <summary>A click flips it; each change of state is sent to eventReceiver's functionName.</summary>
public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	protected bool mChecked;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (mChecked == value) return;
			mChecked = value;
			if (eventReceiver != null) eventReceiver.SendMessage(functionName, value);
		}
	}

	void OnClick() { isChecked = !isChecked; }
}
