/*
 * Alternates sides on each switch: the first call arranges the left spawn point with the score and
 * clears the right one, the next call does the reverse, and so on.
 */
using UnityEngine;

public class DontTouchObjects : MonoBehaviour
{
	[SerializeField]
	private SpawnPoint spawnPointRight;
	[SerializeField]
	private SpawnPoint spawnPointLeft;
	private int currentDirection = -1;
	public void OnSwitch(int currentScore)
	{
		currentDirection *= -1;
		if (currentDirection < 0)
		{
			spawnPointRight.OnArrangementChangeOrder(currentScore);
			spawnPointLeft.DisappearAllObjects();
		}
		else
		{
			spawnPointLeft.OnArrangementChangeOrder(currentScore);
			spawnPointRight.DisappearAllObjects();
		}
	}
}
