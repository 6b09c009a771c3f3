/*
 * Enumerates six sound cues, click through carscreech, with explicit values zero to five.
 */
using UnityEngine;

public enum Sound
{
	click = 0, 
	badselection = 1, 
	foundword = 2, 
	failedgame = 3, 
	wongame = 4, 
	carscreech = 5, 
}
