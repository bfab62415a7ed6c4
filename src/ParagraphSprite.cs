/*
 * Holds rank sprites, indexed by level, behind a static Instance assigned in Start.
 */
using UnityEngine;

public class ParagraphSprite : MonoBehaviour {
    public Sprite[] parSprites;

	public static ParagraphSprite Instance;

    void Start() {
        Instance = this;
     }
}
