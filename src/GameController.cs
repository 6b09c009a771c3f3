/*
 * Declares a parameterless delegate returning nothing, named for level-loading callbacks.
 */
using UnityEngine;

public delegate void LoadingLevelDelegate();
