/*
 * Fans out eight child bullets, named AS_Bullet (1) to AS_Bullet (8), by rotating each one about
 * its local axes once in Start. Bullets 1 and 2 tilt in opposite directions about X by spreadXA,
 * and bullets 3 and 4 turn in opposite directions about Y by spreadYB. Bullets 5 to 8 combine
 * spreadXC and spreadYD in the four diagonal sign patterns. Raising a spread value widens that
 * group's angle.
 */
using UnityEngine;

public class Spread : MonoBehaviour 
{
	public float spreadXA = 2f;
	public float spreadYB = 2f;

	public float spreadXC = 1f;
	public float spreadYD = 1f;

	bool runOnce = true;
	// Use this for initialization
	void Start () 
	{
		// Transform.Find returns null for a child name that does not exist, so all eight children
		// must be present under exactly these names or this call fails.
		this.transform.Find ("AS_Bullet (1)").Rotate (-spreadXA, 0,0);
		this.transform.Find ("AS_Bullet (2)").Rotate (spreadXA, 0,0);

		this.transform.Find ("AS_Bullet (3)").Rotate (0, spreadYB,0);
		this.transform.Find ("AS_Bullet (4)").Rotate (0, -spreadYB,0);

		this.transform.Find ("AS_Bullet (5)").Rotate (-spreadXC, -spreadYD,0);
		this.transform.Find ("AS_Bullet (6)").Rotate (spreadXC, spreadYD,0);
		this.transform.Find ("AS_Bullet (7)").Rotate (spreadXC, -spreadYD,0);
		this.transform.Find ("AS_Bullet (8)").Rotate (-spreadXC, spreadYD,0);
		runOnce = false;
	}

	// Update is called once per frame
	void Update () 
	{
		// Start clears runOnce once it has angled the bullets, so this block never angles them a
		// second time.
		if (runOnce) 
		{
			this.transform.Find ("AS_Bullet (1)").Rotate (-spreadXA, 0,0);
			this.transform.Find ("AS_Bullet (2)").Rotate (spreadXA, 0,0);

			this.transform.Find ("AS_Bullet (3)").Rotate (0, spreadYB,0);
			this.transform.Find ("AS_Bullet (4)").Rotate (0, -spreadYB,0);

			this.transform.Find ("AS_Bullet (5)").Rotate (-spreadXC, -spreadYD,0);
			this.transform.Find ("AS_Bullet (6)").Rotate (spreadXC, spreadYD,0);
			this.transform.Find ("AS_Bullet (7)").Rotate (spreadXC, -spreadYD,0);
			this.transform.Find ("AS_Bullet (8)").Rotate (-spreadXC, spreadYD,0);

			runOnce = false;
		}
	}
}
