/*
 * Holds the character's Animator, falling back to the object's own Animator when none is set.
 */
using UnityEngine;

public class CharOutfit : MonoBehaviour
{
	public Animator anim;

	void Awake()
	{
		if (anim == null)
			anim = GetComponent<Animator>();
	}
}
