using UnityEngine;

/// <summary>
/// The race's score keeper. current is the instance in the loaded scene.
/// </summary>
public class GameControlScript : MonoBehaviour {
	public static GameControlScript current;
	public int score;

	void Awake()
	{
		current = this;
	}

	/// <summary>
	/// Called by ColumnScript each time a hurdle is passed.
	/// </summary>
	public void BirdScored()
	{
		score++;
	}
}
