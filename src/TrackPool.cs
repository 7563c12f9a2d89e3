using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pooled track and the level sequence. Each level keeps its pieces inactive in Sections; a
/// piece is free while it is inactive. Sections[0] is the level's start piece, laid only where a
/// run or a level begins, and the last entry its end piece, which carries the LevelSwitch into the
/// next level.
/// </summary>
public class TrackPool : MonoBehaviour {
	
	public static TrackPool instance;
	
	public LevelPool[] Levels;
	public Light sun;
	
	// CurrentLevel is the level pieces are drawn from, RealLevel the one the hero is in.
	public int CurrentLevel;
	public int RealLevel;
	public float CurrentTime;
	public bool HasStarted;
	public bool Frozen;
	
	private int tutorialPiece;
	private bool levelStart;
	// The pieces the right branches being laid still need.
	private int owed;
	
	void Awake(){
		instance = this;
	}
	
	void Update(){
		if(HasStarted && !Frozen){
			CurrentTime -= Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Puts every piece back in the pool and starts drawing at the tutorial level while
	/// GameManager.tutorial, otherwise at the first Defined level that is not the tutorial.
	/// </summary>
	public void Reset(){
		foreach(LevelPool level in Levels){
			foreach(PiecePrefab p in level.Sections){
				p.gameObject.SetActive(false);
			}
		}
		
		CurrentLevel = 0;
		while(!Levels[CurrentLevel].Defined || Levels[CurrentLevel].Tutorial != GameManager.instance.tutorial){
			CurrentLevel++;
		}
		CurrentTime = Levels[CurrentLevel].TimeLength;
		tutorialPiece = 1;
		levelStart = false;
		
		// The look is applied here too, so a new run never keeps the last run's nightmare colours.
		SetupNewLevel();
	}
	
	/// <summary>
	/// The start piece of the level being drawn, its StartNode at pos, facing +Z.
	/// </summary>
	public PiecePrefab GetStartPiece(Vector3 pos){
		return Lay(Levels[CurrentLevel].Sections[0], pos, 0f);
	}
	
	/// <summary>
	/// A free piece laid on at prev's EndNode, turned by prev's rotationoffest, with NextPath
	/// cleared; the caller links it. With branch set the piece is for a fork's right branch: it is
	/// never the end piece and never moves drawing on. Null when no piece is free.
	/// </summary>
	public PiecePrefab GetNextPiece(PiecePrefab prev, bool branch){
		PiecePrefab piece = Draw(branch);
		if(piece != null){
			Lay(piece, prev.EndNode.transform.position, prev.transform.eulerAngles.y + prev.rotationoffest);
		}
		return piece;
	}
	
	/// <summary>
	/// Makes the drawn level the real one and applies its fog, ambience, sun, sky and water.
	/// </summary>
	public void SetupNewLevel(){
		RealLevel = CurrentLevel;
		LevelPool level = Levels[RealLevel];
		
		if(GameManager.instance.nightmareMode){
			RenderSettings.fogColor = level.nightmareFog;
			RenderSettings.ambientLight = level.nightmareAmbience;
			sun.color = level.nightmareSun;
		}
		else{
			RenderSettings.fogColor = level.FogColor;
			RenderSettings.ambientLight = level.AmbienceColor;
			sun.color = level.SunColor;
		}
		RenderSettings.skybox = level.skyBox;
		
		foreach(LevelPool l in Levels){
			if(l.water != null){
				l.water.SetActive(false);
			}
		}
		if(level.water != null){
			level.water.SetActive(true);
		}
	}
	
	PiecePrefab Draw(bool branch){
		LevelPool level = Levels[CurrentLevel];
		PiecePrefab end = level.Sections[level.Sections.Count - 1];
		
		// The tutorial's pieces come in order, its end piece last.
		if(level.Tutorial && !branch){
			PiecePrefab next = level.Sections[tutorialPiece];
			if(next.gameObject.activeSelf){
				return null;
			}
			tutorialPiece++;
			if(next == end){
				NextLevel();
			}
			return next;
		}
		
		// A new level opens with its start piece (when it is free).
		if(levelStart && !branch){
			levelStart = false;
			if(!level.Sections[0].gameObject.activeSelf){
				return level.Sections[0];
			}
		}
		
		// Once the level's time is out its end piece comes next (when it is free).
		if(!branch && CurrentTime <= 0f && !end.gameObject.activeSelf){
			NextLevel();
			return end;
		}
		
		List<PiecePrefab> free = new List<PiecePrefab>();
		for(int i = 1; i < level.Sections.Count - 1; i++){
			if(!level.Sections[i].gameObject.activeSelf){
				free.Add(level.Sections[i]);
			}
		}
		// A fork only when enough other pieces are free for its right branch and the branches it is laid in.
		if(branch){
			owed--;
		}
		if(free.Count < 5 + owed){
			free.RemoveAll(p => p.type == TriggerState.turnLeftOrRight);
		}
		if(free.Count == 0){
			return null;
		}
		return free[Random.Range(0, free.Count)];
	}
	
	/// <summary>
	/// Drawing moves on to the next Defined level, or back to jumpbacklevel after the lastlevel.
	/// The tutorial level is only ever drawn from Reset.
	/// </summary>
	void NextLevel(){
		LevelPool level = Levels[CurrentLevel];
		
		if(level.lastlevel){
			// Jumping back after the boss levels starts nightmare mode: from then on the loop
			// jumps back after level 4.
			if(CurrentLevel > 4){
				GameManager.instance.nightmareMode = true;
				Levels[4].lastlevel = true;
			}
			CurrentLevel = level.jumpbacklevel;
		}
		else{
			CurrentLevel++;
		}
		
		while(!Levels[CurrentLevel].Defined || Levels[CurrentLevel].Tutorial){
			CurrentLevel++;
		}
		CurrentTime = Levels[CurrentLevel].TimeLength;
		levelStart = true;
	}
	
	/// <summary>
	/// Places the piece so its StartNode sits at pos with the given yaw, then activates it, since
	/// PiecePrefab.OnEnable turns its path into world points.
	/// </summary>
	PiecePrefab Lay(PiecePrefab piece, Vector3 pos, float yaw){
		piece.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
		piece.transform.position += pos - piece.StartNode.transform.position;
		piece.NextPath = null;
		piece.gameObject.SetActive(true);
		
		// A fork gets its right branch at once: four pieces (the callers switch off four), turning
		// right from EndRightNode.
		if(piece.type == TriggerState.turnLeftOrRight){
			piece.NextPathRight = null;
			owed += 4;
			PiecePrefab right = Draw(true);
			if(right != null){
				Lay(right, piece.EndRightNode.transform.position, yaw + 90f);
				piece.NextPathRight = right.transform;
				for(int i = 1; i < 4 && right != null; i++){
					PiecePrefab nxt = GetNextPiece(right, true);
					if(nxt != null){
						right.NextPath = nxt.transform;
					}
					right = nxt;
				}
			}
		}
		return piece;
	}
}
