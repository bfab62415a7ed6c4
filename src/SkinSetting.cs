/*
 * Builds the skin picker. Start fills the glove, cap and bang panels in turn. Each fill empties
 * its panel, then makes one copy of the image prefab per entry in the matching SkinDataHolder
 * array. It sets the copy's first child's sprite to that entry's icon and tags its SkinSetAction
 * with the type string and array index. The type string must match a case in
 * SkinSetAction.SetAction for a click to save anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinSetting : MonoBehaviour {

	public GameObject _contentCap;
	public GameObject _contentBang;
	public GameObject _contentGlove;

	 /// <summary>
	 /// Prefab for one item: child 0 must carry both an Image and a SkinSetAction.
	 /// </summary>
	 public GameObject image;
	// Use this for initialization
	public void Start () {
		setGloveItem();
		setCapItem();
		setBangItem();
	}
	
	public void setGloveItem () {
		Clear (_contentGlove);
		SkinDataHolder holder = GameObject.Find ("Config").transform.Find ("skinconfig").GetComponent<SkinDataHolder> ();
		// The index stored is the array position, so gloves[2] saves gloveSkin = 2.
		for (int i = 0; i < holder.gloves.Length; i++) {
			GameObject go = GameObject.Instantiate (image, _contentGlove.transform);
			Image im = go.transform.GetChild (0).GetComponent<Image>();
			im.sprite = holder.gloves [i].icon;
			SkinSetAction ss = go.transform.GetChild (0).GetComponent<SkinSetAction>();
			ss.type = "glove";
			ss.index = i;
		}
	}

	public void setCapItem () {
		Clear (_contentCap);
		SkinDataHolder holder = GameObject.Find ("Config").transform.Find ("skinconfig").GetComponent<SkinDataHolder> ();
		// Same as the glove loop, but hats map to the "cap" type.
		for (int i = 0; i < holder.hats.Length; i++) {
			GameObject go = GameObject.Instantiate (image, _contentCap.transform);
			Image im = go.transform.GetChild (0).GetComponent<Image>();
			im.sprite = holder.hats [i].icon;
			SkinSetAction ss = go.transform.GetChild (0).GetComponent<SkinSetAction>();
			ss.type = "cap";
			ss.index = i;
		}
	}

	public void setBangItem () {
		Clear (_contentBang);
		SkinDataHolder holder = GameObject.Find ("Config").transform.Find ("skinconfig").GetComponent<SkinDataHolder> ();
		// The bangzis array maps to the "bang" type.
		for (int i = 0; i < holder.bangzis.Length; i++) {
			GameObject go = GameObject.Instantiate (image, _contentBang.transform);
			Image im = go.transform.GetChild (0).GetComponent<Image>();
			im.sprite = holder.bangzis [i].icon;
			SkinSetAction ss = go.transform.GetChild (0).GetComponent<SkinSetAction>();
			ss.type = "bang";
			ss.index = i;
		}
	}
    
	/// <summary>
	/// Reads childCount once and walks by index. Destroy is deferred to the end of the frame, so
	/// the indices stay valid, and old items sit beside the new ones until then.
	/// </summary>
	public void Clear (GameObject content) {
		int count = content.transform.childCount;

		for (int i = 0; i < count; i++) {
			GameObject go = content.transform.GetChild (i).gameObject;
			Destroy (go);
		}

	}

}
