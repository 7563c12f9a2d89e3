/*
 * One second after an object tagged Player enters this trigger, shows the tutorial UI with only
 * tutorialObjects[7] visible and slows time almost to a stop, unless the player is Stunned or
 * Dead. Clicking this object restores normal time and hides that element.
 */
using UnityEngine;
using System.Collections;

public class EnemyLevelTriggerTutorial : MonoBehaviour 
{   
    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Player") 
        {
            StartCoroutine(ShowUI(1f));
        }
    }

    IEnumerator ShowUI(float time)
    {
        yield return new WaitForSeconds(time);

        if(Player_Controller.instance.state != "Stunned" && Player_Controller.instance.state != "Dead")
        {
            UIManager.instance.EnableTutorialUI();
            
            foreach(GameObject uiObject in UIManager.instance.tutorialObjects)
            {
                // ReferenceEquals keeps element 7 from being hidden by the loop; it is shown
                // explicitly after.
                if(!object.ReferenceEquals(UIManager.instance.tutorialObjects[7], uiObject))
                {
                    uiObject.SetActive(false);
                }
            }

            UIManager.instance.tutorialObjects[7].SetActive(true);
            Time.timeScale = 0.0001f;
        }
    }
    
    void OnClick()
    {
        Time.timeScale = 1f;

        UIManager.instance.tutorialObjects[7].SetActive(false);
    }
}
