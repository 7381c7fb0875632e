/*
 * A contract for a flying object: a settable alive flag plus fly, turn and die actions.
 */
using UnityEngine;

public interface IFlyable 
{
	bool IsAlive{ get; set; }
	void Fly ();
	void Turn ();
	void Die ();
}
