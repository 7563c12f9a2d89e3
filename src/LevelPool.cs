/*
 * Holds one level's settings: its pieces, duration, message, sun, fog and ambience colors plus a
 * second set named nightmare, skybox materials, water and flags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Serializable lets Unity show and save these fields when a component holds a LevelPool.
/// </summary>
[Serializable]
public class LevelPool {
	public bool Defined;
	public int jumpbacklevel;
	public bool lastlevel;
	public float TimeLength;
	
	public List<PiecePrefab> Sections = new List<PiecePrefab>();
	private PiecePrefab StartPiece;
	private PiecePrefab EndPiece;
	
	public string Message = string.Empty;
	
	public Color SunColor;
	public Color FogColor;
	public Color AmbienceColor;
	
	public Material skyBox;
	public Material background;
	
	public Color nightmareFog;
	public Color nightmareSun;
	public Color nightmareAmbience;
	public GameObject water;
	public bool Skippable;
	public bool Tutorial;
	
}
