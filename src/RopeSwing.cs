using UnityEngine;
using System.Collections;

public class RopeSwing : MonoBehaviour
{
	// position of rope node
	public Transform ropeNode;
	
	// the rope animation
	public GameObject animatedRope;
	
	void Awake()
	{
		animatedRope.animation["Swing1"].speed = 2;
	}
	
	/// <summary>
	/// Pulls the player onto the rope, holds them for half the swing, then releases them back into
	/// running with a jump.
	/// </summary>
	public IEnumerator Swing()
	{
		// get player
		Transform player = Player_Controller.instance.transform;
		
		StatsManager.instance.swingCount++;
		
		// player on rope
		if(GameManager.instance.activePlayer == "Sting")
		{
			Player_Controller.instance.sting.CrossFade("GrabVine");
		}
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			Player_Controller.instance.lioness.CrossFade("L_VineSwing");
		}
		
		// move player to rope node
		float t = 0;
		while (t < 0.25f)
		{
			// Dividing by 0.5 while looping to 0.25 means the lerp factor only reaches about half,
			// so the position snaps afterward.
			player.position = Vector3.Lerp(player.position, ropeNode.position, t / .500f);
			yield return null;
			t += Time.deltaTime;
		}
		
		// move player attach player to rope node
		player.position = ropeNode.position;
		// Parenting makes the player follow the rope's animated node.
		player.parent = ropeNode;
		
		// swing animation starts
		if(GameManager.instance.activePlayer == "Sting")
		{
			Player_Controller.instance.sting.CrossFade("HoldVineLoop");
		}
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			Player_Controller.instance.lioness.CrossFade("L_VineSwing");
		}
		
		// play animation
		animatedRope.animation.Play("Swing1");
		
		// wait half of the animation
		yield return new WaitForSeconds(animatedRope.animation["Swing1"].length / 2);
		
		// swing animation ends
		if(GameManager.instance.activePlayer == "Sting")
		{
			Player_Controller.instance.sting.CrossFade("JumpOffVine");
		}
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			Player_Controller.instance.lioness.CrossFade("L_Jump");
		}
		
		// detach player from the rope node
		player.parent = null;

		// enable buttons
		Player_Controller.instance.EnableTap();
		// Release leaves the player mid-jump with jump attack available again.
		Player_Controller.instance.sub_state = "Jump";
		Player_Controller.instance.jumpAttack = false;
		Player_Controller.instance.canAttackJump = true;
		Player_Controller.instance.state = "Running";
	}
	
	// if player exits rope before the rope has finished swinging
	void OnTriggerExit(Collider collider)
	{
		// Leaving early stops the rope and returns control; the swing coroutine keeps running.
		if(collider.transform == Player_Controller.instance.transform)
		{
			// rewind and stop animation
			animatedRope.animation.Rewind();
			animatedRope.animation.Stop();
			
			// enable buttons
			Player_Controller.instance.EnableTap();
		}
	}
}
