using UnityEngine;

public class animationCtl : MonoBehaviour {

    public GameObject child;

	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Forwards to the Animator on child, which must have one.
	/// </summary>
	public void SetTrigger(string name)
	{
        child.GetComponent<Animator>().SetTrigger(name);
	}

	public void SetPPP(int i, int y) {
		print (i + "+" + y);
	}
}
