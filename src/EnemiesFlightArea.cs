/*
 * Gives one scene-wide Area3D for enemy flight, reached through the Singleton base, offering
 * random points (anywhere, or left or right of an x) and containment tests. Every query first
 * moves the area to this object's position, so moving the object moves the area with no other
 * update.
 */
using UnityEngine;

public class EnemiesFlightArea : Singleton<EnemiesFlightArea> 
{
	[SerializeField] private Area3D gameArea;

	void OnDrawGizmosSelected()
	{
		gameArea.position = transform.position;
		gameArea.OnDrawGizmosSelected();
	}
	
	public Vector3 GetRndAreaPosition(System.Random rnd = null)
	{
		gameArea.position = transform.position;
		return gameArea.GetRndPoint(rnd);
	}
	
	public Vector3 GetRndAreaPositionToLeft(float x, System.Random rnd = null)
	{
		gameArea.position = transform.position;
		return gameArea.GetRndPointToLeft(x, rnd);
	}
	
	public Vector3 GetRndAreaPositionToRight(float x, System.Random rnd = null)
	{
		gameArea.position = transform.position;
		return gameArea.GetRndPointToRight(x, rnd);
	}
	
	public bool Contains(Vector2 point)
	{
		gameArea.position = transform.position;
		return gameArea.Contains(point);
	}
	
	public bool Contains(Vector3 point)
	{
		gameArea.position = transform.position;
		return gameArea.Contains(point);
	}
}
