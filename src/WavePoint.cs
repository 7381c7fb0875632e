/*
 * Records each duck's starting position in Awake. On Reset it puts every duck back there, upright,
 * motionless, with gravity off and active again.
 */
using UnityEngine;

public class WavePoint : MonoBehaviour 
{
	public GameObject[] ducks;

	Vector3[] positions;

	void Awake()
	{
		if (ducks.Length > 0) 
		{
			positions = new Vector3[ducks.Length];
			for (int i = 0; i < ducks.Length; ++i)
				positions [i] = ducks [i].transform.position;
		}


	}

	public void Reset()
	{
		if(ducks.Length > 0)
		{
			for (int i = 0; i < ducks.Length; ++i) 
			{
				ducks [i].transform.position = positions [i];
				ducks [i].transform.rotation = new Quaternion (0f, 0f, 0f, 1f);

				// Reset needs every duck to have a Rigidbody; AddCompRigidBody can add one to each
				// duck with gravity off.
				ducks [i].GetComponent<Rigidbody> ().velocity = Vector3.zero;
				ducks [i].GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
				ducks [i].GetComponent<Rigidbody> ().useGravity = false;
				ducks [i].SetActive (true);
			}
		}
	}

	void AddCompRigidBody()
	{
		if (ducks.Length > 0) 
		{
			for (int i = 0; i < ducks.Length; ++i) 
			{
				ducks [i].AddComponent<Rigidbody> ().useGravity = false;
			}
		}
	}
}
