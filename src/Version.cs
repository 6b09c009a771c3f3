/*
 * Enumerates three editions (demo, free and full) with explicit values zero to two.
 */
using UnityEngine;

public enum Version
{
	demo = 0, 
	free = 1, 
	full = 2, 
}
