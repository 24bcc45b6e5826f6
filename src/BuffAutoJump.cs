/*
 * Declares a BuffBase subtype that adds nothing to the inherited countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffAutoJump : BuffBase
{
	
}
