/*
 * Lists four Android variants, google through samsung, with explicit values zero to three.
 */
using UnityEngine;

public enum AndroidVersion
{
	google = 0, 
	amazon = 1, 
	BarnesNoble = 2, 
	samsung = 3, 
}
