/*
 * Serializable pairing of an option kind with its value, which ItemOptionUI shows; None marks an
 * item without an option.
 */
using UnityEngine;
using System;

[Serializable]
public class ItemOption
{
	public enum OptionType
	{
		None, 
		TimeScale, 
		Accuracy, 
		Stability, 
		Zoom, 
		fastBullet, 
		TimeScale2, 
		Zoom2, 
		WindPierce,
		Distance,
		Precision,
		WindShieldDis,
		WindShieldPre
	}
	
	// Option Type.
	public OptionType optionType;
	
	// Option Value.
	public float optionValue;
}
