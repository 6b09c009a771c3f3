/*
 * Lists five version variants, normal through w7partner, with explicit values zero to four.
 */
using UnityEngine;

public enum OtherVersion
{
	normal = 0, 
	wildtangent = 1, 
	kidzplace = 2, 
	WindowsRT = 3, 
	w7partner = 4, 
}
