/*
 * On click, passes StageSelect and 0.5 to FadeManager's LoadLevel.
 */
using UnityEngine;

public class DifGotoStageSelect : MonoBehaviour
{
	void OnClick ()
	{
		FadeManager.Instance.LoadLevel ("StageSelect", 0.5f);
	}
}
