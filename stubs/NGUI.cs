// Stand-in for the NGUI widgets that the scripts use. Nothing is drawn: a widget shows while it is
// enabled, and the host's "screen" command lists what shows. Taps are Engine.Tap.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}

/// <summary>A tap calls functionName on the target object, set by the level.</summary>
public class UIButton : MonoBehaviour {
	public GameObject target;
	public string functionName;
}

public class UILabel : MonoBehaviour {
	public string text = string.Empty;
}

/// <summary>Typing into it (Engine.Type) writes its label.</summary>
public class UIInput : MonoBehaviour {
	public UILabel label;
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

public class UISpriteAnimation : MonoBehaviour {
}
