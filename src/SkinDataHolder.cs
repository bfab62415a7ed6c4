/*
 * Holds the configured hat, glove and bangzi skin lists.
 */
using UnityEngine;


public class SkinDataHolder : MonoBehaviour
{
	public	SkinData[]	hats;
	public	SkinData[]	gloves;
	public	SkinData[]	bangzis;
}
