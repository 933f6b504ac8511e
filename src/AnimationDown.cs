using UnityEngine;

//creates animation when any page otpens or closes in any submenu.
public class AnimationDown : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		// The description panel skips the opening slide here; it is shown when
		// AnimalUnlockListener activates it.
		if(this.name != "AnimalDescriptionPanel")
			OpenAnimate();
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	public void OpenAnimate()
	{
		Debug.LogError(this.name);
		// Slides in from y = 1 to the placed position over 2 s. CloseAnimate moves out to y = 3.
		iTween.MoveFrom(this.gameObject,iTween.Hash("y",1f,"time",2f));
	}

	public void CloseAnimate()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("y",3f,"time",2f));
	}

	private void NewAnimate()
	{
		iTween.MoveTo(this.gameObject,new Vector3(2f,0,0),2f);
	}
}
