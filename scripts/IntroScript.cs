/*
 * Waits for the logo animation on layer 0 to reach its End state, then loads the main scene.
 */
using UnityEngine;

public class IntroScript : MonoBehaviour 
{

	public Animator anim;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		//start game after start logo animation
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("End"))
		{
			Application.LoadLevel("main");
		}

	}
}
