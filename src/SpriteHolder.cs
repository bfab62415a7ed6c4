/*
 * Keeps an array of sprites that other components can read.
 */
using UnityEngine;

public class SpriteHolder : MonoBehaviour
{
	public Sprite[] sprites;
}
