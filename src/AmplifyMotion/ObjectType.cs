/*
 * Declares a five-value enum of object kinds, from None to Particle.
 */
using UnityEngine;

namespace AmplifyMotion
{
	public enum ObjectType
	{
		None,
		Solid,
		Skinned,
		Cloth,
		Particle
	}
}
