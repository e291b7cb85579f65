/*
 * Integer codes for the rune set-ID, self-check and reset operations.
 */
using UnityEngine;

public class RuneSetIDType  {

	public const int SETID = 1;
	public const int SelfCheck = 2;
	public const int Reset = 3;



}
