// Stand-in for the VR samples' gaze item, written from its caller VRReticleTriggerItem.
using System;
using UnityEngine;

namespace VRStandardAssets.Utils {
    public class VRInteractiveItem : MonoBehaviour {
        public event Action OnOver, OnOut, OnClick;
        public bool IsOver { get; private set; }

        public void Over() {
            IsOver = true;
            OnOver?.Invoke();
        }

        public void Out() {
            IsOver = false;
            OnOut?.Invoke();
        }

        public void Click() => OnClick?.Invoke();
    }
}
