/*
 * Names the two shapes a gizmo can take: a cube or a sphere.
 */
using UnityEngine;

public enum GizmoShape { Cube, Sphere }
