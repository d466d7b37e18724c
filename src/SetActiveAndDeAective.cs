using UnityEngine;

/// <summary>
/// On decoration_process and main_bar_process: each child is the bar's part for one stop, in stop
/// order. deactive_list, indexed by carNumber - 1, says whether the bars slide in for that car when it
/// reaches a stop.
/// </summary>
public class SetActiveAndDeAective : MonoBehaviour {
	public bool[] deactive_list;

	/// <summary>
	/// Shows the child for the given stop index and hides the others.
	/// </summary>
	public void Active_Deactive(int stop)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == stop);
		}
	}
}
