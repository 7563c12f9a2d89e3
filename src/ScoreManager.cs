/*
 * Counts the run score in fixed steps and shows it on the label, raising the multiplier at score
 * thresholds and saving no-hit achievements, best scores and a challenge total to PlayerPrefs. The
 * swift and invincible flags, set elsewhere, scale each step's gain. ResetScore reopens every
 * threshold and restarts counting, and GameOverAddScore rounds the score into endScore and updates
 * the stored records.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager instance;

	public float score;
	public int endScore;
	public bool canCount;
	private float decimals = 1000f;
	public UILabel scoreLabel;
	public GameObject scoreSprite;
	public GameObject scoreLabelGameOverGO;
	private UILabel scoreLabelGameOver;

	private bool canMoveDecimal1 = true;
	private bool canMoveDecimal2 = true;
	private bool canMoveDecimal3 = true;
	private bool canMoveDecimal4 = true;
	private bool canMoveDecimal5 = true;

	private Vector3 scoreSpriteV;
	private Vector3 scoreSpriteS;
	private Vector3 spriteStartPos;
	private Vector3 spriteScale;

	public bool invincible;
	public bool swift;

	/// <summary>
	/// Ranges from 1 to 5; each value from 2 up is set once per run as score passes 100k, 1M, 10M
	/// and 100M.
	/// </summary>
	public int multiplier = 1;
	/// <summary>
	/// Not reset by ResetScore, so the 500k check can succeed only once per component lifetime.
	/// </summary>
	private bool canAchieve500k = true;

	void Awake(){
		instance = this;
		score = 0;
		canCount = false;
		// Starting sprite placement, restored by ResetScore after MoveGUI shifts it.
		spriteStartPos = scoreSprite.transform.localPosition;
		spriteScale = scoreSprite.transform.localScale;
	}
	void Start () {
		if (PlayerPrefs.HasKey("Score")) {
			ReportScore(PlayerPrefs.GetInt("Score"));
		} if (PlayerPrefs.HasKey("ScoreNR")) {
			ReportScoreNR(PlayerPrefs.GetInt("ScoreNR"));
		}
	}

	void FixedUpdate(){
		if (canCount) {
			if (!invincible && !swift) {
				// In FixedUpdate Time.deltaTime is the fixed step, so at 0.02 s and multiplier 1
				// the score gains about 20 per step. Swift is tested before invincible, so with
				// both set the gain is doubled, not tripled.
				score += Mathf.FloorToInt (Time.deltaTime * decimals * multiplier);
			} else if(swift) {
				score += Mathf.FloorToInt (Time.deltaTime * (decimals * multiplier * 2));
			} else if(invincible){
				score += Mathf.FloorToInt (Time.deltaTime * (decimals * multiplier * 3));
			}
			scoreLabel.text = score.ToString();

			// 10k Score
			if ((score >= 10000) && (canMoveDecimal1)) {
				MoveGUI();
				canMoveDecimal1 = false;
			}

			// 100k Score
			if ((score >= 100000) && (canMoveDecimal2)) {
				multiplier = 2;
				MoveGUI ();

				if (!PlayerPrefs.HasKey ("Achievement_noHit100k")) {
					// Counts as no-hit when current lives equal the stored life count for this
					// character and nothing was revived.
					if (Player_Life.instance.lifeCount == PlayerPrefs.GetInt ("Life_" + GameManager.instance.activePlayer) && ChallengesManager.instance.reviveCount == 0) {
						PlayerPrefs.SetString ("Achievement_noHit100k", "Achievement_noHit100k");
					}
				}

				canMoveDecimal2 = false;
			}

			// 500k Score (Timing Code for Achievements)
			if ((score >= 500000) && (canAchieve500k) && (!PlayerPrefs.HasKey ("Achievement_noHit500k"))) {
				if (Player_Life.instance.lifeCount == PlayerPrefs.GetInt ("Life_" + GameManager.instance.activePlayer) && ChallengesManager.instance.reviveCount == 0) {
					PlayerPrefs.SetString ("Achievement_noHit500k", "Achievement_noHit500k");
					canAchieve500k = false;
				}
			}


			// 1 Millions Score
			if ((score >= 1000000) && (canMoveDecimal3)) {
				multiplier = 3;
				MoveGUI();
				if (!PlayerPrefs.HasKey("Achievement_noHit1000k")) {
					if (Player_Life.instance.lifeCount == PlayerPrefs.GetInt ("Life_" + GameManager.instance.activePlayer) && ChallengesManager.instance.reviveCount == 0) {
						PlayerPrefs.SetString ("Achievement_noHit1000k", "Achievement_noHit1000k");
					}
				}
				canMoveDecimal3 = false;
			}

			// 10 Millions Score
			if ((score >= 10000000) && (canMoveDecimal4)) {
				multiplier = 4;
				MoveGUI ();
				canMoveDecimal4 = false;
			}

			// 100 Millions Score
			if ((score >= 100000000) && (canMoveDecimal5)) {
				multiplier = 5;
				MoveGUI();
				canMoveDecimal5 = false;
			}
		}
	}

	private void MoveGUI(){
		// Acts only from multiplier 5 and when is1136x640 is false, so the earlier calls leave the
		// sprite alone; it springs 10 left and widens by 10.
		if ((multiplier >= 5) && (!UIManager.instance.is1136x640)) {
			scoreSpriteV = scoreSprite.transform.localPosition;
			SpringPosition.Begin(scoreSprite, scoreSpriteV - new Vector3(10, 0, 0), 10f);
			scoreSpriteS = scoreSprite.transform.localScale + new Vector3(10, 0, 0);
			scoreSprite.transform.localScale = scoreSpriteS;
		}
	}

	public void GameOverAddScore(){
		// ScoreNR is updated only when deathCount is exactly 1, while ChallengeScore keeps a
		// running sum across games.
		endScore = (int)Mathf.Round (score);
		if (PlayerPrefs.HasKey ("Score")) {
			if (endScore > PlayerPrefs.GetInt ("Score")) {
				ReportScore (endScore);
			}
		} else {
			ReportScore(endScore);
		}

		if (Player_Life.instance.deathCount == 1) {
			if (PlayerPrefs.HasKey ("ScoreNR")) {
				if (endScore > PlayerPrefs.GetInt ("ScoreNR")) {
					PlayerPrefs.SetInt ("ScoreNR", endScore);
					ReportScoreNR (endScore);
				}
			} else {
				PlayerPrefs.SetInt ("ScoreNR", endScore);
				ReportScoreNR (endScore);
			}
		}

		if (StatsManager.instance.killCount >= StatsManager.instance.mostKills) {
		}

		// Add Challenge Score
		if (PlayerPrefs.HasKey ("ChallengeScore")) {
			PlayerPrefs.SetInt("ChallengeScore", PlayerPrefs.GetInt("ChallengeScore") + endScore);
		} else {
			PlayerPrefs.SetInt("ChallengeScore", endScore);
		}
	}

	/// <summary>
	/// Counting resumes only outside the tutorial; the multiplier and every display threshold go
	/// back to their start.
	/// </summary>
	public void ResetScore(){
		score = 0;
		scoreSprite.transform.localPosition = spriteStartPos;
		scoreSprite.transform.localScale = spriteScale;
		scoreLabel.text = score.ToString ();
		canMoveDecimal1 = true;
		canMoveDecimal2 = true;
		canMoveDecimal3 = true;
		canMoveDecimal4 = true;
		canMoveDecimal5 = true;
		multiplier = 1;
		if (!GameManager.instance.tutorial) {
			canCount = true;
		}
	}

	
	public void ReportScore (int s) {
	}
	public void ReportScoreNR (int s) {
	}

}
