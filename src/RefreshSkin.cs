/*
 * Applies the saved glove, cap and bat skin choices from PlayerPrefs to this object's SkinChange
 * parts, taking each material from the skin table on the Config object.
 */
using UnityEngine;

public class RefreshSkin : MonoBehaviour {

	public void Refresh () {
		// Missing keys default to index 0.
		int glovesLimitLevel = PlayerPrefs.GetInt("gloveSkin", 0);
		int hatsLimitLevel = PlayerPrefs.GetInt("capSkin", 0);
		int bangzisLimitLevel = PlayerPrefs.GetInt("bangSkin", 0);

		SkinDataHolder holder = GameObject.Find("Config").transform.Find("skinconfig").GetComponent<SkinDataHolder>();
		SkinChange change = GetComponent<SkinChange>();
		// An index outside the table leaves that part's material untouched. A valid index replaces
		// the whole materials array with that skin's single material.
		if (glovesLimitLevel >= 0 && glovesLimitLevel < holder.gloves.Length) {
			SkinData data = holder.gloves[glovesLimitLevel];
			change.glove.GetComponent<SkinnedMeshRenderer>().materials = new Material[]{ data.meshMat };
		}
		if (hatsLimitLevel >= 0 && hatsLimitLevel < holder.hats.Length) {
			SkinData data = holder.hats[hatsLimitLevel];
			change.cap.GetComponent<SkinnedMeshRenderer>().materials = new Material[] { data.meshMat };
		}
		if (bangzisLimitLevel >= 0 && bangzisLimitLevel < holder.bangzis.Length) {
			SkinData data = holder.bangzis[bangzisLimitLevel];
			change.bat.GetComponent<SkinnedMeshRenderer>().materials = new Material[] { data.meshMat };
		}
	}
}
