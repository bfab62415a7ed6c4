using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The flags, each sprite named by its country code.
/// </summary>
public class CountrySpriteHolder : SpriteHolder
{
	public Dictionary<string, Sprite> dicSprite = new Dictionary<string, Sprite>();

	void Awake()
	{
		foreach (Sprite sprite in sprites)
		{
			dicSprite[sprite.name] = sprite;
		}
	}
}
