/*
 * Sets this Image's override sprite to the rank icon for the player's score level, when that level
 * is in range, and sets the child "text" label to the player's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class refreshNameAdnDuanWei : MonoBehaviour {

	public void refresh(){
		int level=DataRuntime.Instance.getScoreLevel();
		if(level>=0&&level<ParagraphSprite.Instance.parSprites.Length)
		{
			GetComponent<Image>().overrideSprite=ParagraphSprite.Instance.parSprites[level];
		}

		transform.Find("text").GetComponent<Text>().text=DataRuntime.Instance.playerName;
	}
}
