/*
 * Unity component that stores an eBuildingGrid type and a number on its game object.
 */
using System;
using UnityEngine;

public class GridData : MonoBehaviour
{
	public eBuildingGrid Type;
	public int Num;
};
