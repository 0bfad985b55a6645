using UnityEngine;

public class testanim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Test1(int i, int j)
	{
		// String concatenation, not addition: Test1(2, 3) logs "2+3".
		print(i+"+"+j);
	}
	
	
	
}
