/*
 * Shows go_UIText when its VRReticleTriggerItem fires and hides it again after 10 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReticleTrigger_for_DispayTextTip : MonoBehaviour
{
    private VRReticleTriggerItem vrReticleTriggerItem;
    public GameObject go_UIText;

    void Awake () {
        vrReticleTriggerItem = GetComponent<VRReticleTriggerItem>() ?? gameObject.AddComponent<VRReticleTriggerItem>();      
    }

    void OnEnable() {
        vrReticleTriggerItem.OnTrigger += HandleTrigger;
    }

    void OnDisable() {
        vrReticleTriggerItem.OnTrigger -= HandleTrigger;
    }

    void HandleTrigger() {
        go_UIText.SetActive(true);
        // The collider stays off for the whole countdown and Countdown turns it back on, so the
        // tip can't be triggered again while it is showing.
        GetComponent<Collider>().enabled = false;
        StartCoroutine(Countdown());
    }

    IEnumerator Countdown() {
        yield return new WaitForSeconds(10);
        go_UIText.SetActive(false);
        GetComponent<Collider>().enabled = true;
    }
}
