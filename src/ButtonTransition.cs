using UnityEngine;

/// <summary>
/// Marks a button whose sprites Transition swaps while it is pressed. With useTransition off, the
/// sprite is left as other scripts set it, for example the unlocking scripts' locked sprites.
/// </summary>
public class ButtonTransition : MonoBehaviour
{
	public bool useTransition = true;
}
