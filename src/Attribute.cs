/*
 * Stores one numeric stat as current, base, multiplier, additive and squared values.
 */
using System;

public	class	Attribute
{
	public float	value;
	public float	base_value;
	public float	multiplier;
	public float	add_value;
    public float    sqrValue;
}
