/*
 * Holds one recorded object's values and stores its sprite as an index into spriteList instead of
 * the sprite itself.
 */
using UnityEngine;

public class Stat{
	public float Time;
	public float Rotation;
	public byte SpriteID;
	public Vector2 Point;
	public float Size;
	public string Name;
	public float Score;
	//Конструктор
	public Stat(float time, Sprite sprite, Vector2 point, float rotation, float size, string name, Sprite[] spriteList, float score){
		Time = time;
		SpriteID = 0;
		// The last matching index wins; if nothing matches, index 0 is kept.
		for(byte i = 0; i < spriteList.Length; i++){
			if(spriteList[i] == sprite){
				SpriteID = i;
			}
		}
		Point = point;
		Rotation = rotation;
		Size = size;
		Name = name;
		Score = score;
	}
}
