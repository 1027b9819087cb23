// Stand-in for NGUI's widgets, which can't be had here: only the members the scripts call. It draws
// nothing; the example prints what they hold.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
}
