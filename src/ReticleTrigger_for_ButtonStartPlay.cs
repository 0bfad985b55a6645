/*
 * Makes the start button gaze-driven: its VRReticleTriggerItem swaps the image to overImage while
 * gazed and back to the sprite saved in Awake when gaze leaves, and a completed trigger enables
 * the window through GameManager.StartPlay, then hides this button and the object named BeginUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReticleTrigger_for_ButtonStartPlay : MonoBehaviour {
    private Sprite normalImage;
    public Sprite overImage;
    public GameManager gameManager;

    private VRReticleTriggerItem vrReticleTriggerItem;


    private void Awake() {
        vrReticleTriggerItem = GetComponent<VRReticleTriggerItem>() ?? gameObject.AddComponent<VRReticleTriggerItem>();      
        normalImage = GetComponent<Image>().sprite;

        if (gameManager == null) {
            gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        }
    }

    void OnEnable() {
        vrReticleTriggerItem.OnOver += HandleOver;
        vrReticleTriggerItem.OnOut += HandleOut;
        vrReticleTriggerItem.OnTrigger += HandleTrigger;
    }

    void OnDisable() {
        vrReticleTriggerItem.OnOver -= HandleOver;
        vrReticleTriggerItem.OnOut -= HandleOut;
        vrReticleTriggerItem.OnTrigger -= HandleTrigger;
    }

    void HandleOut() {
        gameObject.GetComponent<Image>().sprite = normalImage;
    }

    void HandleOver() {
        gameObject.GetComponent<Image>().sprite = overImage;
    }

    void HandleTrigger() {
        gameManager.StartPlay();
        // Deactivating runs OnDisable, which unsubscribes the handlers, so the button stops
        // receiving gaze events until it is reactivated.
        gameObject.SetActive(false);
        GameObject.Find("BeginUI").SetActive(false);
    } 
}
