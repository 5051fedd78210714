/*
 * Each frame, writes the score read from the GraphicalUserInterface component on the object tagged
 * "Game" into this object's GUIText.
 */
using UnityEngine;

public class ScoreGameOverScreen : MonoBehaviour
{

	#region DECLARE PUBLIC

	#endregion

	#region DECLARE PRIVATE
	private GraphicalUserInterface Gui;
	#endregion

	#region FUNCTION START
	void Start ()
	{
		// Requires an object tagged "Game" that carries GraphicalUserInterface.
		Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();
	}
	#endregion

	#region FUNCTION UPDATE
	void Update ()
	{
		guiText.text = "Score : " + Gui.Score;
	}
	#endregion
}
