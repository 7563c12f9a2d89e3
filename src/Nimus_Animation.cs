/*
 * Picks Nimus's animation each frame from the parent Nimus_Controller's state, jump and cheer
 * flags and the battle manager's bombing flag. Branches are tested in order and only the first
 * match plays, so their order sets priority.
 */
using UnityEngine;

public class Nimus_Animation : MonoBehaviour
{
	Nimus_Controller nimusController;
	
	void Start()
	{
		nimusController = transform.parent.GetComponent<Nimus_Controller>();
		
		animation["NimusRun"].speed = 1.5f;
		// ClampForever holds the flip's last pose until a later CrossFade replaces it.
		animation["FrontFlip"].wrapMode = WrapMode.ClampForever;
		animation["NimusCheer"].wrapMode = WrapMode.Loop;
	}
	
	void Update()
	{
		// running
		if(nimusController.state == "Running" && !nimusController.isJumping && !nimusController.isCheering && !NimusBattleManager.instance.isBombing && !nimusController.nimusHit ||
			nimusController.state == "Intro" && !nimusController.isJumping && !nimusController.isCheering ||
			nimusController.state == "Hub")
		{
			animation.CrossFade("NimusRun");
		}
		// jumping
		else if(nimusController.state == "Running" && nimusController.isJumping && !nimusController.isCheering ||
			nimusController.state == "Intro" && nimusController.isJumping && !nimusController.isCheering)
		{
			animation.CrossFade("FrontFlip");
		}
		// cheering from run
		else if(nimusController.state == "Running" && !nimusController.isJumping && nimusController.isCheering ||
			nimusController.state == "Intro" && !nimusController.isJumping && nimusController.isCheering)
		{
			animation.CrossFade("NimusCheer");
		}
		// cheering
		else if(nimusController.state != "Running" && nimusController.isCheering ||
			nimusController.state != "Intro" && nimusController.isCheering)
		{
			animation.Play("NimusCheer");
		}
		// bombing sequence
		else if(NimusBattleManager.instance.isBombing && animation.transform.parent.name == "NimusBoss")
		{
			animation.CrossFade("Nimus_DropBomb");
		}
		// nimus hit
		else if(nimusController.nimusHit && animation.transform.parent.name == "NimusBoss")
		{
			animation.CrossFade("NimusHit");
		}
	}
}
