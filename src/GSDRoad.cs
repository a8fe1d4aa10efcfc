/*
 * Turns itself off on Start, which ExecuteInEditMode also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GSDRoad : MonoBehaviour
{
	void Start ()
	{
		enabled = false;
	}
}
