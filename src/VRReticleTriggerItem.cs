/*
 * Turns gaze on a VRInteractiveItem into OnOver, OnOut and OnTrigger events: Update counts how
 * long the gaze stays and fills a progress bar image, firing OnTrigger once the dwell reaches
 * progressDuration, while a click fires it at once and leaving resets the count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using VRStandardAssets.Utils;

public class VRReticleTriggerItem : MonoBehaviour {
    public Image imageProgressBar;
    public float progressDuration = 2f;
    public bool isTrigger;
    private VRInteractiveItem interactiveItem;
    private float timer;

    public event Action OnTrigger;
    public event Action OnOver;
    public event Action OnOut;

    private void Awake() {      
        interactiveItem = GetComponent<VRInteractiveItem>() ?? gameObject.AddComponent<VRInteractiveItem>();

        if (imageProgressBar == null) {
            // Falls back to a scene object by name, so items without their own bar share one bar.
            imageProgressBar = GameObject.Find("Image_ProgressBar").GetComponent<Image>();     
        }
        imageProgressBar.fillAmount = 0;
    }

    private void OnEnable() {
        interactiveItem.OnOver += HandleOver;
        interactiveItem.OnOut += HandleOut;
        interactiveItem.OnClick += HandleClick;
    }

    private void OnDisable() {
        interactiveItem.OnOver -= HandleOver;
        interactiveItem.OnOut -= HandleOut;
        interactiveItem.OnClick -= HandleClick;
    }

    private void Update() {
        // isTrigger latches after a firing so holding the gaze doesn't refire; only HandleOut
        // clears it.
        if (interactiveItem.IsOver && !isTrigger) {
            timer += Time.deltaTime;
            if (timer < progressDuration) {
                // For example, with progressDuration 2, half a second of gaze fills a quarter of
                // the bar.
                imageProgressBar.fillAmount = timer / progressDuration;
            } else {
                imageProgressBar.fillAmount = 1; 
                isTrigger = true;
                timer = 0;

                if (OnTrigger != null)
                    OnTrigger();
            }
        }
    }

    //Over
    private void HandleOver() {
        if (OnOver != null)
            OnOver();
    }

    //Out
    private void HandleOut() {
        isTrigger = false;
        timer = 0;
        imageProgressBar.fillAmount = 0;

        if (OnOut != null)
            OnOut();
    }

    private void HandleClick() {
        if (OnTrigger != null)
            OnTrigger();
    }
}
