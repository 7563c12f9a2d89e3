/*
 * Drives a hub sequence from three trigger objects told apart by name. HubTrigger0 switches from
 * camera 0 to camera 2 and plays a laugh. HubTrigger1 puts the player in the "Hub" state, shows
 * camera 1 and places the nimus object at the current piece's revive point. HubTrigger2 returns
 * the player to "Running", restores camera 0, changes layer collisions and starts the nimus
 * battle. While in "Hub", LateUpdate swings camera 1 toward a waypoint.
 */
using UnityEngine;

public class HubTrigger : MonoBehaviour {
	private Transform player;
	public Camera[] cameras;
	public Transform cameraWaypoint;
	private float t;
	private Vector3 camPos;
	
	void Awake () 
	{
		player = GameObject.FindWithTag("Player").transform;
		// The starting local position is stored so OnEnable can move camera 1 back there when
		// HubTrigger1 is reused.
		camPos = cameras[1].transform.localPosition;
	}
	
	void OnEnable () 
	{
		if(this.gameObject.name == "HubTrigger1") {
			cameras[1].enabled = false;
			cameras[2].enabled = false;
			t = 0f;
			cameras[1].transform.localPosition = camPos;
		}
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Player"){
			if(this.gameObject.name == "HubTrigger0") {
				cameras[0].enabled = false;
				cameras[2].enabled = true;
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimusLaugh);
			} else if(this.gameObject.name == "HubTrigger1") {
				Player_Controller.instance.state = "Hub";
				cameras[2].enabled = false;
				cameras[1].enabled = true;
				t = 0;
				// The nimus object is placed 2 units above the revive point and set to node 15,
				// facing the piece's end node.
				NimusBattleManager.instance.nimus.transform.position = Player_Controller.instance.current_piece.nimusRevivePoint.position + new Vector3(0,2,0);
				(NimusBattleManager.instance.nimus).GetComponent<Nimus_Controller>().node = 15;
				(NimusBattleManager.instance.nimus).transform.LookAt(Player_Controller.instance.current_piece.EndNode.transform);
			}  else if(this.gameObject.name == "HubTrigger2") {
				Player_Controller.instance.state = "Running";
				NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().bossFight = true;
				cameras[0].enabled = true;
				cameras[1].enabled = false;
				Physics.IgnoreLayerCollision(9, 14, true);
				Physics.IgnoreLayerCollision(9, 10, false); 
				NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().state = "Running";
 				NimusBattleManager.instance.StartCoroutine("InitiateBattle");
			}
		}
	}
	
	void LateUpdate () 
	{
		// Only the HubTrigger1 instance moves the camera, and only while the player stays in the
		// "Hub" state.
		if(this.gameObject.name == "HubTrigger1" && Player_Controller.instance.state == "Hub") {
			cameras[1].transform.LookAt(player);
			t += Time.deltaTime;
			if(t < 5f) {
				// Lerping by Time.deltaTime covers a small share of the remaining distance each
				// frame, so the camera slows as it nears the waypoint; after t reaches 5 s it
				// stops moving but keeps looking at the player.
				cameras[1].transform.position = Vector3.Lerp(cameras[1].transform.position, cameraWaypoint.position, Time.deltaTime);
			}
		}
	}
}
