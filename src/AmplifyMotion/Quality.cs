/*
 * Declares four quality levels, ordered from Mobile to SoftEdge_SM3.
 */
using UnityEngine;

namespace AmplifyMotion
{
	public enum Quality
	{
		Mobile,
		Standard,
		Standard_SM3,
		SoftEdge_SM3
	}
}
