// Stand-in for the NGUI widgets: only the members that the scripts call. A tap on a widget is NGUI
// sending OnClick to its GameObject; a host does that with SendMessage("OnClick").
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}
