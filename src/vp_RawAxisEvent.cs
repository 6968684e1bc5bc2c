/*
 * Declares a delegate that takes a string id and returns a float.
 */
using UnityEngine;

public delegate float vp_RawAxisEventHandler(string id);
