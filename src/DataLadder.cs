using UnityEngine;
using UnityEngine.UI;

public class DataLadder : MonoBehaviour 
{
	public int[] ladder1;
	public int[] ladder2;
	public int[] ladder3;
	public int[] ladder4;

	int currentindex;
	float speed;
	int counter;
	Vector3[] positions;
	// Use this for initialization
	void Start () 
	{
		currentindex = 0;
		// The children move with this object, so their places are kept before it moves.
		positions = new Vector3[transform.childCount];
		for (int i = 0; i < positions.Length; i++)
			positions [i] = transform.GetChild (i).position;
	}


	// Update is called once per frame
	void Update () 
	{
		// Steps through ladder1 one entry at a time; entries are 1-based child indices.
		if(AppController.isLAdder1 && counter < ladder1.Length)
		{

			// Lerps with a factor rising 0 to 0.8 by 0.02 (40 frames), then snaps exactly and
			// moves to the next entry; z is always 0.
			if (speed < 0.8f) 
			{
				transform.position = new Vector3 (Mathf.Lerp (transform.position.x, positions [ladder1 [counter]-1].x, speed),
					Mathf.Lerp (transform.position.y, positions [ladder1 [counter]-1].y, speed), 0);
				speed += .02f;
			} else
			{
				transform.position = new Vector3 (positions [ladder1 [counter]-1].x, positions [ladder1 [counter]-1].y, 0);
				speed = 0f;
				counter++;
			}
		}

	}

	public void FuncLadder1()
	{
		
	}
}
