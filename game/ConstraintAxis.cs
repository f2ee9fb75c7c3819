/*
 * Names the three coordinate axes, X, Y and Z, with values 0 to 2.
 */
using UnityEngine;

public enum ConstraintAxis {
    X = 0,
    Y = 1,
    Z = 2
} 
