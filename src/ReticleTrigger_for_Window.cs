/*
 * Forwards a completed gaze on the window to GameManager.OpenWindow, locating the GameManager by
 * object name when none is assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ReticleTrigger_for_Window : MonoBehaviour {
    public GameManager gameManager;

    private VRReticleTriggerItem vrReticleTriggerItem;

    private void Awake() {
        vrReticleTriggerItem = GetComponent<VRReticleTriggerItem>() ?? gameObject.AddComponent<VRReticleTriggerItem>();      

        if (gameManager == null) {
            gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        }
    }

    void OnEnable() {
        vrReticleTriggerItem.OnTrigger += HandleTrigger;
    }

    void OnDisable() {
        vrReticleTriggerItem.OnTrigger -= HandleTrigger;
    }

    void HandleTrigger() {
        // OpenWindow disables the collider on go_JiaoHu_Window before starting the poem sequence.
        gameManager.OpenWindow();
    } 
}
